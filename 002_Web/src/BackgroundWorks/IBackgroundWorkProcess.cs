using System;
using DorneTia;

namespace Web.BackgroundWorks
{
    /// <summary>
    /// One job of a company's background work: BackgroundWork asks each process whether it has
    /// work and then starts it, on the company's thread.
    /// </summary>
    public interface IBackgroundWorkProcess
    {
        bool HasWork(DorneTiaDataContext CompanyDatabase, cApplicationInfo ApplicationInfo, GeneralConfiguration generalConfiguration);

        void Start(ResourceTools.cResource Resource, DorneTiaDataContext CompanyDatabase, cApplicationInfo ApplicationInfo, ValleBex.Company Company, GeneralConfiguration generalConfiguration, Action<eCompanyBackgroundWorkStatus> updateStatus, Action<string> log);
    }
}
