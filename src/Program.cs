/*
 * Starts the Windows Forms application on a single-threaded apartment thread with visual styles,
 * and runs the message loop until MainForm closes.
 */
using System;
using System.Windows.Forms;

namespace RE434Manager
{
    static class Program
    {
        /// <summary>
        /// Punkt wejścia aplikacji.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }
    }
}
