// Stand-in for the Delphi for .NET VCL Windows unit: the Win32 records that 001's P/Invoke declarations
// and callback types name. Fields are added as 001's code reads them.
using System;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl
{
    [StructLayout(LayoutKind.Sequential)]
    public struct _EXCEPTION_POINTERS
    {
        public IntPtr ExceptionRecord;
        public IntPtr ContextRecord;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct _FILETIME
    {
        public uint dwLowDateTime;
        public uint dwHighDateTime;
    }

    /// <summary>
    /// Empty in this stub, while the Win32 CRITICAL_SECTION holds DebugInfo, LockCount,
    /// RecursionCount, OwningThread, LockSemaphore and SpinCount, so none of them marshal.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct _RTL_CRITICAL_SECTION
    {
    }

    /// <summary>
    /// Empty in this stub; Win32 SECURITY_ATTRIBUTES carries nLength, lpSecurityDescriptor and
    /// bInheritHandle.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct _SECURITY_ATTRIBUTES
    {
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct tagDIBSECTION
    {
        public tagBITMAP dsBm;
        public tagBITMAPINFOHEADER dsBmih;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public uint[] dsBitfields;
        /// <summary>
        /// A 32-bit uint here, where Win32 declares dshSection a pointer-sized HANDLE, so in a
        /// 64-bit process the fields after it sit at other offsets.
        /// </summary>
        public uint dshSection;
        public uint dsOffset;

        // A record made with new has no bitfield array yet; callers Normalize before they write it.
        public void Normalize()
        {
            if (dsBitfields == null)
                dsBitfields = new uint[3];
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct tagBITMAP
    {
        public int bmType;
        public int bmWidth;
        public int bmHeight;
        public int bmWidthBytes;
        public ushort bmPlanes;
        public ushort bmBitsPixel;
        public IntPtr bmBits;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct tagBITMAPINFOHEADER
    {
        public uint biSize;
        public int biWidth;
        public int biHeight;
        public ushort biPlanes;
        public ushort biBitCount;
        public uint biCompression;
        public uint biSizeImage;
        public int biXPelsPerMeter;
        public int biYPelsPerMeter;
        public uint biClrUsed;
        public uint biClrImportant;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct tagRGBQUAD
    {
        public byte rgbBlue;
        public byte rgbGreen;
        public byte rgbRed;
        public byte rgbReserved;
    }

    /// <summary>
    /// Empty in this stub; Win32 WIN32_FIND_DATA holds the file attributes, three FILETIMEs, the
    /// two size halves and the file names.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct _WIN32_FIND_DATA
    {
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct tagLOGFONT
    {
        public int lfHeight;
        public int lfWidth;
        public int lfEscapement;
        public int lfOrientation;
        public int lfWeight;
        public byte lfItalic;
        public byte lfUnderline;
        public byte lfStrikeOut;
        public byte lfCharSet;
        public byte lfOutPrecision;
        public byte lfClipPrecision;
        public byte lfQuality;
        public byte lfPitchAndFamily;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)] public string lfFaceName;
    }

    /// <summary>
    /// Empty in this stub; Win32 MSG holds hwnd, message, wParam, lParam, time and pt.
    /// </summary>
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
        public int tmHeight;
        public int tmAscent;
        public int tmDescent;
        public int tmInternalLeading;
        public int tmExternalLeading;
        public int tmAveCharWidth;
        public int tmMaxCharWidth;
        public int tmWeight;
        public int tmOverhang;
        public int tmDigitizedAspectX;
        public int tmDigitizedAspectY;
        public char tmFirstChar;
        public char tmLastChar;
        public char tmDefaultChar;
        public char tmBreakChar;
        public byte tmItalic;
        public byte tmUnderlined;
        public byte tmStruckOut;
        public byte tmPitchAndFamily;
        public byte tmCharSet;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct tagEXCEPINFO
    {
        public ushort wCode;
        public ushort wReserved;
        [MarshalAs(UnmanagedType.BStr)] public string bstrSource;
        [MarshalAs(UnmanagedType.BStr)] public string bstrDescription;
        [MarshalAs(UnmanagedType.BStr)] public string bstrHelpFile;
        public uint dwHelpContext;
        public IntPtr pvReserved;
        public IntPtr pfnDeferredFillIn;
        public int scode;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct _SYSTEMTIME
    {
        public ushort wYear;
        public ushort wMonth;
        public ushort wDayOfWeek;
        public ushort wDay;
        public ushort wHour;
        public ushort wMinute;
        public ushort wSecond;
        public ushort wMilliseconds;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct TMaxLogPalette
    {
        public ushort palVersion;
        public ushort palNumEntries;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public uint[] palPalEntry;

        // the entry array of a fresh record
        public void __Initialize__()
        {
            palPalEntry = new uint[256];
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct tagLOGBRUSH
    {
        public uint lbStyle;
        public uint lbColor;
        /// <summary>
        /// A uint here, where Win32 declares lbHatch a ULONG_PTR, which is pointer-sized in a
        /// 64-bit process.
        /// </summary>
        public uint lbHatch;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct tagBITMAPINFO
    {
        public tagBITMAPINFOHEADER bmiHeader;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public tagRGBQUAD[] bmiColors;

        public void __Initialize__()
        {
            bmiColors = new tagRGBQUAD[256];
        }

        // after Marshal.PtrToStructure: the colour array at its full length again
        public void PrepareArrays()
        {
            if (bmiColors == null || bmiColors.Length != 256)
            {
                tagRGBQUAD[] Colors = new tagRGBQUAD[256];
                if (bmiColors != null)
                    Array.Copy(bmiColors, Colors, Math.Min(bmiColors.Length, 256));
                bmiColors = Colors;
            }
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct tagLOGPEN
    {
        public uint lopnStyle;
        public TPoint lopnWidth;
        public uint lopnColor;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct _cpinfo
    {
        public uint MaxCharSize;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)] public byte[] DefaultChar;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)] public byte[] LeadByte;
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
        public uint dwReserved1;
        [MarshalAs(UnmanagedType.LPWStr)] public string pwszName;
        public IntPtr pAuthInfo;
        public uint dwReserved2;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct tagMULTI_QI
    {
        public IntPtr IID;
        [MarshalAs(UnmanagedType.IUnknown)] public object Itf;
        public int hr;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct tagENHMETAHEADER
    {
        public uint iType;
        public uint nSize;
        public TRect rclBounds;
        public TRect rclFrame;
        public uint dSignature;
        public uint nVersion;
        public uint nBytes;
        public uint nRecords;
        public ushort nHandles;
        public ushort sReserved;
        public uint nDescription;
        public uint offDescription;
        public uint nPalEntries;
        public TSize szlDevice;
        /// <summary>
        /// The record stops at szlMillimeters; the Win32 ENHMETAHEADER goes on with cbPixelFormat,
        /// offPixelFormat, bOpenGL and szlMicrometers.
        /// </summary>
        public TSize szlMillimeters;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct tagMETAFILEPICT
    {
        public int mm;
        public int xExt;
        public int yExt;
        /// <summary>
        /// A uint here, where Win32 declares hMF an HMETAFILE handle, which is pointer-sized.
        /// </summary>
        public uint hMF;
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
        public int Bias;
        /// <summary>
        /// With the struct's default Ansi character set this marshals as 32 bytes, where Win32
        /// TIME_ZONE_INFORMATION gives each name WCHAR[32], 64 bytes.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)] public string StandardName;
        public _SYSTEMTIME StandardDate;
        public int StandardBias;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)] public string DaylightName;
        public _SYSTEMTIME DaylightDate;
        public int DaylightBias;
    }

    [StructLayout(LayoutKind.Sequential)]
    public unsafe struct _OSVERSIONINFO
    {
        public uint dwOSVersionInfoSize;
        public uint dwMajorVersion;
        public uint dwMinorVersion;
        public uint dwBuildNumber;
        public uint dwPlatformId;
        public fixed char szCSDVersion[128];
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
