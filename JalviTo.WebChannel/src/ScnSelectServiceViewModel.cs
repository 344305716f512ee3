/*
 * Backs the selection window with the enabled servers, the current choice and an open command that
 * is enabled only while a server is selected. Running the command starts that server and closes
 * the main window, ending Run in App.Start.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using JalviTo.Common.SharperLight;

namespace JalviTo.WebChannel
{
    public class ScnSelectServiceViewModel
    {
        private RemoteServer m_selectedServer;
        private DelegateCommand m_command = null;

        public ScnSelectServiceViewModel(IEnumerable<RemoteServer> services)
        {
            // Must come before SelectedServer is set, because the setter raises CanExecuteChanged
            // on this command.
            m_command = new DelegateCommand(Execute, CanExecuteOpen);
            Services = services;
            // An empty list leaves the selection null, so the open command stays disabled.
            SelectedServer = Services.FirstOrDefault();
        }
        public IEnumerable<RemoteServer> Services { get; private set; }
        public RemoteServer SelectedServer
        {
            get { return m_selectedServer; }
            set { m_selectedServer = value;
                m_command.RaiseCanExecuteChanged();
            }
        }

        public DelegateCommand OpenCommand
        {
            get { return m_command; }
        }

        private bool CanExecuteOpen(object parameter)
        {
            return SelectedServer != null;
        }

        private void Execute(object parameter)
        {
            SelectedServer.StartProcess();
            Application.Current.MainWindow.Close();
        }
    }
}
