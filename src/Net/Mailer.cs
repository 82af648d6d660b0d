/*
 * Sends mail through an SMTP host and port, either blocking or async, built from plain fields or
 * from a ready MailMessage. Every call is forwarded to Callbacks.MailSender. The port is a ushort,
 * so it is limited to 0–65535.
 */
using System.Linq;
using System.Net.Mail;

namespace Syvotro.Net
{
    public static class Mailer
    {
        #region Methods

        /// <summary>
        /// The shorter overloads leave isHTML and ignoreErrors to MailSender's matching overloads.
        /// </summary>
        public static void Send(string host, ushort port, string from, string to, string subject, string body)
        {
            Callbacks.MailSender.Send(host, port, from, to, subject, body);
        }

        public static void Send(string host, ushort port, string from, string to, string subject, string body, bool isHTML)
        {
            Callbacks.MailSender.Send(host, port, from, to, subject, body, isHTML);
        }

        /// <summary>
        /// ignoreErrors is passed unchanged; MailSender decides what it suppresses.
        /// </summary>
        public static void Send(string host, ushort port, string from, string to, string subject, string body, bool isHTML, bool ignoreErrors)
        {
            Callbacks.MailSender.Send(host, port, from, to, subject, body, isHTML, ignoreErrors);
        }

        /// <summary>
        /// Sender, recipients, subject and body come from the message itself; only host and port
        /// are given separately.
        /// </summary>
        public static void Send(string host, ushort port, MailMessage message)
        {
            Callbacks.MailSender.Send(host, port, message);
        }

        public static void Send(string host, ushort port, MailMessage message, bool ignoreErrors)
        {
            Callbacks.MailSender.Send(host, port, message, ignoreErrors);
        }

        public static void SendAsync(string host, ushort port, string from, string to, string subject, string body)
        {
            Callbacks.MailSender.SendAsync(host, port, from, to, subject, body);
        }

        /// <summary>
        /// Unlike the blocking Send with the same parameters, this overload passes ignoreErrors as
        /// true itself. It calls MailSender's eight-argument overload rather than a seven-argument
        /// one.
        /// </summary>
        public static void SendAsync(string host, ushort port, string from, string to, string subject, string body, bool isHTML)
        {
            Callbacks.MailSender.SendAsync(host, port, from, to, subject, body, isHTML, true);
        }

        public static void SendAsync(string host, ushort port, string from, string to, string subject, string body, bool isHTML, bool ignoreErrors)
        {
            Callbacks.MailSender.SendAsync(host, port, from, to, subject, body, isHTML, ignoreErrors);
        }

        public static void SendAsync(string host, ushort port, MailMessage message)
        {
            Callbacks.MailSender.SendAsync(host, port, message);
        }

        public static void SendAsync(string host, ushort port, MailMessage message, bool ignoreErrors)
        {
            Callbacks.MailSender.SendAsync(host, port, message, ignoreErrors);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Read-only here. Both defaults come from MailSender.SmtpHost and SmtpPort, and no setter
        /// is offered.
        /// </summary>
        public static string DefaultHost
        {
            get { return Callbacks.MailSender.SmtpHost(); }
        }

        public static ushort DefaultPort
        {
            get { return Callbacks.MailSender.SmtpPort(); }
        }

        #endregion
    }
}
