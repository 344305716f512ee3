/*
 * Fetches the server's MetadataVersion.xml and exposes its version, notes and date as
 * IReleaseNotes. Revision is never assigned here, so it stays 0.
 */
using System;
using System.IO;
using System.Net;
using System.Xml;
using JalviTo.Common.Controls;
using JalviTo.Common.Xml;
using System.Linq;
using XmlNode = JalviTo.Common.Xml.XmlNode;

namespace JalviTo.Updater.FTP
{
    public class LatestMetadata : IReleaseNotes
    {
        public static string METADATAVERSION = "MetadataVersion.xml";
        //  All these items will be null until DownloadInformation is called.
        //  Downloaded from MetadataVersion.xml
        public string Version { get; private set; }
        public string ReleaseNotes { get; private set; }
        public DateTime ReleaseDate { get; private set; }
        public string ReleaseDateString => ReleaseDate.ToShortDateString() + " " + ReleaseDate.ToShortTimeString();
        public long Revision { get; private set; }

        /// <summary>
        ///     Downloads release notes and other information from the server
        /// </summary>
        public void DownloadInformation()
        {
            try
            {
                // The address is the resolved storage root, which includes /beta in beta mode,
                // followed by /MetadataVersion.xml.
                using (WebClient client = new WebClient())
                using (Stream stream = client.OpenRead(Server.JalviTo_ResolvedStorage + "/" + METADATAVERSION))
                using (XmlReader reader = XmlReader.Create(stream))
                {
                    var nodes = XmlNode.Parse(reader);
                    // Only a document with exactly one top-level node is read. Otherwise every
                    // property keeps its earlier value, which is null before the first call.
                    if (nodes.Count() == 1)
                    {
                        XmlNode mainGroup = nodes.FirstOrDefault();
                        // A missing Version or ReleaseNotes element makes FirstOrDefault return
                        // null, and the resulting exception is handled by the catch below.
                        Version = mainGroup.ChildrenNodes.FirstOrDefault(x => string.Equals(x.Name, "Version")).Value;
                        ReleaseNotes = mainGroup.ChildrenNodes.FirstOrDefault(x => string.Equals(x.Name, "ReleaseNotes")).Value;
                        DateTime releaseDate;
                        if (DateTime.TryParse(mainGroup.ChildrenNodes.FirstOrDefault(x => string.Equals(x.Name, "ReleaseDate")).Value, out releaseDate))
                            ReleaseDate = releaseDate;
                        else
                            ReleaseDate = new DateTime(2000, 1, 1);
                    }
                }
            }
            catch(Exception ex)
            {
                // Failures are not thrown; they are reported through Version and ReleaseNotes, so
                // callers cannot assume Version holds a version number.
                Version = "Error occurred.";
                ReleaseNotes = "The error that occurred was: " + ex.Message;
                ReleaseDate = new DateTime(2010, 1, 1);
            }      
        }
    }
}
