using System;

namespace SalesVision
{
    internal static class Program
    {
        /// <summary>
        /// The program's entry point: opens the main window.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            System.Windows.Forms.Application.EnableVisualStyles();
            System.Windows.Forms.Application.Run(new MainForm());
        }
    }
}
