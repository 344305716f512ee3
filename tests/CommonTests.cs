/*
 * Each test writes a settings XML file beside the running program and reads it back through
 * RemoteServer.OpenFile, which reports the RemoteMode attribute through its out parameter. Each
 * test also reads the Version attribute through Product.GetInstalledVersion. Both readers use this
 * one fixed path, so Dispose must remove the file before the next test starts.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using JalviTo.Common.SharperLight;
using Xunit;

namespace Tests
{
    public class CommonTests : IDisposable
    {
        // Where RemoteServer and Product read their settings: beside the running program.
        private static readonly string SettingsFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SharperLight.xml");

        /// <summary>
        /// xUnit disposes the test class instance after every test; File.Delete does nothing when
        /// the file is already gone, as it is after the second test.
        /// </summary>
        public void Dispose()
        {
            File.Delete(SettingsFile);
        }

        [Fact]
        public void OpenFile_RemoteMode_ReadsEnabledAndDisabledServers()
        {
            File.WriteAllText(SettingsFile, "<SharperLight Version=\"9.8.4.46\" RemoteMode=\"true\">" +
                "<RemoteServer Name=\"A\" Url=\"http://localhost:8080/\" Enabled=\"true\" />" +
                "<RemoteServer Name=\"B\" Url=\"http://localhost:8081/\" Enabled=\"false\" /></SharperLight>");
            bool remoteMode;
            IList<RemoteServer> servers = RemoteServer.OpenFile(out remoteMode);
            Assert.True(remoteMode);
            // Disabled server B is still expected in the list, in file order, with ToString giving
            // the Name attribute.
            Assert.Equal(new[] { "A", "B" }, servers.Select(x => x.ToString()));
            Assert.Equal(new[] { true, false }, servers.Select(x => x.Enabled));
            Assert.Equal("9.8.4.46", Product.GetInstalledVersion());
        }

        [Fact]
        public void OpenFile_LocalModeOrNoFile_FlagIsFalse()
        {
            File.WriteAllText(SettingsFile, "<SharperLight Version=\"9.8.4.46\" RemoteMode=\"false\">" +
                "<RemoteServer Name=\"A\" Url=\"http://localhost:8080/\" Enabled=\"false\" /></SharperLight>");
            bool remoteMode;
            // With RemoteMode false, the single server is still returned.
            Assert.False(Assert.Single(RemoteServer.OpenFile(out remoteMode)).Enabled);
            Assert.False(remoteMode);
            File.Delete(SettingsFile);
            // With no file at all, OpenFile is expected to return an empty list and false rather
            // than throw.
            Assert.Empty(RemoteServer.OpenFile(out remoteMode));
            Assert.False(remoteMode);
        }
    }
}
