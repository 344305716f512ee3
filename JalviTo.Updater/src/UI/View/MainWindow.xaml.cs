/*
 * Code-behind for the updater's main window. Its buttons only forward to the view model's Check,
 * Download and Install. It passes that view model to the restart view whenever the data context
 * changes.
 */
using System.Windows;
using JalviTo.Updater.Attributes;
using JalviTo.Updater.UI.ViewModel;

namespace JalviTo.Updater.UI.View
{
    [ViewModel(typeof(MainWindowViewModel))]
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
            // Navigation sets the view model after construction; the restart view needs it as its parent.
            DataContextChanged += (s, e) => restartView.SetParent(ViewModel);
        }

        /// <summary>
        /// The DataContext is cast on every read, so the handlers need it to be set to a
        /// MainWindowViewModel before any click.
        /// </summary>
        private MainWindowViewModel ViewModel => (MainWindowViewModel)DataContext;

        private void Check_Click(object sender, RoutedEventArgs e)
        {
            ViewModel.Check();
        }

        private void Download_Click(object sender, RoutedEventArgs e)
        {
            ViewModel.Download();
        }

        private void Install_Click(object sender, RoutedEventArgs e)
        {
            ViewModel.Install();
        }
    }
}
