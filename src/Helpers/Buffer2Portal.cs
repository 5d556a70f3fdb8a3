/*
 * Sends a batch of meter readings by e-mail. SendEmailWithReadings first calls GetReady, which
 * creates the outbox folder and sets the shared folderNaMaile path. It then writes every reading
 * as one hex line into a timestamped text file there and mails that file as an attachment.
 * KlientSmtp supplies the SMTP client and Zalacznik fills the attachment's content-disposition
 * from the saved file, so the file must exist before the attachment is built.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Mail;
using System.Text;

namespace PCComm.Helpers
{
    /// <summary>
    /// Klasa odpowiedzialna za wysylanie wiadomości do portalu
    /// </summary>
    public static class Buffer2Portal
    {

        /// <summary>
        /// Empty until GetReady runs; every send recomputes it before building the file name.
        /// </summary>
        private static string folderNaMaile = "";


        /// <summary>
        /// Wysylanie maila do Portalu
        /// </summary>
        public static string SendEmailWithReadings(string adresat, List<byte[]> readings, string temat, string tresc)
        {
            GetReady(); //wyliczenie ścieżki do katalogu z odczytami

            // The name carries the local time to hundredths of a second. Two sends within the same
            // hundredth get the same name, and the second overwrites the first because the writer
            // is opened with append set to false.
            string filename = folderNaMaile + "\\" + DateTime.Now.ToString("yyyy-MM-dd HHmmss.ff") + ".txt";

            StringBuilder sb = new StringBuilder();
            foreach (var reading in readings)
            {
                sb.Append(Converters.ByteToHexWithoutSpace(reading));
                sb.Append(Environment.NewLine);
            }

            TextWriter writer = new StreamWriter(filename, false);
            writer.Write(sb);
            writer.Close();
            // Only SMTP failures are turned into the return value; errors while writing the file
            // propagate to the caller. On success "OK" is returned, otherwise the full exception
            // text.
            string retval = "OK";

            SmtpClient client = KlientSmtp();

            MailMessage message = new MailMessage("noreply@readings-portal.example", adresat, temat, tresc);
            message.BodyEncoding = Encoding.UTF8;
            // Requests a delivery status notice only when delivery fails.
            message.DeliveryNotificationOptions = DeliveryNotificationOptions.OnFailure;
            if (filename.Length > 0) //dodawanie załącznika do wysyłanej wiadomości
                message.Attachments.Add(Zalacznik(new Attachment(filename, "text/plain"), filename));

            try
            {
                client.Send(message);
            }
            catch (Exception ex)
            {
                retval = ex.ToString();
            }

            return retval;
        }

        /// <summary>
        /// Serwer SMTP, przez który idą maile do Portalu (i maile Mailer)
        /// </summary>
        internal static SmtpClient KlientSmtp()
        {
            // A new client is built per call. Port 587 with EnableSsl makes SmtpClient upgrade the
            // connection with STARTTLS, and Send throws after the 10000 ms timeout, which
            // SendEmailWithReadings catches.
            SmtpClient client = new SmtpClient();
            client.Port = 587;
            client.EnableSsl = true;
            client.Host = "smtp.eu.mailgun.org";
            client.Timeout = 10000;
            client.DeliveryMethod = SmtpDeliveryMethod.Network;
            client.Credentials = new NetworkCredential("readings-test@readings-portal.example", "<SMTP_PASSWORD>");
            return client;
        }

        /// <summary>
        /// Załącznik z nazwą pliku bez ścieżki, jego datami i rozmiarem
        /// </summary>
        internal static Attachment Zalacznik(Attachment data, string filename)
        {
            // Reads the file's creation, write and access times and its size from disk, so
            // filename must point to an existing file. Only the bare file name, without its
            // folder, is given to the recipient.
            System.Net.Mime.ContentDisposition disposition = data.ContentDisposition;
            disposition.CreationDate = File.GetCreationTime(filename);
            disposition.ModificationDate = File.GetLastWriteTime(filename);
            disposition.ReadDate = File.GetLastAccessTime(filename);
            disposition.FileName = Path.GetFileName(filename);
            disposition.Size = new FileInfo(filename).Length;
            disposition.DispositionType = System.Net.Mime.DispositionTypeNames.Attachment;
            return data;
        }

        /// <summary>
        /// Creates the Outbox folder and its subfolder under the machine-wide common application
        /// data folder if either is missing, then stores the subfolder path in folderNaMaile.
        /// Repeated calls only reassign the same path.
        /// </summary>
        private static void GetReady()
        {
            if (!Directory.Exists(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\WelnoTix\\Outbox\\"))
                Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\WelnoTix\\Outbox");
            if (!Directory.Exists(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\WelnoTix\\Outbox\\Hydrocal"))
                Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\WelnoTix\\Outbox\\Hydrocal");
            folderNaMaile = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\WelnoTix\\Outbox\\Hydrocal";
        }
    }

}
