/*
 * Hosts the restart panel. It creates its own ScnRestartViewModel as its data context.
 */
using System.Windows.Controls;
using JalviTo.Updater.UI.ViewModel;

namespace JalviTo.Updater.UI.View
{
    /// <summary>
    ///     Interaction logic for ScnRestartView.xaml
    /// </summary>
    public partial class ScnRestartView : UserControl
    {
        private readonly ScnRestartViewModel m_viewModel;

        public ScnRestartView()
        {
            InitializeComponent();
            m_viewModel = new ScnRestartViewModel();
            DataContext = m_viewModel;
        }

        /// <summary>
        /// This must be called before CanRestart is read, because CanRestart reads Parent.
        /// </summary>
        public void SetParent(MainWindowViewModel viewModel)
        {
            m_viewModel.SetParent(viewModel);
        }
    }
}
