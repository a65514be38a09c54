// Stand-in for the Delphi for .NET VCL Graphics, Registry, IniFiles, SysUtils, StrUtils and Classes units:
// the helper classes and records 001 names there (pen/brush data, shared images, resource pools,
// registry records, ini files, locale records, TClassFinder, TCollectionEnumerator, ...). Members from
// 001's calls.
using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    public enum TBooleanToStringRule : byte { bsrAsIs, bsrLower, bsrUpper }

    public delegate bool TCompareTextProc(string AText, string AOther);

    public struct TSynchronizeRecord
    {
        public TThread FThread;
        public TThreadMethod FMethod;
        public object FSynchronizeException;
    }

    public abstract class TSharedImage : MarshalByRefObject, IDisposable
    {
        protected bool Disposed_;
        // the number of graphics that share this image
        internal int RefCount;

        // RefCount under the name TIcon and TMetafile read it by
        internal int boq { get { return RefCount; } }

        protected internal abstract void FreeHandle();

        public virtual void Dispose()
        {
            if (!Disposed_)
                FreeHandle();
            Disposed_ = true;
        }

        public void Reference()
        {
            RefCount++;
        }

        // The last graphic that lets go frees the image.
        public void Release()
        {
            RefCount--;
            if (RefCount == 0)
                Dispose();
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }

        [CLSCompliant(false)]
        public class jq : ClassReference
        {
            public static jq csz = new jq();
            public jq() { FInstanceTypeHandle = typeof(TSharedImage).TypeHandle; }
            public virtual object CreateInstance() { return Activator.CreateInstance(InstanceType()); }
        }
    }

    // The image data a TBitmap shares: its GDI handles, DIB section record, palette and saved stream.
    public class TBitmapImage : TSharedImage
    {
        internal uint BitmapHandle;
        internal uint MaskHandle;
        internal uint Palette;
        internal uint DibHandle;
        internal tagDIBSECTION Dib;
        internal TMemoryStream SaveStream;
        internal System.Drawing.Imaging.ImageFormat Format;
        internal bool SkipPalette;

        protected internal override void FreeHandle()
        {
            if (BitmapHandle != 0 && BitmapHandle != DibHandle)
                Elrevia.Vcl.Units.Win32Native.DeleteObject(BitmapHandle);
            if (MaskHandle != 0)
                Elrevia.Vcl.Units.Win32Native.DeleteObject(MaskHandle);
            if (DibHandle != 0)
                Elrevia.Vcl.Units.Win32Native.DeleteObject(DibHandle);
            Elrevia.Vcl.Units.Graphics.DeletePaletteHandle(Palette);
            BitmapHandle = 0;
            MaskHandle = 0;
            DibHandle = 0;
            Palette = 0;
            Dib.dsBm.bmBits = IntPtr.Zero;
        }

        public override void Dispose()
        {
            if (!Disposed_)
            {
                if (SaveStream != null)
                    SaveStream.Free();
                SaveStream = null;
            }
            base.Dispose();
        }
    }

    // The image data a TMetafile shares, under the runtime's field names: bpb the enhanced metafile
    // handle, bpc/bpd width/height in 0.01 mm, bpe units per inch (ushort), bpf/b4f0aa9cd4fc5efb the width/height
    // set while no handle exists, a3591d29b87cfdd2 the palette made from the metafile.
    public class TMetafileImage : TSharedImage
    {
        internal int bpb;
        internal int bpc;
        internal int bpd;
        internal ushort bpe;
        internal int bpf;
        internal int b4f0aa9cd4fc5efb;
        internal uint a3591d29b87cfdd2;

        protected internal override void FreeHandle()
        {
            if (bpb != 0)
                Elrevia.Vcl.Units.Win32Native.DeleteEnhMetaFile((uint)bpb);
            Elrevia.Vcl.Units.Graphics.DeletePaletteHandle(a3591d29b87cfdd2);
            bpb = 0;
            a3591d29b87cfdd2 = 0;
        }
    }

    public enum TBrushStyle : byte { bsSolid, bsClear, bsHorizontal, bsVertical, bsFDiagonal, bsBDiagonal, bsCross, bsDiagCross }

    // The pen of a TCanvas. No GDI pen is made here: Handle stays 0 until one is set.
    public class TPen : MarshalByRefObject
    {
        public TColor Color = TColor.clBlack;
        public TPenStyle Style;
        public TPenMode Mode;
        public int Width = 1;
        public uint Handle;

        public uint GetHandle() { return Handle; }

        public void Assign(TPen Source)
        {
            Color = Source.Color;
            Style = Source.Style;
            Mode = Source.Mode;
            Width = Source.Width;
            Handle = Source.Handle;
        }
    }

    // The brush of a TCanvas. No GDI brush is made here: Handle stays 0 until one is set.
    public class TBrush : MarshalByRefObject
    {
        public TColor Color = TColor.clWhite;
        public TBrushStyle Style;
        public uint Handle;

        public uint GetHandle() { return Handle; }

        public void Assign(TBrush Source)
        {
            Color = Source.Color;
            Style = Source.Style;
            Handle = Source.Handle;
        }
    }

    public struct TPenData
    {
        public uint PenHandle;
        public TColor Color;
        public int Width;
        public TPenStyle Style;
    }

    public struct TBrushData
    {
        public uint BrushHandle;
        public TColor Color;
        public TBrushStyle Style;
        public TBitmap Bitmap;
    }

    public class TResHandleWrapper
    {
        public int Handle;
    }

    // A set of values in which equal values are held once: GetAtomicValueOf gives the held one.
    public class TAtomicValues : IEnumerable
    {
        private readonly Hashtable FValues = new Hashtable();

        public object GetAtomicValueOf(object AValue)
        {
            object Result = FValues[AValue];
            if (Result == null)
            {
                FValues[AValue] = AValue;
                Result = AValue;
            }
            return Result;
        }

        public object GetAtomicValueFromEntry(DictionaryEntry AEntry)
        {
            return AEntry.Value;
        }

        public IEnumerator GetEnumerator()
        {
            return FValues.GetEnumerator();
        }
    }

    // The Graphics unit's resource pools (BitmapResourcePool, ActivePalettes, PendingPalettes): a
    // registry of shared resource data (001's ResourceRegistry: Lock/Unlock/EnterResource/Resources).
    internal class ResourceCollection : ResourceRegistry
    {
    }

    // The Graphics unit's pattern bitmaps (AllocPatternBitmap): 001's PatternBitmapCache.
    internal class PatternBitmapFactory : PatternBitmapCache
    {
    }

    // A palette made for one colour; DeletePaletteHandles frees the handles of system colours.
    public class TPaletteColoredData : TResData
    {
        public TColor Color;
        internal int PaletteHandle;

        protected internal override int GetHandle() { return PaletteHandle; }
        protected internal override void ClearHandle() { PaletteHandle = 0; }

        public override int GetHashCode() { return (int)Color; }

        public override bool Equals(object Value)
        {
            return Value is TPaletteColoredData && ((TPaletteColoredData)Value).Color == Color;
        }
    }

    public class ContextCache
    {
    }

    public struct PlaceableMetaHeader
    {
        public uint Key;
        public ushort Handle;
        public TRect Box;
        public ushort Inch;
        public uint Reserved;
        public ushort CheckSum;
    }

    public struct TWndClassInfo
    {
    }

    public struct TRegDataInfo
    {
        public TRegDataType RegData;
        public uint DataSize;
    }

    public struct TRegKeyInfo
    {
        public uint NumSubKeys;
        public uint MaxSubKeyLen;
        public uint NumValues;
        public uint MaxValueLen;
        public uint MaxDataLen;
        public _FILETIME FileTime;
    }

    public class TRegKeyHandle
    {
        public uint Handle;
        public bool LazyWrite;
    }

    // A registry key used like an ini file: FileName is the key, sections are its sub-keys.
    public class TRegIniFile : TRegistry
    {
        private string FFileName;

        public TRegIniFile(string FileName, uint AAccess) : base(AAccess)
        {
            FFileName = FileName;
            OpenKey(FileName, true);
        }

        public string FileName { get { return FFileName; } }

        public void Free() { CloseKey(); }

        // Opens the section's sub-key for a read of it, then goes back to the file's key.
        private bool OpenSection(string Section, bool CanCreate, out uint SavedKey)
        {
            SavedKey = CurrentKey;
            uint lKey = GetKey(Section);
            if (lKey == 0 && CanCreate && CreateKey(Section))
                lKey = GetKey(Section);
            if (lKey == 0)
                return false;
            SetCurrentKey(lKey);
            return true;
        }

        public void ReadSection(string Section, TStrings Strings)
        {
            uint lSaved;
            Strings.Clear();
            if (!OpenSection(Section, false, out lSaved))
                return;
            try { GetValueNames(Strings); } finally { SetCurrentKey(lSaved); }
        }

        public void ReadSections(TStrings Strings)
        {
            GetKeyNames(Strings);
        }

        public void ReadSectionValues(string Section, TStrings Strings)
        {
            TStringList lNames = new TStringList();
            ReadSection(Section, lNames);
            Strings.Clear();
            uint lSaved;
            if (!OpenSection(Section, false, out lSaved))
                return;
            try
            {
                for (int i = 0; i < lNames.Count; i++)
                    Strings.Add(lNames[i] + "=" + ReadString(lNames[i]));
            }
            finally { SetCurrentKey(lSaved); }
        }

        public void EraseSection(string Section)
        {
            DeleteKey(Section);
        }

        // Ident of the section's sub-key; Default when the section or the value is not there.
        public string ReadString(string Section, string Ident, string Default)
        {
            uint lSaved;
            if (!OpenSection(Section, false, out lSaved))
                return Default;
            try { return ValueExists(Ident) ? ReadString(Ident) : Default; }
            finally { SetCurrentKey(lSaved); }
        }

        public void WriteString(string Section, string Ident, string Value)
        {
            uint lSaved;
            if (!OpenSection(Section, true, out lSaved))
                return;
            try { WriteString(Ident, Value); }
            finally { SetCurrentKey(lSaved); }
        }

        public void DeleteKey(string Section, string Ident)
        {
            uint lSaved;
            if (!OpenSection(Section, false, out lSaved))
                return;
            try { DeleteValue(Ident); }
            finally { SetCurrentKey(lSaved); }
        }
    }

    // An ini file read into memory; UpdateFile writes it back.
    public class TMemIniFile : TCustomIniFile
    {
        private System.Collections.Generic.List<string> FSections = new System.Collections.Generic.List<string>();
        private System.Collections.Generic.Dictionary<string, TStringList> FValues =
            new System.Collections.Generic.Dictionary<string, TStringList>(StringComparer.OrdinalIgnoreCase);

        public TMemIniFile(string FileName) : base(FileName)
        {
            if (!System.IO.File.Exists(FileName))
                return;
            TStringList lSection = null;
            foreach (string lRaw in System.IO.File.ReadAllLines(FileName))
            {
                string lLine = lRaw.Trim();
                if (lLine.Length == 0 || lLine[0] == ';')
                    continue;
                if (lLine[0] == '[' && lLine[lLine.Length - 1] == ']')
                    lSection = GetSection(lLine.Substring(1, lLine.Length - 2), true);
                else if (lSection != null)
                    lSection.Add(lLine);
            }
        }

        private TStringList GetSection(string Section, bool Create)
        {
            TStringList lSection;
            if (!FValues.TryGetValue(Section, out lSection) && Create)
            {
                lSection = new TStringList();
                FValues[Section] = lSection;
                FSections.Add(Section);
            }
            return lSection;
        }

        public override string ReadString(string Section, string Ident, string Default)
        {
            TStringList lSection = GetSection(Section, false);
            if (lSection == null || lSection.IndexOfName(Ident) < 0)
                return Default;
            return lSection.GetValue(Ident);
        }

        public override void WriteString(string Section, string Ident, string Value)
        {
            TStringList lSection = GetSection(Section, true);
            int i = lSection.IndexOfName(Ident);
            if (i >= 0)
                lSection[i] = Ident + "=" + Value;
            else
                lSection.Add(Ident + "=" + Value);
        }

        public override void ReadSection(string Section, TStrings Strings)
        {
            Strings.Clear();
            TStringList lSection = GetSection(Section, false);
            if (lSection != null)
                for (int i = 0; i < lSection.Count; i++)
                    Strings.Add(lSection.GetName(i));
        }

        public override void ReadSections(TStrings Strings)
        {
            Strings.Clear();
            foreach (string lSection in FSections)
                Strings.Add(lSection);
        }

        public override void ReadSectionValues(string Section, TStrings Strings)
        {
            Strings.Clear();
            TStringList lSection = GetSection(Section, false);
            if (lSection != null)
                Strings.AddStrings(lSection);
        }

        public override void EraseSection(string Section)
        {
            FValues.Remove(Section);
            FSections.RemoveAll(s => string.Compare(s, Section, StringComparison.OrdinalIgnoreCase) == 0);
        }

        public override void DeleteKey(string Section, string Ident)
        {
            TStringList lSection = GetSection(Section, false);
            int i = lSection == null ? -1 : lSection.IndexOfName(Ident);
            if (i >= 0)
                lSection.Delete(i);
        }

        public override void UpdateFile()
        {
            System.Text.StringBuilder lText = new System.Text.StringBuilder();
            foreach (string lSection in FSections)
            {
                lText.Append('[').Append(lSection).Append("]\r\n");
                lText.Append(FValues[lSection].Text);
            }
            System.IO.File.WriteAllText(FFileName, lText.ToString());
        }
    }

    // An ini file whose writes go to disk at once.
    public class TIniFile : TMemIniFile
    {
        public TIniFile(string FileName) : base(FileName) { }

        public void Free() { }

        /// <summary>
        /// Only WriteString reaches the file at once in this stub; EraseSection and DeleteKey
        /// change memory only until UpdateFile runs, unlike the VCL's TIniFile, where each of them
        /// writes to the file directly.
        /// </summary>
        public override void WriteString(string Section, string Ident, string Value)
        {
            base.WriteString(Section, Ident, Value);
            UpdateFile();
        }
    }

    public class THashedStringList : TStringList
    {
    }

    public class TClassFinder
    {
        /// <summary>
        /// Both arguments are ignored and no classes are gathered in this stub, unlike the VCL's
        /// TClassFinder.
        /// </summary>
        public TClassFinder(ClassReference AClass, bool AIncludeActiveGroups) { }
    }

    /// <summary>
    /// Holds a collection and a start index, but this stub has no GetCurrent or MoveNext, unlike
    /// the VCL enumerator, so it cannot walk the collection.
    /// </summary>
    public class TCollectionEnumerator
    {
        private TCollection FCollection;
        private int FIndex = -1;

        public TCollectionEnumerator(TCollection ACollection) { FCollection = ACollection; }
    }
}

namespace Elrevia.Vcl.Units
{
    public struct TSysLocale
    {
        public int DefaultLCID;
        public bool FarEast;
    }

    public struct TLangRec
    {
    }

    public class TLanguages
    {
    }

    public struct CashFlowTotals
    {
        public double Neg;
        public double Pos;
        public double DNeg;
        public double DPos;
    }
}
