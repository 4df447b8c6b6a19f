using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using SalesVision.Properties;

namespace SalesVision.Globals
{
    class Emailing
    {
        /// <summary>
        /// Opens the mail client addressed to the given customers; if none has an e-mail address,
        /// it shows a message instead.
        /// </summary>
        public static void SendEmail(int[] customersIDs)
        {
            String mailstring = "mailto:";
            string emails = string.Empty;
            if (Settings.Default.UseBccOnEmails)
                mailstring += "?BCC=";
            foreach (int i in customersIDs)
            {
                SalesVisionDataSet.CustomersRow customerRow = Data.DataSet.Customers.FindByCustomerID(i);
                if (!customerRow.IsEmailNull() && customerRow.Email != "")
                    emails = emails + customerRow.Email + ";";
            }
            if (emails == "")
            {
                MessageBox.Show(Resources.NoEmailsFoundMessage, Application.AssemblyTitle, MessageBoxButtons.OK);
                return;
            }
            // Drops the trailing ';', so "a@x;b@y;" becomes "a@x;b@y".
            mailstring = mailstring + emails.Remove(emails.Length - 1, 1);
            // Mono 6.6 and later find xdg-open for a URL but never run it (mono/mono#19836), so
            // on Linux the address goes to xdg-open itself, which opens the user's mail client.
            if (Environment.OSVersion.Platform == PlatformID.Unix)
            {
                Process.Start(new ProcessStartInfo("xdg-open", "\"" + mailstring + "\"") { UseShellExecute = false });
                return;
            }
            // Elsewhere the mailto URL goes to the shell, which opens the default mail handler.
            Process.Start(mailstring,"");
        }
    }
}
