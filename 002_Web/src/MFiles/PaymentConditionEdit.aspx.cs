/*
 * Backs the pop-up page that inserts, edits or clones a payment condition: a code, a designation,
 * an active flag, credit days and a commercial discount percentage. OnInit loads the entity on
 * every request, and BindForm fills the form on the first request only. Confirm then writes the
 * form back, or into a new entity when cloning, and submits through CompanyDatabase.
 * Duplicate-code SQL errors show their own message without being logged.
 */
using System;
using System.Data.SqlClient;
using System.Threading;
using System.Web.UI;
using System.Web.UI.WebControls;
using DorneTia;
using Web.WebUserControls;
using System.Linq;
using static Web.WebUIBaseDefinitions;

namespace Web.MFiles
{
	public partial class PaymentConditionEdit : WebUIBasePage
	{
		private DorneTia.PaymentCondition paymentCondition = new DorneTia.PaymentCondition();

		public override string PageOptionID
		{
			get
			{
				return "filePaymentConditions";
			}
		}

		protected override void OnInit(EventArgs e)
		{
			// Attached on every request so the Confirm postback reaches wucButton_OnCommand.
			wucButtonConfirm.OnButtonClick += new WebUserControls.wucButton.ButtonClickEvent(wucButton_OnCommand);
			base.OnInit(e);

			LoadPaymentCondition();
		}

		protected void Page_Load(object sender, EventArgs e)
		{
			if (!IsPostBack)
			{
				wucButtonConfirm.InitButton("Confirm", "", wucButton.eType.Normal, wucButton.eState.Enable);
				wucButtonCancel.InitButton("Cancel", "", wucButton.eType.Normal, wucButton.eState.Enable);
				wucButtonCancel.OnClick = Window.GetCloseScript();
				if (!PageOptionAccess.CanEdit)
				{
					wucButtonConfirm.Visible = false;
					wucButtonCancel.Text = Resource.GetString("Exit");
				}

				BindForm();
			}

			// Set on every request, so the discount validator follows the current thread's culture
			// and the configured count of percentage decimals.
			revCommercialDiscountPercentage.ValidationExpression = Global.GetValidationExpressionForNumericField(Thread.CurrentThread, Global.GetPercentageDecimalCount(), false);

			OverrideFormKeyEscape(Window.GetCloseScript());
		}

		private void LoadPaymentCondition()
		{
			// Any page ID, from Edit or Clone, loads the row; without one the new entity just
			// defaults to active.
			if (PageOperationID != null)
			{
				var query = from paymentcondition in CompanyDatabase.PaymentConditions
							where paymentcondition.ID == PageOperationID
							select paymentcondition;
				if (query.Any())
				{
					paymentCondition = query.First();
				}
			}
			else
			{
				//Valores por Predefinição
				paymentCondition.IsActive = true;
			}

		}

		private void BindForm()
		{
			if (PageOperation == ePageOperation.Edit)
			{
				txtCode.Text = paymentCondition.PaymentConditionCode.ToString();
				// The code cannot be changed on Edit; Insert and Clone leave it editable.
				txtCode.Enabled = false;
				txtDesignation.Focus();
			}
			else
			{
				// A "defaultCode" in the query string pre-fills the code on Insert, cut to two
				// characters, e.g. "ABC" becomes "AB".
				if (PageOperation == ePageOperation.Insert && Request.QueryString["defaultCode"] != null)
				{
					txtCode.Text = Request.QueryString["defaultCode"];
					if (txtCode.Text.Length > 2)
					{
						txtCode.Text = txtCode.Text.Substring(0, 2);
					}
				}
				txtCode.Focus();
			}

			txtDesignation.Text = paymentCondition.Designation;
			cbIsActive.Checked = paymentCondition.IsActive;
			txtCreditDays.Text = paymentCondition.CreditDays.ToString();
			// Formatted with two decimals, e.g. 5 shows as "5.00".
			txtCommercialDiscountPercentage.Text = paymentCondition.CommercialDiscountPercentage.ToString("#0.00");
		}

		private void wucButton_OnCommand(string command, string argument)
		{
			if (command == "Confirm")
			{
				try
				{
					if (PageOperation == ePageOperation.Clone)
					{
						// A clone saves to a new entity so the loaded original stays unchanged.
						paymentCondition = new DorneTia.PaymentCondition();
					}

					paymentCondition.PaymentConditionCode = txtCode.Text.ToUpper();
					paymentCondition.Designation = txtDesignation.Text;
					paymentCondition.IsActive = cbIsActive.Checked;
					// Convert.ToInt32 throws on text that is not a number; the catch below logs
					// that and shows the general update error.
					paymentCondition.CreditDays = Convert.ToInt32(txtCreditDays.Text);

					// The discount is clamped to 0-100, so 150 is stored as 100 and -5 as 0.
					paymentCondition.CommercialDiscountPercentage = Limit(ConvertToFloat(txtCommercialDiscountPercentage.Text), 0.00f, 100.00f);

					// A record without a positive ID is new and must be queued for insert before
					// SubmitChanges.
					if (paymentCondition.ID <= 0)
					{
						CompanyDatabase.PaymentConditions.InsertOnSubmit(paymentCondition);
					}
					CompanyDatabase.SubmitChanges();

					Window.RefreshParentListAndCloseCurrentWindow(PageOperation == ePageOperation.Edit);
				}
				catch (Exception ex)
				{
					bool logException = true;
					string message = Resource.GetString("PaymentConditionUpdateError");
					if (ex is SqlException)
					{
						int errorNumber = (ex as SqlException).Number;                        
						// A duplicate code shows the code-in-use message and is not logged; any
						// other error is logged as fatal.
						if (errorNumber == 2601 || errorNumber == 2627)     // 2601 - Cannot insert duplicate key row in object %.*ls with unique index '%.*ls'.
						{                                                   // 2627 - Violation of %ls constraint '%.*ls'. Cannot insert duplicate key in object '%.*ls'.
                            message = Resource.GetString("PaymentConditionUpdateErrorCodeInUse");
							logException = false;
						}
					}
					if (logException)
					{
						LogTools.Add(LogTools.eType.FatalError, ex.Message, Global.GetFormatedException(ex, Request));
					}
					wucMessagePanel1.ShowMessage(Resource.GetString("MessageTitleAttention"), message, false);
				}
			}
		}
	}
}
