/*
 * Recomputes the stored debit and credit totals of a range of entities from their current-account
 * movements. Page_Load wires the two code textboxes to their help lists and, on first load only,
 * fills the range with the lowest and highest entity codes and sets the type filter to All. The
 * Confirm handler filters entities by code range and type, sums each entity's
 * EntityCurrentAccounts rows into its TotalDebit and TotalCredit, and commits all changes with one
 * SubmitChanges. A message box then reports how many entities were processed, or warns that none
 * matched.
 */
using System;
using System.Linq;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using DorneTia;

namespace Web.LanriVik
{
	public partial class EntityRecalculateBalance : WebUIBasePage
	{
		public override string PageOptionID { get { return "utilsEntityRecalculateBalance"; } }
		protected override void OnInit(EventArgs e)
		{
			// The handler is attached on every request, because event subscriptions do not survive
			// between postbacks.
			wucButtonConfirm.OnButtonClick += new WebUserControls.wucButton.ButtonClickEvent(wucButton_OnCommand);

			base.OnInit(e);
		}

		protected void Page_Load(object sender, EventArgs e)
		{
			wucMessagePanel1.ClearMessage();

			RegisterTextboxHelp(txtEntityFromCode, wucEntityHelpListFromCode);
			RegisterTextboxHelp(txtEntityToCode, wucEntityHelpListToCode);

			// Defaults are set only on first load, so values the user typed are kept on postback.
			if (!IsPostBack)
			{
				wucButtonConfirm.InitButton("Confirm", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);
				wucButtonCancel.InitButton("Cancel", "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable);
				wucButtonCancel.OnClick = Window.GetCloseScript();

				HtmlImage image = (HtmlImage)UpdateProgress1.FindControl("AjaxProgress");

				if (image != null)
				{
					image.Src = string.Format("{0}ajaxload2.gif", CurrentSession.Style.ImagesPath);
				}

				BindForm();
			}

			OverrideFormKeyEscape(Window.GetCloseScript());
		}

		void BindForm()
		{
			// Sorting ascending gives the lowest code and sorting descending gives the highest, so
			// codes 3, 7 and 12 yield a range of 3 to 12; with no entities both boxes are left
			// unchanged.
			var tmpEntities = from e in CompanyDatabase.Entities orderby e.Code select e;
			if (tmpEntities.Any()) txtEntityFromCode.Text = tmpEntities.First().Code.ToString();

			var tmpEntities2 = from e in CompanyDatabase.Entities orderby e.Code descending select e;
			if (tmpEntities2.Any()) txtEntityToCode.Text = tmpEntities2.First().Code.ToString();

			Global.SetSafeDropdownValue(ref ddlEntityType, ((Byte)eEntityType.All).ToString());

			txtEntityFromCode.Focus();
		}

		void wucButton_OnCommand(String command, String argument)
		{
			if (command == "Confirm")
			{
				// TryParse leaves 0 for empty or non-numeric text, and 0 switches that bound off
				// in the query below, so From "abc" with To "20" selects every code up to 20.
				int FromCode; Int32.TryParse(txtEntityFromCode.Text, out FromCode);

				int ToCode; Int32.TryParse(txtEntityToCode.Text, out ToCode);

				// The All type matches every entity; any other selection is compared as a byte
				// against EntityType.
				var tmpEntities = from e in CompanyDatabase.Entities 
								  where (FromCode == 0 || e.Code >= FromCode) &&
										(ToCode == 0 || e.Code <= ToCode) && 
										((eEntityType)Convert.ToByte(ddlEntityType.SelectedValue) == eEntityType.All || e.EntityType == Convert.ToByte(ddlEntityType.SelectedValue))
								  select e;

				// Count runs the query once here, and the foreach below enumerates it again.
				int pdbEntitiesCount = tmpEntities.Count();

				if (pdbEntitiesCount > 0)
				{
					foreach (Entity entity in tmpEntities)
					{
						// Filtering on a single entity and grouping by EntityID gives at most one
						// group, holding the summed debits and credits.
						var test4 = from ecc in CompanyDatabase.EntityCurrentAccounts
									where (ecc.EntityID == entity.ID)
									group ecc by ecc.EntityID into g
									select new { EntityID = g.Key,
											     TotalDebit = g.Sum(ecc => ecc.Debit),
												 TotalCredit = g.Sum(ecc => ecc.Credit)
											   };

						// An entity with no movements gets both totals reset to 0 instead of
						// keeping stale values.
						if (test4.Any())
						{
							entity.TotalDebit = test4.First().TotalDebit;
							entity.TotalCredit = test4.First().TotalCredit;
						}
						else
						{
							entity.TotalDebit = 0;
							entity.TotalCredit = 0;
						}
					}

					// Nothing is written until this call, which saves every modified entity at
					// once.
					CompanyDatabase.SubmitChanges();
				}

				if (pdbEntitiesCount > 0)
				{
					// The count shown is the one taken before the loop.
					MessageBox.Show(this, "EntityRecalculateBalanceFinished", "", Resource.GetFormatedString("EntityRecalculateBalanceFinished", pdbEntitiesCount), "", MessageBox.eButtons.OK, MessageBox.eIcon.Information, false, "", false, true);
				}
				else
				{
					MessageBox.Show(this, "EntityRecalculateBalanceFinished", "", Resource.GetString("EntityRecalculateBalanceEntitiesNotFound"), "", MessageBox.eButtons.OK, MessageBox.eIcon.Warning, false, "", false, true);
				}
			}

		}
	}
}
