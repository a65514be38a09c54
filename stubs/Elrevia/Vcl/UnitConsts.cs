// Stand-in for the Delphi for .NET VCL units RTLConsts, SysConst, Consts, Windows and the colour names (Clr):
// the unit classes 001 names (typeof(RTLConsts) for resource lookups, RTLConsts.SReadError, Windows.ERROR_SUCCESS,
// Clr.clWhite, ...). Resource keys follow 001's own form "Unit:Name" (as Elrevia.Delphi.Units.System declares
// its keys); the texts themselves are the resources 001 loads by these keys.
using System;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Units
{
    public sealed class RTLConsts
    {
        [TResourceKeyString] public const string SReadError = "Elrevia.Vcl.RTLConsts:SReadError";
        [TResourceKeyString] public const string SWriteError = "Elrevia.Vcl.RTLConsts:SWriteError";
        [TResourceKeyString] public const string SInvalidImage = "Elrevia.Vcl.RTLConsts:SInvalidImage";
        [TResourceKeyString] public const string SDuplicateName = "Elrevia.Vcl.RTLConsts:SDuplicateName";
        [TResourceKeyString] public const string SInvalidDateDay = "Elrevia.Vcl.RTLConsts:SInvalidDateDay";
        [TResourceKeyString] public const string SInvalidDayOfWeekInMonth = "Elrevia.Vcl.RTLConsts:SInvalidDayOfWeekInMonth";
    }

    public sealed class SysConst
    {
        [TResourceKeyString] public const string SInvalidTimeFormat = "Elrevia.Vcl.SysConst:SInvalidTimeFormat";
        [TResourceKeyString] public const string SInvalidDateTime = "Elrevia.Vcl.SysConst:SInvalidDateTime";
        [TResourceKeyString] public const string SZeroDivide = "Elrevia.Vcl.SysConst:SZeroDivide";
    }

    public sealed class Consts
    {
    }

    public sealed class Windows
    {
        public const int ERROR_SUCCESS = 0;
        public const int VER_PLATFORM_WIN32_NT = 2;
    }

    public sealed class Clr
    {
        public const TColor clWhite = TColor.clWhite;
        public const TColor clSilver = TColor.clSilver;
    }
}
