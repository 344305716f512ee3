/*
 * Links a window class to the view-model type it displays, so Navigation can find the window for a
 * view model.
 */
using System;

namespace JalviTo.Updater.Attributes
{
    public class ViewModelAttribute : Attribute
    {
        public ViewModelAttribute(Type viewModel)
        {
            ViewModel = viewModel;
        }

        public Type ViewModel { get; private set; }
    }
}
