/*
 * Checks Mailer against a netDumbster SMTP server on a random loopback port. A message built from
 * strings reaches both comma-separated recipients with an HTML body. A prebuilt MailMessage
 * arrives, and SendAsync delivers in the background. A send to a closed port throws
 * SyvotroException wrapping SmtpException, unless errors are ignored.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Mail;
using System.Net.Sockets;
using System.Threading;
using netDumbster.smtp;
using Syvotro;
using Syvotro.Net;
using Xunit;

namespace Syvotro.Tests
{
    /// <summary>
    /// Sends through a real SMTP server of the test's own on a free loopback port.
    /// </summary>
    public class MailerTests : IDisposable
    {
        private readonly SimpleSmtpServer server;
        private readonly ushort port;

        public MailerTests()
        {
            // xUnit makes a new instance for each test, so each test gets its own server and an
            // empty ReceivedEmail list; Dispose stops it.
            this.server = Configuration.Configure().WithAddress(IPAddress.Loopback).WithRandomPort().Build();
            this.port = (ushort)this.server.Configuration.Port;
        }

        public void Dispose()
        {
            this.server.Dispose();
        }

        [Fact]
        public void MessageFromStringsReachesEveryRecipient()
        {
            Mailer.Send("127.0.0.1", this.port, "from@example.com", "one@example.com,two@example.com", "Greetings", "<p>Hello</p>", true);

            SmtpMessage message = Assert.Single(this.server.ReceivedEmail);
            Assert.Equal("Greetings", message.Subject);
            // Addresses are sorted before comparing, so the order the server lists them in does
            // not matter.
            Assert.Equal(new[] { "one@example.com", "two@example.com" }, message.ToAddresses.Select(a => a.Address).OrderBy(a => a));
            // isHTML set to true shows as a text/html content type in the raw message.
            Assert.Contains("Content-Type: text/html", message.Data);
            Assert.Contains("<p>Hello</p>", message.MessageParts[0].BodyData);
        }

        [Fact]
        public void PrebuiltMessageArrives()
        {
            using (MailMessage mail = new MailMessage("from@example.com", "to@example.com", "Prebuilt", "Body"))
            {
                Mailer.Send("127.0.0.1", this.port, mail);
            }

            Assert.Equal("Prebuilt", Assert.Single(this.server.ReceivedEmail).Subject);
        }

        [Fact]
        public void SendAsyncMessageArrives()
        {
            Mailer.SendAsync("127.0.0.1", this.port, "from@example.com", "to@example.com", "Later", "Body");

            // SendAsync returns at once, so this polls up to 100 times, 100 ms apart, for about 10
            // seconds.
            for (int i = 0; i < 100 && this.server.ReceivedEmailCount == 0; i++)
            {
                Thread.Sleep(100);
            }

            Assert.Equal("Later", Assert.Single(this.server.ReceivedEmail).Subject);
        }

        [Fact]
        public void FailedSendThrowsUnlessErrorsAreIgnored()
        {
            // Takes a free port and stops listening on it, so nothing answers there.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            ushort closedPort = (ushort)((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            SyvotroException e = Assert.Throws<SyvotroException>(() => Mailer.Send("127.0.0.1", closedPort, "from@example.com", "to@example.com", "Lost", "Body"));
            Assert.IsType<SmtpException>(e.InnerException);
            // With ignoreErrors true, the same failed send must return without throwing.
            Mailer.Send("127.0.0.1", closedPort, "from@example.com", "to@example.com", "Lost", "Body", false, true);
        }
    }
}
