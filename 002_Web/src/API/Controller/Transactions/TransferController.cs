/*
 * Accepts table transfer requests. Before anything is created, the POST action needs a valid
 * session with a logged-in user, in the cases where the attributes require one, and a body that
 * passes the field checks. Validation collects pairs of return code and field names, so one 400
 * response can report several problems. Valid requests go to Transfers.Create, and that service's
 * result becomes the response.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Web.Http;
using Web.API.Docs;
using Web.API.Helper;
using Web.API.Model;
using Transfers = Web.API.Services.Transactions.Transfers;
using TransferRQ = Web.API.Model.Transactions.TransferRQ;

namespace Web.API.Controller.Transactions
{
	[JwtAuthentication]
	[DescriptionAttr("Transfer Requests related methods")]
	[HeaderAttr("Authorization", "Bearer ", "Data.AccessToken.Value")]
	[LicenseAttr(Helper.APISession.eAPILicense.Transactions)]
	[RequiresLoggedUserAttr]
	public class TransferController : APIController
	{
		/// <summary>
		/// Transfer table request related methods
		/// </summary>
		/// <returns>Response with Web.API.Model.ResponseInfo inside</returns>
		[DescriptionAttr("Transfer table requests")]
		[ResponseCodesAttr(HttpStatusCode.OK, HttpStatusCode.BadRequest, HttpStatusCode.Unauthorized, HttpStatusCode.InternalServerError)]
		[ReturnTypeAttr(typeof(ResponseInfo), "Data", null)]
		public HttpResponseMessage Post([FromBody] TransferRQ requests)
		{
			try
			{
				// Whether a logged-in user is required comes from the attributes on the class and
				// the method.
				var session = APISession.Get(GetLicense(GetType()), null,
					GetRequiresUserLoggedIn(GetType(), MethodBase.GetCurrentMethod()), GetAccessOption(GetType(), MethodBase.GetCurrentMethod()));
				if (!session.IsValid)
				{
					SetResult(session.GetResponseInfo());
					return Response();
				}

				// Unlike the report controllers, the body is checked only after the session has
				// been accepted.
				if (!HasRequiredFields(requests, out var requiredFields))
				{
					SetResult(requiredFields, null, HttpStatusCode.BadRequest);
					return Response();
				}

				var serviceResult = Transfers.Create(session.CompanyDatabase, session.Company, session.TerminalID, session.LoggedUserAccountID.Value,
				session.GetResource(), session.ApplicationInfo, session.Path, session.ApplicationInfo.Registration.IsLicenseOptionAvailable(cApplicationInfo.eLicenseOptionType.FoodAndBeverage), requests);

				SetResult(serviceResult);
			}
			catch (Exception e)
			{
				SetResult(e);
			}
			return Response();
		}

		private static bool HasRequiredFields(TransferRQ transferRQ, out List<(ReturnCode, string[])> requiredFields)
		{
			requiredFields = new List<(ReturnCode, string[])>();
			if (transferRQ == null)
			{
				requiredFields.Add((ReturnCode.RequiredFieldsAreMissing, new[] {
																	nameof(TransferRQ)
																}));
			}
			else
			{
				// A source is given by either a non-zero TableNumber or a non-empty Requests list.
				// For example, TableNumber 0 with an empty Requests list fails with
				// AtLeastOneFieldIsRequired.
				if ((transferRQ.TableNumber == null || transferRQ.TableNumber == 0) && (transferRQ.Requests == null || transferRQ.Requests.Count == 0))
				{
					requiredFields.Add((ReturnCode.AtLeastOneFieldIsRequired, new[] {
																		nameof(transferRQ.TableNumber),
																		nameof(transferRQ.Requests)
																	}));
				}
				// This check is independent of the one above, so TableNumber 0, empty Requests and
				// TargetTableNumber 0 together produce two entries.
				if (transferRQ.TargetTableNumber == 0)
				{
					requiredFields.Add((ReturnCode.RequiredFieldsAreMissing, new[] {
																		nameof(transferRQ.TargetTableNumber),
																	}));
				}
			}
			return !requiredFields.Any();
		}
	}
}
