/*
 * Application entry point. It turns on visual styles, sets the GDI text rendering default, then
 * runs MainForm2's message loop until that form closes.
 */
using System;
using System.Windows.Forms;

namespace TextDemo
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
            Application.Run(new MainForm2());
        }
    }
}
