/*
 * Maps view models to their windows through ViewModelAttribute. The constructor builds a filter
 * over every type in this assembly that carries the attribute. OpenWindow looks up the window type
 * for the view model's exact type, creates it, binds the view model as DataContext and shows it.
 * Close finds the open window bound to that same view-model instance. Every view model passed
 * through here gets this Navigation assigned, so it can open or close windows itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using JalviTo.Updater.Attributes;

namespace JalviTo.Updater.Base
{
    public class Navigation : INavigation
    {
        /// <summary>
        /// GetTypes runs once, but the Where filter is deferred, so the attribute scan runs again
        /// each time OpenWindow enumerates this.
        /// </summary>
        private IEnumerable<Type> m_screenTypes;
        public Navigation()
        {
            //  Get the names of all the classes that have this custom attribute set
            m_screenTypes = Assembly.GetExecutingAssembly().GetTypes().Where(
                x => x.GetCustomAttributes(true).Any(y => y.GetType() == typeof(ViewModelAttribute)));
        }

        public void OpenWindow(ViewModelBase viewModel)
        {
            viewModel.Navigation = this;
            // Matching uses Type equality, so a view model derived from the tagged type finds no
            // window. When nothing matches, the method returns without showing anything, but
            // Navigation has already been set.
            var type = m_screenTypes.FirstOrDefault(x => x.GetCustomAttributes(true).Any(y => y.GetType() == typeof(ViewModelAttribute) && ((ViewModelAttribute)y).ViewModel == viewModel.GetType()));
            if (type == null)
                return;
            // The tagged type needs a public parameterless constructor, and the cast throws if it
            // is not a Window.
            Window win = (Window)Activator.CreateInstance(type);
            win.DataContext = viewModel;
            App.SetIcon(win);
            win.Show();
        }

        public T CreateNew<T>() where T : ViewModelBase, new()
        {
            // The new() constraint allows direct construction, and Navigation is assigned so the
            // view model can call OpenWindow or Close.
            T viewModel = new T();
            viewModel.Navigation = this;
            return viewModel;
        }

        public void Close(ViewModelBase viewModel)
        {
            // The window is matched to its view model by reference through DataContext; if no open
            // window has it, nothing happens.
            Window win = Application.Current.Windows.OfType<Window>().FirstOrDefault(x => x.DataContext == viewModel);
            if (win != null)
                win.Close();
        }
    }   
}
