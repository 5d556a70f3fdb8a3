using System;
using System.IO;
using System.Linq;
using System.Net.Security;
using System.Text;
using MailKit.Security;
using MimeKit;
using S22.Imap;
using Xunit;

namespace PCComm.Tests
{
    // Needs .ci/services/dovecot.sh: dovecot on 127.0.0.1:993 (TLS, certificate trusted here) with the
    // mailbox koncentrator@vendor-mail.example, and imap.vendor-mail.example pointed at 127.0.0.1.
    public class FetchTests
    {
        const string Host = "imap.vendor-mail.example";
        const string User = "koncentrator@vendor-mail.example";
        const string Password = "pccomm-test";

        // As PobierzBuforyZSerwera hands it to ReadFromMailbox: only valid certificates.
        static readonly RemoteCertificateValidationCallback Scvc = (s, c, h, e) => e == SslPolicyErrors.None;

        static void Append(string subject, DateTime sent, string fileName, string content)
        {
            var message = new MimeMessage();
            message.From.Add(MailboxAddress.Parse("rfm@vendor-mail.example"));
            message.To.Add(MailboxAddress.Parse(User));
            message.Subject = subject;
            message.Date = new DateTimeOffset(sent);
            var body = new BodyBuilder { TextBody = "bufor" };
            body.Attachments.Add(fileName, Encoding.ASCII.GetBytes(content));
            message.Body = body.ToMessageBody();

            using (var client = new MailKit.Net.Imap.ImapClient())
            {
                client.Connect(Host, 993, SecureSocketOptions.SslOnConnect);
                client.Authenticate(User, Password);
                client.Inbox.Append(new MailKit.AppendRequest(message));
                client.Disconnect(true);
            }
        }

        // ReadFromMailbox's IMAP calls: the day's messages whose subject holds the signature, with their
        // buffer attachments; another day and another signature are left out.
        [Fact]
        public void MailboxGivesTheDaysBufferAttachmentsOfASignature()
        {
            string sygnatura = "RFM" + Guid.NewGuid().ToString("N").Substring(0, 8);
            var dzien = new DateTime(2021, 3, 15);
            string bufor = "2E44B4097856341201077AAA0000202F2F0413A00F00000259\r\n";
            Append("Bufor " + sygnatura, dzien.AddHours(10), sygnatura + "_C1C3.txt", bufor);
            Append("Bufor " + sygnatura, dzien.AddDays(-1).AddHours(10), sygnatura + "_wczoraj.txt", "x");
            Append("Bufor RFM_inny", dzien.AddHours(11), "inny.txt", "x");

            using (var client = new ImapClient(Host, 993, User, Password, AuthMethod.Login, true, Scvc))
            {
                var uids = client.Search(SearchCondition.SentOn(dzien).And(SearchCondition.Subject(sygnatura)));
                var wiadomosc = Assert.Single(client.GetMessages(uids));
                Assert.Equal("Bufor " + sygnatura, wiadomosc.Subject);
                var zalacznik = Assert.Single(wiadomosc.Attachments);
                Assert.Equal(sygnatura + "_C1C3.txt", zalacznik.Name);
                Assert.Equal(bufor, new StreamReader(zalacznik.ContentStream).ReadToEnd());
            }
        }

        // The caller's callback decides: a certificate not made out to the host (127.0.0.1) is refused,
        // a wrong password does not log in.
        [Fact]
        public void MailboxRefusesAWrongCertificateAndAWrongPassword()
        {
            Assert.ThrowsAny<Exception>(() => new ImapClient("127.0.0.1", 993, User, Password, AuthMethod.Login, true, Scvc));
            Assert.ThrowsAny<AuthenticationException>(() => new ImapClient(Host, 993, User, "wrong", AuthMethod.Login, true, Scvc));
        }
    }
}
