/*
 * Exposes a version number in responses, keeping only Major, Minor and Build from a System.Version
 * and dropping its Revision.
 */
using System;

namespace Web.API.Model.Settings
{
    public class VersionRS
    {
        public Version Version;
    }

    public class Version
    {
        /// <summary>
        /// System.Version is written in full because the local Version class hides it in this
        /// namespace. A null argument throws NullReferenceException.
        /// </summary>
        public Version(System.Version version)
        {
            this.Major = version.Major;
            this.Minor = version.Minor;
            this.Build = version.Build;
        }

        public int Major;
        public int Minor;
        public int Build;
    }

}
