using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using JalviTo.Common.Controls;
using JalviTo.Common.SharperLight;
using Xunit;
using XmlNode = JalviTo.Common.Xml.XmlNode;

namespace Tests
{
    public class CommonTests : IDisposable
    {
        // Where RemoteServer and Product read their settings: beside the running program.
        private static readonly string SettingsFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SharperLight.xml");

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
            Assert.False(Assert.Single(RemoteServer.OpenFile(out remoteMode)).Enabled);
            Assert.False(remoteMode);
            File.Delete(SettingsFile);
            Assert.Empty(RemoteServer.OpenFile(out remoteMode));
            Assert.False(remoteMode);
        }

        [Fact]
        public void XmlNodeParse_GivesElementsAndAttributesInDocumentOrder()
        {
            string xml = "<?xml version=\"1.0\"?>\n<!-- note -->\n<Root>\n  <A> text </A>\n" +
                         "  <B major=\"9\" minor=\"8\" build=\"4\" rev=\"46\"><C>inner</C></B>\n</Root>";
            XmlNode root = Assert.Single(XmlNode.Parse(XmlReader.Create(new StringReader(xml))));
            Assert.Equal(new[] { "A", "B" }, root.ChildrenNodes.Select(x => x.Name));
            Assert.Equal(" text ", root.ChildrenNodes[0].Value);
            Assert.Equal("9.8.4.46", string.Join(".", root.ChildrenNodes[1].Attributes.Select(x => x.Value)));
            Assert.Equal("inner", root.ChildrenNodes[1].ChildrenNodes[0].Value);
        }

        [Fact]
        public void PathAndUrlHelpers()
        {
            Assert.Equal("1234", "1.2.3.4".StripStops());
            Assert.Equal("http://localhost/sl/1234/ZalroVik.zip", "http://localhost/sl/".CombineWeb("1234", "/ZalroVik.zip"));
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Assert.Equal(Path.Combine(dir, "a", "b"), dir.Combine("a", "b"));
            Assert.False(Directory.Exists(dir));
        }
    }
}
