/*
 * Writes any IReleaseNotes as the MetadataVersion XML that MetaData.Open reads back, and provides
 * MetaDataXML as a plain holder for placeholder notes.
 */
using System;
using System.Text;

namespace JalviTo.Updater.FileSystem
{
    public static class MetaDataStatic
    {
        public static string CreateFileContents(this IReleaseNotes instance)
        {
            StringBuilder fileContents = new StringBuilder(); 
            fileContents.AppendLine("<?xml version=\"1.0\" encoding=\"utf-8\" ?>");
            fileContents.AppendLine("<MetadataVersion>");
            // Version and ReleaseNotes are escaped as XML text, so characters such as & and <
            // survive the round trip.
            fileContents.Append("<Version>"); fileContents.Append(System.Security.SecurityElement.Escape(instance.Version)); fileContents.AppendLine("</Version>");
            fileContents.Append("<Revision>"); fileContents.Append(instance.Revision.ToString()); fileContents.AppendLine("</Revision>");
            // The date is written with seconds precision in the exact format
            // MetaData.GetReleaseDate parses. Any fractions of a second are lost.
            fileContents.Append("<ReleaseDate>"); fileContents.Append(instance.ReleaseDate.ToString("yyyy-MM-dd HH:mm:ss")); fileContents.AppendLine("</ReleaseDate>");
            fileContents.Append("<ReleaseNotes>"); fileContents.Append(System.Security.SecurityElement.Escape(instance.ReleaseNotes)); fileContents.AppendLine("</ReleaseNotes>");
            fileContents.AppendLine("</MetadataVersion>");
            return fileContents.ToString();
        }
    }
    /// <summary>
    /// The private setters mean values can only be set together through SetFakeValues.
    /// </summary>
    public class MetaDataXML : IReleaseNotes
    {
        public void SetFakeValues(string version, string releaseNotes, DateTime releaseDate, long revision)
        {
            Version = version;
            ReleaseNotes = releaseNotes;
            ReleaseDate = releaseDate;
            Revision = revision;
        }

        public virtual string Version { get; private set; }

        public virtual string ReleaseNotes { get; private set; }

        public virtual long Revision { get; private set; }

        public virtual DateTime ReleaseDate { get; private set; }
        public string ReleaseDateString => ReleaseDate.ToShortDateString() + " " + ReleaseDate.ToShortTimeString();
    }

}
