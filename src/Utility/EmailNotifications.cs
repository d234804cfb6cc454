using System;
using System.IO;
using System.Net;
using System.Net.Mail;

namespace Calranex.Utility
{
    /// <summary>
    /// Sends the notification mail of a scheduled run.
    /// </summary>
    public static class EmailNotifications
    {
        /// <summary>
        /// Sends one mail through the SMTP server; false on failure, with the reason in pStatus.
        /// The parameters come in the order GetEmailNotificationSettings fills its values.
        /// </summary>
        /// <param name="pSmtpLogin">Login for the SMTP server; empty to send without logging in.</param>
        /// <param name="pToAddress">One address, or several separated by commas.</param>
        /// <param name="pAttachmentPath">A file to attach; empty for none.</param>
        /// <param name="pStatus">Set to what happened.</param>
        /// <param name="pUseSsl">Secure the connection (STARTTLS).</param>
        /// <param name="pIsBodyHtml">The body is HTML rather than plain text.</param>
        public static bool SendMail(string pSmtpServer, string pSmtpLogin, string pSmtpPassword, int pSmtpPort, string pToAddress,
            string pSubject, string pBody, string pFromAddress, string pAttachmentPath, ref string pStatus, bool pUseSsl, bool pIsBodyHtml)
        {
            try
            {
                using (MailMessage message = new MailMessage())
                using (SmtpClient client = new SmtpClient(pSmtpServer, pSmtpPort))
                {
                    message.From = new MailAddress(pFromAddress);
                    message.To.Add(pToAddress);
                    message.Subject = pSubject;
                    message.Body = pBody;
                    message.IsBodyHtml = pIsBodyHtml;
                    if (!string.IsNullOrEmpty(pAttachmentPath))
                    {
                        // named by its file name alone, also when the path was built with '\' under Mono
                        message.Attachments.Add(new Attachment(pAttachmentPath)
                        {
                            Name = Path.GetFileName(pAttachmentPath.Replace('\\', Path.DirectorySeparatorChar))
                        });
                    }

                    client.EnableSsl = pUseSsl;
                    client.DeliveryMethod = SmtpDeliveryMethod.Network;
                    if (!string.IsNullOrEmpty(pSmtpLogin))
                    {
                        client.UseDefaultCredentials = false;
                        client.Credentials = new NetworkCredential(pSmtpLogin, pSmtpPassword);
                    }
                    client.Send(message);
                }
                pStatus = "Mail sent to " + pToAddress + " through " + pSmtpServer + ":" + pSmtpPort;
                Logger.Log(pStatus, true, true, false, false, false, false, false);
                return true;
            }
            catch (Exception ex)
            {
                pStatus = ex.Message + (ex.InnerException == null ? "" : " (" + ex.InnerException.Message + ")");
                return false;
            }
        }
    }
}
