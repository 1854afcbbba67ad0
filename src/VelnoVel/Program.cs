using System;
using System.Windows.Forms;
using Microsoft.Win32;

namespace VelnoVel
{
    /// <summary>
    /// The program's start class. Holds the auto-start switch for now; the main-window issue adds
    /// the entry point.
    /// </summary>
    internal static partial class Program
    {
        /// <summary>
        /// Adds or removes the "gboy" value under the current user's Run key, so the program starts
        /// with the user's session.
        /// </summary>
        public static void SetAutoBootup(bool value)
        {
            RegistryKey runKey = Registry.CurrentUser.CreateSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run");
            if (value)
            {
                runKey.SetValue("gboy", Application.ExecutablePath);
            }
            else
            {
                runKey.DeleteValue("gboy", false);
            }
            runKey.Close();
        }
    }
}
