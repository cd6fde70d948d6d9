using System;
using System.Linq;
using DorneTia;
using Web;
using Web.BusinessFunctions;
using Web.MTransactions;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The stock that an inventory's lines move, through the business functions as the inventory
	/// screen (InventoryEdit) calls them: a line counted from the article's stock on the
	/// inventory date, inserted, confirmed with another count and removed.
	/// </summary>
	public class TransactionsInventoryStockTests : RulesCompanyTests
	{
		public TransactionsInventoryStockTests(RulesCompany company) : base(company)
		{
		}

		[Fact]
		public void InventoryLines_MoveTheStockByTheirCountedDifference()
		{
			Article article = company.NewArticle();
			DorneTia.Unit box = company.Add(new DorneTia.Unit { UnitCode = "BX", Designation = "Box of 12", ConversionFactor = 12, AbsoluteValue = 12, IsActive = true });
			var bfArticle = new BFArticle(Database, company.Configuration);
			bfArticle.SetStock(true, article.ID, company.Store.ID, 24, null, null, null, null, "+", eTransactionType.Standard, eEntityType.CustomerAndSupplier);
			Func<double> stock = () =>
			{
				using (var reading = new DorneTiaDataContext(company.ConnectionString))
					return new BFArticle(reading, company.Configuration).GetStock(company.Store.ID, article.ID, null, null, null, null, null);
			};

			InventoryHeader inventory = company.Add(new InventoryHeader { InventoryDate = DateTime.Today.AddDays(1).AddSeconds(-1), WarehouseID = company.Store.ID, CreationUserAccountID = company.User.ID, LastChangeUserAccountID = company.User.ID });
			inventory = Database.InventoryHeaders.Single(ih => ih.ID == inventory.ID);
			var inventories = new BFInventory(Database, company.Configuration);

			// The article's line expects its stock on the inventory date; counting 30 adds 6.
			var line = new cEditingInventoryDetail();
			inventories.SetInventoryDetailWithArticleInformation(ref inventory, ref line, article, null, new BFInventory.cSetInventoryDetailOverwriteInformation());
			Assert.Equal(new[] { 24.0, 24.0 }, new[] { line.PreviousQuantity, line.NewQuantity });
			line.NewQuantity = 30;
			Assert.True(inventories.InsertInventoryDetail(inventory.ID, ref line, DateTime.Now, company.User.ID));
			Assert.Equal(30.0, stock());

			// Confirmed again with 20 counted: the old line's 6 are undone and 4 taken out.
			line.NewQuantity = 20;
			Assert.True(inventories.ReplaceInventoryDetail(inventory.ID, line.ID, ref line, DateTime.Now, company.User.ID));
			Assert.Equal(20.0, stock());

			// Removing the line puts the stock back as it was before the count.
			Assert.Equal(eInventoryDetailRemoveResult.Success, inventories.RemoveInventoryDetail(line.ID));
			Assert.Equal(24.0, stock());

			// Counted in boxes of 12: 24 expected is 2 boxes, and 3 boxes counted add 12.
			var boxes = new cEditingInventoryDetail();
			inventories.SetInventoryDetailWithArticleInformation(ref inventory, ref boxes, article, null, new BFInventory.cSetInventoryDetailOverwriteInformation { UnitID = box.ID });
			Assert.Equal(2.0, boxes.PreviousQuantity);
			boxes.NewQuantity = 3;
			Assert.True(inventories.InsertInventoryDetail(inventory.ID, ref boxes, DateTime.Now, company.User.ID));
			Assert.Equal(36.0, stock());
		}

		[Fact]
		public void InsertArticles_KeepToTheSubSubSubFamilyRangeOfTheForm()
		{
			Family family = company.Add(new Family { FamilyCode = 9301, Designation = "Counted goods", IsActive = true });
			SubFamily subFamily = company.Add(new SubFamily { FamilyID = family.ID, Code = 1, Designation = "Sub" });
			SubSubFamily subSubFamily = company.Add(new SubSubFamily { SubFamilyID = subFamily.ID, Code = 1, Designation = "Sub sub" });
			SubSubSubFamily level5 = company.Add(new SubSubSubFamily { SubSubFamilyID = subSubFamily.ID, Code = 5, Designation = "Five" });
			SubSubSubFamily level7 = company.Add(new SubSubSubFamily { SubSubFamilyID = subSubFamily.ID, Code = 7, Designation = "Seven" });
			Func<string, int?, Article> article = (code, subSubSubFamilyID) => company.Add(new Article
			{
				ArticleCode = code, Designation = code, IsActive = true, FamilyID = family.ID, SubFamilyID = subFamily.ID, SubSubFamilyID = subSubFamily.ID, SubSubSubFamilyID = subSubSubFamilyID,
				SellUnitID = company.Unit.ID, PurchaseUnitID = company.Unit.ID, StockUnitID = company.Unit.ID, ShouldDoStockControl = 1
			});
			Article inFive = article("SSSF5", level5.ID), inSeven = article("SSSF7", level7.ID), withoutLevel = article("SSSF0", null);

			// The filter as InventoryEditInsertArticles builds it: the form's ranges, 0 to 999999
			// where the user leaves them.
			Func<int, int, int[]> insert = (from, to) =>
			{
				InventoryHeader inventory = company.Add(new InventoryHeader { InventoryDate = DateTime.Today.AddDays(-from).AddSeconds(-1), WarehouseID = company.Depot.ID, CreationUserAccountID = company.User.ID, LastChangeUserAccountID = company.User.ID });
				var filter = new BFInventory.cInsertArticlesFilter
				{
					FromArticleCode = "", ToArticleCode = "ZZZZZZZZZZZZZZZZZZZZZ", FromFamilyCode = family.FamilyCode, ToFamilyCode = family.FamilyCode,
					FromSubFamilyCode = 0, ToSubFamilyCode = 999999, FromSubSubFamilyCode = 0, ToSubSubFamilyCode = 999999, FromSubSubSubFamilyCode = from, ToSubSubSubFamilyCode = to
				};
				Assert.Equal(BFInventory.eAddArticlesToInventoryResult.Success, new BFInventory(Database, company.Configuration).AddArticlesToInventory(filter, inventory.ID, company.User.ID, DateTime.Now, null, null, false, false, false, false));
				using (var reading = new DorneTiaDataContext(company.ConnectionString))
					return reading.InventoryDetails.Where(id => id.InventoryHeaderID == inventory.ID).Select(id => id.ArticleID).OrderBy(id => id).ToArray();
			};

			// Narrowed to 5, only the article of that level is counted; left as it comes, every
			// article is, with or without a third sub level.
			Assert.Equal(new[] { inFive.ID }, insert(5, 5));
			Assert.Equal(new[] { inFive.ID, inSeven.ID, withoutLevel.ID }, insert(0, 999999));
		}
	}
}
