using System;
using System.IO;
using System.Net;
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
            SendMailResponse smr = new SendMailResponse() { result = MailingStatusCodes.STATUS_SENT, message = "OK" };

            SmtpClient client = new SmtpClient();
            client.Port = 587;
            client.EnableSsl = true;
            client.Host = "smtp.eu.mailgun.org";
            client.Timeout = 10000;
            client.DeliveryMethod = SmtpDeliveryMethod.Network;
            client.Credentials = new NetworkCredential("readings-test@readings-portal.example", "<SMTP_PASSWORD>");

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

                    Attachment data = new Attachment(filename);
                    System.Net.Mime.ContentDisposition disposition = data.ContentDisposition;
                    disposition.CreationDate = File.GetCreationTime(filename);
                    disposition.ModificationDate = File.GetLastWriteTime(filename);
                    disposition.ReadDate = File.GetLastAccessTime(filename);
                    disposition.FileName = Path.GetFileName(filename);
                    disposition.Size = new FileInfo(filename).Length;
                    disposition.DispositionType = System.Net.Mime.DispositionTypeNames.Attachment;
                    message.Attachments.Add(data);
                }

                client.Send(message);
            }
            catch (Exception ex)
            {
                smr.result = MailingStatusCodes.STATUS_ERROR;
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
