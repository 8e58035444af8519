/*
 * Starts the Windows Forms application with visual styles on and GDI text rendering as the
 * default, running Form1 until it closes.
 */
using System;
using System.Windows.Forms;

namespace TaldeVel
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            Application.Run(new Form1());
        }
    }
}
