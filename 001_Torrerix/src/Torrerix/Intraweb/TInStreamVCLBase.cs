/*
 * Adapts a TStream to the random-access input stream: position, size and skipping map onto the
 * wrapped stream. ReadLn reads forward in chunks of up to 2048 bytes and uses FindEOL to locate a
 * CR, LF or CR LF terminator. It then seeks the wrapped stream back so it sits just past the
 * consumed line. Dispose frees the wrapped stream only when FreeStream is set, and Disposed_ makes
 * later calls do nothing.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;

namespace Torrerix.Intraweb
{
    using Elrevia.Vcl;
    using Torrerix.Intraweb.Units;

    [TUnitName("Torrerix.Intraweb.InStreamVCLBase")]
    public abstract class TInStreamVCLBase : TInStreamRandomAccess, IDisposable
    {
        protected internal bool FFreeStream;
        protected internal TStream FVCLStream;
        protected internal bool Disposed_;
        protected internal override int GetPosition()
        {
            int Result = (int)VCLStream.Position;

            return Result;
        }
        protected internal override int GetSize()
        {
            int Result = (int)VCLStream.Size;

            return Result;
        }
        protected internal override void SetPosition([In] int AValue)
        {
            VCLStream.Position = AValue;
        }
        public TInStreamVCLBase(TStream AStream, [DefaultParameterValue(false)] bool AFreeStream)
        {
            FVCLStream = AStream;
            FFreeStream = AFreeStream;
        }
        public virtual void Dispose()
        {
            // Guards against freeing the wrapped stream twice when Dispose is called again.
            if (!Disposed_)
            {
                if (FreeStream)
                {
                    TStream localTStream;
                    // FreeAndNil takes an object by reference, so the stream goes through a local
                    // object and the result is copied back, leaving FVCLStream null after it is
                    // freed.
                    object o = localTStream = FVCLStream;
                    Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref o);
                    this.FVCLStream = o as TStream;
                }
                Disposed_ = true;
            }
        }
        public override string ReadLn([DefaultParameterValue(-1)] int AMaxLineLength, [DefaultParameterValue(false)] bool AExceptionIfEOF)
        {
            const int VBufferSize = 2048;
            byte[] TmpBuffer = new byte[VBufferSize];
            int LPos, LSize, FoundAt, LActualLength, LResultLength;
            string Result;
            bool LEncodingFound;

            // A negative limit means no limit.
            if (AMaxLineLength < 0)
            {
                AMaxLineLength = Int32.MaxValue;
            }
            LEncodingFound = false;
            Result = "";
            LPos = (int)VCLStream.Position;
            LSize = (int)VCLStream.Size;
            // With nothing left to read, the empty string is returned; AExceptionIfEOF goes to
            // EInExceptionBase.IfTrue together with an end-of-stream message built from the class
            // name and position.
            if ((LSize - LPos) <= 0)
            {
                EInExceptionBase.IfTrue(EIdEndOfStream.EndOfStreamFactory.Instance, AExceptionIfEOF,
                    Elrevia.Vcl.Units.SysUtils.Format(
                        Elrevia.Delphi.Units.System.LoadResString(typeof(Torrerix.Intraweb.Units.InResourceStrings), string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("芗觇邿韇麯ꖫ걲뎊몬솯좪쾖횩\uDD94\uE48E\uEB57\uF26F撚rނຍᖆᲉ⎃⩱ㅰ㡛㽹䙴䵨呪孠扩椭灂着縯蕕豈錰驄ꄮꡌ꽇똷봰쐹", 1825800790))),
                        new object[] { TInStream.ClassName(Elrevia.Delphi.Units.System.ClassOf(this) as VCLStreamFactory), LPos }));
                return Result;
            }
            while ((LPos < LSize) && !LEncodingFound)
            {
                // Each pass reads the remaining byte count or 2048, whichever is smaller.
                LActualLength = Torrerix.Intraweb.Units.InGlobal.Min(LSize - LPos, VBufferSize);
                VCLStream.Read(ref TmpBuffer[0], LActualLength);
                // FindEOL shrinks LActualLength to the bytes consumed, including the terminator,
                // and returns the text length before it: for a chunk "ab\r\ncd", FoundAt is 2 and
                // LActualLength becomes 4.
                FoundAt = FindEOL(TmpBuffer, ref LActualLength, ref LEncodingFound);
                // LPos advances only by consumed bytes, not by all bytes read, so text after the
                // terminator stays unread once the position is restored below.
                LPos = LPos + LActualLength;
                LResultLength = Result != null ? Result.Length : 0;
                // Caps the line: with a limit of 5, 3 characters already taken and FoundAt 4,
                // FoundAt becomes 2, the loop stops, and LPos falls back to the chunk start plus
                // those 2 bytes.
                if ((LResultLength + FoundAt) > AMaxLineLength)
                {
                    FoundAt = AMaxLineLength - LResultLength;
                    LEncodingFound = true;
                    LPos = LPos - LActualLength + FoundAt;
                }
                // Copy is 1-based and takes FoundAt characters from the ANSI text of the whole
                // buffer, so bytes left over from an earlier, longer chunk are never included.
                Result = Result + Elrevia.Delphi.Units.System.Copy(Torrerix.Intraweb.Units.InGlobal.BytesToString(TmpBuffer, TIdEncoding.enANSI), 1, FoundAt);
            }
            // Read moved the stream past the whole chunk; this puts it right after the consumed
            // terminator, or after the capped text.
            VCLStream.Position = LPos;
            return Result;
        }
        public override void Skip(int ASize)
        {
            // A zero skip does no seek; a negative size moves backward from the current position.
            if (ASize != 0)
                VCLStream.Seek(ASize, TSeekOrigin.soCurrent);
        }
        [Browsable(false)]
        public bool FreeStream
        {
            get
            {
                bool Result = FFreeStream;

                return Result;
            }
            set
            {
                FFreeStream = value;
            }
        }
        [Browsable(false)]
        public TStream VCLStream
        {
            get
            {
                TStream Result = FVCLStream;

                return Result;
            }
        }
        /// <summary>
        /// Scans the first ABytesToRead bytes for LF (10) or CR (13) and returns the index of the
        /// first one found. If neither appears, it returns ABytesToRead and leaves both references
        /// unchanged. A CR followed by LF in the same chunk consumes two bytes; a CR that is the
        /// last byte of the chunk consumes one.
        /// </summary>
        private static int FindEOL([In] byte[] ABuffer, ref int ABytesToRead, ref bool AEncodingFound)
        {
            int i;
            int Result;

            Result = ABytesToRead;
            i = 0;
            while (i < ABytesToRead)
            {
                if (ABuffer[i] == 10)
                {
                    Result = i;
                    AEncodingFound = true;
                    ABytesToRead = i + 1;
                    break;
                }
                else
                if (ABuffer[i] == 13)
                {
                    Result = i;
                    AEncodingFound = true;
                    if (((i + 1) < ABytesToRead)
                     && (ABuffer[i + 1] == 10))
                    {
                        ABytesToRead = i + 2;
                    }
                    else
                    {
                        ABytesToRead = i + 1;
                    }
                    break;
                }
                i = i + 1;
            }
            return Result;
        }
        static TInStreamVCLBase()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.InStreamVCLBase).TypeHandle);
        }
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class VCLStreamFactory : TInStreamRandomAccess.RandomAccessStreamFactory
        {
            public static TInStreamVCLBase.VCLStreamFactory Instance154;
            public VCLStreamFactory()
            {
                FInstanceTypeHandle = typeof(TInStreamVCLBase).TypeHandle;
                // Links this factory to the random-access stream factory as its parent.
                FClassParent = TInStreamRandomAccess.RandomAccessStreamFactory.Instance;
            }
            static VCLStreamFactory()
            {
                Instance154 = new VCLStreamFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TInStreamVCLBase).TypeHandle);
            }
            public virtual object CreateInstance(TStream AStream, [DefaultParameterValue(false)] bool AFreeStream)
            {
                object Result = Activator.CreateInstance(typeof(TInStreamVCLBase), AStream, AFreeStream);

                return Result;
            }
        }
    }
}
