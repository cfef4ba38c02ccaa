/*
 * Runs SetNetPoint against a Python update server set as the default HTTP proxy, so WebRequest
 * traffic goes to it whatever the host. Each test gets a fresh temp folder holding the offered
 * installer and an app folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace ADGoMaster.Tests
{
    public class SetNetPointTests : IDisposable
    {
        readonly string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        readonly string installer;
        Process server;

        public SetNetPointTests()
        {
            Directory.CreateDirectory(dir + "/app");
            installer = dir + "/setup.exe";
            File.WriteAllText(installer, "新版本");
        }

        public void Dispose()
        {
            server.Kill();
            WebRequest.DefaultWebProxy = null;
            Directory.Delete(dir, true);
        }

        // 启动更新服务器替身, 再像程序那样检查更新
        Form1 CheckForUpdate(string version)
        {
            // Port 0 lets the system pick a free port, which is released for the server to bind.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            server = Process.Start(new ProcessStartInfo("python3", $"update_server.py {port} {version} {installer}") { UseShellExecute = false, WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory });
            // Polls every 100 ms until the server accepts; after 50 failures the filter is false
            // and the SocketException fails the test.
            for (int i = 0; ; i++)
            {
                try { new TcpClient("127.0.0.1", port).Close(); break; }
                catch (SocketException) when (i < 50) { Thread.Sleep(100); }
            }
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + port);
            // Downloads land in the temp app folder, and joining the thread means the check has
            // finished, though a download may still be running.
            Form1 form = new Form1 { path_abs_res = dir + "/app" };
            Thread check = new Thread(new SetNetPoint(form).Run);
            check.Start();
            check.Join();
            return form;
        }

        [Fact]
        public void SameVersion_DownloadsNothing()
        {
            Assert.Null(CheckForUpdate(new Form1().ver_old).downloadfilename);
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void NewVersion_DownloadsTheInstallerUnderItsName(bool stale)
        {
            // The stale case puts an older setup.exe in the app folder first.
            if (stale)
                File.WriteAllText(dir + "/app/setup.exe", "旧版本");
            Form1 form = CheckForUpdate("9.9.9");
            // Waits up to 100 rounds of 100 ms, about ten seconds.
            for (int i = 0; i < 100 && !form.downloadok; i++)
                Thread.Sleep(100);
            Assert.True(form.downloadok);
            Assert.Equal(File.ReadAllBytes(installer), File.ReadAllBytes(dir + "/app/setup.exe"));
        }
    }
}
