/*
 * Appends exception details to a text log next to the executable and runs a timer that checks for
 * an internet connection on each tick. The static constructor creates and starts the timer, so it
 * runs from the first use of the class onward, including the first RecordException call.
 * StartEmailing, StopEmailing, Enabled and EmailingEnabled all act on that same timer.
 */
using System;
using System.Timers;
using System.IO;
using System.Windows.Forms;
using SalesVision.Properties;

namespace SalesVision
{
    public class ExceptionHandler
    {
        #region Fields
        private static System.Timers.Timer timer;
        #endregion

        #region Static Constructor
        static ExceptionHandler()
        {
            // Interval is in milliseconds, so ticks come about every 60 ms. Elapsed is raised on a
            // thread-pool thread, not the UI thread.
            timer = new System.Timers.Timer();
            timer.Elapsed += new ElapsedEventHandler(OnTimedEvent);
            timer.Interval = 60;
            timer.Enabled = true;
        }
        #endregion

        #region Static Methods
        private static void OnTimedEvent(object source, ElapsedEventArgs e)
        {
            try
            {
                // When no connection is found the handler returns, and this check is all a tick
                // does.
                if (!InternetConnection.IsComputerConnected()) return;
            }
            catch (Exception excp)
            {
                // A failure in the check shows the general message box and is logged. The
                // exception is caught here, so the timer keeps ticking.
                MessageBox.Show(Resources.GeneralExceptionMessage, Globals.Application.AssemblyTitle, MessageBoxButtons.OK);
                RecordException(excp); // log exception
            }
        }
        public static void StartEmailing()
        {
            timer.Start();
        }
        public static bool Enabled { get { return timer.Enabled; } set { timer.Enabled = value; } }
        public static void StopEmailing()
        {
            timer.Stop();
        }
        public static bool EmailingEnabled
        {
            get { return timer.Enabled; }
        }
        /// <summary>
        /// Logs exception information in a text file.
        /// </summary>
        /// <param name="exp">The exception to log.</param>
        public static void RecordException(Exception exp)
        {
            // Each entry is appended to one file whose name is the base directory, then the
            // product name, then Exceptions.txt. Every entry carries a new upper-case GUID as its
            // ErrorID, so two logs of the same exception still get different IDs.
            StreamWriter w = null;

            // Any error raised while logging is caught and dropped, so a logging problem is not
            // passed back to the caller. The finally block closes the writer if it was opened.
            try
            {
                // write new exception file, if it does not exist
                if (!File.Exists(AppDomain.CurrentDomain.BaseDirectory + Globals.Application.AssemblyProduct + "Exceptions.txt"))
                {
                    FileStream f = File.Create(AppDomain.CurrentDomain.BaseDirectory + Globals.Application.AssemblyProduct + "Exceptions.txt");
                    f.Close();
                }

                // open a new stream to the file
                w = File.AppendText(AppDomain.CurrentDomain.BaseDirectory + Globals.Application.AssemblyProduct + "Exceptions.txt");

                // log current date-time
                w.WriteLine("Product Version: " + Globals.Application.FullAssemblyVersion + "\r\nDATE: " + DateTime.Now.ToString() + "\r\nEXCEPTION TYPE: " + exp.GetType() + "\r\nSTACK TRACE: " + exp.StackTrace + "\r\nERROR: " + exp.Message + "\r\n" + "(METHOD: " + exp.TargetSite + ")\r\nErrorID: " + Guid.NewGuid().ToString().ToUpper() + "\r\n");
                
            }
            catch
            {
                // an exception just occurred while attempting to log another previous exception
            }
            finally
            {
                // close stream resources
                if (w != null) w.Close();
            }
        }
        #endregion
    }
}
