/*
 * Describes a program build: version number, CPU target, .NET target, release type and
 * operating-system flags, all read from a string by the constructor. The Friendly properties turn
 * the stored codes into display text by string replacement, and they return null when the stored
 * code is null or empty.
 */
namespace xCore
{
    public struct ProgramVersion
    {
        // FriendlyOsVersion
        private const string Friendly_x86 = "32 Bit [x86]";
        private const string Friendly_x64 = "64 Bit [x64]";
        private const string Friendly_AnyCPU = "Any CPU";

        // FriendlyDotNetVersion
        private const string Friendly_Net40 = ".NET 4.0";
        private const string Friendly_Net45 = ".NET 4.5";
        private const string Friendly_Net48 = ".NET 4.8";
        private const string Friendly_Net60 = ".NET 6.0";
        private const string Friendly_Net70 = ".NET 7.0";

        // FriendlyReleaseType
        public const string ReleaseType_RC = "rc";

        public string VersionNumber;
        public string OsVersion;       // x64, x86 or AnyCPU
        public string DotNetVersion;
        public string ReleaseType;     // Official, Release Candidate, Internal
        public bool IsLinux;
        public bool IsOsx;
        public bool IsWindows;

        public ProgramVersion(string version)
        {
            // Replaces the whole struct with the result of the Deserialize extension on the input
            // string, so every field comes from that string.
            this = version.Deserialize<ProgramVersion>();
        }

        public string FriendlyOsVersion
        {
            get
            {
                if (!string.IsNullOrEmpty(this.OsVersion))
                {
                    // Upper-casing first makes the input case-insensitive, so "x64" and "X64" both
                    // become "64 Bit [x64]". The replacement texts use lowercase tags, so later
                    // patterns such as "X86" cannot match text that an earlier step inserted.
                    // Unknown codes come back upper-cased, for example "arm64" gives "ARM64".
                    string os_version = this.OsVersion.ToUpper();

                    return os_version.Replace("ANYCPU", Friendly_AnyCPU)
                                     .Replace("X64", Friendly_x64)
                                     .Replace("X86", Friendly_x86);
                }

                return null;
            }
        }

        public string FriendlyDotNetVersion
        {
            get
            {
                if (!string.IsNullOrEmpty(this.DotNetVersion))
                {
                    string version = this.DotNetVersion.ToUpper();

                    // Same scheme: "net48" becomes "NET48" and then ".NET 4.8"; the inserted text
                    // contains a dot and a space, so no later pattern matches it again.
                    return version.Replace("NET40", Friendly_Net40)
                                  .Replace("NET45", Friendly_Net45)
                                  .Replace("NET48", Friendly_Net48)
                                  .Replace("NET60", Friendly_Net60)
                                  .Replace("NET70", Friendly_Net70);
                }

                return null;
            }
        }

        public string DotNetVersionAndFormattedRuntime
        {
            get
            {
                return this.FriendlyDotNetVersion;
            }
        }

        public string FriendlyReleaseType
        {
            get
            {
                if (string.IsNullOrEmpty(this.ReleaseType))
                {
                    return null;
                }
                else
                {
                    // There is no upper-casing here, so only lowercase "rc" is replaced; "RC" is
                    // returned unchanged.
                    return this.ReleaseType.Replace(ReleaseType_RC, "Release Candidate");
                }
            }
        }
    }
}
