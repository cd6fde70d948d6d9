using Web.API.Docs;
using Web.API.Helper;
using Web.API.Model;
using Web.API.Model.Files;
using Web.API.Services.Files;
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Reflection;
using System.Web.Http;
using Articles = Web.API.Services.Files.Articles;

namespace Web.API.Controller.Files
{
	[JwtAuthentication]
	[DescriptionAttr("Articles file related methods")]
	[HeaderAttr("Authorization", "Bearer ", "Data.AccessToken.Value")]
	[LicenseAttr(Helper.APISession.eAPILicense.Files)]
	public class ArticlesController : APIController
	{
		/// <summary>
		/// Article file related methods
		/// </summary>
		/// <param name="filter">Articles request filter</param>
		/// <returns>Response with Web.API.Model.ResponseInfo inside with the possible values of ArticlesRS</returns>
		[DescriptionAttr("Get all articles")]
		[ResponseCodesAttr(HttpStatusCode.OK, HttpStatusCode.BadRequest, HttpStatusCode.NotFound, HttpStatusCode.Unauthorized, HttpStatusCode.InternalServerError)]
		[ReturnTypeAttr(typeof(ResponseInfo), "Data", typeof(ArticlesRS))]
		public HttpResponseMessage Get([FromUri] ArticlesFilter filter)
		{
			try
			{
				// The session is built after the body check in Post and Put but first here, since
				// Get has no required input.
				var session = APISession.Get(GetLicense(GetType()), Request,
					false, GetAccessOption(GetType(), MethodBase.GetCurrentMethod()));
				if (!session.IsValid)
				{
					SetResult(session.GetResponseInfo());
					return Response();
				}

				var response = Articles.Get(session.CompanyDatabase, session.Company.Number, filter, session.TerminalID, session.Path);
				// An empty article list is reported as NotFound, so clients cannot tell no matches
				// from an empty catalogue.
				if (response.Any())
				{
					SetResult(ReturnCode.Ok, null, null, null, new ArticlesRS { Articles = response, Filter = filter }, HttpStatusCode.OK);
				}
				else
				{
					SetResult(ReturnCode.NotDefined, null, null, null, null, HttpStatusCode.NotFound);
				}
			}
			catch (Exception e)
			{
				SetResult(e);
			}
			return Response();
		}

		/// <summary>
		/// Create a new article
		/// </summary>
		/// <param name="article">The new article</param>
		/// <returns>Response with Web.API.Model.ResponseInfo inside with the possible values of ArticleRS</returns>
		[DescriptionAttr("Create a new article")]
		[ResponseCodesAttr(HttpStatusCode.OK, HttpStatusCode.BadRequest, HttpStatusCode.Unauthorized, HttpStatusCode.InternalServerError)]
		[ReturnTypeAttr(typeof(ResponseInfo), "Data", typeof(ArticleRS))]
		public HttpResponseMessage Post([FromBody] ArticleRQ article)
		{
			try
			{
				// A null body skips all work without setting a result, so the response carries
				// whatever default state the base controller holds.
				if (article != null)
				{
					var session = APISession.Get(GetLicense(GetType()), Request,
						false, GetAccessOption(GetType(), MethodBase.GetCurrentMethod()));
					if (!session.IsValid)
					{
						SetResult(session.GetResponseInfo());
						return Response();
					}

					var serviceResult = Articles.Create(session.CompanyDatabase, session.Company.Number, article, session.Path);

					SetResult(serviceResult);
				}
			}
			catch (Exception e)
			{
				SetResult(e);
			}
			return Response();
		}

		/// <summary>
		/// Update an existing article
		/// </summary>
		/// <param name="id">The ID for the article we want to update</param>
		/// <param name="article">The updated article</param>
		/// <returns>Response with Web.API.Model.ResponseInfo inside with the possible values of ArticleRS</returns>
		[DescriptionAttr("Update an existing article")]
		[ResponseCodesAttr(HttpStatusCode.OK, HttpStatusCode.BadRequest, HttpStatusCode.NotFound, HttpStatusCode.Unauthorized, HttpStatusCode.InternalServerError)]
		[ReturnTypeAttr(typeof(ResponseInfo), "Data", typeof(ArticleRS))]
		public HttpResponseMessage Put(int id, [FromBody] ArticleRQ article)
		{
			try
			{
				if (article != null)
				{
					var session = APISession.Get(GetLicense(GetType()), Request,
						false, GetAccessOption(GetType(), MethodBase.GetCurrentMethod()));
					if (!session.IsValid)
					{
						SetResult(session.GetResponseInfo());
						return Response();
					}

					// The route id selects the article to change; any id inside the body is left
					// to the service to reconcile.
					var serviceResult = Articles.Update(session.CompanyDatabase, session.Company.Number, id, article, session.Path);

					SetResult(serviceResult);
				}
				else
				{
					// Unlike Post, a missing body on update is answered explicitly with
					// BadRequest.
					SetResult(ReturnCode.NotDefined, null, null, null, null, HttpStatusCode.BadRequest);
				}
			}
			catch (Exception e)
			{
				SetResult(e);
			}
			return Response();
		}

		/// <summary>
		/// Delete an existing article
		/// </summary>
		/// <param name="id">The ID for the article we want to delete</param>
		/// <returns>Response with Web.API.Model.ResponseInfo inside with the possible values of ArticleRS</returns>
		[DescriptionAttr("Delete article with a specific ID")]
		[ResponseCodesAttr(HttpStatusCode.OK, HttpStatusCode.BadRequest, HttpStatusCode.NotFound, HttpStatusCode.Unauthorized, HttpStatusCode.InternalServerError)]
		[ReturnTypeAttr(typeof(ResponseInfo), "Data", typeof(ArticleRS))]
		public HttpResponseMessage Delete(int id)
		{
			try
			{
				var session = APISession.Get(GetLicense(GetType()), Request,
					false, GetAccessOption(GetType(), MethodBase.GetCurrentMethod()));
				if (!session.IsValid)
				{
					SetResult(session.GetResponseInfo());
					return Response();
				}

				// Delete takes no company number, unlike Get, Create and Update, so the id alone
				// identifies the article within the company database.
				var serviceResult = Articles.Delete(session.CompanyDatabase, id, session.Path);

				SetResult(serviceResult);
			}
			catch (Exception e)
			{
				SetResult(e);
			}
			return Response();
		}
	}
}
