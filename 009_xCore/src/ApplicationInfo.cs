/*
 * Reports the version, folder and product name of the assembly that holds this code. Each property
 * read takes them fresh from the assembly's file metadata; only the Assembly object itself is
 * cached.
 */
using System;
using System.Diagnostics;

namespace xCore
{
    public class ApplicationInfo
    {
        private System.Reflection.Assembly _MyAssembly;

        /// <summary>
        /// GetExecutingAssembly returns this library's own assembly, not the host application's
        /// entry assembly.
        /// </summary>
        private System.Reflection.Assembly MyAssembly
        {
            get
            {
                if (_MyAssembly is null)
                    _MyAssembly = System.Reflection.Assembly.GetExecutingAssembly();
                return _MyAssembly;
            }
        }

        public Version Version
        {
            get
            {
                var vInfo = FileVersionInfo.GetVersionInfo(MyAssembly.Location);
                return new Version(vInfo.ProductMajorPart, (short)vInfo.ProductMinorPart, vInfo.ProductBuildPart, vInfo.ProductPrivatePart);
            }
        }

        public string DirectoryPath
        {
            get
            {
                // Built from the CodeBase URI, whose LocalPath turns a file URI into a plain path
                // before the file name is stripped off.
                return System.IO.Path.GetDirectoryName((new Uri(MyAssembly.GetName().CodeBase)).LocalPath);
            }
        }

        public string ProductName
        {
            get
            {
                var vInfo = FileVersionInfo.GetVersionInfo(MyAssembly.Location);
                return vInfo.ProductName.Trim();
            }
        }
    }
}
