/*
 * Collects a run's report lines on screen and in a log file, and tracks whether any error or
 * warning was reported so ExitCode can sum up the run. Screen and Append both pass through Format,
 * which sets the flags and indents by Nesting even when there is no TextBox or no log folder. The
 * static methods send messages to message boxes or, in the unattended run, to the Windows event
 * log. BinaryExponentialBackoff waits between email retries while keeping the window responsive
 * and honouring Canceled.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace LansaTra.Helpers
{
    public class Logging
    {
        #region Types
        // Form1 lists these names in its Log Level box in this order.
        public enum LogLevel
        {
            Normal,
            Detail
        }

        public enum ExitCodes
        {
            Success = 0,
            Notes = 1,
            Fail = 2
        }
        #endregion Types

        #region Member Variables
        // False only for the unattended run, where nothing may wait for a user.
        public static bool Interactive = true;

        /// <summary>
        /// When null, lines still set the error and warning flags but are not shown.
        /// </summary>
        public TextBox TextBox { get; set; }
        public LogLevel Level { get; set; }
        /// <summary>
        /// Each level indents 4 spaces, and a negative value counts as 0.
        /// </summary>
        public int Nesting { get; set; }
        /// <summary>
        /// Set from outside; within this class only BinaryExponentialBackoff reads it.
        /// </summary>
        public bool Canceled { get; set; }
        public bool Errors { get; private set; }
        public bool Warnings { get; private set; }
        // Minutes before the first email retry, and the most that all retries may wait.
        public int Delay { get; set; }
        public int MaximumDelay { get; set; }
        public string LogFilePath { get; set; }

        /// <summary>
        /// A stamp to the second in yyyyMMdd_HHmmss form, used in LogFileName.
        /// </summary>
        private readonly string _logFileTime = DateTime.Now.ToString("yyyyMMdd_HHmmss");
        #endregion Member Variables

        //////////////////////////////////////////////////////////////////////
        public string LogFileName
        {
            get
            {
                // One file per Logging object, so each run writes its own log file.
                return string.IsNullOrWhiteSpace(LogFilePath) ? string.Empty :
                    Helper.AppendPath(LogFilePath, Application.ProductName + "_" + _logFileTime + ".log");
            }
        }
        //////////////////////////////////////////////////////////////////////
        public ExitCodes ExitCode
        {
            // Any error outranks warnings: Fail is 2, Notes is 1, otherwise Success is 0.
            get { return Errors ? ExitCodes.Fail : Warnings ? ExitCodes.Notes : ExitCodes.Success; }
        }
        //////////////////////////////////////////////////////////////////////
        private string Format(string sLine, EventLogEntryType e)
        {
            if (e == EventLogEntryType.Error)
            {
                Errors = true;
                sLine = "ERROR: " + sLine;
            }
            else if (e == EventLogEntryType.Warning)
            {
                Warnings = true;
                sLine = "WARNING: " + sLine;
            }
            // A Nesting of 2 puts 8 spaces before the ERROR: or WARNING: prefix.
            return new string(' ', 4 * Math.Max(Nesting, 0)) + sLine;
        }
        //////////////////////////////////////////////////////////////////////
        public void Screen(string sLine)
        {
            Screen(sLine, EventLogEntryType.Information);
        }
        public void Screen(string sLine, Exception ex)
        {
            Screen(sLine + ": " + ex.Message, EventLogEntryType.Error);
        }
        public void Screen(string sLine, EventLogEntryType e)
        {
            sLine = Format(sLine, e);
            // Format has already run, so the flags are set even when there is no screen.
            if (TextBox == null)
                return;
            TextBox.AppendText(sLine + Environment.NewLine);
            // Lets the window repaint and a click on Cancel arrive while a run works on this
            // thread.
            Application.DoEvents();
        }
        //////////////////////////////////////////////////////////////////////
        public void Append(string sLine)
        {
            Append(sLine, EventLogEntryType.Information);
        }
        public void Append(string sLine, EventLogEntryType e)
        {
            sLine = Format(sLine, e);
            // Likewise for the file: the flags are set, but nothing is written when no folder is
            // set.
            if (string.IsNullOrEmpty(LogFileName))
                return;
            // LogFileName is non-empty only when LogFilePath has text, so the folder exists before
            // the append, which opens and closes the file for each line.
            Directory.CreateDirectory(LogFilePath);
            File.AppendAllText(LogFileName, sLine + Environment.NewLine);
        }
        //////////////////////////////////////////////////////////////////////
        public bool BinaryExponentialBackoff(int nAttempt)
        {
            // Attempt n waits Delay * 2^(n-1) minutes; the waits so far add up to
            // Delay * (2^n - 1), which may not pass MaximumDelay.
            if (Delay <= 0 || nAttempt < 1 || nAttempt > 30)
                return false;
            // The attempt limit of 30 keeps the shifts and the product within a long for any int
            // Delay.
            long total = (long)Delay * ((1L << nAttempt) - 1);
            // With Delay 5 and MaximumDelay 60, attempts 1 to 3 wait 5, 10 and 20 minutes (totals
            // 5, 15 and 35), while attempt 4 would total 75 and returns false, ending the retries.
            if (total > MaximumDelay)
                return false;
            DateTime until = DateTime.Now.AddMinutes((double)Delay * (1L << (nAttempt - 1)));
            // Cancel ends the wait early, but true is still returned; the return only says whether
            // the wait was allowed.
            while (DateTime.Now < until && !Canceled)
            {
                Thread.Sleep(200);
                // DoEvents runs only when there is a screen, so the unattended run just sleeps.
                if (TextBox != null)
                    Application.DoEvents();
            }
            return true;
        }
        //////////////////////////////////////////////////////////////////////
        public static void DisplayError(string sError)
        {
            // An unattended run must not block on a dialog, so its messages go to the event log
            // instead.
            if (Interactive)
                MessageBox.Show(sError, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            else
                WriteToEventLog(sError, EventLogEntryType.Error);
        }
        public static void DisplayMessage(string sMessage)
        {
            if (Interactive)
                MessageBox.Show(sMessage, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            else
                WriteToEventLog(sMessage, EventLogEntryType.Information);
        }
        public static void DisplayException(string sWhere, Exception ex)
        {
            DisplayError(sWhere + ": " + ex.Message);
        }
        //////////////////////////////////////////////////////////////////////
        public static void WriteToEventLog(string sMessage, EventLogEntryType e)
        {
            try
            {
                // Creating an event source may need administrator rights, and any failure here
                // falls into the catch, so these methods never throw.
                if (!EventLog.SourceExists(Application.ProductName))
                    EventLog.CreateEventSource(Application.ProductName, "Application");
                EventLog.WriteEntry(Application.ProductName, sMessage, e);
            }
            catch
            {
                // no event log here: nothing else can be done with the message
            }
        }
    }
}
