using System;
using System.Windows.Forms;

/// <summary>
/// Registers and releases the window's global hotkeys through HotKeyHelper2. Where the system has
/// no user32, registration fails and the caller goes on without the hotkey.
/// </summary>
public static class NativeHotkeys
{
    /// <summary>
    /// Registers the key chord under the id on the window; false when it could not be registered.
    /// </summary>
    public static bool Register(IntPtr hWnd, int id, MessageFlags modifiers, Keys key)
    {
        try
        {
            // The cast passes the flag bits unchanged; Control | Shift goes through as 6.
            return HotKeyHelper2.RegisterHotKey(hWnd, id, (uint)modifiers, key);
        }
        catch (DllNotFoundException)
        {
            return false;
        }
        catch (EntryPointNotFoundException)
        {
            return false;
        }
    }

    /// <summary>
    /// Ignores the same two errors and returns nothing, so the caller cannot tell whether the
    /// release worked.
    /// </summary>
    public static void Unregister(IntPtr hWnd, int id)
    {
        try
        {
            HotKeyHelper2.UnregisterHotKey(hWnd, id);
        }
        catch (DllNotFoundException)
        {
        }
        catch (EntryPointNotFoundException)
        {
        }
    }

    /// <summary>
    /// Sets the key chord under the id.
    /// </summary>
    public static void SetHotKey(IntPtr hWnd, int id, MessageFlags modifiers, Keys key)
    {
        // Register's result is not passed back from this overload.
        NativeHotkeys.Register(hWnd, id, modifiers, key);
    }

    /// <summary>
    /// Clears the id's key chord.
    /// </summary>
    public static void SetHotKey(IntPtr hWnd, int id)
    {
        NativeHotkeys.Unregister(hWnd, id);
    }
}
