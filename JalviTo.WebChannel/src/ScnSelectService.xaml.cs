/*
 * Code-behind for the server selection view; it moves focus to the open button whenever its
 * visibility changes, including when it hides.
 */
using System.Windows;
using System.Windows.Controls;

namespace JalviTo.WebChannel
{
    /// <summary>
    /// Interaction logic for ScnSelectService.xaml
    /// </summary>
    public partial class ScnSelectService : UserControl
    {
        public ScnSelectService()
        {
            InitializeComponent();
            this.IsVisibleChanged += (s, e) => this.btnOpen.Focus();
        }
    }
}
