/*
 * Sets the company's end of day to a manual general close that removes open documents, and makes
 * one open and one closed point of sale document on the terminal. It then runs the close through
 * BFEndOfDay as its window does. Finally it checks, on a fresh context, that the working date
 * moved on one day, that the closed document stayed, and that the open one is gone or deleted.
 */
using System;
using System.Linq;
using DorneTia;
using Web;
using Web.BusinessFunctions;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The point of sale's close of the day through the business function as its window runs it.
	/// </summary>
	public class TransactionsPOSCloseTheDayTests : RulesCompanyTests
	{
		public TransactionsPOSCloseTheDayTests(RulesCompany company) : base(company)
		{
		}

		[Fact]
		public void ClosingTheDayRemovesTheDaysOpenDocumentsAndMovesTheWorkingDateOn()
		{
			// These settings are saved before BFDocument and BFEndOfDay are made, so both see a
			// manual close that removes open documents.
			GeneralConfiguration configuration = Database.GeneralConfigurations.Single();
			configuration.EndOfDayType = (byte)eGeneralConfigurationEndOfDayType.ManualGeneral;
			configuration.EndOfDayRemoveOpenDocuments = 1;
			configuration.EndOfDayPrintIndividualReports = false;
			// The working date is read before the close, so the expected new date is this day plus
			// one.
			DateTime day = configuration.WorkingDate.Date;
			Database.SubmitChanges();
			TerminalConfiguration terminal = Database.TerminalConfigurations.Single(t => t.ID == company.Terminal.ID);
			DocumentType ticket = company.NewDocumentType("FD", eEntityType.Customer, "=", true, false);
			var bfDoc = new BFDocument(Database, configuration);
			DocumentHeader open = company.NewDocument(bfDoc, ticket, terminal, isPOS: true), closed = company.NewDocument(bfDoc, ticket, terminal, isPOS: true);
			company.Close(bfDoc, closed, terminal);

			// The window lists the steps of a manual close, then runs them.
			var endOfDay = new BFEndOfDay(new ResourceTools.cResource(), Database, CertificationTools.eCertificationCountry.None, terminal, company.User, company.Owner, null, null, "127.0.0.1");
			Assert.True(endOfDay.IsProcessingManual());
			Assert.Equal(new[] { "EndOfDayOperationRemoveOpenDocuments", "EndOfDayOperationAdvanceAllTerminalsDateTo", "EndOfDayOperationRemoveSessionInAllTerminals" }, endOfDay.ListOperations.Select(o => o.ResourceID));
			endOfDay.Process();
			// The exception's text is the assertion's message, so a failure shows what went wrong.
			Assert.True(endOfDay.LastException == null, endOfDay.LastException?.ToString());
			Assert.Equal(BFEndOfDay.eEndOfDayProgressType.FinishedWithSuccess, endOfDay.ProgressInfo.GetType());

			// A new context reads what the close stored rather than the objects Database already
			// tracks.
			using (var reading = new DorneTiaDataContext(company.ConnectionString))
			{
				Assert.Equal(day.AddDays(1), reading.GeneralConfigurations.Single().WorkingDate.Date);
				Assert.True(reading.DocumentHeaders.Single(dh => dh.ID == closed.ID).IsClosed);
				// This passes whether the open document's row was removed or only marked deleted.
				Assert.False(reading.DocumentHeaders.Any(dh => dh.ID == open.ID && !dh.IsDeleted));
			}
		}
	}
}
