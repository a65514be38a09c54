using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Backend.Tests
{
    /// <summary>
    /// A vsftpd (Debian package vsftpd) of this test run: its own configuration in a temporary
    /// folder, listening on a free port of Host, anonymous log-on with upload and mkdir rights
    /// below the folder "pub" (Root/pub on disk). Stopped and removed on Dispose.
    /// </summary>
    sealed class FtpServer : IDisposable
    {
        public readonly string Host = "127.0.0.1";
        public readonly int Port;
        public readonly string Dir, Root;
        readonly Process server;

        public FtpServer()
        {
            Dir = Path.Combine(Path.GetTempPath(), "iws-ftp-" + Guid.NewGuid().ToString("N"));
            Root = Path.Combine(Dir, "root");
            // vsftpd refuses a writable anonymous root: the root stays root's, "pub" is the ftp user's.
            Directory.CreateDirectory(Path.Combine(Root, "pub"));
            Run("chown", "ftp \"" + Path.Combine(Root, "pub") + "\"");

            TcpListener l = new TcpListener(IPAddress.Parse(Host), 0);
            l.Start();
            Port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();

            string config = Path.Combine(Dir, "vsftpd.conf");
            File.WriteAllText(config, string.Join("\n", new string[] {
                "listen=YES", "listen_ipv6=NO", "listen_address=" + Host, "listen_port=" + Port, "background=NO",
                "anonymous_enable=YES", "no_anon_password=YES", "local_enable=NO", "anon_root=" + Root,
                "write_enable=YES", "anon_upload_enable=YES", "anon_mkdir_write_enable=YES", "anon_other_write_enable=YES", "anon_umask=022",
                "pasv_enable=YES", "pasv_address=" + Host,
                // No namespaces or seccomp filter: a container may not allow them.
                "seccomp_sandbox=NO", "isolate=NO", "isolate_network=NO",
                "xferlog_enable=NO", "vsftpd_log_file=" + Path.Combine(Dir, "vsftpd.log"), "" }));

            server = Process.Start(new ProcessStartInfo("/usr/sbin/vsftpd", "\"" + config + "\"") { UseShellExecute = false });
            for (int i = 0; i < 50; i++)
            {
                try
                {
                    using (new TcpClient(Host, Port))
                        return;
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
            throw new Exception("vsftpd did not start on " + Host + ":" + Port);
        }

        static void Run(string file, string args)
        {
            using (Process p = Process.Start(new ProcessStartInfo(file, args) { UseShellExecute = false }))
                p.WaitForExit();
        }

        public void Dispose()
        {
            try { server.Kill(); server.WaitForExit(); } catch { }
            try { Directory.Delete(Dir, true); } catch { }
        }
    }
}
