using System;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.Linq.SqlClient;
using DorneTia;

namespace Web
{
    /// <summary>
    /// Writes application events to the company database EventLogs table and, when that write
    /// fails, to the disk log through BackgroundWork.DiskLog.
    /// </summary>
    public class LogTools
    {
        /// <summary>
        /// The numeric values are stored in EventLog.LogType and used as drop-down values, so
        /// changing an existing number breaks matching with rows already written. Types are grouped
        /// in tens, with information at 0, warning at 1 and error at 2 within a group.
        /// </summary>
        public enum eType
        {
            Information = 0,
            WebserviceCallInformation = 10,
            WebserviceCallError = 11,
            EmailSendingError = 50,
            DefaultsInformation = 60,
            DefaultsWarning = 61,
            DefaultsError = 62,
            UpgradeInformation = 70,
            UpgradeWarning = 71,
            UpgradeError = 72,
            Warning = 80,
            FatalError = 90,
            PrintError = 95,
            DataConverterInformation = 110,
            DataConverterError = 111,
            RestusInterfaceInformation = 120,
            RestusInterfaceError = 121
        }

        #region Attributes
        private WebUIBaseDefinitions.cCurrentSession CurrentSession;//Sessão Actual
        private DorneTia.DorneTiaDataContext CompanyDatabase;//Dados da base de dados de empresa

        #endregion

        #region Builders
        /// <summary>
        /// A null page leaves both the session and the database unset, so Add then returns null
        /// without writing anything.
        /// </summary>
        public LogTools(WebUIBaseDefinitions Page)
        {
            if (Page != null)
            {
                this.CurrentSession = Page.CurrentSession;
                this.CompanyDatabase = Page.CompanyDatabaseExtraReference;
            }
        }

        public LogTools(DorneTia.DorneTiaDataContext CompanyDatabase)
        {
            this.CompanyDatabase = CompanyDatabase;
        }

