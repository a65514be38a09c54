// Stand-in for the Delphi for .NET VCL Classes/SysUtils/SyncObjs/IniFiles units: exceptions, the critical
// section, the CLR stream wrapper and memory streams, the ini-file base, and ExceptionHelper, as 001's
// callers and subclasses use them (constructors, overridden metaclass members, Enter/Leave, ...).
using System;
using System.ComponentModel;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    public class EAbort : Exception
    {
        public EAbort() { }
        public EAbort(string message) : base(message) { }
    }

    public class EOSError : Exception
    {
        public uint ErrorCode;
        public EOSError() { }
        public EOSError(string message) : base(message) { }

        public static Exception CreateFmt(ClassReference AClass, string Msg, object[] Args)
        {
            return ExceptionHelper.CreateFmt(AClass, Msg, Args);
        }

        [CLSCompliant(false)]
        public class fb : ClassReference
        {
            public static fb coq = new fb();
            public fb() { FInstanceTypeHandle = typeof(EOSError).TypeHandle; }
        }
    }

    public class EExternal : Exception
    {
        public EExternal() { }
        public EExternal(string message) : base(message) { }
    }

    public class EExternalException : EExternal
    {
        public EExternalException() { }
        public EExternalException(string message) : base(message) { }
    }

    public class ERegistryException : Exception
    {
        public ERegistryException() { }
        public ERegistryException(string message) : base(message) { }

        public static Exception CreateFmt(ClassReference AClass, string Msg, object[] Args)
        {
            return ExceptionHelper.CreateFmt(AClass, Msg, Args);
        }

        [CLSCompliant(false)]
        public class pj : ClassReference
        {
            public static pj cyl = new pj();
            public pj() { FInstanceTypeHandle = typeof(ERegistryException).TypeHandle; }
        }
    }

    public class EIniFileException : Exception
    {
        public EIniFileException() { }
        public EIniFileException(string message) : base(message) { }
    }

    public class EFilerError : EStreamError
    {
        public EFilerError() { }
        public EFilerError(string message) : base(message) { }
        public EFilerError(string message, Exception innerException) : base(message, innerException) { }

        [CLSCompliant(false)]
        public class fj : ClassReference
        {
            public static fj coy = new fj();
            public fj() { FInstanceTypeHandle = typeof(EFilerError).TypeHandle; }
            public virtual object CreateInstance() { return Activator.CreateInstance(InstanceType()); }
            public virtual object CreateInstance(string message) { return Activator.CreateInstance(InstanceType(), new object[] { message }); }
            public virtual object CreateInstance(string message, Exception innerException) { return Activator.CreateInstance(InstanceType(), new object[] { message, innerException }); }
        }
    }

    // Exception constructors of the Delphi Exception class, called with the exception's class reference.
    public class ExceptionHelper : TClassHelperBase
    {
        public static Exception CreateFmt(ClassReference Self, string Msg, object[] Args)
        {
            return (Exception)Activator.CreateInstance(Self.InstanceType(), new object[] { Elrevia.Vcl.Units.SysUtils.Format(Msg, Args) });
        }

        public static Exception CreateHelp(ClassReference Self, string Msg, int AHelpContext)
        {
            // AHelpContext is ignored in this stub; Delphi's Exception.CreateHelp also stores it
            // in the exception's HelpContext.
            return (Exception)Activator.CreateInstance(Self.InstanceType(), new object[] { Msg });
        }

        public static Exception CreateFmtHelp(ClassReference Self, string Msg, object[] Args, int AHelpContext)
        {
            // As in CreateHelp, AHelpContext is dropped here, whereas Delphi's CreateFmtHelp keeps
            // it as HelpContext.
            return CreateFmt(Self, Msg, Args);
        }

        public static int HResult(Exception Self)
        {
            return Self.HResult;
        }
    }

    public class TSynchroObject : MarshalByRefObject
    {
        public virtual void Acquire() { }
        public virtual void Release() { }

        [CLSCompliant(false)]
        public class SynchroObjectFactory : ClassReference
        {
            public static SynchroObjectFactory Instance = new SynchroObjectFactory();
            public SynchroObjectFactory() { FInstanceTypeHandle = typeof(TSynchroObject).TypeHandle; }
            public virtual object NewInstance() { return Activator.CreateInstance(InstanceType()); }
        }
    }

    public class TCriticalSection : TSynchroObject
    {
        private readonly object FSection = new object();

        public TCriticalSection() { }

        public override void Acquire() { System.Threading.Monitor.Enter(FSection); }
        public override void Release() { System.Threading.Monitor.Exit(FSection); }
        public void Enter() { Acquire(); }
        public void Free() { }
        public void Leave() { Release(); }

        [CLSCompliant(false)]
        public class it : SynchroObjectFactory
        {
            public static it csc = new it();
            public it() { FInstanceTypeHandle = typeof(TCriticalSection).TypeHandle; }
        }
    }

    // A TStream over a System.IO.Stream (base of 001's TFileStream).
    public class TCLRStreamWrapper : TStream, IDisposable
    {
        protected internal System.IO.Stream FHandle;
        protected bool Disposed_;

        public virtual void Dispose()
        {
            if (!Disposed_ && FHandle != null)
                FHandle.Dispose();
            Disposed_ = true;
        }

        public TCLRStreamWrapper(System.IO.Stream AHandle) { FHandle = AHandle; }

        public System.IO.Stream Handle { get { return FHandle; } }

        protected internal override void SetSize(long NewSize) { FHandle.SetLength(NewSize); }

        public override int Read(ref byte[] Buffer, int Offset, int Count) { return FHandle.Read(Buffer, Offset, Count); }

        public override int Write(byte[] Buffer, int Offset, int Count)
        {
            FHandle.Write(Buffer, Offset, Count);
            return Count;
        }

        public override long Seek(long Offset, TSeekOrigin Origin)
        {
            return FHandle.Seek(Offset, (System.IO.SeekOrigin)(int)Origin);
        }

        [CLSCompliant(false)]
        public class fu : ClassReference
        {
            public static fu cpj = new fu();
            public fu() { FInstanceTypeHandle = typeof(TCLRStreamWrapper).TypeHandle; }
            public virtual object CreateInstance(string FileName, ushort Mode) { return Activator.CreateInstance(InstanceType(), new object[] { FileName, Mode }); }
            public virtual object CreateInstance(string FileName, ushort Mode, uint Rights) { return Activator.CreateInstance(InstanceType(), new object[] { FileName, Mode, Rights }); }
            public virtual object CreateInstance(System.IO.Stream AHandle) { return Activator.CreateInstance(InstanceType(), new object[] { AHandle }); }
        }
    }

    // A TStream over a byte array in memory.
    public class TCustomMemoryStream : TStream
    {
        protected internal byte[] FMemory = new byte[0];
        protected internal long FSize;
        protected internal long FPosition;

        public TCustomMemoryStream() { }

        protected internal void SetPointer(byte[] Ptr, long Size)
        {
            FMemory = Ptr;
            FSize = Size;
        }

        public byte[] Memory { get { return FMemory; } }

        // FSize and FPosition under the names TResourceStream reads and writes them by
        internal long bht { get { return FSize; } set { FSize = value; } }
        internal long b7c71b60627b80a4 { get { return FPosition; } set { FPosition = value; } }

        protected internal override void SetSize(long NewSize)
        {
            throw new NotSupportedException();
        }

        public override int Read(ref byte[] Buffer, int Offset, int Count)
        {
            long lCount = Math.Max(0, Math.Min(Count, FSize - FPosition));
            Array.Copy(FMemory, FPosition, Buffer, Offset, lCount);
            FPosition += lCount;
            return (int)lCount;
        }

        public override int Write(byte[] Buffer, int Offset, int Count)
        {
            throw new NotSupportedException();
        }

        public override long Seek(long Offset, TSeekOrigin Origin)
        {
            switch ((int)Origin)
            {
                case 1: FPosition += Offset; break;
                case 2: FPosition = FSize + Offset; break;
                default: FPosition = Offset; break;
            }
            return FPosition;
        }

        [CLSCompliant(false)]
        public class hh : ClassReference
        {
            public static hh cqw = new hh();
            public hh() { FInstanceTypeHandle = typeof(TCustomMemoryStream).TypeHandle; }
            public virtual object CreateEmpty() { return Activator.CreateInstance(InstanceType()); }
        }
    }

    public class TMemoryStream : TCustomMemoryStream
    {
        public TMemoryStream() { }

        protected internal override void SetSize(long NewSize)
        {
            if (NewSize > FMemory.Length)
                Array.Resize(ref FMemory, (int)NewSize);
            FSize = NewSize;
            if (FPosition > NewSize) FPosition = NewSize;
        }

        public override int Write(byte[] Buffer, int Offset, int Count)
        {
            long lEnd = FPosition + Count;
            if (lEnd > FSize) SetSize(lEnd);
            Array.Copy(Buffer, Offset, FMemory, FPosition, Count);
            FPosition = lEnd;
            return Count;
        }

        public void LoadFromStream(TStream Stream)
        {
            // Delphi's TMemoryStream.LoadFromStream first sets the source stream's Position to 0
            // and copies its whole Size. This stub reads only from the source's current position
            // to its end, so a source that has already been read from loads only its remaining
            // bytes.
            Clear();
            byte[] lBuffer = new byte[4096];
            int lRead;
            while ((lRead = Stream.Read(ref lBuffer, 0, lBuffer.Length)) > 0)
                Write(lBuffer, 0, lRead);
            FPosition = 0;
        }

        public void Clear()
        {
            FMemory = new byte[0];
            FSize = 0;
            FPosition = 0;
        }

        [CLSCompliant(false)]
        public class MemoryStreamFactory : hh
        {
            public static MemoryStreamFactory Instance = new MemoryStreamFactory();
            public MemoryStreamFactory() { FInstanceTypeHandle = typeof(TMemoryStream).TypeHandle; }
            public virtual object CreateInstance() { return Activator.CreateInstance(InstanceType()); }
        }
    }

    public abstract class TCustomIniFile : MarshalByRefObject
    {
        protected string FFileName;

        public TCustomIniFile(string FileName) { FFileName = FileName; }

        public string FileName { get { return FFileName; } }

        public abstract string ReadString(string Section, string Ident, string Default);
        public abstract void WriteString(string Section, string Ident, string Value);
        public abstract void ReadSection(string Section, TStrings Strings);
        public abstract void ReadSections(TStrings Strings);
        public abstract void ReadSectionValues(string Section, TStrings Strings);
        public abstract void EraseSection(string Section);
        public abstract void DeleteKey(string Section, string Ident);
        public abstract void UpdateFile();

        public virtual void ReadSections(string Section, TStrings Strings)
        {
            ReadSections(Strings);
        }

        public virtual int ReadInteger(string Section, string Ident, int Default)
        {
            int lValue;
            // Delphi's ReadInteger goes through StrToIntDef and also accepts hex text such as
            // "$1F" or "0x1F". int.TryParse accepts only decimal here, so such values give
            // Default.
            return int.TryParse(ReadString(Section, Ident, ""), out lValue) ? lValue : Default;
        }

        public virtual void WriteInteger(string Section, string Ident, int Value)
        {
            WriteString(Section, Ident, Value.ToString());
        }

        public virtual double ReadFloat(string Section, string Name, double Default)
        {
            double lValue;
            return double.TryParse(ReadString(Section, Name, ""), out lValue) ? lValue : Default;
        }

        public virtual void WriteFloat(string Section, string Name, double Value)
        {
            WriteString(Section, Name, Value.ToString());
        }

        // Dates are kept as their OLE date number.
        public virtual TDateTime ReadDateTime(string Section, string Name, TDateTime Default)
        {
            double lValue;
            // Delphi's TCustomIniFile writes dates as DateTimeToStr text and reads them with
            // StrToDateTime (StrToDate and StrToTime for ReadDate and ReadTime). This stub stores
            // and parses the OLE date number instead, so a date written by Delphi as formatted
            // text comes back as Default here.
            return double.TryParse(ReadString(Section, Name, ""), out lValue) ? TDateTime.FromOADate(lValue) : Default;
        }

        public virtual void WriteDateTime(string Section, string Name, TDateTime Value)
        {
            WriteFloat(Section, Name, Value.ToOADate());
        }

        public virtual TDateTime ReadDate(string Section, string Name, TDateTime Default) { return ReadDateTime(Section, Name, Default); }
        public virtual TDateTime ReadTime(string Section, string Name, TDateTime Default) { return ReadDateTime(Section, Name, Default); }
        public virtual void WriteDate(string Section, string Name, TDateTime Value) { WriteDateTime(Section, Name, Value); }
        public virtual void WriteTime(string Section, string Name, TDateTime Value) { WriteDateTime(Section, Name, Value); }

        // Binary values are kept as hex text.
        public virtual int ReadBinaryStream(string Section, string Name, TStream Value)
        {
            string lText = ReadString(Section, Name, "");
            byte[] lBytes = new byte[lText.Length / 2];
            for (int i = 0; i < lBytes.Length; i++)
                lBytes[i] = Convert.ToByte(lText.Substring(i * 2, 2), 16);
            Value.Write(lBytes, 0, lBytes.Length);
            return lBytes.Length;
        }

        public virtual void WriteBinaryStream(string Section, string Name, TStream Value)
        {
            System.Text.StringBuilder lText = new System.Text.StringBuilder();
            byte[] lBuffer = new byte[1];
            while (Value.Read(ref lBuffer, 0, 1) == 1)
                lText.Append(lBuffer[0].ToString("X2"));
            WriteString(Section, Name, lText.ToString());
        }

        [CLSCompliant(false)]
        public class CustomIniFileFactory : ClassReference
        {
            public static CustomIniFileFactory dpk = new CustomIniFileFactory();
            public CustomIniFileFactory() { FInstanceTypeHandle = typeof(TCustomIniFile).TypeHandle; }
            public virtual object CreateInstance(string FileName) { return Activator.CreateInstance(InstanceType(), new object[] { FileName }); }
            public virtual object CreateInstance(string FileName, uint AAccess) { return Activator.CreateInstance(InstanceType(), new object[] { FileName, AAccess }); }
        }
    }

    public delegate void TAncestorNotFoundEvent(TReader Reader, string ComponentName, ClassReference ComponentClass, ref Component Component);

    public delegate void TCreateComponentEvent(TReader Reader, ClassReference ComponentClass, ref Component Component);
}
