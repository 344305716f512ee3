/*
 * Entry point: runs App.Start on an STA thread, which WPF requires.
 */
using System;

namespace JalviTo.WebChannel
{
    class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            App app = new App();
            app.Start();
        }
    }
}
