using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace JalviTo.Common.SharperLight
{
    /// <summary>
    /// One remote server of the settings file (a RemoteServer element of SharperLight.xml).
    /// </summary>
    public class RemoteServer
    {
        private string m_name;
        private string m_url;

        public bool Enabled { get; private set; }

        /// <summary>
        /// Reads the servers of the settings file. remoteMode is the root's RemoteMode attribute:
        /// true in remote mode, false in local mode. With no settings file this is local mode with
        /// no servers; the list is never null.
        /// </summary>
        public static IList<RemoteServer> OpenFile(out bool remoteMode)
        {
            remoteMode = false;
            if (!File.Exists(Product.SettingsFile))
                return new List<RemoteServer>();
            XElement root = XDocument.Load(Product.SettingsFile).Root;
            remoteMode = (bool)root.Attribute("RemoteMode");
            return root.Elements("RemoteServer").Select(x => new RemoteServer
            {
                m_name = (string)x.Attribute("Name"),
                m_url = (string)x.Attribute("Url"),
                Enabled = (bool)x.Attribute("Enabled")
            }).ToList();
        }

        /// <summary>
        /// Opens the server's web channel (its Url) in the default browser; the browser outlives
        /// WebChannel.exe.
        /// </summary>
        public void StartProcess()
        {
            Process.Start(m_url);
        }

        public override string ToString()
        {
            return m_name;
        }
    }
}
