/*
 * Starts the updater on an STA thread: makes the WPF Application, reads settings from the app
 * config, opens the main window through Navigation with a new MainWindowViewModel, then blocks in
 * Run until the application shuts down.
 */
using System;
using System.Configuration;
using System.Windows;
using System.Windows.Media.Imaging;
using JalviTo.Updater.Base;
using JalviTo.Updater.FTP;
using JalviTo.Updater.UI.ViewModel;

namespace JalviTo.Updater
{
    /// <summary>
    ///     Not an Application subclass, so Beta and ReleaseTypeString can be read where WPF is missing.
    /// </summary>
    public static class App
    {
        public static bool Beta { get; set; }
        public static string ReleaseTypeString => Beta ? "Beta" : "Release";

        public static void SetIcon(Window window)
        {
            window.Icon = BitmapFrame.Create(new Uri("pack://application:,,,/Resources/JalviTo.ico"));
        }

        [STAThread]
        public static void Main()
        {
            Application application = new Application();
            // Any value but exactly "true", a missing key included, gives Release.
            Beta = ConfigurationManager.AppSettings["Beta"] == "true";
            // Without this key, Server.JALVITO_STORAGE keeps the value it already has.
            if (ConfigurationManager.AppSettings["DownloadServer"] != null)
                Server.JALVITO_STORAGE = ConfigurationManager.AppSettings["DownloadServer"];
            new Navigation().OpenWindow(new MainWindowViewModel());
            application.Run();
        }
    }
}
