/*
 * Chooses the user-interface culture from the saved Language setting, then runs the main form on
 * this thread.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using BriveTec.Properties;
using System.Globalization;

namespace BriveTec
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Only CurrentUICulture changes, so resource lookup follows the setting while number
            // and date formatting keep the system culture. A value matching none of the five cases
            // leaves the UI culture as the operating system set it.
            switch (Settings.Default.Language)
            {
                case "English" :
                    {
                        Thread.CurrentThread.CurrentUICulture = new CultureInfo("en");
                        break;
                    }
                case "Deutsch":
                    {
                        Thread.CurrentThread.CurrentUICulture = new CultureInfo("de");
                        break;
                    }
                case "Dansk":
                    {
                        Thread.CurrentThread.CurrentUICulture = new CultureInfo("da");
                        break;
                    }
                case "Polski":
                    {
                        Thread.CurrentThread.CurrentUICulture = new CultureInfo("pl");
                        break;
                    }
                // Unlike the other four cases, the setting value here is the culture code itself.
                case "af":
                    {
                        Thread.CurrentThread.CurrentUICulture = new CultureInfo("af");
                        break;
                    }
            }
            // The culture is set before frmMain is constructed, so the form's resources load in
            // the chosen language.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new frmMain());
        }
    }
}
