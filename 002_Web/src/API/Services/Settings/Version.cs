/*
 * Checks version compatibility by comparing only the major and minor numbers, either of a database
 * version string against the version of the executing assembly or of two version strings against
 * each other. It also exposes the assembly version in raw and formatted form, with parsing and
 * formatting delegated to Global.
 */
using System;
using System.Web;
using System.Linq.Expressions;
using ValleBex;

namespace Web.API.Services.Settings
{
    public class Version
    {
        /// <summary>
        /// Verifies if the database version is compatible with the application version
        /// </summary>
        /// <param name="databaseVersion">Current database version</param>
        public static bool IsAccepted(string databaseVersion)
        {
            int VersionMajor, VersionMinor;
            int Major, Minor, Release;

            Global.ParseVersion(databaseVersion, out Major, out Minor, out Release);
            System.Version appVersion = GetApplicationVersion();

            VersionMajor = appVersion.Major;
            VersionMinor = appVersion.Minor;

            return Major == VersionMajor && Minor == VersionMinor;
        }

        /// <summary>
        /// Check if two versions are compatible
        /// </summary>
        public static bool CompatibleVersions(string version1, string version2)
        {
            int Major1, Minor1, Release1;
            int Major2, Minor2, Release2;

            // As in IsAccepted, both releases are ignored, and the check is symmetric in its two
            // arguments.
            Global.ParseVersion(version1, out Major1, out Minor1, out Release1);
            Global.ParseVersion(version2, out Major2, out Minor2, out Release2);

            return Major1 == Major2 && Minor1 == Minor2;
        }

        public static System.Version GetApplicationVersion()
        {
            // GetExecutingAssembly returns the assembly that contains this code, so the version is
            // that of this web API assembly rather than the caller's entry assembly.
            System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
            System.Reflection.AssemblyName name = assembly.GetName();
            return name.Version;
        }

        public static string GetFormatedApplicationVersion()
        {
            return Global.GetFormattedVersion(GetApplicationVersion());
        }
    }
}
