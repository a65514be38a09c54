/*
 * Declares small enumerations and one flag set for file-name matching, float formatting, locale
 * choice, multibyte classification and replacement.
 */
using System;
using Elrevia.Delphi;
using System.Windows.Forms;
using Elrevia.Vcl;
using System.Security.Cryptography;

namespace Elrevia.Vcl
{
    public enum TFilenameCaseMatch : byte { mkNone, mkExactMatch, mkSingleMatch, mkAmbiguous };
    public enum TFloatFormat : byte { ffGeneral, ffExponent, ffFixed, ffNumber, ffCurrency };
    public enum TLocaleOptions : byte { loInvariantLocale, loUserLocale };
    public enum TMbcsByteType : byte { mbSingleByte, mbLeadByte, mbTrailByte };

    /// <summary>
    /// rfReplaceAll = 1 and rfIgnoreCase = 2 combine as 3.
    /// </summary>
    [Serializable]
    [Flags]
    [TSetElementType(typeof(ReplaceFlags))]
    public enum TReplaceFlags : byte { rfReplaceAll = 1, rfIgnoreCase = 2 };
}
