/*
 * Opens and closes windows by their view model, and creates view models that already know their
 * navigator.
 */
namespace JalviTo.Updater.Base
{
    public interface INavigation
    {
        void OpenWindow(ViewModelBase viewModel);
        void Close(ViewModelBase viewModel);
        T CreateNew<T>() where T : ViewModelBase, new();
    }
}
