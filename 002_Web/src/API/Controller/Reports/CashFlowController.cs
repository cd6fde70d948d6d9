using Web.API.Docs;
using Web.API.Helper;
using Web.API.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Reflection;
using System.Web.Http;
using Web.API.Model.Reports;
using Models = Web.API.Model.Reports;

namespace Web.API.Controller.Reports
{
	[JwtAuthentication]
	[DescriptionAttr("Report with cash flow information")]
	[HeaderAttr("Authorization", "Bearer ", "Data.AccessToken.Value")]
	[LicenseAttr(Helper.APISession.eAPILicense.Reports)]
	[Route("api/Reports/CashFlow")]
	public class CashFlowController : APIController
	{
		/// <summary>
		/// Cash flow report related methods
		/// </summary>
		/// <param name="filter">Cash flow request filter</param>
		/// <returns>Response with Web.API.Model.ResponseInfo inside with the possible values of ReportCashFlowRS</returns>
		[DescriptionAttr("Get cash flow for a specific day")]
		[ResponseCodesAttr(HttpStatusCode.OK, HttpStatusCode.BadRequest, HttpStatusCode.NotFound, HttpStatusCode.Unauthorized, HttpStatusCode.InternalServerError)]
		[ReturnTypeAttr(typeof(ResponseInfo), "Data", typeof(ReportCashFlowRS))]
		public HttpResponseMessage Get([FromUri] ReportCashFlowFilter filter)
		{
			try
			{
				// Validation runs before the session is built, so a bad date is rejected without a
				// session lookup; a null filter counts as a missing date.
				if (!HasRequiredFields(filter, out var requiredFields))
				{
					SetResult(ReturnCode.RequiredFieldsAreMissing, null, requiredFields.ToArray(), null, null, HttpStatusCode.BadRequest);
					return Response();
				}

				var session = APISession.Get(GetLicense(GetType()), Request,
					false, GetAccessOption(GetType(), MethodBase.GetCurrentMethod()));
				if (!session.IsValid)
				{
					SetResult(session.GetResponseInfo());
					return Response();
				}

				// A null filter would fall back to JSON, but the required-fields check has already
				// refused it, so a filter always exists by this point.
				switch (filter?.Format ?? ReportFormat.JSON)
				{
					case ReportFormat.JSON:
						{
							var report = Services.Reports.CashFlow.Get(session.CompanyDatabase, filter, session.TerminalID);
							// An empty cash flow for the day is reported as NotFound rather than
							// an empty OK result.
							if (report.CashFlow.Any())
							{
								SetResult(ReturnCode.Ok, null, null, null, new ReportCashFlowRS { Report = report, Filter = filter }, HttpStatusCode.OK);
							}
							else
							{
								SetResult(ReturnCode.NotDefined, null, null, null, null, HttpStatusCode.NotFound);
							}
							break;
						}
					case ReportFormat.PDF:
					// PDF and Print share one path; any other format value matches no case and
					// leaves the result unset.
					case ReportFormat.Print:
						{
							var report = Services.Reports.CashFlow.CreateReport(session.CompanyDatabase, session.Company, session.ApplicationInfo, session.GetResource(), session.Path, filter, session.TerminalID, filter.Format);
							// A null document from the report service means nothing was produced
							// and is mapped to NotFound.
							if (report != null)
							{
								SetResult(ReturnCode.Ok, null, null, null, new ReportCashFlowRS { Report = report, Filter = filter }, HttpStatusCode.OK);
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

		private static bool HasRequiredFields(ReportCashFlowFilter filter, out List<string> requiredFields)
		{
			requiredFields = new List<string>();
			// Any date before 2020 counts as missing, which also catches an unset DateTime whose
			// year is 1.
			if(filter == null || filter.Date.Year < 2020)
			{
				requiredFields.Add(nameof(filter.Date));
			}
			return !requiredFields.Any();
		}
	}
}
