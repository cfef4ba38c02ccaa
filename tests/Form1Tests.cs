/*
 * Checks that minimizing the main form hides it to the tray, with openbox running as the window
 * manager and killed afterwards.
 */
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// 窗口加载时的更新检查不能撞上 SetNetPointTests 的代理
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ADGoMaster.Tests
{
    public class Form1Tests
    {
        [Fact]
        public void Minimizing_HidesTheWindowToTheTray()
        {
            // X 下最小化要由窗口管理器完成
            Process wm = Process.Start("openbox");
            using (Form1 form = new Form1())
            {
                form.Show();
                // Setting Minimized is retried up to 50 times, 100 ms apart (about five seconds),
                // because the window manager may not act at once; the Resize handler then hides
                // the form.
                for (int i = 0; i < 50 && form.Visible; i++)
                {
                    form.WindowState = FormWindowState.Minimized;
                    Application.DoEvents();
                    Thread.Sleep(100);
                }
                Assert.False(form.Visible);
            }
            if (!wm.HasExited)
                wm.Kill();
        }
    }
}
