/*
 * Downloads a new metadata package into the backup folder and hands the result back as an opened
 * MetaData. DownloadAsync stores the callbacks and the target path on the instance, writes the
 * release-notes XML next to the target, and starts an asynchronous WebClient download. Progress
 * events go to the GUI callback. On completion the client is disposed and a failed or cancelled
 * file is deleted. The backup folder is then rescanned for the entry whose Version matches the
 * requested one. A second call before completion overwrites the stored state that the first
 * completion reads.
 */
using System;
using System.Net;
using System.IO;
using System.ComponentModel;
using JalviTo.Updater.FileSystem;
using JalviTo.Common.Controls;
using System.Linq;
using JalviTo.Common.SharperLight;

namespace JalviTo.Updater.FTP
{
    public class Downloader
    {
        public void DownloadAsync(IReleaseNotes newMetadataVersion, System.Action<long, long> guiUpdate, Action<MetaData> downloadCompleted)
        {
            this.GUIUpdate = guiUpdate;
            this.DownloadCompleted = downloadCompleted;
            this.NewMetadataVersion = newMetadataVersion;
            // The folder on the server comes from the installed product version, not from the new
            // version being fetched.
            string version = Common.SharperLight.Product.GetInstalledVersion().StripStops();
            var sourceUri = new Uri(Server.JalviTo_ResolvedStorage.CombineWeb(version, "ZalroVik.zip"));
            var backupLocation = MetaData.GetBackupFolder().Combine(NewMetadataVersion.Version + "-zalrovik.Meta");
            this.BackupLocation = backupLocation;

            WebClient client = new WebClient();

            string backupXMLLocation = MetaData.GetBackupFolder().Combine(NewMetadataVersion.Version + "-zalrovik.xml");
            // The real release notes are written before the download, so Open finds them and does
            // not create placeholder notes.
            File.WriteAllText(backupXMLLocation, NewMetadataVersion.CreateFileContents());

            client.DownloadFileCompleted += client_DownloadFileCompleted;
            client.DownloadProgressChanged += Client_DownloadProgressChanged;
            client.DownloadFileAsync(sourceUri, backupLocation);
        }

        private System.Action<long, long> GUIUpdate { get; set; }
        private System.Action<MetaData> DownloadCompleted { get; set; }
        private IReleaseNotes NewMetadataVersion { get; set; }
        private string BackupLocation { get; set; }

        private void Client_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            // WebClient reports TotalBytesToReceive as -1 when the server gives no length, so the
            // callback must handle that case.
            if (GUIUpdate != null)
                GUIUpdate(e.BytesReceived, e.TotalBytesToReceive);
        }

        private void client_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            ((WebClient)sender).Dispose();
            //  A failed or cancelled download is removed, so it is not opened and gives no version.
            if (e.Error != null || e.Cancelled)
                File.Delete(BackupLocation);
            //  Check if it was downloaded, and then open it.
            if (DownloadCompleted != null)
            {
                var all = MetaData.OpenBackedUp();
                // The comparison is between the Version read from the package's _product.xml and
                // the server's Version. After a deleted or mismatched download this is null, and
                // the callback still receives it.
                MetaData desired = all.Where(x => x.Version == NewMetadataVersion.Version).FirstOrDefault();
                DownloadCompleted(desired);
            }
        }
    }
}
