/*
 * Restarts the SharperLight service in the background and exposes progress, status text and
 * whether a restart is allowed. CanRestart depends on the parent's RemoteMode and on IsRestarting,
 * so changes to either raise a change for it. Restart runs the stop and start steps through
 * RunAsync. The second delegate handles a failure by clearing the flag, showing the message and
 * opening an ExceptionWindow.
 */
using JalviTo.Common.Controls;
using JalviTo.Updater.Base;

namespace JalviTo.Updater.UI.ViewModel
{
    public class ScnRestartViewModel : ViewModelBase
    {
        public MainWindowViewModel Parent { get; private set; }
        private long m_progress = 0;
        private long m_maximum = 100;
        private bool m_isBusy = false;
        private string m_information;
        private bool m_isRestarting = false;

        public void SetParent(MainWindowViewModel parent)
        {
            Parent = parent;
            // Any change on the parent re-raises CanRestart. The handler is never removed, so the
            // parent keeps this view model alive.
            parent.PropertyChanged += (s, e) => OnPropertyChanged(() => CanRestart);
            OnPropertyChanged(()=>Parent, ()=>CanRestart);
        }

        /// <summary>
        /// Parent is null until SetParent runs, so reading this earlier throws.
        /// </summary>
        public bool CanRestart => Parent.RemoteMode && !IsRestarting;

        //  This must NOT block the GUI!
        //  That's why we're async. Don't make this function synchronous
        //  as this will cause UI locking.
        public void Restart()
        {
            // The flag is set before the work starts, so CanRestart turns false at once.
            IsRestarting = true;
            this.RunAsync(() =>
            {
                Maximum = 100;
                Information = "Stopping Service...";
                // Progress runs against a Maximum of 100: 20 before stopping, 50 before starting,
                // and 100 when done.
                Progress = 20;
                FileSystem.Service.Stop();
                Information = "Starting Service...";
                Progress = 50;
                FileSystem.Service.Start();
                Information = "Service Restarted.";
                Progress = 100;
                IsRestarting = false;
            }, ex =>
            {
                // Clearing the flag on failure allows a retry, and Progress goes back to 0.
                IsRestarting = false;
                Information = ex.Message;
                Progress = 0;
                //    Exception handler
                ExceptionWindow win = new ExceptionWindow();
                win.Ex = ex;
                win.ShowDialog();
            });
        }

        public long Progress
        {
            get { return m_progress; }
            set { this.Invoke(() => { m_progress = value;
                    OnPropertyChanged(() => Progress);
                }); }
        }

        public long Maximum
        {
            get { return m_maximum; }
            set
            {
                this.Invoke(() =>
                {
                    // Unlike the other setters, Maximum raises no change when the value is
                    // unchanged.
                    if (value == m_maximum) return;
                    m_maximum = value;
                    OnPropertyChanged(()=>Maximum);
                });
            }
        }

        public string Information
        {
            get { return m_information; }
            set { this.Invoke(() => { m_information = value;
                    OnPropertyChanged(() => Information);
                }); }
        }

        public bool IsBusy
        {
            get { return m_isBusy; }
            set { this.Invoke(()=>{ m_isBusy = value; OnPropertyChanged(()=>IsBusy);}); }
        }

        public bool IsRestarting
        {
            get { return m_isRestarting; }
            set
            {
                this.Invoke(()=>{ m_isRestarting = value;
                    // A change to IsRestarting also raises CanRestart, because CanRestart is
                    // computed from it.
                    OnPropertyChanged(()=>IsRestarting, ()=>CanRestart);
                });
                
            }
        }
    }
}
