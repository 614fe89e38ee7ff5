/*
 * Sends a string as the HTML body of an SMTP message. Every overload funnels into the one that
 * takes a MailModel, a subject and both out values. Overloads without a subject use
 * MailModel.MailSubject, and the overloads that take server, port and addresses first build a
 * MailModel from them. The core method normalizes the recipient lists, configures SmtpClient with
 * explicit credentials, builds the message and sends it synchronously. It reports the outcome
 * through IsSuccess and FailureMessage instead of throwing, and each overload returns the body
 * unchanged so calls can chain.
 */
namespace System
{
    public static class MailSender
    {
        public static string SendToEmail_(
                this string value,
                global::MailSender.Model.MailModel mailAccount,
                string subject,
                out bool IsSuccess,
                out string FailureMessage
            )
        {
            try
            {
                mailAccount.MailTo = mailAccount.MailTo.Replace(";", ",").Replace(" ", "").TrimEnd(',');
                mailAccount.CC = mailAccount.CC.Replace(";", ",").Replace(" ", "").TrimEnd(',');
                mailAccount.BCC = mailAccount.BCC.Replace(";", ",").Replace(" ", "").TrimEnd(',');

                // UseDefaultCredentials is set before Credentials because setting it to false
                // clears any credentials already assigned; in the reverse order the login would be
                // lost. The using declaration disposes the client at the end of the try block.
                using var SmtpServer = new System.Net.Mail.SmtpClient()
                {
                    Host = mailAccount.MailServer,
                    Port = mailAccount.Port,
                    EnableSsl = mailAccount.EnableSsl,
                    DeliveryMethod = System.Net.Mail.SmtpDeliveryMethod.Network,
                    UseDefaultCredentials = false,
                    Credentials = new System.Net.NetworkCredential(mailAccount.MailFrom, mailAccount.MailPassword)
                };

                // Run_ hands the new message to the lambda and returns the same instance, so the
                // using still disposes it after Send. CC and BCC entries come from splitting on
                // commas, so an empty entry, as in "a,,b", makes Add throw and ends in the catch.
                using (System.Net.Mail.MailMessage mail = new System.Net.Mail.MailMessage(mailAccount.MailFrom, mailAccount.MailTo).Run_(m =>
                {
                    m.Subject = subject;
                    m.Body = value;
                    m.IsBodyHtml = true;

                    //  İlgililer ekleniyor.
                    if (!string.IsNullOrWhiteSpace(mailAccount.CC))
                        mailAccount.CC.Split(',').ForEach_(item => m.CC.Add(item));

                    //  Gizli alıcılar ekleniyor.
                    if (!string.IsNullOrWhiteSpace(mailAccount.BCC))
                        mailAccount.BCC.Split(',').ForEach_(item => m.Bcc.Add(item));
                }))
                    SmtpServer.Send(mail);

                IsSuccess = true;
                FailureMessage = "";
            }
            catch (Exception ex)
            {
                // Only the exception's message text leaves this method; the exception object and
                // its stack trace are dropped.
                IsSuccess = false;
                FailureMessage = ex.Message;
            }
            return value;
        }
        /// <summary>
        /// These overloads discard whichever out value the caller does not need and pass the
        /// explicit subject through.
        /// </summary>
        public static string SendToEmail_(this string value, global::MailSender.Model.MailModel mailAccount, string subject, out string FailureMessage)
        {
            bool IsSuccess;
            return SendToEmail_(value, mailAccount, subject, out IsSuccess, out FailureMessage);
        }
        public static string SendToEmail_(this string value, global::MailSender.Model.MailModel mailAccount, string subject, out bool IsSuccess)
        {
            string FailureMessage;
            return SendToEmail_(value, mailAccount, subject, out IsSuccess, out FailureMessage);
        }
        public static string SendToEmail_(this string value, global::MailSender.Model.MailModel mailAccount, string subject)
        {
            bool IsSuccess;
            string FailureMessage;
            return SendToEmail_(value, mailAccount, subject, out IsSuccess, out FailureMessage);
        }

        /// <summary>
        /// From here on the subject comes from mailAccount.MailSubject; a null mailAccount throws
        /// while reading it, before the core method's catch can apply.
        /// </summary>
        public static string SendToEmail_(this string value, global::MailSender.Model.MailModel mailAccount)
        {
            bool IsSuccess;
            string FailureMessage;
            return SendToEmail_(value, mailAccount, mailAccount.MailSubject, out IsSuccess, out FailureMessage);
        }
        public static string SendToEmail_(this string value, global::MailSender.Model.MailModel mailAccount, out bool IsSuccess)
        {
            string FailureMessage;
            return SendToEmail_(value, mailAccount, mailAccount.MailSubject, out IsSuccess, out FailureMessage);
        }
        public static string SendToEmail_(this string value, global::MailSender.Model.MailModel mailAccount, out string FailureMessage)
        {
            bool IsSuccess;
            return SendToEmail_(value, mailAccount, mailAccount.MailSubject, out IsSuccess, out FailureMessage);
        }
        public static string SendToEmail_(this string value, global::MailSender.Model.MailModel mailAccount, out bool IsSuccess, out string FailureMessage)
        {
            return SendToEmail_(value, mailAccount, mailAccount.MailSubject, out IsSuccess, out FailureMessage);
        }

        /// <summary>
        /// Parameter-list overloads mirror the MailModel ones and all end in the variant that
        /// builds a model.
        /// </summary>
        public static string SendToEmail_(
                this string value,
                string mailServer,
                int port,
                bool enableSsl,
                string mailFrom,
                string mailPassword,
                string mailTo,
                string subject
            )
        {
            bool IsSuccess;
            string FailureMessage;
            return SendToEmail_(value, mailServer, port, enableSsl, mailFrom, mailPassword, mailTo, subject, out IsSuccess, out FailureMessage);
        }

        public static string SendToEmail_(
                this string value,
                string mailServer,
                int port,
                bool enableSsl,
                string mailFrom,
                string mailPassword,
                string mailTo,
                string subject,
                out bool IsSuccess
            )
        {
            string FailureMessage;
            return SendToEmail_(value, mailServer, port, enableSsl, mailFrom, mailPassword, mailTo, subject, out IsSuccess, out FailureMessage);
        }

        public static string SendToEmail_(
                this string value,
                string mailServer,
                int port,
                bool enableSsl,
                string mailFrom,
                string mailPassword,
                string mailTo,
                string subject,
                out string FailureMessage
            )
        {
            bool IsSuccess;
            return SendToEmail_(value, mailServer, port, enableSsl, mailFrom, mailPassword, mailTo, subject, out IsSuccess, out FailureMessage);
        }

        public static string SendToEmail_(
                this string value,
                string mailServer,
                int port,
                bool enableSsl,
                string mailFrom,
                string mailPassword,
                string mailTo,
                string subject,
                out bool IsSuccess,
                out string FailureMessage
            )
        {
            // The new model keeps CC and BCC at their empty defaults, so this path sends to MailTo
            // only; the subject travels as MailSubject.
            return SendToEmail_(value, new global::MailSender.Model.MailModel
            {
                MailServer = mailServer,
                Port = port,
                EnableSsl = enableSsl,
                MailFrom = mailFrom,
                MailPassword = mailPassword,
                MailTo = mailTo,
                MailSubject = subject
            }, out IsSuccess, out FailureMessage);
        }
    }
}
