/*
 * Represents a metadata package, a zip file, paired with a release-notes XML file that shares its
 * base name. The installed pair lives as ZalroVik.Meta and ZalroVik.xml under
 * CommonApplicationData/SharperLight/MetaData. Backups live under Backup/{installed
 * version}/{release type}. Open is the only way to get an instance. It reads the version from the
 * zip's _product.xml, creates placeholder notes if none exist, and then reads notes, revision,
 * date and notes version. Backup and Install copy both files of the pair, overwriting what is
 * already there.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Ionic.Zip;
using JalviTo.Common.Controls;
using System.Xml;
using JalviTo.Common.Xml;
using JalviTo.Common.SharperLight;
using XmlNode = JalviTo.Common.Xml.XmlNode;

namespace JalviTo.Updater.FileSystem
{
    public class MetaData : IReleaseNotes
    {
        public static string GetBackupFolder()
        {
            // The folder is created on every call and is keyed by installed version and release
            // type, so a different install sees a separate set of backups.
            string directory = GetMetaDataFolder().Combine("Backup", Common.SharperLight.Product.GetInstalledVersion().StripStops(), App.ReleaseTypeString);
            Directory.CreateDirectory(directory);
            return directory;
        }


        public static string GetMetaDataFolder()
        {
            string directory = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData).Combine("SharperLight", "MetaData");
            Directory.CreateDirectory(directory);
            return directory;
        }

        /// <summary>
        /// This returns null when no package is installed, and SetActive checks for that.
        /// </summary>
        public static MetaData OpenInstalled()
        {
            string file = GetMetaDataFolder().Combine("ZalroVik.Meta");
            return Open(file);
        }

        public static IEnumerable<MetaData> OpenBackedUp()
        {
            // Files are opened lazily as the sequence is enumerated, so any error from Open
            // surfaces during enumeration.
            foreach (string file in Directory.GetFiles(GetBackupFolder(), "*.Meta"))
                yield return Open(file);
        }

        private static MetaData Open(string path)
        {
            if (!File.Exists(path))
                return null;
            MetaData result = new MetaData();
            //  We have to unzip to get the version
            using (ZipFile z = Ionic.Zip.ZipFile.Read(path))
            {
                // The entry name is lowercased, so _Product.XML also matches. Without the entry,
                // Version stays null.
                ZipEntry productXML = z.Entries.FirstOrDefault(x => x.FileName.ToLower().Equals("_product.xml"));
                if (productXML != null)
                {                  
                    MemoryStream ms = new MemoryStream();        
                    productXML.Extract(ms);
                    // Extract leaves the position at the end of the data, so it is rewound before
                    // the XML reader starts.
                    ms.Position = 0;
                    IList <XmlNode> xmls = XmlNode.Parse(XmlReader.Create(ms));
                    result.Version = GetVersion(xmls);
                }
            }
            //  If the file and release notes file doesn't exist, we create a fake one.
            string noteFile = Path.GetFileNameWithoutExtension(path) + ".xml";
            string notePath = Path.GetDirectoryName(path).Combine(noteFile);
            if (!File.Exists(notePath))
            {
                MetaDataXML blank = new MetaDataXML();
                // The placeholder uses revision 0 and the date 2012-11-01.
                blank.SetFakeValues(result.Version, "You have not updated previously so the original release notes are unavailable.", new DateTime(2012,11,1), 0);
                File.WriteAllText(notePath, blank.CreateFileContents());
            }

            //  Now open the info file
            IList<XmlNode> nodes;
            using (FileStream stream = File.OpenRead(notePath))
                nodes = XmlNode.Parse(XmlReader.Create(stream));
            // Except for the release date, a missing element or a non-numeric Revision throws out
            // of Open.
            result.ReleaseNotes = GetReleaseNotes(nodes);
            result.Revision = GetRevision(nodes);
            result.ReleaseDate = GetReleaseDate(nodes);
            result.NotesVersion = GetNotesVersion(nodes);
            result.FilePath = path;

            return result;
        }

        private static DateTime GetReleaseDate(IList<XmlNode> node)
        {
            try
            {
                // This format matches the one CreateFileContents writes. A missing or malformed
                // date falls back to 2012-11-01, the same date the placeholder uses.
                return DateTime.ParseExact(GetChild(node, "ReleaseDate"), "yyyy-MM-dd HH:mm:ss", null);
            }
            catch(Exception)
            {
                return new DateTime(2012, 11, 1);
            }
        }

        private static string GetNotesVersion(IList<XmlNode> node)
        {
            return GetChild(node, "Version");
        }

        private static string GetReleaseNotes(IList<XmlNode> node)
        {
            return GetChild(node, "ReleaseNotes");
        }

	    private static long GetRevision(IList<XmlNode> node)
        {
            return long.Parse(GetChild(node, "Revision"));
	    }

	    private static string GetChild(IList<XmlNode> node, string childName)
        {
            // Only children of the first top-level node are searched. First throws if the element
            // is missing, and the value is trimmed.
            return node[0].ChildrenNodes.First(x => x.Name == childName).Value.Trim();
        }

        private static string GetVersion(IList<XmlNode> node)
        {
            // The version is the first four attributes of the root's second child, joined with
            // dots. For example, 5, 2, 0 and 17 give 5.2.0.17. It depends on element and attribute
            // order and throws if there are fewer of either.
            return node[0].ChildrenNodes[1].Attributes[0].Value + "." +
                             node[0].ChildrenNodes[1].Attributes[1].Value + "." +
                             node[0].ChildrenNodes[1].Attributes[2].Value + "." +
                             node[0].ChildrenNodes[1].Attributes[3].Value;
        }

        /// <summary>
        /// The private constructor means every instance comes from Open with its files already
        /// checked.
        /// </summary>
        private MetaData()
        {
        }

        public string Version { get; private set; }
        /// <summary>
        /// This value is read from the notes XML, while Version comes from the zip, so the two can
        /// differ.
        /// </summary>
        public string NotesVersion { get; private set; }
        public string FilePath { get; private set; }
        public string FileInfoPath
        {
            get
            {
                return Path.GetDirectoryName(FilePath).Combine(Path.GetFileNameWithoutExtension(FilePath) + ".xml");
            }
        }

        public string ReleaseDateString => ReleaseDate.ToShortDateString() + " " + ReleaseDate.ToShortTimeString();

        public DateTime ReleaseDate { get; private set;}
        public long Revision { get; private set; }
        public string ReleaseNotes { get; private set; }

        public void Backup()
        {
            string backupFolder = GetBackupFolder();
            // Windows file names ignore case, so these names match the ones Downloader writes.
            // Backing up an installed version therefore overwrites a download of the same version.
            string newFilePath = backupFolder.Combine(Version + "-ZalroVik.Meta");
            string infoPath = backupFolder.Combine(Version + "-ZalroVik.xml");
            File.Copy(FilePath, newFilePath, true);
            File.Copy(FileInfoPath, infoPath, true);
        }

        /// <summary>
        /// The package is copied first and the notes second, so a failure between the two leaves
        /// the new package with the old notes.
        /// </summary>
        public void Install()
        {
            string metaFolder = GetMetaDataFolder();
            string carcasysPath = Path.Combine(metaFolder, "ZalroVik.Meta");
            string noteZalrovikPath = Path.Combine(metaFolder, "ZalroVik.xml");
            File.Copy(FilePath, carcasysPath, true);
            File.Copy(FileInfoPath, noteZalrovikPath, true);
        }
    }
}
