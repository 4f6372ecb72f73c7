/*
 * Exercises the form's test-email button and the email settings class against the aiosmtpd SMTP
 * process, whose mailbox Servers.Mails reads back. MailForm prepares a form with mail enabled and
 * aimed at the loopback SMTP port. Because the mailbox is shared by the whole run, tests count the
 * mails before sending so that only the new message is read. The file also checks when the Logging
 * back-off gives up and that a missing attachment is dropped from a send.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LansaTra.Helpers;
using Xunit;

namespace FastDataIntegrity.Tests
{
    // Send Test Email and the run's notification: sending through the SMTP stand-in (aiosmtpd).
    public class EmailTests
    {
        /// <summary>
        /// Returns an undisposed harness; the caller owns it and wraps it in using so the form is
        /// closed.
        /// </summary>
        private static Harness MailForm(int port)
        {
            var h = new Harness(Harness.NewSettings());
            h.Get<CheckBox>("chkSendMailTo").Checked = true;
            h.Get<TextBox>("txtSmtpServer").Text = "127.0.0.1";
            h.Get<TextBox>("txtSmtpPort").Text = port.ToString();
            h.Get<TextBox>("txtMailTo").Text = "admin@example.com";
            return h;
        }

        [Fact]
        public void TestEmailArrives()
        {
            // The count taken first lets Skip pick only this test's message. Single then fails if
            // none arrived or if more than one did.
            int before = Servers.Mails().Length;
            using (var h = MailForm(Servers.SmtpPort))
            {
                Dialogs dialogs = h.Click("btnMailTest", "OK");
                Assert.Contains("Send Test Email succeeded.", dialogs.All);
                Assert.Contains("Send Test Email succeeded.", h.Log);
            }
            string mail = Servers.Mails().Skip(before).Single();
            Assert.Contains("This is a test email from FastDataIntegrity.", mail);
            Assert.Contains("To: admin@example.com", mail);
        }

        [Fact]
        public void SslAgainstAServerWithoutTlsFallsBack()
        {
            using (var h = MailForm(Servers.SmtpPort))
            {
                // The SMTP process offers no TLS, so the attempt with SSL fails, and the dialog
                // must report that a retry without SSL succeeded.
                h.Get<CheckBox>("chkEnableSSL").Checked = true;
                Dialogs dialogs = h.Click("btnMailTest", "OK");
                Assert.Contains("Send Test Email failed with 'Enable SSL' checked. However, Send Test Email succeeded with 'Enable SSL' unchecked.", dialogs.All);
            }
        }

        [Fact]
        public void BlankServerAndPlaceholderAddressAreRefused()
        {
            using (var h = MailForm(Servers.SmtpPort))
            {
                // A single space must count as blank, so the send is refused before any connection
                // is made.
                h.Get<TextBox>("txtSmtpServer").Text = " ";
                h.Click("btnMailTest", "OK");
                Assert.Contains("'Mail Server (SMTP)' cannot be blank.", h.Log);
                // Resets the address and the subject to their defaults. The subject must equal a
                // fresh EmailSettings default, and the default address is refused as invalid once
                // a server is filled in again.
                h.Click("btnDefaultEmail");
                Assert.Equal("emailto@yourcompany.com", h.Get<TextBox>("txtMailTo").Text);
                Assert.Equal(new EmailSettings().Subject, h.Get<TextBox>("txtMailSubject").Text);
                h.Get<TextBox>("txtSmtpServer").Text = "127.0.0.1";
                Dialogs dialogs = h.Click("btnMailTest", "OK");
                Assert.Contains("emailto@yourcompany.com is not a valid email address.", h.Log);
                Assert.Contains("Send Test Email failed.", dialogs.All);
            }
        }

        [Fact]
        public void UnreachableServerOffersTheProtocolLog()
        {
            // FreePort returns a port its listener has just released, so nothing is expected to
            // accept the connection.
            using (var h = MailForm(Servers.FreePort()))
            {
                // Answers No to the offer to open the protocol log. The log file must still have
                // been written, and it must name the server.
                Dialogs dialogs = h.Click("btnMailTest", "No");
                Assert.Contains("Email notification to admin@example.com failed.", h.Log);
                Assert.Contains("communication protocol log", dialogs.All);
                Assert.Contains("Server=127.0.0.1", File.ReadAllText(EmailSettings.EmailLogFile));
            }
        }

        [Fact]
        public void RetriesStopOnceTheBackOffWouldPassTheMaximumDelay()
        {
            // A zero Delay must give up on the first call. The Canceled logger must return true on
            // the second.
            Assert.False(new Logging { Delay = 0, MaximumDelay = 60 }.BinaryExponentialBackoff(1));
            var log = new Logging { Delay = 1, MaximumDelay = 3, Canceled = true };
            Assert.True(log.BinaryExponentialBackoff(2));
            var watch = System.Diagnostics.Stopwatch.StartNew();
            // The third call must return false without waiting out a back-off step, which the
            // under-one-second check below proves.
            Assert.False(new Logging { Delay = 1, MaximumDelay = 6 }.BinaryExponentialBackoff(3));
            Assert.True(watch.ElapsedMilliseconds < 1000);
        }

        [Fact]
        public void MissingAttachmentIsLeftOut()
        {
            string file = Path.Combine(Servers.Folder, "attached.log");
            Directory.CreateDirectory(Servers.Folder);
            File.WriteAllText(file, "attached text");
            int before = Servers.Mails().Length;
            // Sends through EmailSettings directly, without the form. The first attachment path is
            // never created.
            var email = new EmailSettings { ServerName = "127.0.0.1", ServerPort = Servers.SmtpPort, To = "admin@example.com" };
            email.Attachments.Add(Path.Combine(Servers.Folder, "missing.log"));
            email.Attachments.Add(file);
            bool bFallback;
            // Send must still succeed when one attachment is missing; only the existing file goes
            // into the message.
            Assert.True(email.Send(new Logging(), false, out bFallback, "attachments"));
            string mail = Servers.Mails().Skip(before).Single();
            Assert.Contains("attached.log", mail);
            Assert.DoesNotContain("missing.log", mail);
        }
    }
}
