/*
 * Base class for view models that raises property-change notifications named by lambda expressions
 * and runs a load hook each time its navigation object is assigned.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Windows.Threading;
using JalviTo.Common.Controls;

namespace JalviTo.Updater.Base
{
    public abstract class ViewModelBase : DispatcherObject, INotifyPropertyChanged
    {
        #region Fields

        private INavigation m_navigation;

        #endregion

        #region Protected and internal

        /// <summary>
        /// Raises one notification per expression, in the order given; a call with no expressions
        /// raises nothing.
        /// </summary>
        protected void OnPropertyChanged(params Expression<Func<object>>[] properties)
        {
            foreach (Expression<Func<object>> x in properties)
                OnPropertyChanged(x);
        }

        protected void OnPropertyChanged(Expression<Func<object>> property)
        {
            // The handler is copied first so that unsubscribing after the null check cannot lead
            // to invoking null.
            PropertyChangedEventHandler handler = PropertyChanged;

            if (handler != null)
                this.Invoke(() => handler(this, new PropertyChangedEventArgs(property.GetName())));
        }
        #endregion

        #region Events

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Properties

        public INavigation Navigation
        {
            get { return m_navigation; }
            set
            {
                // The value is stored before OnLoad so that overrides see the new navigation;
                // OnLoad runs on every assignment, including null or the same value.
                m_navigation = value;
                OnLoad();
            }
        }

        #endregion

        #region Virtual methods

        protected virtual void OnLoad()
        {
        }

        #endregion
    }
}
