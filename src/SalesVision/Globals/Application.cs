using System;
using System.IO;
using System.Reflection;

namespace SalesVision.Globals
{
    /// <summary>
    /// The program's assembly information and the state shared by its windows.
    /// </summary>
    public static class Application
    {
        public static string AssemblyTitle
        {
            get { return ((AssemblyTitleAttribute)Attribute.GetCustomAttribute(Assembly.GetExecutingAssembly(), typeof(AssemblyTitleAttribute))).Title; }
        }

        public static string AssemblyProduct
        {
            get { return ((AssemblyProductAttribute)Attribute.GetCustomAttribute(Assembly.GetExecutingAssembly(), typeof(AssemblyProductAttribute))).Product; }
        }

        /// <summary>
        /// Major and minor version, e.g. "1.0".
        /// </summary>
        public static string AssemblyVersion
        {
            get { return Assembly.GetExecutingAssembly().GetName().Version.ToString(2); }
        }

        public static string FullAssemblyVersion
        {
            get { return Assembly.GetExecutingAssembly().GetName().Version.ToString(); }
        }

        /// <summary>
        /// The folder of the executable, ending in a separator.
        /// </summary>
        public static string DataPath
        {
            get
            {
                string path = AppDomain.CurrentDomain.BaseDirectory;
                return path.EndsWith(Path.DirectorySeparatorChar.ToString()) ? path : path + Path.DirectorySeparatorChar;
            }
        }

        public static bool IsRefreshingData { get; set; }

        /// <summary>
        /// The program shows no splash screen, so there is nothing to close.
        /// </summary>
        public static void CloseSplash()
        {
        }
    }
}
