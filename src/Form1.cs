/*
 * Main window that lives in the tray: minimizing hides it, double-clicking the tray icon restores
 * it, and loading it starts a background SetNetPoint update check, which is handed this form and
 * reports a finished download through client_DownloadFileCompleted1.
 */
using System.ComponentModel;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace ADGoMaster
{
    public class Form1 : Form
    {
        public string ver_old = Application.ProductVersion;
        /// <summary>
        /// ConfigurationManager gives null here when the config has no qudaohao key.
        /// </summary>
        public string qudaohao = ConfigurationManager.AppSettings["qudaohao"];
        public string macaddr = GetMACADDR.GetNetworkAdpaterID();
        public string path_abs_res = Application.StartupPath;
        public string downloadfilename;
        public bool downloadok;
        NotifyIcon notifyIcon1 = new NotifyIcon();

        public Form1()
        {
            Text = Application.ProductName;
            notifyIcon1.Icon = SystemIcons.Application;
            notifyIcon1.Text = Application.ProductName;
            notifyIcon1.Visible = true;
            //托盘图标双击还原窗口
            notifyIcon1.DoubleClick += delegate { Show(); WindowState = FormWindowState.Normal; Activate(); };
            //最小化到托盘
            Resize += delegate { if (WindowState == FormWindowState.Minimized) Hide(); };
            //后台线程检查更新
            Load += delegate { new Thread(new SetNetPoint(this).Run) { IsBackground = true }.Start(); };
            FormClosed += delegate { notifyIcon1.Dispose(); };
        }

        /// <summary>
        /// Completion handler for a download into tempexe under path_abs_res: only an error-free
        /// download is renamed to downloadfilename and flagged, so downloadok stays false after a
        /// failure.
        /// </summary>
        public void client_DownloadFileCompleted1(object sender, AsyncCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                File.Move(path_abs_res + "\\tempexe", path_abs_res + "\\" + downloadfilename);
                downloadok = true;
            }
        }
    }
}
