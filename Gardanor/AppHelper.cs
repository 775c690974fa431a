using System;
using System.Windows.Forms;
using System.Reflection;
using System.IO;

namespace Gardanor
{
    public class AppHelper
    {

        public AppHelper()
        {

        }

        public static string Path
        {
            get
            {
                string dllPath = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                // When loaded from a lib subfolder, return its parent folder; matching is
                // case-sensitive, so "\LIB" stays.
                if (dllPath.EndsWith("\\lib"))
                    dllPath = dllPath.Substring(0, dllPath.Length - 4);
                return dllPath;
            }
        }
    }
}
