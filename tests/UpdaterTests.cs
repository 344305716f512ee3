/*
 * Tests the updater's metadata handling without its window: opening the installed metadata,
 * backing it up and installing a backed-up version, reading the latest version from a server,
 * enabling download in the view model, and downloading. Each test writes a settings file beside
 * the assembly and starts with an empty metadata folder, which Dispose removes again. Serve runs a
 * local HTTP server and points the static download address at it. Tests change process-wide
 * statics such as App.Beta and that address, so Dispose resets Beta and every test that downloads
 * calls Serve first.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Ionic.Zip;
using JalviTo.Updater;
using JalviTo.Updater.FileSystem;
using JalviTo.Updater.FTP;
using JalviTo.Updater.UI.ViewModel;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The Updater's logic without WPF. MetaData keeps its files in the machine's common data folder
    /// (/usr/share/SharperLight/MetaData under Mono), which each test empties; the installed version
    /// 1.2.3.4 and local mode come from SharperLight.xml beside the running assembly.
    /// </summary>
    public class UpdaterTests : IDisposable
    {
        /// <summary>
        /// The updater reads the installed version and local mode from this file.
        /// </summary>
        private readonly string m_settings = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SharperLight.xml");

        public UpdaterTests()
        {
            File.WriteAllText(m_settings, "<SharperLight Version=\"1.2.3.4\" RemoteMode=\"false\" />");
            Directory.Delete(MetaData.GetMetaDataFolder(), true);
        }

        /// <summary>
        /// App.Beta is static, so it is reset here; otherwise a beta flag set by one test would
        /// change the paths the next test requests.
        /// </summary>
        public void Dispose()
        {
            Directory.Delete(MetaData.GetMetaDataFolder(), true);
            File.Delete(m_settings);
            App.Beta = false;
        }

        private static void WriteMeta(string path, string version)
        {
            string[] parts = version.Split('.');
            using (ZipFile zip = new ZipFile())
            {
                zip.AddEntry("_product.xml", "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<Product>\n  <Name>ZalroVik</Name>\n" +
                    $"  <Version Major=\"{parts[0]}\" Minor=\"{parts[1]}\" Build=\"{parts[2]}\" Revision=\"{parts[3]}\" />\n</Product>");
                zip.Save(path);
            }
        }

        /// <summary>
        /// Produces notes XML with a fixed release date and revision 7, which the tests compare
        /// against after reading the notes back.
        /// </summary>
        private static string Notes(string version, string notes)
        {
            MetaDataXML xml = new MetaDataXML();
            xml.SetFakeValues(version, notes, new DateTime(2024, 3, 5, 14, 30, 0), 7);
            return xml.CreateFileContents();
        }

        /// <summary>
        /// Serves respond(path) on 127.0.0.1 at a free port, or 500 where it gives null, and points the
        /// Updater's download server at it.
        /// </summary>
        private static HttpListener Serve(Func<string, byte[]> respond)
        {
            // Binding port 0 lets the system pick a free port; the probe is stopped so
            // HttpListener can bind that port.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            listener.Start();
            // A background loop answers one request at a time until the listener stops.
            Task.Run(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context = listener.GetContext();
                    byte[] body = respond(context.Request.Url.AbsolutePath);
                    // Returning null from respond produces a 500 response with no body.
                    if (body == null)
                        context.Response.StatusCode = 500;
                    else
                    {
                        context.Response.ContentLength64 = body.Length;
                        context.Response.OutputStream.Write(body, 0, body.Length);
                    }
                    // Closing the response sends it to the client.
                    context.Response.Close();
                }
            });
            // Paths requested from this base start with /sl, which is what the respond functions
            // in these tests match on.
            Server.JALVITO_STORAGE = $"http://127.0.0.1:{port}/sl";
            // Returned so the caller's using block stops the listener.
            return listener;
        }

        [Fact]
        public void InstalledMetadataIsOpenedWithItsVersionAndNotes()
        {
            string folder = MetaData.GetMetaDataFolder();
            // With an empty folder there is no installed metadata.
            Assert.Null(MetaData.OpenInstalled());

            // Without a notes file one is made up.
            WriteMeta(Path.Combine(folder, "ZalroVik.Meta"), "1.2.3.4");
            MetaData installed = MetaData.OpenInstalled();
            Assert.Equal("1.2.3.4", installed.Version);
            Assert.Equal(new DateTime(2012, 11, 1), installed.ReleaseDate);
            Assert.StartsWith("You have not updated previously", installed.ReleaseNotes);
            // Opening the metadata without a notes file writes the made-up notes to disk.
            Assert.True(File.Exists(Path.Combine(folder, "ZalroVik.xml")));

            // Replacing the notes file changes what the next open reports.
            File.WriteAllText(Path.Combine(folder, "ZalroVik.xml"), Notes("1.2.3.4", "Fixed rounding."));
            installed = MetaData.OpenInstalled();
            Assert.Equal("Fixed rounding.", installed.ReleaseNotes);
            Assert.Equal(new DateTime(2024, 3, 5, 14, 30, 0), installed.ReleaseDate);
            Assert.Equal(7, installed.Revision);
        }

        [Fact]
        public void InstallBacksUpTheCurrentVersionAndCopiesTheChosenOne()
        {
            WriteMeta(Path.Combine(MetaData.GetMetaDataFolder(), "ZalroVik.Meta"), "1.2.3.4");
            string backup = MetaData.GetBackupFolder();
            Assert.EndsWith(Path.Combine("Backup", "1234", "Release"), backup);
            // Backed-up files carry their version as a name prefix.
            WriteMeta(Path.Combine(backup, "2.0.0.1-ZalroVik.Meta"), "2.0.0.1");
            File.WriteAllText(Path.Combine(backup, "2.0.0.1-ZalroVik.xml"), Notes("2.0.0.1", "New tables."));

            // What SetActive.SetAct does in local mode, without its process check: under Mono, the
            // name of a process that ends while it checks throws.
            MetaData chosen = MetaData.OpenBackedUp().Single();
            // The current version is backed up before the chosen one is installed over it, so both
            // are listed as backups afterwards.
            MetaData.OpenInstalled().Backup();
            chosen.Install();

            MetaData installed = MetaData.OpenInstalled();
            Assert.Equal("2.0.0.1", installed.Version);
            Assert.Equal("New tables.", installed.ReleaseNotes);
            // Versions are sorted as strings, which is enough for these two values.
            Assert.Equal(new[] { "1.2.3.4", "2.0.0.1" }, MetaData.OpenBackedUp().Select(x => x.Version).OrderBy(x => x));
        }

        [Fact]
        public void LatestMetadataIsReadFromTheServerAndAnErrorBecomesItsText()
        {
            byte[] notes = Encoding.UTF8.GetBytes(Notes("2.0.0.1", "New tables."));
            // Only the notes path is served; every other request gets 500.
            using (Serve(path => path == "/sl/MetadataVersion.xml" ? notes : null))
            {
                LatestMetadata latest = new LatestMetadata();
                latest.DownloadInformation();
                Assert.Equal("2.0.0.1", latest.Version);
                Assert.Equal("New tables.", latest.ReleaseNotes);
                Assert.Equal(new DateTime(2024, 3, 5, 14, 30, 0), latest.ReleaseDate);

                // The beta folder is not on this server, so it answers 500.
                App.Beta = true;
                // With Beta set, a different path is requested, and the 500 answer is turned into
                // the version and notes text instead of being thrown.
                latest.DownloadInformation();
                Assert.Equal("Error occurred.", latest.Version);
                Assert.Contains("500", latest.ReleaseNotes);
            }
        }

        [Fact]
        public void TheWindowOffersDownloadOnlyAfterACheckGaveAVersion()
        {
            byte[] notes = Encoding.UTF8.GetBytes(Notes("2.0.0.1", "New tables."));
            MainWindowViewModel window = new MainWindowViewModel();
            using (Serve(path => path == "/sl/MetadataVersion.xml" ? notes : null))
            {
                Assert.False(window.CanDownload);
                window.Check();
                // Check completes in the background, so the test waits up to ten seconds for
                // Latest to be set.
                Assert.True(SpinWait.SpinUntil(() => window.Latest != null, 10000));
                Assert.True(window.CanDownload);

                // The beta folder is not on this server: the check fails.
                App.Beta = true;
                // Kept so the test can tell when the second check has replaced Latest.
                LatestMetadata first = window.Latest;
                window.Check();
                Assert.True(SpinWait.SpinUntil(() => window.Latest != first, 10000));
                Assert.False(window.CanDownload);
            }
            // Nothing has been downloaded, so install stays unavailable.
            Assert.False(window.CanInstall);
        }

        [Fact]
        public async Task DownloadIsSavedAndOpenedAsTheNewVersion()
        {
            // The zip is built in a temporary file only to get its bytes for the server.
            string zip = Path.GetTempFileName();
            WriteMeta(zip, "2.0.0.1");
            byte[] content = File.ReadAllBytes(zip);
            File.Delete(zip);
            // The ampersand and angle brackets check that the notes survive escaping on their way
            // through XML.
            byte[] notes = Encoding.UTF8.GetBytes(Notes("2.0.0.1", "Tables & <views>."));
            bool served = false;
            // The zip request fails with 500 until served is set, which lets one server cover both
            // the failing and the working download.
            using (Serve(path => path == "/sl/MetadataVersion.xml" ? notes : path == "/sl/1234/ZalroVik.zip" && served ? content : null))
            {
                LatestMetadata latest = new LatestMetadata();
                latest.DownloadInformation();

                // A failed download leaves no file behind and gives no version.
                TaskCompletionSource<MetaData> failed = new TaskCompletionSource<MetaData>();
                // On failure the completion callback receives null; progress reports are ignored.
                new Downloader().DownloadAsync(latest, (received, total) => { }, failed.SetResult);
                // This checks that the callback fired within ten seconds rather than the delay
                // winning.
                Assert.Same(failed.Task, await Task.WhenAny(failed.Task, Task.Delay(10000)));
                Assert.Null(failed.Task.Result);
                // No backed-up metadata remains, so the failed download left no file.
                Assert.Empty(MetaData.OpenBackedUp());

                // The server lambda reads this flag, so the next zip request succeeds.
                served = true;
                TaskCompletionSource<MetaData> done = new TaskCompletionSource<MetaData>();
                new Downloader().DownloadAsync(latest, (received, total) => { }, done.SetResult);
                MetaData downloaded = await done.Task;

                Assert.Equal("2.0.0.1", downloaded.Version);
                Assert.Equal("Tables & <views>.", downloaded.ReleaseNotes);
                // The saved file is byte-for-byte the zip that was served.
                Assert.Equal(content, File.ReadAllBytes(downloaded.FilePath));
            }
        }
    }
}
