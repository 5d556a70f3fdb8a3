// Stand-in for the S22.Imap library (not served on NuGet): only the members PCComm calls
// (frmMain.ReadFromMailbox), with S22's names and shapes, handing the work on to MailKit.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.Net.Security;
using MailKit;
using MailKit.Search;
using MailKit.Security;
using MimeKit;

namespace S22.Imap
{
    public enum AuthMethod
    {
        Login
    }

    public class SearchCondition
    {
        internal readonly SearchQuery Query;

        SearchCondition(SearchQuery query)
        {
            Query = query;
        }

        public static SearchCondition SentOn(DateTime date)
        {
            return new SearchCondition(SearchQuery.SentOn(date));
        }

        public static SearchCondition Subject(string text)
        {
            return new SearchCondition(SearchQuery.SubjectContains(text));
        }

        public SearchCondition And(params SearchCondition[] other)
        {
            return new SearchCondition(other.Aggregate(Query, (q, c) => q.And(c.Query)));
        }
    }

    /// <summary>
    /// Connects and logs in on construction; searches and fetches from INBOX.
    /// </summary>
    public class ImapClient : IDisposable
    {
        readonly MailKit.Net.Imap.ImapClient client = new MailKit.Net.Imap.ImapClient();

        public ImapClient(string hostname, int port, string username, string password, AuthMethod method,
            bool ssl, RemoteCertificateValidationCallback validate)
        {
            client.ServerCertificateValidationCallback = validate;
            client.Connect(hostname, port, ssl ? SecureSocketOptions.SslOnConnect : SecureSocketOptions.None);
            // AuthMethod.Login: the IMAP LOGIN command, no SASL mechanism.
            client.AuthenticationMechanisms.Clear();
            client.Authenticate(username, password);
            client.Inbox.Open(FolderAccess.ReadOnly);
        }

        public IEnumerable<uint> Search(SearchCondition criteria)
        {
            return client.Inbox.Search(criteria.Query).Select(uid => uid.Id).ToList();
        }

        /// <summary>
        /// Each message with its subject and its attachments (content decoded, named as sent).
        /// </summary>
        public IEnumerable<MailMessage> GetMessages(IEnumerable<uint> uids)
        {
            var messages = new List<MailMessage>();
            foreach (uint uid in uids)
            {
                MimeMessage mime = client.Inbox.GetMessage(new UniqueId(uid));
                var message = new MailMessage { Subject = mime.Subject };
                foreach (MimePart part in mime.Attachments.OfType<MimePart>())
                {
                    var content = new MemoryStream();
                    part.Content.DecodeTo(content);
                    content.Position = 0;
                    message.Attachments.Add(new Attachment(content, part.FileName));
                }
                messages.Add(message);
            }
            return messages;
        }

        public void Dispose()
        {
            if (client.IsConnected)
                client.Disconnect(true);
            client.Dispose();
        }
    }
}
