using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DorneTia;
using static Web.ResourceTools;
using static Web.CertificationTools;

namespace Web.BusinessFunctions
{
    public partial class BFEndOfDay
    {
        public enum eEndOfDayProgressType
        {
            FinishedWithSuccess = 0,
            FinishedWithError = 1
        }

        public class cShared
        {
            public cResource Resource;
            public DorneTiaDataContext CompanyDatabase;
            public ValleBex.Company Company;
            public TerminalConfiguration TerminalConfiguration;
            public WebUIBaseDefinitions.cCurrentSession.cPath Path;
            public cApplicationInfo ApplicationInfo;
            public InternalReports.cContentToBeProcessedByClient ContentToBeProcessedByClient;
            public string CurrentIP;
        }

        public BFEndOfDay(cResource Resource, DorneTiaDataContext CompanyDatabase, eCertificationCountry CertificationCountry, TerminalConfiguration TerminalConfiguration, UserAccount UserAccount, ValleBex.Company Company, WebUIBaseDefinitions.cCurrentSession.cPath Path, cApplicationInfo ApplicationInfo, string CurrentIP)
        {
        }
    }
}
