/*
 * Runs the main form only when this process creates the named mutex keyed on the product name; any
 * later launch shows a notice and exits.
 */
using System;
using System.Windows.Forms;
using System.Threading;

namespace ADGoMaster
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            bool isfirstrun;
            Mutex run = new Mutex(true, Application.ProductName, out isfirstrun);
            if (isfirstrun)
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new Form1());
                run.ReleaseMutex();
            }
            else
            {
                // The message tells the user the program is already running in the tray.
                MessageBox.Show("程序已经启动在托盘，请从托盘打开!");
                Application.Exit();
            }
        }
    }
}
