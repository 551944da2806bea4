/*
 * Before each test, starts an FTP server over a temporary folder that holds a Corporate directory,
 * and kills it after the test; xUnit builds a fresh instance per test, so each test gets its own
 * server and folder. frmMain is allocated without its constructor, only its download folder field
 * is set, and its private methods are invoked by reflection. The tests check what lands on disk:
 * the version file and a message page fetched over FTP, a failed download of a missing file, and
 * HTML downloads from a local HTTP listener, one of which gets a 404.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading;
using PasMsg;
using Xunit;

namespace Tests
{
    /// <summary>
    /// PasMsg's jobs through frmMain's own methods (its constructor ends the process), against a
    /// real FTP server (Debian's pyftpdlib) on 127.0.0.1:21, which the code's host name points at
    /// through /etc/hosts, and an HTTP listener on 127.0.0.1.
    /// </summary>
    public sealed class PasMsgTests : IDisposable
    {
        private readonly string _root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        private readonly Process _ftp;

        public PasMsgTests()
        {
            Directory.CreateDirectory(Path.Combine(_root, "Corporate"));
            // The message list names "welcome", and the test below expects welcome.html to be
            // fetched beside CorpVersion.txt.
            File.WriteAllText(Path.Combine(_root, "Corporate", "CorpVersion.txt"), "PAC\t5.2\tPacUpdate\n");
            File.WriteAllText(Path.Combine(_root, "Corporate", "PacMsgs.cfg"), "welcome\n");
            File.WriteAllText(Path.Combine(_root, "Corporate", "welcome.html"), "<html>Hello</html>");
            // The server runs as a child process with its output redirected.
            _ftp = Process.Start(new ProcessStartInfo("/usr/bin/python3", "-m pyftpdlib -i 127.0.0.1 -p 21 -d " + _root + " -u YOUR_FTP_USER -P YOUR_FTP_PASSWORD")
                { UseShellExecute = false, RedirectStandardError = true, RedirectStandardOutput = true });
            // Waits until the port accepts a connection, allowing up to 50 failures 100 ms apart,
            // about five seconds; once tries reaches 50 the filter stops matching and the
            // SocketException fails the constructor.
            for (int tries = 0; ; tries++)
            {
                try
                {
                    // A successful connect leaves the loop, and the client is disposed at once.
                    using (new TcpClient("127.0.0.1", 21)) break;
                }
                catch (SocketException) when (tries < 50)
                {
                    Thread.Sleep(100);
                }
            }
        }

        public void Dispose()
        {
            _ftp.Kill();
            // Waits for the server process to exit so it is gone before the next test starts its
            // own.
            _ftp.WaitForExit();
        }

        static frmMain Program(string folder)
        {
            // GetUninitializedObject allocates the form with every field at its default, so only
            // fields set here hold values.
            var program = (frmMain)FormatterServices.GetUninitializedObject(typeof(frmMain));
            // _MyDocuments is the local folder that the private methods write downloads into.
            typeof(frmMain).GetField("_MyDocuments", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(program, folder);
            return program;
        }

        /// <summary>
        /// An exception thrown inside the invoked method arrives wrapped in a
        /// TargetInvocationException.
        /// </summary>
        static void Call(frmMain program, string method, params object[] arguments) =>
            typeof(frmMain).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(program, arguments);

        [Fact]
        public void PacFetchesTheVersionTheMessageListAndTheMessage()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            // The program fetches CorpVersion.txt and then the page named in the message list, and
            // writes both into folder.
            Call(Program(folder), "GetFilesFromFTPCorporate", false, null, null);
            Assert.Equal("PAC\t5.2\tPacUpdate\n", File.ReadAllText(Path.Combine(folder, "CorpVersion.txt")));
            Assert.Equal("<html>Hello</html>", File.ReadAllText(Path.Combine(folder, "welcome.html")));
        }

        [Fact]
        public void DownloadOfAMissingRemoteFileFailsAndWritesNothing()
        {
            string local = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            var ftp = new clsFTP("ftp://ftp.vendor.example/Corporate", "YOUR_FTP_USER", "YOUR_FTP_PASSWORD");
            string steps = string.Empty;
            // Collects each step message on its own line so their order can be checked.
            ftp.OnIncreaseStepMessage += message => steps += message + "\n";
            Assert.False(ftp.download("missing.txt", local));
            Assert.False(File.Exists(local));
            // The first step announces the download; the second begins with the file name and goes
            // on with the error text.
            Assert.StartsWith("Downloading missing.txt\nmissing.txt: ", steps);
        }

        [Fact]
        public void DlhtmlSavesThePageAndAnEmptyFileWhenThePageIsMissing()
        {
            // Port 0 lets the system pick a free port; the probe is stopped again so HttpListener
            // can bind that port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            using (var http = new HttpListener())
            {
                http.Prefixes.Add("http://127.0.0.1:" + port + "/");
                http.Start();
                // The first callback serves the page and then registers a second callback that
                // answers the next request with 404; the two DownloadHTML calls below run in that
                // order.
                http.BeginGetContext(result =>
                {
                    HttpListenerContext context = http.EndGetContext(result);
                    byte[] page = System.Text.Encoding.UTF8.GetBytes("<html>Page</html>");
                    context.Response.OutputStream.Write(page, 0, page.Length);
                    context.Response.Close();
                    http.BeginGetContext(missing => { var c = http.EndGetContext(missing); c.Response.StatusCode = 404; c.Response.Close(); }, null);
                }, null);

                string saved = Path.GetTempFileName(), empty = Path.GetTempFileName();
                // The "old" content shows that a 404 still leaves the target file empty.
                File.WriteAllText(empty, "old");
                // DownloadHTML does not use the download folder here, so null is given.
                Call(Program(null), "DownloadHTML", "http://127.0.0.1:" + port + "/page.html", saved);
                Call(Program(null), "DownloadHTML", "http://127.0.0.1:" + port + "/missing.html", empty);
                Assert.Equal("<html>Page</html>", File.ReadAllText(saved));
                Assert.Equal(string.Empty, File.ReadAllText(empty));
            }
        }
    }
}
