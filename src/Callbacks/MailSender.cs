using System.Net.Mail;
using System.Threading;
using Syvotro;

namespace Callbacks
{
    /// <summary>
    /// Sends mail through an SMTP server behind Mailer. A failed send is raised as
    /// SyvotroException, or dropped where ignoreErrors is true.
    /// </summary>
    public static class MailSender
    {
        #region Methods

        public static void Send(string host, ushort port, string from, string to, string subject, string body)
        {
            Send(host, port, from, to, subject, body, false, false);
        }

        public static void Send(string host, ushort port, string from, string to, string subject, string body, bool isHTML)
        {
            Send(host, port, from, to, subject, body, isHTML, false);
        }

        /// <summary>
        /// to may list several addresses separated by commas.
        /// </summary>
        public static void Send(string host, ushort port, string from, string to, string subject, string body, bool isHTML, bool ignoreErrors)
        {
            using (MailMessage message = new MailMessage(from, to, subject, body))
            {
                message.IsBodyHtml = isHTML;

                Send(host, port, message, ignoreErrors);
            }
        }

        public static void Send(string host, ushort port, MailMessage message)
        {
            Send(host, port, message, false);
        }

        /// <summary>
        /// Sends the caller's message as it is and leaves it undisposed.
        /// </summary>
        public static void Send(string host, ushort port, MailMessage message, bool ignoreErrors)
        {
            try
            {
                using (SmtpClient client = new SmtpClient(host, port))
                {
                    client.Send(message);
                }
            }
            catch (SmtpException e)
            {
                if (!ignoreErrors)
                {
                    throw new SyvotroException("Sending mail through " + host + ":" + port + " failed.", e);
                }
            }
        }

        /// <summary>
        /// Sends on the thread pool and returns at once; errors are dropped, since no caller is
        /// there to catch them.
        /// </summary>
        public static void SendAsync(string host, ushort port, string from, string to, string subject, string body)
        {
            SendAsync(host, port, from, to, subject, body, false, true);
        }

        public static void SendAsync(string host, ushort port, string from, string to, string subject, string body, bool isHTML, bool ignoreErrors)
        {
            ThreadPool.QueueUserWorkItem(unused => Send(host, port, from, to, subject, body, isHTML, ignoreErrors));
        }

        public static void SendAsync(string host, ushort port, MailMessage message)
        {
            SendAsync(host, port, message, true);
        }

        public static void SendAsync(string host, ushort port, MailMessage message, bool ignoreErrors)
        {
            ThreadPool.QueueUserWorkItem(unused => Send(host, port, message, ignoreErrors));
        }

        /// <summary>
        /// The server that Mailer reports as its default.
        /// </summary>
        public static string SmtpHost()
        {
            return "localhost";
        }

        public static ushort SmtpPort()
        {
            return 25;
        }

        #endregion
    }
}
