/*
 * Holds the SMTP server, port, SSL flag, sender credentials, subject and recipient lists that
 * SendToEmail_ reads.
 */
namespace MailSender.Model
{
    public class MailModel
    {
        public string MailServer { get; set; }
        public int Port { get; set; }
        public bool EnableSsl { get; set; }
        public string MailFrom { get; set; }
        public string MailPassword { get; set; }
        public string MailSubject { get; set; }
        /// <summary>
        /// Defaults to an empty string because SendToEmail_ calls Replace on it directly.
        /// </summary>
        public string MailTo { get; set; } = "";

        public string CC { get; set; } = "";

        public string BCC { get; set; } = "";

    }
}
