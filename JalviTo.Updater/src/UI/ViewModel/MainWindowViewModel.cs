/*
 * Holds the main window's updater state: the installed version, the latest version on the server,
 * the backed-up versions, the selection and the download progress. OnLoad reads these once and
 * starts a check. Check and Install run through RunAsync with a handler that puts any error
 * message into Information. Download reports its progress and then reselects the version it
 * downloaded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JalviTo.Common.Controls;
using JalviTo.Common.SharperLight;
using JalviTo.Updater.Base;
using JalviTo.Updater.FileSystem;
using JalviTo.Updater.FTP;

namespace JalviTo.Updater.UI.ViewModel
{
    public class MainWindowViewModel : ViewModelBase
    {
        private bool m_remoteMode;
        private MetaData m_installed;
        private LatestMetadata m_latest;
        private IList<MetaData> m_backedUp;
        private MetaData m_selected;
        private long m_progress = 0;
        private long m_maximum = 100;
        private string m_information;

        protected override void OnLoad()
        {
            bool remote;
            IList<RemoteServer> servers = RemoteServer.OpenFile(out remote);
            // Remote mode needs both the file's flag and at least one enabled server; with an
            // empty server list, Any is false.
            RemoteMode = remote && servers.Any(x => x.Enabled);
            Installed = MetaData.OpenInstalled();
            BackedUp = MetaData.OpenBackedUp().ToList();
            Check();
        }

        //  The server is asked off the GUI thread.
        public void Check()
        {
            this.RunAsync(() =>
            {
                LatestMetadata latest = new LatestMetadata();
                latest.DownloadInformation();
                // Latest is replaced only after DownloadInformation returns; if it throws, the old
                // value stays.
                Latest = latest;
            }, ex => Information = ex.Message);
        }

        public void Download()
        {
            new Downloader().DownloadAsync(Latest, (received, total) =>
            {
                // The total is set before the count, so a bound progress bar gets its new range
                // first.
                Maximum = total;
                Progress = received;
            }, meta =>
            {
                BackedUp = MetaData.OpenBackedUp().ToList();
                // Selects the backed-up entry with the downloaded version; a null meta or no
                // matching entry leaves nothing selected.
                Selected = BackedUp.FirstOrDefault(x => meta != null && x.Version == meta.Version);
            });
        }

        //  SetAct waits for the service, so it runs off the GUI thread; a refusal shows its message.
        public void Install()
        {
            // Selected is read once here, so changing the selection while installing does not
            // change what gets installed.
            MetaData meta = Selected;
            this.RunAsync(() =>
            {
                Information = "Installing...";
                SetActive.SetAct(meta);
                Installed = MetaData.OpenInstalled();
                BackedUp = MetaData.OpenBackedUp().ToList();
                Information = meta.Version + " installed.";
            }, ex => Information = ex.Message);
        }

        //  A failed check leaves its error text as the version, which is no version to download.
        public bool CanDownload => Version.TryParse(Latest?.Version, out _);

        public bool CanInstall => Selected != null;

        public bool RemoteMode
        {
            get { return m_remoteMode; }
            set { m_remoteMode = value; OnPropertyChanged(() => RemoteMode); }
        }

        public MetaData Installed
        {
            get { return m_installed; }
            set { m_installed = value; OnPropertyChanged(() => Installed); }
        }

        public LatestMetadata Latest
        {
            get { return m_latest; }
            // This setter is what refreshes CanDownload. For example, a Version of "2.4.1" parses,
            // but "2" and null do not.
            set { m_latest = value; OnPropertyChanged(() => Latest, () => CanDownload); }
        }

        public IList<MetaData> BackedUp
        {
            get { return m_backedUp; }
            set { m_backedUp = value; OnPropertyChanged(() => BackedUp); }
        }

        public MetaData Selected
        {
            get { return m_selected; }
            set { m_selected = value; OnPropertyChanged(() => Selected, () => CanInstall); }
        }

        public long Progress
        {
            get { return m_progress; }
            set { m_progress = value; OnPropertyChanged(() => Progress); }
        }

        public long Maximum
        {
            get { return m_maximum; }
            set { m_maximum = value; OnPropertyChanged(() => Maximum); }
        }

        public string Information
        {
            get { return m_information; }
            set { m_information = value; OnPropertyChanged(() => Information); }
        }
    }
}
