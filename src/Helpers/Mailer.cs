/*
 * Sends one mail with attachments through the SMTP client that Buffer2Portal.KlientSmtp supplies,
 * and reports the outcome as a SendMailResponse instead of throwing. The message uses UTF-8 for
 * subject and body. Each existing attachment file passes through Buffer2Portal.Zalacznik before it
 * is added. The message is disposed whether sending succeeds or fails.
 */
using System;
using System.IO;
using System.Net.Mail;
using System.Text;

namespace PCComm.Helpers
{
    public enum MailingStatusCodes { STATUS_SENT, STATUS_ERROR }

    /// <summary>
    /// Wynik wysyłki: message to "OK" albo opis błędu.
    /// </summary>
    public class SendMailResponse
    {
        public MailingStatusCodes result;
        public string message;
    }

    /// <summary>
    /// Wysyłanie maili z załącznikami (ten sam serwer co Buffer2Portal)
    /// </summary>
    public static class Mailer
    {
        public static SendMailResponse sendMailWithFiles(string adresat, string[] zalaczniki, string temat, string tresc)
        {
            // Starts as success, and only the catch below turns it into an error, so callers check
            // result rather than catch exceptions.
            SendMailResponse smr = new SendMailResponse() { result = MailingStatusCodes.STATUS_SENT, message = "OK" };

            // The client is obtained outside the try, so an exception here reaches the caller
            // instead of becoming STATUS_ERROR.
            SmtpClient client = Buffer2Portal.KlientSmtp();

            MailMessage message = null;
            try
            {
                message = new MailMessage("noreply@readings-portal.example", adresat, temat, tresc);
                message.BodyEncoding = Encoding.UTF8;
                message.SubjectEncoding = Encoding.UTF8;
                message.DeliveryNotificationOptions = DeliveryNotificationOptions.OnFailure;
                foreach (string filename in zalaczniki) //pomijamy puste ścieżki i pliki, których nie ma
                {
                    if (String.IsNullOrEmpty(filename) || !File.Exists(filename)) continue;

                    message.Attachments.Add(Buffer2Portal.Zalacznik(new Attachment(filename), filename));
                }

                client.Send(message);
            }
            catch (Exception ex)
            {
                smr.result = MailingStatusCodes.STATUS_ERROR;
                // Appends the inner exception's message when there is one, so the caller sees both
                // levels in one string.
                smr.message = ex.InnerException == null ? ex.Message : ex.Message + " " + ex.InnerException.Message;
            }
            finally
            {
                if (message != null) message.Dispose(); //zwalnia pliki załączników
            }

            return smr;
        }
    }
}
