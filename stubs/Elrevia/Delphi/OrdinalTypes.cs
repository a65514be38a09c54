// Stand-in for the Delphi for .NET runtime: the ordinal/string types of the System unit that
// 001 uses (AnsiChar, LongBool as ordinal values; AnsiString as a byte string with Data).
using System;

namespace Elrevia.Delphi
{
    public enum AnsiChar : byte { }

    public enum LongBool : int { }

    public struct AnsiString
    {
        public byte[] Data;

        // a string passed where an AnsiString is taken: its bytes in the ANSI code page
        public static implicit operator AnsiString(string S)
        {
            AnsiString Result;
            Result.Data = S == null ? null : System.Text.Encoding.Default.GetBytes(S);
            return Result;
        }
    }

    public struct ShortString
    {
        public byte[] Data;
    }
}
