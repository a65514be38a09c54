// Stand-in for the Delphi for .NET VCL Windows unit: the Win32 records that 001's P/Invoke declarations
// and callback types name. Fields are added as 001's code reads them.
using System;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl
{
    [StructLayout(LayoutKind.Sequential)]
    public struct _RTL_CRITICAL_SECTION
    {
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct _SECURITY_ATTRIBUTES
    {
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct tagDIBSECTION
    {
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct _WIN32_FIND_DATA
    {
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct tagLOGFONT
    {
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct tagMSG
    {
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct tagHANDLETABLE
    {
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct tagNEWTEXTMETRIC
    {
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct tagNEWTEXTMETRICA
    {
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct tagNEWTEXTMETRICW
    {
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct tagTEXTMETRIC
    {
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct tagEXCEPINFO
    {
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct _SYSTEMTIME
    {
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct TMaxLogPalette
    {
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct tagLOGBRUSH
    {
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct tagBITMAPINFO
    {
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct tagLOGPEN
    {
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct _cpinfo
    {
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct tagHELPINFO
    {
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct _OVERLAPPED
    {
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct tagENHMETARECORD
    {
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct tagENUMLOGFONTEXDV
    {
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct tagENUMLOGFONTEXDVA
    {
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct tagENUMLOGFONTEXDVW
    {
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct tagENUMLOGFONTEX
    {
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct tagENUMLOGFONTEXA
    {
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct tagENUMLOGFONTEXW
    {
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct TMessage
    {
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct tagMETARECORD
    {
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct tagLOGFONTA
    {
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct tagTEXTMETRICA
    {
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct tagLOGFONTW
    {
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct tagTEXTMETRICW
    {
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct val_context
    {
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct _COSERVERINFO
    {
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct tagMULTI_QI
    {
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct tagENHMETAHEADER
    {
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct tagMETAFILEPICT
    {
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct tagWNDCLASS
    {
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct _STARTUPINFO
    {
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct _TIME_ZONE_INFORMATION
    {
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct _OSVERSIONINFO
    {
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct tagSTGMEDIUM
    {
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct tagFORMATETC
    {
    }

}
