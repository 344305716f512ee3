/*
 * Decides how the web channel starts, using the server list and remote-mode flag returned by
 * RemoteServer.OpenFile. If the mode is local or no server is enabled, a warning is shown and it
 * exits; exactly one enabled server is started directly with no window. With two or more, it runs
 * a selection window bound to ScnSelectServiceViewModel, which starts the chosen server and closes
 * the window.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media.Imaging;
using JalviTo.Common.SharperLight;  

namespace JalviTo.WebChannel
{
    public class App : Application
    {
        public void Start()
        {
            bool remoteMode;
            IList<RemoteServer> services = RemoteServer.OpenFile(out remoteMode);
            // The warning is shown both when the settings report local mode and when no
            // server is enabled, which also covers an empty list.
            if (!remoteMode || services.All(x => !x.Enabled))
            {
                MessageBox.Show("You are running in Local Mode or your settings are not correct.\r\nThe Web Channel is not available in Local Mode.",
                    "ZalroVik JalviTo Web Channel", MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            if (services.Count(x => x.Enabled) == 1)
            {
                services.First(x => x.Enabled).StartProcess();
                return;
            }
            // Registers the pack scheme only if it is not already known, so the pack URI below
            // parses with an authority; -1 means no default port.
            if (!UriParser.IsKnownScheme("pack"))
            {
                UriParser.Register(new GenericUriParser(GenericUriParserOptions.GenericAuthority), "pack",-1);
            }
            Uri iconUri = new Uri("pack://application:,,,/Resources/JalviTo.ico", UriKind.Absolute);
            IconBitmapDecoder ibd = new IconBitmapDecoder(GetResourceStream(iconUri).Stream, BitmapCreateOptions.None, BitmapCacheOption.Default);
            // If no 16-pixel frame exists this is null, and the window keeps its default icon.
            BitmapFrame icon = ibd.Frames.FirstOrDefault(x => x.Height == 16);
            //open select service window
            ScnSelectServiceViewModel viewModel = new ScnSelectServiceViewModel(services.Where(x => x.Enabled).ToList());
            ScnSelectService content = new ScnSelectService(){DataContext = viewModel};
            Window window = new Window
            {
                Content = content,
                Title = "ZalroVik JalviTo WebChannel",
                Icon = icon,
                Width = 300,
                Height = 200,
                MinHeight = 140,
                WindowStartupLocation = WindowStartupLocation.CenterScreen
            };
            // Blocks until the window closes.
            Run(window);
        }
    }
}
