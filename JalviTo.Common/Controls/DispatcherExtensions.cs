using System;
using System.Threading.Tasks;
using System.Windows.Threading;

namespace JalviTo.Common.Controls
{
    /// <summary>
    /// Kept apart from the WPF-free helpers, so that using those does not load WPF.
    /// </summary>
    public static class DispatcherExtensions
    {
        /// <summary>
        /// Runs the action on the object's UI thread: directly when already there, else through
        /// its dispatcher, waiting for it.
        /// </summary>
        public static void Invoke(this DispatcherObject instance, Action action)
        {
            if (instance.CheckAccess())
                action();
            else
                instance.Dispatcher.Invoke(action);
        }

        /// <summary>
        /// Runs work on a pool thread so the UI does not block; if it throws, onError gets the
        /// exception on the UI thread.
        /// </summary>
        public static void RunAsync(this DispatcherObject instance, Action work, Action<Exception> onError)
        {
            Task.Run(() =>
            {
                try
                {
                    work();
                }
                catch (Exception ex)
                {
                    instance.Invoke(() => onError(ex));
                }
            });
        }
    }
}
