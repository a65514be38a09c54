/*
 * Converts colors between System.Drawing.Color, the integer TColor form, color names and hex text,
 * and declares named web color constants. toTColor and fromTColor are the bridge the other methods
 * go through: the string, RGB and HTML helpers call toTColor first, and StringToIWColor ends in
 * fromTColor. Name lookups search the IWColors table before falling back to the Graphics unit's
 * standard names, so that table must be filled before any lookup or listing. The integer 536870911
 * marks an empty or transparent color in both directions.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Units;
using Elrevia.Vcl;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;

namespace Torrerix.Intraweb.Units
{

public sealed class ColorUnit
{

    /// <summary>
    /// Holds -1, which differs from the 536870911 marker that toTColor gives Color.Empty and
    /// Color.Transparent. ColorToRGBString tests for -1 on its own, and fromTColor sends it through
    /// Graphics.ColorToRGB because it is negative.
    /// </summary>
    public const TColor clWebTransparent = (TColor)(-1);

    /// <summary>
    /// Some names share a value: clWebAQUA and clWebCYAN both hold 16776960, and clWebFUCHSIA and
    /// clWebMAGENTA both hold 16711935. The value alone cannot tell such names apart.
    /// </summary>
    public const TColor clWebALICEBLUE = (TColor)16775408;

    public const TColor clWebANTIQUEWHITE = (TColor)14150650;

    public const TColor clWebAQUA = (TColor)16776960;

    public const TColor clWebAQUAMARINE = (TColor)13959039;

    public const TColor clWebAZURE = (TColor)16777200;

    public const TColor clWebBEIGE = (TColor)14480885;

    public const TColor clWebBISQUE = (TColor)12903679;

    public const TColor clWebBLACK = (TColor)0;

    public const TColor clWebBLANCHEDALMOND = (TColor)13495295;

    public const TColor clWebBLUE = (TColor)16711680;

    public const TColor clWebBLUEVIOLET = (TColor)14822282;

    public const TColor clWebBROWN = (TColor)2763429;

    public const TColor clWebBURLYWOOD = (TColor)8894686;

    public const TColor clWebCADETBLUE = (TColor)10526303;

    public const TColor clWebCHARTREUSE = (TColor)65407;

    public const TColor clWebCHOCOLATE = (TColor)1993170;

    public const TColor clWebCORAL = (TColor)5275647;

    public const TColor clWebCORNFLOWERBLUE = (TColor)15570276;

    public const TColor clWebCORNSILK = (TColor)14481663;

    public const TColor clWebCRIMSON = (TColor)3937500;

    public const TColor clWebCYAN = (TColor)16776960;

    public const TColor clWebDARKBLUE = (TColor)9109504;

    public const TColor clWebDARKCYAN = (TColor)9145088;

    public const TColor clWebDARKGOLDENROD = (TColor)755384;

    public const TColor clWebDARKGRAY = (TColor)11119017;

    public const TColor clWebDARKGREEN = (TColor)25600;

    public const TColor clWebDARKKHAKI = (TColor)7059389;

    public const TColor clWebDARKMAGENTA = (TColor)9109643;

    public const TColor clWebDARKOLIVEGREEN = (TColor)3107669;

    public const TColor clWebDARKORANGE = (TColor)36095;

    public const TColor clWebDARKORCHID = (TColor)13382297;

    public const TColor clWebDARKRED = (TColor)139;

    public const TColor clWebDARKSALMON = (TColor)8034025;

    public const TColor clWebDARKSEAGREEN = (TColor)9419919;

    public const TColor clWebDARKSLATEBLUE = (TColor)9125192;

    public const TColor clWebDARKSLATEGRAY = (TColor)5197615;

    public const TColor clWebDARKTURQUOISE = (TColor)13749760;

    public const TColor clWebDARKVIOLET = (TColor)13828244;

    public const TColor clWebDEEPPINK = (TColor)9639167;

    public const TColor clWebDEEPSKYBLUE = (TColor)16760576;

    public const TColor clWebDIMGRAY = (TColor)6908265;

    public const TColor clWebDODGERBLUE = (TColor)16748574;

    public const TColor clWebFIREBRICK = (TColor)2237106;

    public const TColor clWebFLORALWHITE = (TColor)15792895;

    public const TColor clWebFORESTGREEN = (TColor)2263842;

    public const TColor clWebFUCHSIA = (TColor)16711935;

    public const TColor clWebGAINSBORO = (TColor)14474460;

    public const TColor clWebGHOSTWHITE = (TColor)16775416;

    public const TColor clWebGOLD = (TColor)55295;

    public const TColor clWebGOLDENROD = (TColor)2139610;

    public const TColor clWebGRAY = (TColor)8421504;

    public const TColor clWebGREEN = (TColor)32768;

    public const TColor clWebGREENYELLOW = (TColor)3145645;

    public const TColor clWebHONEYDEW = (TColor)15794160;

    public const TColor clWebHOTPINK = (TColor)11823615;

    public const TColor clWebINDIANRED = (TColor)6053069;

    public const TColor clWebINDIGO = (TColor)8519755;

    public const TColor clWebIVORY = (TColor)15794175;

    public const TColor clWebKHAKI = (TColor)9234160;

    public const TColor clWebLAVENDER = (TColor)16443110;

    public const TColor clWebLAVENDERBLUSH = (TColor)16118015;

    public const TColor clWebLAWNGREEN = (TColor)64636;

    public const TColor clWebLEMONCHIFFON = (TColor)13499135;

    public const TColor clWebLIGHTBLUE = (TColor)15128749;

    public const TColor clWebLIGHTCORAL = (TColor)8421616;

    public const TColor clWebLIGHTCYAN = (TColor)16777184;

    public const TColor clWebLIGHTGOLDENRODYELLOW = (TColor)13826810;

    public const TColor clWebLIGHTGREEN = (TColor)9498256;

    public const TColor clWebLIGHTGRAY = (TColor)13882323;

    public const TColor clWebLIGHTPINK = (TColor)12695295;

    public const TColor clWebLIGHTSALMON = (TColor)8036607;

    public const TColor clWebLIGHTSEAGREEN = (TColor)11186720;

    public const TColor clWebLIGHTSKYBLUE = (TColor)16436871;

    public const TColor clWebLIGHTSLATEBLUE = (TColor)16740484;

    public const TColor clWebLIGHTSLATEGRAY = (TColor)10061943;

    public const TColor clWebLIGHTSTEELBLUE = (TColor)14599344;

    public const TColor clWebLIGHTYELLOW = (TColor)14745599;

    public const TColor clWebLIME = (TColor)65280;

    public const TColor clWebLIMEGREEN = (TColor)3329330;

    public const TColor clWebLINEN = (TColor)15134970;

    public const TColor clWebMAGENTA = (TColor)16711935;

    public const TColor clWebMAROON = (TColor)128;

    public const TColor clWebMEDIUMAQUAMARINE = (TColor)11193702;

    public const TColor clWebMEDIUMBLUE = (TColor)13434880;

    public const TColor clWebMEDIUMORCHID = (TColor)13850042;

    public const TColor clWebMEDIUMPURPLE = (TColor)14184595;

    public const TColor clWebMEDIUMSEAGREEN = (TColor)7451452;

    public const TColor clWebMEDIUMSLATEBLUE = (TColor)15624315;

    public const TColor clWebMEDIUMSPRINGGREEN = (TColor)10156544;

    public const TColor clWebMEDIUMTURQUOISE = (TColor)13422920;

    public const TColor clWebMEDIUMVIOLETRED = (TColor)8721863;

    public const TColor clWebMIDNIGHTBLUE = (TColor)7346457;

    public const TColor clWebMINTCREAM = (TColor)16449525;

    public const TColor clWebMISTYROSE = (TColor)14804223;

    public const TColor clWebMOCCASIN = (TColor)11920639;

    public const TColor clWebNAVAJOWHITE = (TColor)11394815;

    public const TColor clWebNAVY = (TColor)8388608;

    public const TColor clWebOLDLACE = (TColor)15136253;

    public const TColor clWebOLIVE = (TColor)32896;

    public const TColor clWebOLIVEDRAB = (TColor)2330219;

    public const TColor clWebORANGE = (TColor)42495;

    public const TColor clWebORANGERED = (TColor)17919;

    public const TColor clWebORCHID = (TColor)14053594;

    public const TColor clWebPALEGOLDENROD = (TColor)11200750;

    public const TColor clWebPALEGREEN = (TColor)10025880;

    public const TColor clWebPALETURQUOISE = (TColor)15658671;

    public const TColor clWebPALEVIOLETRED = (TColor)9662683;

    public const TColor clWebPAPAYAWHIP = (TColor)14020607;

    public const TColor clWebPEACHPUFF = (TColor)9034495;

    public const TColor clWebPERU = (TColor)4163021;

    public const TColor clWebPINK = (TColor)13353215;

    public const TColor clWebPLUM = (TColor)14524637;

    public const TColor clWebPOWDERBLUE = (TColor)15130800;

    public const TColor clWebPURPLE = (TColor)8388736;

    public const TColor clWebRED = (TColor)255;

    public const TColor clWebROSYBROWN = (TColor)9408444;

    public const TColor clWebROYALBLUE = (TColor)14772545;

    public const TColor clWebSADDLEBROWN = (TColor)1262987;

    public const TColor clWebSALMON = (TColor)7504122;

    public const TColor clWebSANDYBROWN = (TColor)6333684;

    public const TColor clWebSEAGREEN = (TColor)5737262;

    public const TColor clWebSEASHELL = (TColor)15660543;

    public const TColor clWebSIENNA = (TColor)2970272;

    public const TColor clWebSILVER = (TColor)12632256;

    public const TColor clWebSKYBLUE = (TColor)15453831;

    public const TColor clWebSLATEBLUE = (TColor)13458026;

    public const TColor clWebSLATEGRAY = (TColor)9470064;

    public const TColor clWebSNOW = (TColor)16448255;

    public const TColor clWebSPRINGGREEN = (TColor)8388352;

    public const TColor clWebSTEELBLUE = (TColor)11829830;

    public const TColor clWebTAN = (TColor)9221330;

    public const TColor clWebTEAL = (TColor)8421376;

    public const TColor clWebTHISTLE = (TColor)14204888;

    public const TColor clWebTOMATO = (TColor)4678655;

    public const TColor clWebTURQUOISE = (TColor)13688896;

    public const TColor clWebVIOLET = (TColor)15631086;

    public const TColor clWebVIOLETRED = (TColor)9445584;

    public const TColor clWebWHEAT = (TColor)11788021;

    public const TColor clWebWHITE = (TColor)16777215;

    public const TColor clWebWHITESMOKE = (TColor)16119285;

    public const TColor clWebYELLOW = (TColor)65535;

    public const TColor clWebYELLOWGREEN = (TColor)3329434;

    /// <summary>
    /// Searched first by IWColorToIdent and IdentToIWColor, and read by index in GetIWColorValues.
    /// Nothing here assigns it, so it must be set before those run. GetIWColorValues reads indices
    /// 0 through 142, so the table needs at least 143 entries.
    /// </summary>
    public static TIdentMapEntry[] IWColors;

    /// <summary>
    /// Looks the integer up in IWColors through Classes.IntToIdent and asks Graphics.ColorToIdent
    /// only if that finds nothing. Returns true when either lookup succeeds; Ident is passed by ref
    /// to both.
    /// </summary>
    public static bool IWColorToIdent (int Color, ref string Ident)
    {

        bool result = default;
        result = Classes.IntToIdent(Color, ref Ident, IWColors);
        if (!result)
        {
            result = Graphics.ColorToIdent(Color, ref Ident);
        }
        return result;
    }


    /// <summary>
    /// Reverse of IWColorToIdent. IWColors is searched first through Classes.IdentToInt and the
    /// Graphics names second, so a name present in both resolves to the IWColors value.
    /// </summary>
    public static bool IdentToIWColor ([In] string @Ident, ref int Color)
    {

        bool result = default;
        result = Classes.IdentToInt(@Ident, ref Color, IWColors);
        if (!result)
        {
            result = Graphics.IdentToColor(@Ident, ref Color);
        }
        return result;
    }


    /// <summary>
    /// Calls Proc with each IWColors name and then hands Proc to Graphics.GetColorValues, so
    /// callers receive the table's names before the standard ones.
    /// </summary>
    public static void GetIWColorValues (TGetStrProc Proc)
    {

        int I = default;
        I = 0;
        do
        {
            Proc(IWColors[I].Name);
            I++;
        } while (I != 143);

        Graphics.GetColorValues(Proc);
    }


    /// <summary>
    /// Returns a color name when one is found for the TColor form of Color; otherwise it returns
    /// formatted text.
    /// </summary>
    public static string IWColorToString (System.Drawing.Color Color)
    {

        string result = default;
        TColor LRGBColor = default;
        LRGBColor = (TColor) toTColor(Color);

        if (!IWColorToIdent((int) LRGBColor, ref result) && !Graphics.ColorToIdent((int) toTColor(Color), ref result))
        {
            // Reached only when no name was found; FmtStr fills result from the format string,
            // with SysUtils.HexDisplayPrefix and the original Color as arguments.
            object[] Args;
            string tmp0; tmp0 = string.Intern((Elrevia.Delphi.StringDecryptor.DecryptString("", 194806582)));
            Args =
            new object[]
            {
                SysUtils.HexDisplayPrefix,
                Color
            }
            ;

            object[] t;
            t = Args;
            SysUtils.FmtStr(ref result, tmp0, t);
        }
        return result;
    }


    /// <summary>
    /// Tries S as a color name first. Only when that fails is S parsed by SysUtils.StrToInt, so
    /// text that is neither a known name nor a number gets whatever StrToInt does with bad input.
    /// Either path goes through fromTColor, so an input that yields 536870911 comes back as
    /// Color.Empty.
    /// </summary>
    public static System.Drawing.Color StringToIWColor ([In] string S)
    {

        System.Drawing.Color result = default;
        int LResult = default;
        if (!IdentToIWColor(S, ref LResult))
        {
            result = fromTColor((TColor)SysUtils.StrToInt(S));
        }
        else
        {
            result = fromTColor((TColor)LResult);
        }
        return result;
    }


    /// <summary>
    /// Returns ATrue when AExpression is true and AFalse otherwise. Both colors are evaluated by
    /// the caller before the call.
    /// </summary>
    public static System.Drawing.Color iif (bool AExpression, System.Drawing.Color ATrue, System.Drawing.Color AFalse)
    {

        System.Drawing.Color result = default;
        if (AExpression)
        {
            result = ATrue;
        }
        else
        {
            result = AFalse;
        }
        return result;
    }


    /// <summary>
    /// Maps Empty and Transparent to 536870911. Other colors become an integer, either from a named
    /// system color or by packing their R, G and B channels.
    /// </summary>
    public static TColor toTColor (System.Drawing.Color AColor)
    {

        int LColor = default;
        TColor result = default;

        if (AColor == System.Drawing.Color.Empty || AColor == System.Drawing.Color.Transparent)
        {
            result = (TColor) 536870911;
        }
        else
        {
            // For a system color, a fixed prefix is put in front of AColor.Name and looked up with
            // Graphics.IdentToColor. If no such name exists, the color's R, G and B are packed
            // instead, as for ordinary colors.
            if (AColor.IsSystemColor)
            {
                string LColorStr;
                LColorStr = string.Intern((Elrevia.Delphi.StringDecryptor.DecryptString("", 1861015064))) + AColor.Name;
                if (!Graphics.IdentToColor(LColorStr, ref LColor))
                {
                    LColor = (int) Win32Native.PackRgb(AColor.R, AColor.G, AColor.B);
                }
            }
            else
            {
                LColor = (int) Win32Native.PackRgb(AColor.R, AColor.G, AColor.B);
            }

            result = (TColor) LColor;
        }

        return result;
    }


    /// <summary>
    /// Inverse of toTColor. 536870911 returns Color.Empty, so Color.Transparent sent through
    /// toTColor comes back as Empty, not Transparent. Non-negative values go straight to
    /// ColorTranslator.FromWin32, which reads the low byte as red: 255 gives red 255, green 0, blue
    /// 0. Negative values are first converted to plain RGB by Graphics.ColorToRGB.
    /// </summary>
    public static System.Drawing.Color fromTColor (TColor AColor)
    {

        System.Drawing.Color result = default;

        if (AColor == (TColor) 536870911)
        {
            result = System.Drawing.Color.Empty;
        }
        else if ((int)AColor >= 0)
        {
            result = System.Drawing.ColorTranslator.FromWin32((int)AColor);
        }
        else
        {
            result = System.Drawing.ColorTranslator.FromWin32((Graphics.ColorToRGB(AColor)));
        }
        return result;
    }


    /// <summary>
    /// Returns one of three things: a fixed prefix plus six hex digits in red-green-blue order, a
    /// separate fixed string for a TColor of -1, or an empty string when toTColor gives 536870911.
    /// The last happens because result starts empty and neither branch assigns it.
    /// </summary>
    public static string ColorToRGBString (System.Drawing.Color AColor)
    {

        string result = "";
        TColor FColor = default;
        FColor = toTColor(AColor);

        if (FColor == (TColor)(-1))
        {
            result = string.Intern((Elrevia.Delphi.StringDecryptor.DecryptString("", 1917554103)));
        }
        else
        {
            if (toTColor(AColor) != (TColor) 536870911)
            {
                // Because the low byte is red, IntToHex puts blue in the first digit pair and red
                // in the last; cc rebuilds the pairs in reverse order. Tracing a ColorToRGB result
                // of 255: IntToHex gives "0000FF", cc[1] to cc[6] become "F","F","0","0","0","0",
                // and the output is the prefix followed by "FF0000".
                result = SysUtils.IntToHex((int)Graphics.ColorToRGB(FColor), 6);
                string[] cc;
                cc =
                new[]
                {
                    string.Intern((Elrevia.Delphi.StringDecryptor.DecryptString("", 549475521))),
                    string.Empty,
                    string.Empty,
                    string.Empty,
                    string.Empty,
                    string.Empty,
                    string.Empty
                }
                ;

                cc[1] = System.Convert.ToString(result[4]);
                cc[2] = System.Convert.ToString(result[5]);
                cc[3] = System.Convert.ToString(result[2]);
                cc[4] = System.Convert.ToString(result[3]);
                cc[5] = System.Convert.ToString(result[0]);
                cc[6] = System.Convert.ToString(result[1]);
                result = string.Concat(cc);
            }
        }
        return result;
    }


    /// <summary>
    /// Builds two fixed strings around ATag, which defaults to "Color", followed by
    /// ColorToRGBString's output. A color that toTColor maps to 536870911 gives an empty string
    /// instead. SWSystem.iif receives both branches as arguments, so the concatenation and
    /// ColorToRGBString run even when the empty string is chosen.
    /// </summary>
    public static string HTMLColor (System.Drawing.Color AColor, [In] [DefaultParameterValue("Color")] string ATag)
    {

        string result = default;

        string tmp0; tmp0 = string.Intern((Elrevia.Delphi.StringDecryptor.DecryptString("", 1163857740)));
        string tmp1; tmp1 = string.Intern((Elrevia.Delphi.StringDecryptor.DecryptString("", 1055964065)));
result =
        SWSystem.iif(toTColor(AColor) != (TColor) 536870911, tmp0 + ATag + tmp1 + ColorToRGBString(AColor), "");

        return result;
    }


    public static void Reserved ()
    {
    }
}
}
