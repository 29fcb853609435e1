/*
 * Starts the designer: sets WinForms rendering, fixes a trial expiry on Rcd, then either shows an
 * expiry notice and returns or opens frmDesigner modally with the shared Rcd. Errors appear in a
 * message box. On exit the forms and Rcd are disposed, and if Rcd's access-violation flag is set,
 * every process named RcDesigner is killed.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using Microsoft.VisualBasic;

namespace RCD
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            var s = new Rcd();
            frmLicenseKey f0 = null;
            frmDesigner f1 = null;
            
            try
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                Rcd.ExpirationDate = new DateTime(2025, 3, 31); //試用期限

                // Whole dates are compared, so the app still runs on the expiry day itself and
                // stops from the next day.
                if (DateTime.Today > Rcd.ExpirationDate)
                {
                    string msg = "試用期限 " + Rcd.ExpirationDate.ToString("yyyy/MM/dd") + " を過ぎています。\n";
                    msg += "継続してご利用の場合は、製品版をご購入下さい。";
                    MessageBox.Show(msg, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                f1 = new frmDesigner(s);
                f1.ShowDialog();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                if (f0 != null) f0.Dispose();
                if (f1 != null) f1.Dispose();
                // The flag is read before s is disposed. Killing by name also ends this process if
                // its name matches.
                var ix = s.AccessViolation;
                s.Dispose();
                if (ix)
                {
                    Process[] ps = Process.GetProcessesByName("RcDesigner");
                    foreach (Process p in ps)
                    {
                        p.Kill();
                    }
                }
            }
        }
    }
}
