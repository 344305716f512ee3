using System;
using System.IO;
using System.Xml.Linq;

namespace JalviTo.Common.SharperLight
{
    public static class Product
    {
        /// <summary>
        /// The settings of the installed SharperLight host: SharperLight.xml beside the exe that runs
        /// (the plug-in extracts the tools and JalviTo.Common.dll into one folder).
        /// </summary>
        internal static string SettingsFile => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SharperLight.xml");

        /// <summary>
        /// The installed host's version, dotted (e.g. 9.8.4.46), from the settings' Version attribute.
        /// </summary>
        public static string GetInstalledVersion()
        {
            return XDocument.Load(SettingsFile).Root.Attribute("Version").Value;
        }
    }
}
