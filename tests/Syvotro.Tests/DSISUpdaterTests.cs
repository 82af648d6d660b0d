/*
 * Checks that DSISUpdater.Initialize sends one form-encoded POST to the URL in DSIS_URL, carrying
 * product, version and os. An HttpListener on a loopback port stands in as the server.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using System.Web;
using Syvotro.Net;
using Xunit;

namespace Syvotro.Tests
{
    public class DSISUpdaterTests
    {
        [Fact]
        public async Task InitializePostsOneReportToDsisUrl()
        {
            // Port 0 lets the system pick a free port, and the probe is stopped so HttpListener
            // can take it.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            using (HttpListener listener = new HttpListener())
            {
                listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
                listener.Start();
                Environment.SetEnvironmentVariable("DSIS_URL", "http://127.0.0.1:" + port + "/");

                Task<HttpListenerContext> received = listener.GetContextAsync();
                DSISUpdater.Initialize("Tests", "2.5", "Test OS 1.0");

                // Fails unless the request comes within 10 seconds, since the report is sent
                // without Initialize waiting for it.
                Assert.Same(received, await Task.WhenAny(received, Task.Delay(TimeSpan.FromSeconds(10))));
                HttpListenerContext context = await received;
                string body = new StreamReader(context.Request.InputStream).ReadToEnd();
                context.Response.Close();

                Assert.Equal("POST", context.Request.HttpMethod);
                // The body is form-encoded, the same format as a query string, so ParseQueryString
                // splits it into fields.
                NameValueCollection fields = HttpUtility.ParseQueryString(body);
                Assert.Equal("Tests", fields["product"]);
                Assert.Equal("2.5", fields["version"]);
                Assert.Equal("Test OS 1.0", fields["os"]);
            }
        }
    }
}
