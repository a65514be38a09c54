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
    }

    public struct ShortString
    {
        public byte[] Data;
    }
}
