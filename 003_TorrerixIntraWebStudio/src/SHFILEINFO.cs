using System;
using System.Runtime.InteropServices;

namespace Torrerix.IntraWeb.Studio {
  /// <summary>
  /// Filled by Win32.SHGetFileInfo: the icon handle and the type name of a file or extension.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
  public struct SHFILEINFO {
    public IntPtr hIcon;
    public int iIcon;
    public uint dwAttributes;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
    public string szDisplayName;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
    public string szTypeName;
  }
}
