/*
 * Exposes SDK version numbers to Objective-C as major, minor, patch and build integers, with
 * Description giving the dotted major.minor.patch string. It is built from a System.Version, whose
 * Build field is mapped to Patch.
 */
using System.Diagnostics;
using IxnoVo;
using Foundation;
using BelviLix.Mobile.SDK.Common;

namespace IxnoVo
{
    [Register("BelvilixSDKVersion")]
    [Preserve(AllMembers = true)]
    public class BelvilixSDKVersion : NSObjectBase, ISDKSemVerVersion
    {
        internal BelvilixSDKVersion(System.Version v) : base()
        {
            Major = v.Major;
            Minor = v.Minor;
            // For new Version(2, 5, 1) this gives Major 2, Minor 5, Patch 1, and Build stays 0;
            // new Version(2, 5) has Build -1, so Patch becomes -1.
            Patch = v.Build;
        }

        /// <summary>
        /// Build is left out, so 2.5.1 prints as "2.5.1" whatever build value is set.
        /// </summary>
        public override string Description => $"{major}.{minor}.{patch}";

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int major;

        [Export("major")]
        public int Major
        {
            get { return major; }
            internal set { major = value; }
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int minor;

        [Export("minor")]
        public int Minor
        {
            get { return minor; }
            internal set { minor = value; }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int patch;

        [Export("patch")]
        public int Patch
        {
            get { return patch; }
            internal set { patch = value; }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int build;

        [Export("build")]
        public int Build
        {
            get { return build; }
            internal set { build = value; }
        }
    }
}
