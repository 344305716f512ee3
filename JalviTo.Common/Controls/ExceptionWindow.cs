/*
 * A centred error window of fixed size whose content is built only when Ex is set, so it is empty
 * until then.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace JalviTo.Common.Controls
{
    /// <summary>
    /// A window that shows an exception (its Ex) as read-only text.
    /// </summary>
    public class ExceptionWindow : Window
    {
        private Exception m_ex;

        public ExceptionWindow()
        {
            Title = "Error";
            Width = 600;
            Height = 400;
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
        }

        public Exception Ex
        {
            get { return m_ex; }
            set
            {
                m_ex = value;
                // Every set replaces the content with a new read-only, wrapping TextBox. ToString
                // includes the type, message, stack trace and inner exceptions. A null value
                // throws here.
                Content = new TextBox
                {
                    Text = value.ToString(),
                    IsReadOnly = true,
                    TextWrapping = TextWrapping.Wrap,
                    VerticalScrollBarVisibility = ScrollBarVisibility.Auto
                };
            }
        }
    }
}
