/*
 * Writes the DWORD value 11001, named after the running executable's file name, into two registry
 * subkeys whose paths come from StringTable. It writes them first under LocalMachine and then
 * under CurrentUser. Each hive has its own try block, so a failure under LocalMachine, such as
 * having no write access, is swallowed and the CurrentUser writes still run.
 */
using System.Diagnostics;
using System.Windows.Forms;
using Microsoft.Win32;

public static class BrowserEmulation
{
    public static void ApplyEmulationMode(int updateValue)
    {
        try
        {
            string localAppName = System.IO.Path.GetFileName(System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName);
            // OpenSubKey with true opens the key for writing and returns null if the subkey does
            // not exist, so a missing key is skipped rather than created.
            RegistryKey localKey = Registry.LocalMachine.OpenSubKey(StringTable.ays(1503885024), true);
            if (localKey != null)
            {
                localKey.SetValue(localAppName, 11001, RegistryValueKind.DWord);
            }
            localKey = Registry.LocalMachine.OpenSubKey(StringTable.ays(1503885065), true);
            if (localKey != null)
            {
                localKey.SetValue(localAppName, 11001, RegistryValueKind.DWord);
            }
        }
        catch { }

        try
        {
            string localAppName = System.IO.Path.GetFileName(System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName);
            RegistryKey localKey = Registry.CurrentUser.OpenSubKey(StringTable.ays(1503885024), true);
            if (localKey != null)
            {
                localKey.SetValue(localAppName, 11001, RegistryValueKind.DWord);
            }
            localKey = Registry.CurrentUser.OpenSubKey(StringTable.ays(1503885065), true);
            if (localKey != null)
            {
                localKey.SetValue(localAppName, 11001, RegistryValueKind.DWord);
            }
        }
        catch { }
    }
}
