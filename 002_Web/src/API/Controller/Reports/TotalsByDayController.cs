/*
 * Produces a report of totals for one day, either as JSON data or through a report-creation path
 * for other formats. The request is checked in a fixed order. First the date must be present and
 * recent enough, then the optional hour bounds must pass IsValidTime, and only after that is an
 * API session built and checked. Both validation failures return 400 and list the fields involved.
 * The format then decides which TotalsByDay service method runs.
 */
using Web.API.Docs;
using Web.API.Extensions;
using Web.API.Helper;
using Web.API.Model;
using Web.API.Model.Reports;
using Web.API.Services.Reports;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Reflection;
using System.Web.Http;
using Models = Web.API.Model.Reports;

namespace Web.API.Controller.Reports
{
	[JwtAuthentication]
	[DescriptionAttr("Report with totals by day")]
	[HeaderAttr("Authorization", "Bearer ", "Data.AccessToken.Value")]
	[LicenseAttr(Helper.APISession.eAPILicense.Reports)]
	public class TotalsByDayController : APIController
	{
		/// <summary>
		/// Totals by day report related methods
		/// </summary>
		/// <param name="filter">Totals by day request filter</param>
		/// <returns>Response with ResponseInfo inside with the possible values of ReportTotalsByDaysRS</returns>
		[DescriptionAttr("Get totals for a specific day ")]
		[ResponseCodesAttr(HttpStatusCode.OK, HttpStatusCode.BadRequest, HttpStatusCode.NotFound, HttpStatusCode.Unauthorized, HttpStatusCode.InternalServerError)]
		[ReturnTypeAttr(typeof(ResponseInfo), "Data", typeof(ReportTotalsByDaysRS))]
		public HttpResponseMessage Get([FromUri] ReportTotalsByDayFilter filter)
		{
			try
			{
				// This check must come first because AreValidFields reads filter.FromHour without
				// a null check. A null filter is refused here, so the later check never sees one.
				if (!HasRequiredFields(filter, out var requiredFields))
				{
					SetResult(ReturnCode.RequiredFieldsAreMissing, null, requiredFields.ToArray(), null, null, HttpStatusCode.BadRequest);
					return Response();
				}

				// Each hour that is set and fails IsValidTime is listed, so a request can name
				// both FromHour and ToHour in one 400 response.
				if (!AreValidFields(filter, out var invalidFields))
				{
					SetResult(ReturnCode.FieldsWithInvalidContent, null, invalidFields.ToArray(), null, null, HttpStatusCode.BadRequest);
					return Response();
				}

				var session = APISession.Get(GetLicense(GetType()), Request,
					false, GetAccessOption(GetType(), MethodBase.GetCurrentMethod()));
				if (!session.IsValid)
				{
					SetResult(session.GetResponseInfo());
					return Response();
				}
				// The null fallback to JSON is never used in practice, because a null filter has
				// already been refused above.
				switch (filter?.Format ?? ReportFormat.JSON)
				{
					case ReportFormat.JSON:
						{
							// The JSON path also passes the company's country ID, which the report
							// path does not receive directly.
							var report = TotalsByDay.Get(session.CompanyDatabase, filter, session.Company.CountryID, session.TerminalID);
							// A JSON report with no documents is treated as not found, even though
							// the service still returned a report object.
							if (report.TotalDocuments > 0)
							{
								SetResult(ReturnCode.Ok, null, null, null, new ReportTotalsByDaysRS { Report = report, Filter = filter }, HttpStatusCode.OK);
							}
							else
							{
								SetResult(ReturnCode.NotDefined, null, null, null, null, HttpStatusCode.NotFound);
							}
							break;
						}
					// Every format other than JSON, including any value added to ReportFormat
					// later, goes to CreateReport.
					default:
						{
							var report = TotalsByDay.CreateReport(session.CompanyDatabase, session.Company, session.ApplicationInfo, session.GetResource(), session.Path, filter, session.TerminalID, filter.Format);
							if (report != null)
							{
								SetResult(ReturnCode.Ok, null, null, null, new ReportTotalsByDaysRS { Report = report, Filter = filter }, HttpStatusCode.OK);
							}
							else
							{
								SetResult(ReturnCode.NotDefined, null, null, null, null, HttpStatusCode.NotFound);
							}
							break;
						}
				}
			}
			catch (Exception e)
			{
				SetResult(e);
			}
			return Response();
		}

		private static bool HasRequiredFields(ReportTotalsByDayFilter filter, out List<string> requiredFields)
		{
			requiredFields = new List<string>();
			// A null filter or a year before 2020 is reported as a missing Date. For example, a
			// date of 2019-12-31 gives RequiredFieldsAreMissing with Date, while 2020-01-01
			// passes.
			if(filter == null || filter.Date.Year < 2020)
			{
				requiredFields.Add(nameof(filter.Date));
			}
			return !requiredFields.Any();
		}

		private static bool AreValidFields(ReportTotalsByDayFilter filter, out List<string> invalidFields)
		{
			invalidFields = new List<string>();
			// An empty or null FromHour or ToHour counts as not given and is not validated.
			if(!string.IsNullOrEmpty(filter.FromHour) && !filter.FromHour.IsValidTime())
			{
				invalidFields.Add(nameof(filter.FromHour));
			}
			if (!string.IsNullOrEmpty(filter.ToHour) && !filter.ToHour.IsValidTime())
			{
				invalidFields.Add(nameof(filter.ToHour));
			}
			return !invalidFields.Any();
		}
	}
}
