/*
 * Carries the notification settings that are saved in the settings file, plus a per-run Body and
 * Attachments that are never saved, and sends one message with them. Send first tries with the
 * configured SSL choice, then retries once without SSL when SSL was on. A failure is reported
 * through the Logging object and to a detail file in the temp folder. TrySend makes one attempt
 * and writes it to a shared StringBuilder, so both attempts end up in that file.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Mail;
using System.Text;
using System.Xml.Serialization;
using FastDataIntegrity.Properties;

namespace LansaTra.Helpers
{
    //////////////////////////////////////////////////////////////////////
    // The email notification part of the settings file, and the sending of one message.
    public class EmailSettings
    {
        public bool Notification { get; set; }
        public string ServerName { get; set; }
        public int ServerPort { get; set; }
        public bool EnableSsl { get; set; }
        public string Account { get; set; }
        [XmlIgnore]
        public string ClearPassword { get; set; }
        /// <summary>
        /// Same scheme as ServerSettings: only the cipher text is serialized, and loading decrypts
        /// into ClearPassword.
        /// </summary>
        public string Password
        {
            get { return Helper.Encrypt(ClearPassword); }
            set { ClearPassword = Helper.Decrypt(value); }
        }
        public string From { get; set; }
        public string To { get; set; }
        public string Subject { get; set; }
        public bool OnlySendEmailIfErrorsDetected { get; set; }
        [XmlIgnore]
        public string Body { get; set; }
        /// <summary>
        /// Set per run and never saved; a listed file that does not exist is left out of the
        /// message.
        /// </summary>
        [XmlIgnore]
        public List<string> Attachments { get; set; }

        // The details of the last failed send, which Send Test Email offers to open.
        public static string EmailLogFile
        {
            // Lives in the user's temp folder and is named after the product.
            get { return Path.Combine(Path.GetTempPath(), System.Windows.Forms.Application.ProductName + "_Email.log"); }
        }

        public EmailSettings()
        {
            ServerName = string.Empty;
            // 25 is the standard SMTP port.
            ServerPort = 25;
            Account = string.Empty;
            ClearPassword = string.Empty;
            From = "emailfrom@yourcompany.com";
            To = "emailto@yourcompany.com";
            // The saved subject joins five setting texts, but Send uses its sSubject argument
            // instead of this property.
            Subject = string.Format("{0} {1}: {2} error(s), {3} warning(s) {4}", Settings.Default.MAIL_SUBJECT_JOB,
                Settings.Default.MAIL_SUBJECT_STATUS, Settings.Default.MAIL_SUBJECT_ERRORS, Settings.Default.MAIL_SUBJECT_WARNINGS,
                Settings.Default.MAIL_SUBJECT_DATETIME);
            Body = string.Empty;
            Attachments = new List<string>();
        }

        //////////////////////////////////////////////////////////////////////
        // Sends with the settings as they are. When the send with SSL fails and the one without
        // works, bSslFallback is set. A failure goes to the log and, with every attempt's details,
        // to EmailLogFile.
        public bool Send(Logging log, bool bTest, out bool bSslFallback, string sSubject)
        {
            bSslFallback = false;
            var details = new StringBuilder();
            try
            {
                // Removes the previous failure's details so the file describes only the latest
                // failed send; any failure to delete is ignored.
                if (File.Exists(EmailLogFile))
                    File.Delete(EmailLogFile);
            }
            catch
            {
            }
            Exception error = TrySend(sSubject, EnableSsl, details);
            if (error == null)
                return true;
            // The retry without SSL happens only when SSL was on; its success sets bSslFallback so
            // the caller can report it.
            if (EnableSsl && TrySend(sSubject, false, details) == null)
            {
                bSslFallback = true;
                return true;
            }
            // The error reported comes from the first attempt, not from the retry.
            string sError = string.Format(Resources.ERROR_EMAIL_FAILED, To) + " " + error.Message;
            // Screen also marks the Logging object as having errors, so its ExitCode reflects a
            // failed send even for a test send.
            log.Screen(sError, EventLogEntryType.Error);
            // A test send is kept out of the log file.
            if (!bTest)
                log.Append(sError, EventLogEntryType.Error);
            try
            {
                // Writes the server, port, SSL setting and exception chain of every attempt; a
                // write failure is ignored.
                File.WriteAllText(EmailLogFile, details.ToString());
            }
            catch
            {
            }
            return false;
        }
        //////////////////////////////////////////////////////////////////////
        private Exception TrySend(string sSubject, bool bSsl, StringBuilder details)
        {
            // One header line per attempt, so a fallback shows both tries in order.
            details.AppendLine(string.Format("{0} Server={1} Port={2} SSL={3}", DateTime.Now, ServerName, ServerPort, bSsl));
            try
            {
                // A null Body becomes an empty body.
                using (var message = new MailMessage(From, To, sSubject, Body ?? string.Empty))
                using (var client = new SmtpClient(ServerName, ServerPort))
                {
                    foreach (string sFile in Attachments)
                    {
                        if (File.Exists(sFile))
                            message.Attachments.Add(new Attachment(sFile));
                    }
                    client.EnableSsl = bSsl;
                    // Without an account no credentials are set on the client.
                    if (!string.IsNullOrEmpty(Account))
                        client.Credentials = new NetworkCredential(Account, ClearPassword);
                    client.Send(message);
                }
                details.AppendLine("Sent.");
                return null;
            }
            catch (Exception ex)
            {
                // Records the whole InnerException chain, since the outer message may not name the
                // cause.
                for (Exception e = ex; e != null; e = e.InnerException)
                    details.AppendLine(e.GetType().Name + ": " + e.Message);
                return ex;
            }
        }
    }
}
