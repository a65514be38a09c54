/*
 * Declares the shell32 and user32 entry points and flag values called through P/Invoke, for file
 * icon and type lookup and for beeping, raising and restoring windows.
 */
using System;
using System.Runtime.InteropServices;

namespace Torrerix.IntraWeb.Studio {
  internal class Win32 {
    public const uint SHGFI_ICON              = 0x100;
    public const uint SHGFI_LARGEICON         = 0x0; // 'Large icon
    public const uint SHGFI_SMALLICON         = 0x1; // 'Small icon
    /// <summary>
    /// Makes SHGetFileInfo work from the name and given attributes instead of reading a real file.
    /// </summary>
    public const uint SHGFI_USEFILEATTRIBUTES = 0x10;
    public const uint SHGFI_TYPENAME          = 0x400;
    /// <summary>
    /// Goes in dwFileAttributes, not uFlags, so sharing a value with SHGFI_USEFILEATTRIBUTES causes
    /// no clash.
    /// </summary>
    public const uint FILE_ATTRIBUTE_DIRECTORY = 0x10;

    [DllImport("shell32.dll")]
    public static extern IntPtr SHGetFileInfo(
      string pszPath,
      uint dwFileAttributes,
      ref SHFILEINFO psfi,
      uint cbSizeFileInfo,
      uint uFlags);

    [DllImport("User32.dll")]
    public static extern bool MessageBeep(uint beepType);

    [DllImport("User32.dll")]
    public static extern bool SetForegroundWindow(IntPtr handle);

    [DllImport("User32.dll")]
    public static extern bool ShowWindow(IntPtr handle, int Cmd);

    [DllImport("User32.dll")]
    public static extern bool BringWindowToTop(IntPtr handle);

    public const int SW_RESTORE = 9;

    [DllImport("user32.dll")]
    public static extern bool ShowWindowAsync(IntPtr hWnd, int nCmdShow);

    [DllImport("user32.dll")]
    public static extern bool IsIconic(IntPtr hWnd);
  }
}