        public LogTools(WebUIBaseDefinitions.cCurrentSession CurrentSession, DorneTia.DorneTiaDataContext CompanyDatabase)
        {
            this.CurrentSession = CurrentSession;
            this.CompanyDatabase = CompanyDatabase;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Adiciona uma entrada na tabela EventLog. 
        /// A consulta desta tabela pode ser feita em wForms2Event
        /// </summary>
        /// <param name="Type">Classificação do tipo do EventLog</param>
        /// <param name="Subject">Assunto</param>
        /// <param name="Body">Corpo ou detalhe do EventLog. Pode ser NULL</param>
        /// <param name="EmailID">Número do EmailLog que poderá estar eventualmente associado</param>
        /// <returns>EventLog Criado</returns>
        public DorneTia.EventLog Add(eType Type, string Subject, string Body = null, int? EmailID = null)
        {
            // With no session or no logged-in user, the entry is written with a null
            // UserAccountID.
            int? UserAccountID = null;
            if (CurrentSession != null && CurrentSession.UserAccount != null) UserAccountID = CurrentSession.UserAccount.ID;
            return Add(Type, Subject, Body, EmailID, UserAccountID);
        }

        public DorneTia.EventLog Add(eType Type, string Subject, string Body, int? EmailID, int? UserAccountID)
        {
            // With no data context there is nowhere to write, so the event is dropped without
            // falling back to disk.
            if (CompanyDatabase == null) return null;

            DorneTia.EventLog NewEventLog = null;
            try
            {
                NewEventLog = new DorneTia.EventLog();
                NewEventLog.LogType = (short)Type;
                // The subject is cut to its first 150 characters, so a 200-character subject keeps
                // characters 0 to 149. A null Subject throws here and goes to the disk fallback.
                if (Subject.Length > 150) NewEventLog.Subject = Subject.Substring(0, 150); else NewEventLog.Subject = Subject;
                NewEventLog.Body = Body;
                NewEventLog.EmailLogID = EmailID;
                NewEventLog.OSDateTime = DateTime.Now;
                NewEventLog.UserAccountID = UserAccountID;
                if (CurrentSession != null)//O objecto sessão pode ser null no PathConverter
                {
                    try
                    {
                        // The application working date is optional. Any failure while computing
                        // it, such as no GeneralConfigurations row, is swallowed so the entry is
                        // still written without it.
                        if (CurrentSession.TerminalConfiguration != null) NewEventLog.ApplicationDate = Global.GetCurrentWorkingDateTime(CompanyDatabase.GeneralConfigurations.First(), CurrentSession.TerminalConfiguration, CurrentSession.Company);
                    }
                    catch { }
                }

                CompanyDatabase.EventLogs.InsertOnSubmit(NewEventLog);
                // If the submit fails, the pending entry is withdrawn from the shared data context
                // so that context's next SubmitChanges does not send it again.
                CompanyDatabase.SubmitChanges();
                return NewEventLog;
            }
            catch
            {
                if (NewEventLog != null)
                {
                    try { CompanyDatabase.EventLogs.DeleteOnSubmit(NewEventLog); }
                    catch { }
                }
                // The fallback keeps only the type and subject; the body and e-mail link are lost.
                AddToDisk(this.CurrentSession, Type, Subject);
            }
            return null;
        }

        /// <summary>
        /// Obtem uma descrição textual do tipo a partir da resource existente
        /// </summary>
        /// <param name="Resource">Recurso/resorces da página existente</param>
        /// <param name="Type">Tipo do log</param>
        /// <returns>Descrição textual do tipo de log</returns>
        public string GetTypeDesignation(ResourceTools.cResource Resource, eType Type)
        {
            // The resource key is built from the enum name, not its number, so WebserviceCallError
            // looks up "EventLogTypeWebserviceCallError". Renaming a member needs a matching
            // resource.
            return Resource.GetString(string.Format("EventLogType{0}", Type));
        }

        /// <summary>
        /// Popula o controlo DropDownList com os tipos existentes
        /// </summary>
        /// <param name="Resource">Resorce onde retirar as descrições dos tipos</param>
        /// <param name="ddl">DropDown a associar o preenchimento</param>
        /// <param name="InsertItem">Eventualmente pode ser anexado um item adicional, antes de todos os outros</param>
        public void FillWithTypes(ResourceTools.cResource Resource, ref DropDownList ddl, ListItem InsertItem)
        {
            // The optional extra item is added before the types, so it is always first. Items
            // already in the list stay ahead of it.
            if (InsertItem != null) ddl.Items.Add(InsertItem);
            // Enum.GetValues returns the members in ascending numeric order, so the list follows
            // the numbering, not the declaration.
            foreach (eType Type in Enum.GetValues(typeof(eType)))
            {
                ddl.Items.Add(new ListItem(GetTypeDesignation(Resource, Type), ((int)Type).ToString()));
            }
        }

        /// <summary>
        /// Obtem a colecção de tipos existentes ListItemCollection pronta para preencher um controlo DropDownList
        /// </summary>
        /// <param name="Resource">Resorce onde retirar as descrições dos tipos</param>
        /// <param name="InsertItem">Eventualmente pode ser anexado um item adicional, antes de todos os outros</param>
        /// <returns>ListItemCollection</returns>
        public ListItemCollection GetTypes(ResourceTools.cResource Resource, ListItem InsertItem)
        {
            ListItemCollection Result = new ListItemCollection();

            if (InsertItem != null) Result.Add(InsertItem);
            foreach (eType Type in Enum.GetValues(typeof(eType)))
            {
                Result.Add(new ListItem(GetTypeDesignation(Resource, Type), ((int)Type).ToString()));
            }

            return Result;
        }

        /// <summary>
        /// Escreve na linha de background um evento de log DiskLog
        /// </summary>
        /// <param name="Page">Página associada</param>
        /// <param name="Type">Tipo de informação</param>
        /// <param name="Information">Informação escrita em LOG</param>
        public void AddToDisk(WebUIBasePage Page, eType Type, string Information)
        {
            AddToDisk(Page != null ? Page.CurrentSession : null, Type, Information);
        }

        private void AddToDisk(WebUIBaseDefinitions.cCurrentSession CurrentSession, eType Type, string Information)
        {
            // Type is cast to byte for the prefix, which holds only while every value stays at or
            // below 255. For example, FatalError in company 7 for user "ana" is written as "[90]
            // [FatalError] [0007] [ana] - text". With no company the log key is 0 and the company
            // tag is left out.
            BackgroundWork.DiskLog(
                    CurrentSession != null && CurrentSession.Company != null ? CurrentSession.Company.Number : 0,
                    false,
                    "[{0:#00}] [{1}]{2}{3} - {4}", (byte)Type, Type.ToString(),
                    CurrentSession != null && CurrentSession.Company != null ? string.Format(" [{0:0000}]", CurrentSession.Company.Number) : "",
                    CurrentSession != null && CurrentSession.UserAccount != null ? string.Format(" [{0}]", CurrentSession.UserAccount.UserLogin) : "",
                    Information
                );
        }
        #endregion
    }
}
