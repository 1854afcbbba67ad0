using System;
using System.Windows.Forms;
using Microsoft.Win32;

namespace VelnoVel
{
    /// <summary>
    /// The program's start class: the entry point and the auto-start switch.
    /// </summary>
    internal static partial class Program
    {
        /// <summary>
        /// The resolver is registered before any form is made; the main window becomes the active
        /// profile before the message loop starts, so its Load handlers find it.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            // Registered before the first MainForm reference, so that assemblies the form needs
            // can be found.
            AssemblyResolver.RegisterResolver();
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            MainForm form = new MainForm();
            // Must precede Application.Run, which raises Load on the form.
            SharedState.SetMainForm(form);
            Application.Run(form);
        }

        /// <summary>
        /// Adds or removes the "gboy" value under the current user's Run key, so the program starts
        /// with the user's session.
        /// </summary>
        public static void SetAutoBootup(bool value)
        {
            // CreateSubKey opens the key if it exists and creates it otherwise.
            RegistryKey runKey = Registry.CurrentUser.CreateSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run");
            if (value)
            {
                // Stores the current executable path, so moving the program leaves the value
                // pointing at the old location.
                runKey.SetValue("gboy", Application.ExecutablePath);
            }
            else
            {
                // Passing false means a missing value is not an error.
                runKey.DeleteValue("gboy", false);
            }
            runKey.Close();
        }
    }
}
