/*
 * Shows a message in a separate dialog window and turns the user's button choice into script or a
 * postback on the page that opened it. The static Show overloads store a cInfo in session under
 * "Message.Info" plus the window name, work out the window size and properties, and queue a script
 * that opens the message box page. The SetExtra*ButtonInformation and OpenExtendedMessage helpers
 * change that session object after Show, so they must run before the dialog page loads. Page_Load
 * then reads the cInfo back using the window's ID and builds the icon, text, extended text,
 * buttons and key bindings. Every button click goes to wucButton_OnCommand, which sends an email
 * report, toggles the extended text, or runs the matching cResponseAction and otherwise closes the
 * window.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using DorneTia;
using Web.WebUserControls;

namespace Web
{
	/// <summary>
	/// Dialog page plus the static API callers use to open it; the caller's page and this page
	/// share state only through the session entry Show writes.
	/// </summary>
	public class MessageBox : WebUIBasePage
	{
		/// <summary>
		/// Prefix of the session key; the full key is this prefix followed by the window name, and
		/// Show returns that full key.
		/// </summary>
		private const string MESSAGE_INFO_SESSION_NAME = "Message.Info";
		private const int WINDOW_NORMAL_WIDTH = 330;
		private const int WINDOW_NORMAL_HEIGHT = 200;
		/// <summary>
		/// Messages longer than this many characters (41 or more) get the left-aligned cell class,
		/// both on load and when the extended text is opened.
		/// </summary>
		private const int WINDOW_NORMAL_MESSAGE_LEFT_ALIGN_WHEN_BIGGER_THEN_N_CHARS = 40;
		private const int WINDOW_EXTENDED_OPENED_WIDTH = 430;
		private const int WINDOW_EXTENDED_CLOSED_HEIGHT = 200;
		private const int WINDOW_EXTENDED_OPENED_HEIGHT = 325;
		/// <summary>
		/// Larger limit used only when the extended text is being hidden again: a 45-character
		/// message is left-aligned on load (over 40) but this check alone would not set the class.
		/// </summary>
		private const int WINDOW_EXTENDED_MESSAGE_LEFT_ALIGN_WHEN_BIGGER_THEN_N_CHARS = 52;

		public enum eIcon
		{
			None = 0,
			Question = 1,
			Error = 2,
			Warning = 3,
			Information = 4
		}

		public enum eButtons
		{
			// 0) OK
			// 1) OK Cancel
			// 2) Abort Retry Ignore
			// 3) Yes No Cancel
			// 4) Yes No
			// 5) Retry Cancel
			// 6) Confirm Cancel
			OK = 0,
			OKCancel = 1,
			AbortRetryIgnore = 2,
			YesNoCancel = 3,
			YesNo = 4,
			RetryCancel = 5,
			ConfirmCancel = 6
		}

		/// <summary>
		/// Each value except Default has a command name in GetButtonName; GetButtonFromName maps
		/// that name back, so a new button needs a case in both methods.
		/// </summary>
		public enum eButton
		{
			//Os butões do sistema têm do valor de 0 a 96
			//Os butões de extra têm o valor de 97 a 99
			Default = 0,
			OK = 1,
			Cancel = 2,
			Yes = 3,
			No = 4,
			Abort = 5,
			Retry = 6,
			Ignore = 7,
			SendToitBase = 8,
			ShowHideExtendedText = 9,
			Confirm = 10,
			Extra1Left = 97,
			ExtraLeft = 98,
			ExtraRight = 99
		}

		/// <summary>
		/// One possible reaction to a button: either script run in this window or its parent, or a
		/// postback of a control, chosen per button with Default acting as a catch-all.
		/// </summary>
		public class cResponseAction
		{
			public eButton Button = eButton.Default;
			public System.Web.UI.WebControls.WebControl ControlToPostback = null;
			public bool JavascriptShouldExecuteOnParent = true;
			public string JavascriptToExecute = "";

			public cResponseAction( string javascriptToExecute )
			{
				this.Button = eButton.Default;
				this.JavascriptToExecute = javascriptToExecute;
				this.JavascriptShouldExecuteOnParent = true;
			}
			public cResponseAction( string javascriptToExecute, bool ExecuteOnParent )
			{
				this.Button = eButton.Default;
				this.JavascriptToExecute = javascriptToExecute;
				this.JavascriptShouldExecuteOnParent = ExecuteOnParent;
			}
			/// <summary>
			/// The string argument is stored as JavascriptToExecute; execution on the parent stays
			/// switched on.
			/// </summary>
			public cResponseAction( eButton button, string ExecuteOnParent )
			{
				this.Button = button;
				this.JavascriptToExecute = ExecuteOnParent;
				this.JavascriptShouldExecuteOnParent = true;
			}
			public cResponseAction( eButton button, string javascriptToExecute, bool ExecuteOnParent )
			{
				this.Button = button;
				this.JavascriptToExecute = javascriptToExecute;
				this.JavascriptShouldExecuteOnParent = ExecuteOnParent;
			}
			/// <summary>
			/// Only the postback control and button are set here; JavascriptToExecute stays empty
			/// and JavascriptShouldExecuteOnParent keeps its true default.
			/// </summary>
			public cResponseAction( System.Web.UI.WebControls.WebControl ControlToPostback )
			{
				this.Button = eButton.Default;
				this.ControlToPostback = ControlToPostback;
			}
			public cResponseAction( eButton button, System.Web.UI.WebControls.WebControl ControlToPostback )
			{
				this.Button = button;
				this.ControlToPostback = ControlToPostback;
			}
			public cResponseAction( eButton button, System.Web.UI.WebControls.WebControl ControlToPostback, string javascriptToExecute, bool ExecuteOnParent )
			{
				this.Button = button;
				this.ControlToPostback = ControlToPostback;
				this.JavascriptToExecute = javascriptToExecute;
				this.JavascriptShouldExecuteOnParent = ExecuteOnParent;
			}
		}

		/// <summary>
		/// Everything the dialog needs, kept in session between Show and the dialog's own requests;
		/// the constructor leaves the extra-button fields and the two extended-text flags at their
		/// defaults.
		/// </summary>
		public class cInfo
		{
			public string Text = null;
			public string ExtraRightButtonText = "";
			public System.Web.UI.WebControls.Unit ExtraRightButtonWidth = System.Web.UI.WebControls.Unit.Empty;
			public string ExtraLeftButtonText = "";
			public System.Web.UI.WebControls.Unit ExtraLeftButtonWidth = System.Web.UI.WebControls.Unit.Empty;
			public string Extra1LeftButtonText = "";
			public System.Web.UI.WebControls.Unit Extra1LeftButtonWidth = System.Web.UI.WebControls.Unit.Empty;
			public string ExtendedText = null;
			public string Title = null;
			public eButtons Buttons = eButtons.OK;
			/// <summary>
			/// Passed straight to wucButton.InitButton as the button type when the dialog builds
			/// the extra buttons; 0 is used when the setter gets no Type.
			/// </summary>
			public int ExtraRightButtonType = 0;
			public int ExtraLeftButtonType = 0;
			public int Extra1LeftButtonType = 0;
			public eIcon Icon = eIcon.None;
			public bool AllowToSendToitBase = false;
			/// <summary>
			/// When set, a successfully logged report email is linked to the event log row with
			/// this ID.
			/// </summary>
			public int? EventLogID = null;
			public List<cResponseAction> ResponseActions = null;
			/// <summary>
			/// Set only by Show with openExtended or by OpenExtendedMessage; when true the dialog
			/// opens with the extended text already shown.
			/// </summary>
			public bool ExtendedTextVisible = false;
			public bool AllowCloseExtendedText = true;

			public cInfo( string Title, string Text, string ExtendedText, eButtons Buttons, eIcon Icon, bool AllowToSendToitBase, List<cResponseAction> ResponseActions, int? EventLogID )
			{
				this.Title = Title;
				this.ExtendedText = ExtendedText;
				this.Text = Text;
				this.Buttons = Buttons;
				this.Icon = Icon;
				this.AllowToSendToitBase = AllowToSendToitBase;
				this.ResponseActions = ResponseActions;
				this.EventLogID = EventLogID;
			}
		}

		/// <summary>
		/// Filled in Page_Load; click handlers run after Page_Load in the page life cycle, so they
		/// can rely on it.
		/// </summary>
		private cInfo Info;

		protected System.Web.UI.HtmlControls.HtmlForm form1;
		protected System.Web.UI.WebControls.Image imgMessage;
		protected System.Web.UI.HtmlControls.HtmlTableCell MessageCell;
		protected System.Web.UI.WebControls.Label lblMessage;
		protected WebUserControls.wucButton wucButtonExtraLeft;
		protected WebUserControls.wucButton wucButtonExtra1Left;
		protected WebUserControls.wucButton wucButtonAbort;
		protected WebUserControls.wucButton wucButtonRetry;
		protected WebUserControls.wucButton wucButtonOk;
		protected WebUserControls.wucButton wucButtonConfirm;
		protected WebUserControls.wucButton wucButtonYes;
		protected WebUserControls.wucButton wucButtonNo;
		protected WebUserControls.wucButton wucButtonCancel;
		protected WebUserControls.wucButton wucButtonIgnore;
		protected WebUserControls.wucButton wucButtonExtraRight;
		protected WebUserControls.wucButton wucButtonSendToitBase;
		protected System.Web.UI.HtmlControls.HtmlTableRow TRExtendedText;
		protected WebUserControls.wucButton wucButtonShowHideExtendedText;
		protected System.Web.UI.HtmlControls.HtmlGenericControl DIVExtendedTextContent;
		protected System.Web.UI.WebControls.Panel panelExtendedText;

		#region Events Function

		/// <summary>
		/// All thirteen buttons share one handler that tells them apart by command name; hooking
		/// them in OnInit means they are attached before ASP.NET raises click events on postback.
		/// </summary>
		protected override void OnInit( EventArgs e )
		{
			wucButtonAbort.OnButtonClick += wucButton_OnCommand;
			wucButtonRetry.OnButtonClick += wucButton_OnCommand;
			wucButtonOk.OnButtonClick += wucButton_OnCommand;
			wucButtonConfirm.OnButtonClick += wucButton_OnCommand;
			wucButtonYes.OnButtonClick += wucButton_OnCommand;
			wucButtonNo.OnButtonClick += wucButton_OnCommand;
			wucButtonCancel.OnButtonClick += wucButton_OnCommand;
			wucButtonIgnore.OnButtonClick += wucButton_OnCommand;
			wucButtonExtraRight.OnButtonClick += wucButton_OnCommand;
			wucButtonExtraLeft.OnButtonClick += wucButton_OnCommand;
			wucButtonExtra1Left.OnButtonClick += wucButton_OnCommand;
			wucButtonSendToitBase.OnButtonClick += wucButton_OnCommand;
			wucButtonShowHideExtendedText.OnButtonClick += wucButton_OnCommand;

			this.AddCSS( CurrentSession.Style.FileList );

			base.OnInit( e );
		}

		#endregion

		#region Public Functions

		/// <summary>
		/// Simplest entry: no callback script, so the single Default action it creates has empty
		/// script and any button just closes the dialog.
		/// </summary>
		public static string Show( WebUIBaseDefinitions page, string Name, string TitleOrResourceID, string Text, string ExtendedText = "", eButtons Buttons = eButtons.OK, eIcon Icon = eIcon.Error, bool AllowToSendToitBase = false )
		{
			return Show( page, Name, TitleOrResourceID, Text, ExtendedText, Buttons, Icon, AllowToSendToitBase, "" );
		}

		/// <summary>
		/// Wraps the script in one cResponseAction with button Default, which GetResponseForButton
		/// falls back to for every button, so every click runs the same script.
		/// </summary>
		public static string Show( WebUIBaseDefinitions page, string Name, string TitleOrResourceID, string Text, string ExtendedText, eButtons Buttons, eIcon Icon, bool AllowToSendToitBase, string JSFunctionToExecuteOnParent, bool openExtended = false, bool allowCloseExtended = true, int width = 0, int height = 0  )
		{
			return Show( page, Name, TitleOrResourceID, Text, ExtendedText, Buttons, Icon, AllowToSendToitBase, new List<cResponseAction>( new cResponseAction[] {
				new cResponseAction(JSFunctionToExecuteOnParent)
			} ), openExtended, allowCloseExtended, width, height );
		}

		/// <summary>
		/// Uses no event log ID, keeps the current script register type and does not close other
		/// windows.
		/// </summary>
		public static string Show( WebUIBaseDefinitions page, string Name, string TitleOrResourceID, string Text, string ExtendedText, eButtons Buttons, eIcon Icon, bool AllowToSendToitBase, List<cResponseAction> ResponseActions, bool openExtended = false, bool allowCloseExtended = true, int width = 0, int height = 0 )
		{
			return Show( page, Name, TitleOrResourceID, Text, ExtendedText, Buttons, Icon, AllowToSendToitBase, ResponseActions, null, false, cWindow.eRegisterScriptType.Default, openExtended, allowCloseExtended, width, height );
		}

		public static string Show( WebUIBaseDefinitions page, string Name, string TitleOrResourceID, string Text, string ExtendedText, eButtons Buttons, eIcon Icon, bool AllowToSendToitBase, string JSFunctionToExecuteOnParent, int? EventLogID, bool CloseAll, cWindow.eRegisterScriptType RegisterScriptType, bool openExtended = false, bool allowCloseExtended = true, int width = 0, int height = 0  )
		{
			return Show( page, Name, TitleOrResourceID, Text, ExtendedText, Buttons, Icon, AllowToSendToitBase, new List<cResponseAction>( new cResponseAction[] {
				new cResponseAction(JSFunctionToExecuteOnParent)
			} ), EventLogID, CloseAll, RegisterScriptType, openExtended, allowCloseExtended, width, height );
		}

		public static string Show( WebUIBaseDefinitions page, string Name, string TitleOrResourceID, string Text, string ExtendedText, eButtons Buttons, eIcon Icon, bool AllowToSendToitBase, List<cResponseAction> ResponseActions, int? EventLogID, bool CloseAll, cWindow.eRegisterScriptType RegisterScriptType, bool openExtended = false, bool allowCloseExtended = true, int width = 0, int height = 0 )
		{
			return Show( page, Name, TitleOrResourceID, Text, ExtendedText, Buttons, Icon, AllowToSendToitBase, ResponseActions, EventLogID, CloseAll, RegisterScriptType, null, openExtended, allowCloseExtended, width, height );
		}

		/// <summary>
		/// Final overload that all others reach; it stores the cInfo, sizes the window and queues
		/// the open script, returning the session key needed by the SetExtra*ButtonInformation
		/// methods.
		/// </summary>
		public static string Show( WebUIBaseDefinitions page, string Name, string TitleOrResourceID, string Text, string ExtendedText, eButtons Buttons, eIcon Icon, bool AllowToSendToitBase, List<cResponseAction> ResponseActions, int? EventLogID, bool CloseAll, cWindow.eRegisterScriptType RegisterScriptType, cWindow.eWindowProperties? WindowProperties, bool openExtended = false, bool allowCloseExtended = true, int width = 0, int height = 0 )
		{
			// A leading "|" marks the title as a resource ID; with no title and eIcon.None the
			// title stays empty.
			if( string.IsNullOrEmpty( TitleOrResourceID ) )
			{
				switch( Icon )
				{
					case eIcon.Error:
						TitleOrResourceID = "|MessageBoxDefaultTitleError";
						break;
					case eIcon.Information:
						TitleOrResourceID = "|MessageBoxDefaultTitleInformation";
						break;
					case eIcon.Warning:
						TitleOrResourceID = "|MessageBoxDefaultTitleWarning";
						break;
					case eIcon.Question:
						TitleOrResourceID = "|MessageBoxDefaultTitleQuestion";
						break;
				}
			}

			// Written before the window is opened, so the dialog page finds it on its first
			// request; a second Show with the same Name replaces the earlier entry.
			page.Session[MESSAGE_INFO_SESSION_NAME + Name] = new cInfo( TitleOrResourceID, Text, ExtendedText, Buttons, Icon, AllowToSendToitBase, ResponseActions, EventLogID );

			if( RegisterScriptType != cWindow.eRegisterScriptType.Default )
			{
				page.Window.SetRegisterScriptType( RegisterScriptType );
			}

			// Without explicit properties the window uses UnloadParent; CloseAll is OR-ed onto
			// either that default or the caller's value.
			if( WindowProperties == null )
			{
				WindowProperties = cWindow.eWindowProperties.UnloadParent;
			}
			if( CloseAll )
			{
				WindowProperties = WindowProperties | cWindow.eWindowProperties.CloseAll;
			}

			// Zero means use defaults; for example width 0 and height 0 with non-empty
			// ExtendedText give 330 by 200, the same size as a plain message.
			if( width == 0 )
				width = WINDOW_NORMAL_WIDTH;

			if( height == 0 )
			{
				height = !string.IsNullOrEmpty( ExtendedText ) ? WINDOW_EXTENDED_CLOSED_HEIGHT : WINDOW_NORMAL_HEIGHT;
			}

			// Opening extended overrides any width and height given, always using 430 by 325, and
			// records the flags on the session object just stored.
			if (openExtended == true)
			{
				cInfo messageInfo = (cInfo)page.Session[MESSAGE_INFO_SESSION_NAME + Name];
				messageInfo.ExtendedTextVisible = true;
				messageInfo.AllowCloseExtendedText = allowCloseExtended;
				width = WINDOW_EXTENDED_OPENED_WIDTH;
				height = WINDOW_EXTENDED_OPENED_HEIGHT;
			}

			// Window properties are never null here, since the null case was replaced above, so
			// .Value cannot throw.
			var mbScript = page.Window.GetOpenScript( Name,
				TitleOrResourceID,
				page.CurrentSession.Path.HTTP.MessageBoxPage,
				width,
				height,
				WindowProperties.Value,
				cWindow.DefaultNotification,
				string.Empty,
				false );

			page.Window.OpenUsingScript( Name, mbScript );

			// Called with no argument after the open script is queued, on every path, whether or
			// not a type was set above.
			page.Window.SetRegisterScriptType();

			return MESSAGE_INFO_SESSION_NAME + Name;
		}

		/// <summary>
		/// Does nothing when the key is not in session; the button appears only when Text is
		/// non-empty, and the width is applied only when it is not Unit.Empty.
		/// </summary>
		public static void SetExtraRightButtonInformation( System.Web.UI.Page page, string MessageBoxID, string Text, System.Web.UI.WebControls.Unit Width, int Type = 0 )
		{
			if (page.Session[MessageBoxID] != null)
			{
				cInfo info = (cInfo)page.Session[MessageBoxID];
				info.ExtraRightButtonText = Text;
				info.ExtraRightButtonWidth = Width;
				info.ExtraRightButtonType = Type;
			}
		}

		public static void SetExtraLeftButtonInformation( System.Web.UI.Page page, string MessageBoxID, string Text, System.Web.UI.WebControls.Unit Width, int Type = 0 )
		{
			if( page.Session[MessageBoxID] != null )
			{
				cInfo info = (cInfo)page.Session[MessageBoxID];
				info.ExtraLeftButtonText = Text;
				info.ExtraLeftButtonWidth = Width;
				info.ExtraLeftButtonType = Type;
			}
		}

		public static void SetExtra1LeftButtonInformation( System.Web.UI.Page page, string MessageBoxID, string Text, System.Web.UI.WebControls.Unit Width, int Type = 0 )
		{
			if( page.Session[MessageBoxID] != null )
			{
				cInfo info = (cInfo)page.Session[MessageBoxID];
				info.Extra1LeftButtonText = Text;
				info.Extra1LeftButtonWidth = Width;
				info.Extra1LeftButtonType = Type;
			}
		}

		#endregion

		#region Delegate Function

		/// <summary>
		/// Runs on the first load and on every postback; the text, icon and extended text are
		/// rebuilt each time, while button setup happens only on the first load.
		/// </summary>
		protected void Page_Load( object sender, EventArgs e )
		{
			// With no stored message, an unknown-error message (with the report button allowed) is
			// used, or a uniqueness warning when the MustBeUnique query value is present at all,
			// whatever its content.
			if( Session[MESSAGE_INFO_SESSION_NAME + Window.ID] == null )
			{
				if( Request.QueryString["MustBeUnique"] == null )
				{
					Session[MESSAGE_INFO_SESSION_NAME + Window.ID] = new cInfo( Resource.GetString( "MessageTitleUnknownError" ), Resource.GetString( "MessageUnknownError" ), "", eButtons.OK, eIcon.Error, true, null, null );
				}
				else
				{
					Session[MESSAGE_INFO_SESSION_NAME + Window.ID] = new cInfo( "", Resource.GetString( "MessageOptionMustBeUnique" ), "", eButtons.OK, eIcon.Warning, false, null, null );
				}
			}
			// The key uses Window.ID, so the entry Show wrote is found only when this ID equals
			// the Name passed to Show.
			Info = (cInfo)Session[MESSAGE_INFO_SESSION_NAME + Window.ID];

			// Icon
			switch( Info.Icon )
			{
				case eIcon.Error:
					imgMessage.ImageUrl = string.Format("{0}error.png", CurrentSession.Style.ImagesPath);
					break;
				case eIcon.Information:
					imgMessage.ImageUrl = string.Format("{0}information.png", CurrentSession.Style.ImagesPath);
					break;
				case eIcon.Warning:
					imgMessage.ImageUrl = string.Format("{0}warning.png", CurrentSession.Style.ImagesPath);
					break;
				case eIcon.Question:
					imgMessage.ImageUrl = string.Format("{0}question.png", CurrentSession.Style.ImagesPath);
					break;
				default:
					imgMessage.Visible = false;
					break;
			}

			// Text
			lblMessage.Text = Info.Text;
			// Text longer than 40 characters switches the cell to the left-aligned class; the
			// class is only ever set here, never removed.
			if( lblMessage.Text.Length > WINDOW_NORMAL_MESSAGE_LEFT_ALIGN_WHEN_BIGGER_THEN_N_CHARS )
			{
				MessageCell.Attributes["class"] = "cMessageBoxMessageLeftAlign";
			}

			// Extended text
			TRExtendedText.Visible = !string.IsNullOrEmpty( Info.ExtendedText );
			// Added on every request because dynamically added controls are not kept across
			// postbacks; the text is HTML-encoded first and only then are newlines turned into <br
			// /> so the tags survive.
			if( !string.IsNullOrEmpty( Info.ExtendedText ) )
			{
				panelExtendedText.Controls.Add( new System.Web.UI.LiteralControl( System.Web.HttpUtility.HtmlEncode( Info.ExtendedText ).Replace( Environment.NewLine, "<br />" )) );
			}

			// Buttons
			if( !IsPostBack )
			{
				// Each standard button is shown only for the eButtons sets that include it; for
				// example YesNoCancel shows Yes, No and Cancel.
				wucButtonAbort.InitButton( GetButtonName(eButton.Abort), "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable );
				wucButtonAbort.Visible = Info.Buttons == eButtons.AbortRetryIgnore;

				wucButtonRetry.InitButton( GetButtonName(eButton.Retry), "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable );
				wucButtonRetry.Visible = Info.Buttons == eButtons.AbortRetryIgnore || Info.Buttons == eButtons.RetryCancel;

				wucButtonOk.InitButton( GetButtonName(eButton.OK), "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable );
				wucButtonOk.Visible = Info.Buttons == eButtons.OK || Info.Buttons == eButtons.OKCancel;

				wucButtonConfirm.InitButton( GetButtonName(eButton.Confirm), "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable );
				wucButtonConfirm.Visible = Info.Buttons == eButtons.ConfirmCancel;

				wucButtonYes.InitButton( GetButtonName(eButton.Yes), "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable );
				wucButtonYes.Visible = Info.Buttons == eButtons.YesNoCancel || Info.Buttons == eButtons.YesNo;

				wucButtonNo.InitButton( GetButtonName(eButton.No), "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable );
				wucButtonNo.Visible = Info.Buttons == eButtons.YesNoCancel || Info.Buttons == eButtons.YesNo;

				wucButtonCancel.InitButton( GetButtonName(eButton.Cancel), "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable );
				wucButtonCancel.Visible = Info.Buttons == eButtons.OKCancel || Info.Buttons == eButtons.YesNoCancel || Info.Buttons == eButtons.RetryCancel || Info.Buttons == eButtons.ConfirmCancel;

				wucButtonIgnore.InitButton( GetButtonName(eButton.Ignore), "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable );
				wucButtonIgnore.Visible = Info.Buttons == eButtons.AbortRetryIgnore;

				// Extra buttons use the stored type, text and width from the
				// SetExtra*ButtonInformation calls; an empty text hides the button.
				wucButtonExtraLeft.InitButton( GetButtonName(eButton.ExtraLeft), "", Info.ExtraLeftButtonType, global::Web.WebUserControls.wucButton.eState.Enable );
				wucButtonExtraLeft.Text = Info.ExtraLeftButtonText;
				if( Info.ExtraLeftButtonWidth != System.Web.UI.WebControls.Unit.Empty )
				{
					wucButtonExtraLeft.Width = Info.ExtraLeftButtonWidth;
				}
				wucButtonExtraLeft.Visible = !string.IsNullOrEmpty( Info.ExtraLeftButtonText );

				wucButtonExtra1Left.InitButton( GetButtonName(eButton.Extra1Left), "", Info.Extra1LeftButtonType, global::Web.WebUserControls.wucButton.eState.Enable );
				wucButtonExtra1Left.Text = Info.Extra1LeftButtonText;
				if( Info.Extra1LeftButtonWidth != System.Web.UI.WebControls.Unit.Empty )
				{
					wucButtonExtra1Left.Width = Info.Extra1LeftButtonWidth;
				}
				wucButtonExtra1Left.Visible = !string.IsNullOrEmpty( Info.Extra1LeftButtonText );

				wucButtonExtraRight.InitButton( GetButtonName(eButton.ExtraRight), "", Info.ExtraRightButtonType, global::Web.WebUserControls.wucButton.eState.Enable );
				wucButtonExtraRight.Text = Info.ExtraRightButtonText;
				if( Info.ExtraRightButtonWidth != System.Web.UI.WebControls.Unit.Empty )
				{
					wucButtonExtraRight.Width = Info.ExtraRightButtonWidth;
				}
				wucButtonExtraRight.Visible = !string.IsNullOrEmpty( Info.ExtraRightButtonText );

				wucButtonSendToitBase.InitButton( GetButtonName(eButton.SendToitBase), "", WebUserControls.wucButton.eType.Normal, WebUserControls.wucButton.eState.Enable );
				// Hidden when there is no company database, which SendMessageToitBase needs for
				// its preview setting and email log.
				wucButtonSendToitBase.Visible = Info.AllowToSendToitBase && CompanyDatabase != null;

				wucButtonShowHideExtendedText.InitButton( GetButtonName(eButton.ShowHideExtendedText), "", global::Web.WebUserControls.wucButton.eType.Normal, global::Web.WebUserControls.wucButton.eState.Enable );
				// Opening extended is done by calling the show/hide handler once, as if the button
				// were clicked, so the text, window size and alignment follow the same path.
				if (Info.ExtendedTextVisible)
				{
					wucButton_OnCommand( GetButtonName(eButton.ShowHideExtendedText), "" );

					// para não poder fechar
					if (!Info.AllowCloseExtendedText)
					{
						// Hiding the toggle keeps the extended text open for the life of the
						// dialog.
						wucButtonShowHideExtendedText.Visible = false;
					}
				}
			}

			// Runs on every request: focus goes to the main button, Enter and Space trigger it,
			// and Escape triggers the cancel-like button; with only OK, Escape also triggers OK.
			switch( Info.Buttons )
			{
				case eButtons.OK:
					wucButtonOk.Linkbutton.Focus();
					OverrideFormKeyEnter( wucButtonOk, false );
					OverrideFormKeyEscape( wucButtonOk );
					OverrideFormKeySpace( wucButtonOk );
					break;
				case eButtons.AbortRetryIgnore:
					wucButtonRetry.Linkbutton.Focus();
					OverrideFormKeyEnter( wucButtonRetry, false );
					OverrideFormKeySpace( wucButtonRetry );
					OverrideFormKeyEscape( wucButtonAbort );
					break;
				case eButtons.OKCancel:
					wucButtonOk.Linkbutton.Focus();
					OverrideFormKeyEnter( wucButtonOk, false );
					OverrideFormKeySpace( wucButtonOk );
					OverrideFormKeyEscape( wucButtonCancel );
					break;
				case eButtons.ConfirmCancel:
					wucButtonConfirm.Linkbutton.Focus();
					OverrideFormKeyEnter( wucButtonConfirm, false );
					OverrideFormKeySpace( wucButtonConfirm );
					OverrideFormKeyEscape( wucButtonCancel );
					break;
				case eButtons.YesNoCancel:
					wucButtonYes.Linkbutton.Focus();
					OverrideFormKeyEnter( wucButtonYes, false );
					OverrideFormKeySpace( wucButtonYes );
					OverrideFormKeyEscape( wucButtonCancel );
					break;
				case eButtons.YesNo:
					wucButtonYes.Linkbutton.Focus();
					OverrideFormKeyEnter( wucButtonYes, false );
					OverrideFormKeySpace( wucButtonYes );
					OverrideFormKeyEscape( wucButtonNo );
					break;
				case eButtons.RetryCancel:
					wucButtonRetry.Linkbutton.Focus();
					OverrideFormKeyEnter( wucButtonRetry, false );
					OverrideFormKeySpace( wucButtonRetry );
					OverrideFormKeyEscape( wucButtonCancel );
					break;
			}
		}

		#endregion

		#region Private Functions

		/// <summary>
		/// Command names double as button IDs for InitButton and as the command string passed back
		/// to wucButton_OnCommand; Default and any unlisted value give an empty string.
		/// </summary>
		private string GetButtonName( eButton button )
		{
			switch( button )
			{
				case eButton.Abort:
					return "ButtonAbort";
				case eButton.Retry:
					return "ButtonRetry";
				case eButton.OK:
					return "ButtonOk";
				case eButton.Yes:
					return "ButtonYes";
				case eButton.No:
					return "ButtonNo";
				case eButton.Cancel:
					return "ButtonCancel";
				case eButton.Ignore:
					return "ButtonIgnore";
				case eButton.ExtraLeft:
					return "ButtonExtraLeft";
				case eButton.Extra1Left:
					return "ButtonExtra1Left";
				case eButton.ExtraRight:
					return "ButtonExtraRight";
				case eButton.SendToitBase:
					return "ButtonSendToitBase";
				case eButton.ShowHideExtendedText:
					return "ButtonShowHideExtendedText";
				case eButton.Confirm:
					return "ButtonConfirm";
				default:
					return "";
			}
		}

		/// <summary>
		/// Reverse of GetButtonName; an unknown or empty name gives Default, which
		/// wucButton_OnCommand treats like a normal button and looks up a Default response for.
		/// </summary>
		private eButton GetButtonFromName( string Name )
		{
			if (Name == GetButtonName( eButton.Abort ))
				return eButton.Abort;
			if (Name == GetButtonName( eButton.Retry ))
				return eButton.Retry;
			if (Name == GetButtonName( eButton.OK ))
				return eButton.OK;
			if (Name == GetButtonName( eButton.Yes ))
				return eButton.Yes;
			if (Name == GetButtonName( eButton.No ))
				return eButton.No;
			if (Name == GetButtonName( eButton.Cancel ))
				return eButton.Cancel;
			if (Name == GetButtonName( eButton.Ignore ))
				return eButton.Ignore;
			if (Name == GetButtonName( eButton.ExtraLeft ))
				return eButton.ExtraLeft;
			if (Name == GetButtonName( eButton.Extra1Left ))
				return eButton.Extra1Left;
			if (Name == GetButtonName( eButton.ExtraRight ))
				return eButton.ExtraRight;
			if (Name == GetButtonName( eButton.SendToitBase ))
				return eButton.SendToitBase;
			if (Name == GetButtonName( eButton.ShowHideExtendedText ))
				return eButton.ShowHideExtendedText;
			if (Name == GetButtonName( eButton.Confirm ))
				return eButton.Confirm;
			return eButton.Default;
		}

		/// <summary>
		/// Emails the extended text as an HTML report with an XML attachment, or previews it, then
		/// reports the result in a new message box.
		/// </summary>
		protected void SendMessageToitBase()
		{
			XMLTools xml = new XMLTools();
			string FilePath = "";
			string Body = "";
			SoftwareCompany partnerData;
			EmailTools.cEmailMessage message;

			System.Xml.XmlDocument node = EmailTools.GetXMLBodyContent( this, Info.ExtendedText, null );
			// Company number is null when there is no current session; an empty path means no
			// attachment is added below.
			FilePath = xml.SaveXMLToTemporaryFile( this, node, CurrentSession == null ? (int?)null : CurrentSession.Company.Number );
			Body = EmailTools.GetCompleteBodyContent( this, Info.ExtendedText );

			// The recipient comes from the certification country's software company, with Portugal
			// used when the session has no country.
			if( CurrentSession?.CompanyCertificationCountry != null )
			{
				partnerData = CertificationTools.GetSoftwareCompany( CurrentSession.CompanyCertificationCountry );
			}
			else
			{
				partnerData = CertificationTools.GetSoftwareCompany( CertificationTools.eCertificationCountry.Portugal );
			}

			message = new EmailTools.cEmailMessage()
			{
				From = generalConfiguration.EmailFromAddress,
				To = partnerData.EmailAddressTo,
				Subject = Resource.GetFormatedString( "belriToApplicationReportEmailSubject", CurrentSession.ApplicationInfo.Registration.SerialNumber, CurrentSession.ApplicationInfo.Registration.ComercialDesignation ),
				Body = Body,
				IsHTML = true
			};
			if( !string.IsNullOrEmpty( FilePath ) )
			{
				// Only the file name is passed, together with the Temporary content type.
				message.Attachments.Add( System.IO.Path.GetFileName( FilePath ), PathTools.eContentType.Temporary );
			}

			// Preview mode is read from the first general configuration row; with no database or
			// no rows the email is sent directly.
			bool EmailPreview = false;
			if( CompanyDatabase != null && CompanyDatabase.GeneralConfigurations.Any() )
			{
				EmailPreview = CompanyDatabase.GeneralConfigurations.First().EmailPreview;
			}

			if( EmailPreview )
			{
				EmailTools.PreviewEmail( "MSG_ITB", this, message );
			}
			else
			{
				EmailLog emailLog;
				eEmailSendResult Result = EmailTools.SendEmail( LogTools, CompanyDatabase, CurrentSession?.TerminalConfiguration, CurrentSession?.UserAccount, message, CurrentSession?.Company, out emailLog );

				// Links the email log to the event log only when both exist; if no row matches the
				// ID nothing is saved.
				if( emailLog != null && Info.EventLogID != null )
				{
					var EventLogs = CompanyDatabase.EventLogs.Where( eventLog => eventLog.ID == Info.EventLogID );
					if( EventLogs.Any() )
					{
						EventLogs.First().EmailLogID = emailLog.ID;
						CompanyDatabase.SubmitChanges();
					}
				}

				// The result dialog reuses the name "MessageEmailSent" and this dialog's title;
				// with empty script its OK just closes it.
				if( Result == eEmailSendResult.Success )
				{
					MessageBox.Show( this , "MessageEmailSent", Info.Title, Resource.GetString("MessageBoxSendEmailSuccess"), "", MessageBox.eButtons.OK, MessageBox.eIcon.Information, false, "" );
				}
				else
				{
					MessageBox.Show( this, "MessageEmailSent", Info.Title, Resource.GetString("MessageBoxSendEmailError"), "", MessageBox.eButtons.OK, MessageBox.eIcon.Error, false, "" );
				}
			}
		}

		/// <summary>
		/// Expects the key returned by Show to still be in session; it must run before the dialog
		/// page loads to take effect, and leaves the window size Show chose.
		/// </summary>
		public static void OpenExtendedMessage( WebUIBaseDefinitions page, string messageID, bool allowClose = true )
		{
			cInfo messageInfo = (cInfo)page.Session[messageID];
			messageInfo.ExtendedTextVisible = true;
			messageInfo.AllowCloseExtendedText = allowClose;
		}

		/// <summary>
		/// Flips the extended text's visibility and resizes the window: opened gives 430 by 325,
		/// closed gives 330 by 200.
		/// </summary>
		private void wucButtonExtendedText_OnCommand( string argument )
		{
			DIVExtendedTextContent.Visible = !DIVExtendedTextContent.Visible;
			if (DIVExtendedTextContent.Visible)
			{
				wucButtonShowHideExtendedText.Text = Resource.GetString( "ButtonErrorHideExtendedText" );
				Window.Resize( WINDOW_EXTENDED_OPENED_WIDTH, WINDOW_EXTENDED_OPENED_HEIGHT, false );
				if (lblMessage.Text.Length > WINDOW_NORMAL_MESSAGE_LEFT_ALIGN_WHEN_BIGGER_THEN_N_CHARS)
				{
					MessageCell.Attributes["class"] = "cMessageBoxMessageLeftAlign";
				}
			}
			else
			{
				wucButtonShowHideExtendedText.Text = Resource.GetString( "ButtonErrorShowExtendedText" );
				Window.Resize( WINDOW_NORMAL_WIDTH, WINDOW_EXTENDED_CLOSED_HEIGHT, false );
				// When hiding, the 52-character threshold applies, but a class set earlier stays
				// in place.
				if (lblMessage.Text.Length > WINDOW_EXTENDED_MESSAGE_LEFT_ALIGN_WHEN_BIGGER_THEN_N_CHARS)
				{
					MessageCell.Attributes["class"] = "cMessageBoxMessageLeftAlign";
				}
			}
		}

		/// <summary>
		/// Report and show/hide buttons are handled here and never close the window; every other
		/// button looks for a response action.
		/// </summary>
		private void wucButton_OnCommand( string command, string argument )
		{
			eButton ButtonClick = GetButtonFromName( command );

			switch (ButtonClick)
			{
				case eButton.SendToitBase:
					SendMessageToitBase();
					break;
				case eButton.ShowHideExtendedText:
					wucButtonExtendedText_OnCommand( argument );
					break;
				default:
					// A specific action for the button wins; otherwise a Default action is used if
					// one exists.
					cResponseAction responseAction = GetResponseForButton( ButtonClick, true );
					if( responseAction != null )
					{
						if( !ExecuteAction( responseAction, command, argument ) )
						{
							responseAction = null;
						}
					}

					// Closes when no action matched or the action produced no script, so an action
					// with empty script and no postback control just closes the window.
					if( responseAction == null )
					{
						Window.Close();
					}
					break;
			}
		}

		/// <summary>
		/// Returns the first matching action in list order, so later duplicates for the same button
		/// are never used; a null list gives null.
		/// </summary>
		private cResponseAction GetResponseForButton( eButton button, bool CheckDefaultIfDontFind )
		{
			if( Info.ResponseActions != null )
			{
				var resp = Info.ResponseActions.Where(sa => sa.Button == button);
				if (resp.Any() == true)
				{
					return resp.First();
				}

				if (CheckDefaultIfDontFind)
				{
					var defResp = Info.ResponseActions.Where(da => da.Button == eButton.Default);
					if (defResp.Any() == true)
					{
						return defResp.First();
					}
				}
			}

			return null;
		}

		/// <summary>
		/// Builds the script to run and returns false when there is none, which makes the caller
		/// close the window.
		/// </summary>
		private bool ExecuteAction( cResponseAction responseAction, string command, string argument )
		{
			string JavaScriptToExecute = "";
			if( responseAction.ControlToPostback != null )
			{
				if( !string.IsNullOrEmpty( responseAction.JavascriptToExecute ) )
				{
					JavaScriptToExecute += responseAction.JavascriptToExecute;
				}
				// In the postback case the script is prepended unformatted and followed by the
				// postback call for the control.
				JavaScriptToExecute += responseAction.ControlToPostback.Page.ClientScript.GetPostBackEventReference( responseAction.ControlToPostback, "" );
			}
			else if( !string.IsNullOrEmpty( responseAction.JavascriptToExecute ) )
			{
				// The script is a format string: {0} becomes the command and {1} the argument, so
				// literal braces must be doubled; for example "pick('{0}')" after a Yes click
				// becomes "pick('ButtonYes')".
				JavaScriptToExecute = string.Format( responseAction.JavascriptToExecute, command, argument );
			}
			if( !string.IsNullOrEmpty( JavaScriptToExecute ) )
			{
				// An empty target ID runs the script in this dialog's own window instead of its
				// parent.
				Window.ExecuteJavascript( ( responseAction.JavascriptShouldExecuteOnParent ? Window.ParentID : "" ), JavaScriptToExecute, Window.ID );
				return true;
			}
			return false;
		}

		#endregion
	}
}
