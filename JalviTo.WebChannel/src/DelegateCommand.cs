/*
 * Adapts two delegates to WPF's ICommand; CanExecuteChanged fires only when RaiseCanExecuteChanged
 * is called.
 */
using System;
using System.Windows.Input;

namespace JalviTo.WebChannel
{
    public class DelegateCommand : ICommand
    {
        private readonly Action<Object> m_execute;
        private readonly Func<Object, bool> m_canExecute;

        /// <summary>
        /// Both delegates are required, since CanExecute and Execute call them without a null
        /// check.
        /// </summary>
        public DelegateCommand(Action<object> execute, Func<object, bool> canExecute)
        {
            m_execute = execute;
            m_canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged;

        public Boolean CanExecute(Object parameter)
        {
            return m_canExecute(parameter);
        }

        public void Execute(Object parameter)
        {
            m_execute(parameter);
        }

        public void RaiseCanExecuteChanged()
        {
            var handler = CanExecuteChanged;
            if (handler != null)
                handler(this, new EventArgs());
        }
    }
}
