/*
 * Looks up the app bundle registered under the identifier constant and throws ArgumentException
 * when no bundle with that identifier is loaded, so callers never receive null.
 */
using Foundation;
using System;

namespace IxnoVo
{
    static class BundleExtension
    {
        const string BundleIdentifier = "IxnoVo";

        public static NSBundle GetBundle()
        {
            var bundle = NSBundle.FromIdentifier(BundleIdentifier);

            if (bundle == null)
                throw new ArgumentException("Bundle with identifier (" + BundleIdentifier + ") doesn't exist. Make sure the assembly name and the bundle identifier match");

            return bundle;
        }
    }
}
