/*
 * Starts the program: enables visual styles, sets the default text rendering, then runs
 * ConvertForm as the main window on an STA thread.
 */
using System;
using System.Windows.Forms;

namespace wordtojpg
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new ConvertForm());
        }
    }
}
