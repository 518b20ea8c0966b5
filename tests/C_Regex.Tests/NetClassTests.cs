/*
 * Tests NetClass.DownloadHtmlPage against a local HttpListener that serves gb2312 bytes, and
 * against a loopback port where nothing listens.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using C_Regex;
using Xunit;

namespace C_Regex.Tests
{
    public class NetClassTests
    {
        /// <summary>
        /// Binding to port 0 lets the system pick a free loopback port, which is then released for
        /// the test to use.
        /// </summary>
        private static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        [Fact]
        public async Task DownloadsAPageAndDecodesItAsGb2312()
        {
            string url = "http://127.0.0.1:" + FreePort() + "/";
            using (HttpListener server = new HttpListener())
            {
                server.Prefixes.Add(url);
                server.Start();
                // Serves exactly one request on a worker thread; awaiting the task afterwards
                // surfaces any exception raised while serving.
                Task serve = Task.Run(() =>
                {
                    HttpListenerContext context = server.GetContext();
                    byte[] body = Encoding.GetEncoding("gb2312").GetBytes("<p>正则表达式</p>");
                    context.Response.OutputStream.Write(body, 0, body.Length);
                    context.Response.Close();
                });
                // The text only round-trips if the downloader decodes the body as gb2312.
                Assert.Equal("<p>正则表达式</p>", new NetClass().DownloadHtmlPage(url));
                await serve;
            }
        }

        [Fact]
        public void ARefusedAddressThrows()
        {
            // The connection failure arrives as a plain Exception, not a subtype, and its message
            // names WebException.
            Exception e = Assert.Throws<Exception>(() => new NetClass().DownloadHtmlPage("http://127.0.0.1:" + FreePort() + "/"));
            Assert.Contains("WebException", e.Message);
        }
    }
}
