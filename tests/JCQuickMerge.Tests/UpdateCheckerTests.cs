/*
 * Points the update checker at a local HTTP server that answers with a newer version and counts
 * its requests. The first check, with lastUpdateCheck set to yesterday, returns "update". A second
 * check on the same day returns "nocheck". Only one request reaches the server, so the first check
 * must record today in the settings.
 */
using System.Net;
using System.Net.Sockets;
using System.Text;
using JCQuickMerge.Helpers;
using JCQuickMerge.Properties;

namespace JCQuickMerge.Tests
{
    public class UpdateCheckerTests
    {
        [Fact]
        public void RunUpdateCheck_NewerVersion_GivesUpdateThenNoCheckTheSameDay()
        {
            // Port 0 lets the system choose a free port. The TcpListener is stopped at once so
            // HttpListener can bind that port.
            var port = new TcpListener(IPAddress.Loopback, 0);
            port.Start();
            string url = $"http://127.0.0.1:{((IPEndPoint)port.LocalEndpoint).Port}/";
            port.Stop();
            using var listener = new HttpListener();
            listener.Prefixes.Add(url);
            listener.Start();
            int requests = 0;
            Task.Run(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    // GetContext throws once the listener is stopped or disposed, and returning
                    // ends the background loop.
                    try { context = listener.GetContext(); } catch (HttpListenerException) { return; } catch (ObjectDisposedException) { return; }
                    // Interlocked is used because the count is written on the background thread
                    // and read on the test thread.
                    Interlocked.Increment(ref requests);
                    byte[] body = Encoding.UTF8.GetBytes("{\"AppName\":\"JCQuickMerge\",\"AppVersion\":\"999.0.0\"}");
                    context.Response.OutputStream.Write(body, 0, body.Length);
                    context.Response.Close();
                }
            });
            Settings.Default["versionInfoUrl"] = url + "JCQuickMergeVersion.json";
            // Yesterday's date makes the first check due.
            Settings.Default.lastUpdateCheck = DateTime.Today.AddDays(-1);

            using (var checker = new UpdateChecker())
            {
                Assert.Equal("update", checker.RunUpdateCheck());
            }
            using (var checker = new UpdateChecker())
            {
                Assert.Equal("nocheck", checker.RunUpdateCheck());
            }
            // A single request proves the second check never contacted the server.
            Assert.Equal(1, requests);
        }
    }
}
