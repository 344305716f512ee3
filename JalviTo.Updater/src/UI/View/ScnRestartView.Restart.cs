/*
 * Forwards the restart click to m_viewModel's Restart.
 */
using System.Windows;

namespace JalviTo.Updater.UI.View
{
    public partial class ScnRestartView
    {
        private void Restart_Click(object sender, RoutedEventArgs e)
        {
            m_viewModel.Restart();
        }
    }
}
