/*
 * Overlays five Win32 console event record types on the same 16 bytes, so one value can be read as
 * whichever event it holds. The static constructor forces Win32Native's static initialization
 * before this struct is first used.
 */
namespace Elrevia.Vcl
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [StructLayout(LayoutKind.Explicit, Pack=1, Size=0x10)]
    internal struct ConsoleInputRecord
    {
        /// <summary>
        /// Every field starts at offset 0, so they share storage and writing one overwrites the
        /// others.
        /// </summary>
        [FieldOffset(0)]
        public Elrevia.Vcl.Units.Win32Native._KEY_EVENT_RECORD KeyEvent;
        [FieldOffset(0)]
        public Elrevia.Vcl.Units.Win32Native._MOUSE_EVENT_RECORD MouseEvent;
        [FieldOffset(0)]
        public Elrevia.Vcl.Units.Win32Native._WINDOW_BUFFER_SIZE_RECORD WindowBufferSizeEvent;
        [FieldOffset(0)]
        public Elrevia.Vcl.Units.Win32Native._MENU_EVENT_RECORD MenuEvent;
        [FieldOffset(0)]
        public Elrevia.Vcl.Units.Win32Native._FOCUS_EVENT_RECORD FocusEvent;
        /// <summary>
        /// RunClassConstructor runs Win32Native's static constructor if it has not run yet, ahead
        /// of any use of this struct.
        /// </summary>
        static ConsoleInputRecord()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Win32Native).TypeHandle);
        }
    }
}
