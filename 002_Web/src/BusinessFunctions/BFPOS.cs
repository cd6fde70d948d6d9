using System;
using System.Collections.Generic;
using System.Linq;
using DorneTia;
using static Web.CertificationTools;

namespace Web.BusinessFunctions
{
    public partial class BFPOS
    {
        public BFPOS(DorneTiaDataContext CompanyDatabase, eCertificationCountry CertificationCountry, GeneralConfiguration generalConfiguration, TerminalConfiguration terminalConfiguration, cApplicationInfo applicationInfo, UserAccount userAccount)
        {
        }
    }
}
