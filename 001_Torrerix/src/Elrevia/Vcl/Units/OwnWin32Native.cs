/*
 * Declares the console input event records as sequential, Win32-layout structs. They comprise a
 * cell coordinate plus the key, mouse, buffer-size, menu and focus event records.
 */
using System.Runtime.InteropServices;

namespace Elrevia.Vcl.Units
{
  /// <summary>
  /// The console input event records that ConsoleInputRecord overlays (Win32 layouts).
  /// </summary>
  internal sealed partial class Win32Native
  {
    [StructLayout(LayoutKind.Sequential)]
    internal struct _COORD
    {
      public short X;
      public short Y;
    }

    [StructLayout(LayoutKind.Sequential)]
    internal struct _KEY_EVENT_RECORD
    {
      /// <summary>
      /// A Win32 BOOL: nonzero while the key is down, zero when it is released.
      /// </summary>
      public int bKeyDown;
      public ushort wRepeatCount;
      public ushort wVirtualKeyCode;
      public ushort wVirtualScanCode;
      public char UnicodeChar;
      public uint dwControlKeyState;
    }

    [StructLayout(LayoutKind.Sequential)]
    internal struct _MOUSE_EVENT_RECORD
    {
      /// <summary>
      /// The position in character cells of the console screen buffer, not in pixels.
      /// </summary>
      public _COORD dwMousePosition;
      public uint dwButtonState;
      public uint dwControlKeyState;
      /// <summary>
      /// Flags telling how the mouse event came about. Zero means a button was pressed or released.
      /// </summary>
      public uint dwEventFlags;
    }

    [StructLayout(LayoutKind.Sequential)]
    internal struct _WINDOW_BUFFER_SIZE_RECORD
    {
      public _COORD dwSize;
    }

    [StructLayout(LayoutKind.Sequential)]
    internal struct _MENU_EVENT_RECORD
    {
      public uint dwCommandId;
    }

    [StructLayout(LayoutKind.Sequential)]
    internal struct _FOCUS_EVENT_RECORD
    {
      public int bSetFocus;
    }
  }
}
