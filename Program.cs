/*
 * Loads the installed product's name, version and install folder from its uninstall registry entry
 * into static fields, then runs the configuration form, passing the first command-line argument,
 * if there is one, as its file name.
 */
using System;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Diagnostics;

namespace SMARTONE
{
    static class Program
    {
        public readonly static string[] envVars = {  "AppData", "USERPROFILE" };
        public static string AppData ;

        public static string ARPVersionString;
        public static string ARPDisplayName;
        public static string ARPInstallationPath;

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            try
            {
                // A missing key or value throws out of this block, so fields read before the
                // failing one keep their values.
                using (RegistryKey ARPKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\SmartoneConfigTool"))
                {
                    ARPVersionString = ARPKey.GetValue("DisplayVersion").ToString();
                    ARPDisplayName = ARPKey.GetValue("DisplayName").ToString();
                    ARPInstallationPath = ARPKey.GetValue("InstallLocation").ToString();
                }
            }
            catch
            {
                // Not installed: the three values stay null.
            }
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            AppData = Environment.GetEnvironmentVariable(envVars[0]);
            try
            {
                Application.Run(new geminiConfigToolForm { fileName = args.Length > 0 ? args[0] : null });
            }
            catch
            {
                // This runs if the form throws. The path is built by plain concatenation, so
                // InstallLocation must end in a separator for the executable to be found.
                Process.Start(@ARPInstallationPath + "FW_UP_ERR.exe");
            }
            
        }
    }
}
