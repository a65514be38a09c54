/*
 * Adapts a VCL TStream to the TInStreamVCLBase contract, passing reads and writes straight to
 * VCLStream and turning strings into ANSI bytes. A nested factory, chained to the base factory's
 * Instance154, builds instances through CreateInstance. ReadBytes grows the caller's array when it
 * is too small before reading into it. ReadString expects a count read by ReadInteger followed by
 * that many bytes, while Write(string) writes only the bytes with no count in front.
 */
namespace Torrerix.Intraweb
{
    using System;
    using Elrevia.Delphi;
    using System.Runtime.InteropServices;
    using Torrerix.Intraweb.Units;

    #region TInStreamVCLDotNET

    [TUnitName("Torrerix.Intraweb.InStreamVCLDotNET")]
    public class TInStreamVCLDotNET : TInStreamVCLBase
    {
        #region Public methods

        /// <summary>"Constructor".</summary>
        public TInStreamVCLDotNET(Elrevia.Vcl.TStream AStream, [DefaultParameterValue(false)] bool AFreeStream)
            : base(AStream, AFreeStream)
        {
        }

        #endregion

        #region InStreamVCLDotNETFactory

        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class InStreamVCLDotNETFactory : TInStreamVCLBase.VCLStreamFactory
        {
            public static TInStreamVCLDotNET.InStreamVCLDotNETFactory DotNETInstance;

            public InStreamVCLDotNETFactory()
            {
                FInstanceTypeHandle = typeof(TInStreamVCLDotNET).TypeHandle;
                // Sets the parent link so the factories form a chain from VCLInstance to
                // DotNETInstance to Instance154.
                FClassParent = TInStreamVCLBase.VCLStreamFactory.Instance154;
            }

            static InStreamVCLDotNETFactory()
            {
                DotNETInstance = new TInStreamVCLDotNET.InStreamVCLDotNETFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.TInStreamVCLDotNET).TypeHandle);
            }

            public override object CreateInstance(Elrevia.Vcl.TStream AStream, [DefaultParameterValue(false)] bool AFreeStream)
            {
                object result;
                result = new Torrerix.Intraweb.TInStreamVCLDotNET(AStream, AFreeStream);
                return result;
            }
        }

        #endregion

        #region Public methods

        /// <summary>Returns number of bytes read</summary>
        /// <param name="VBytes">Array of bytes</param>
        /// <param name="ACount">Count</param>
        /// <param name="AOffset">Offset</param>
        /// <param name="AExceptionOnCountDiffer">Throw exception if not all bytes are read</param>
        public override int ReadBytes(ref byte[] VBytes, [DefaultParameterValue(-1)]int ACount, [DefaultParameterValue(0)]int AOffset, [DefaultParameterValue(true)]bool AExceptionOnCountDiffer)
        {
            int result;
            int c;

            // A count of -1 means read the rest of the stream. For example, Size 100 and Position
            // 40 give ACount 60. The checked cast throws OverflowException if the remainder
            // exceeds int.MaxValue.
            if (ACount == -1)
            {
                ACount = (int)checked(VCLStream.Size - VCLStream.Position);
            }

            // A null array counts as length 0, and the checked sum throws on overflow. For
            // example, a 10-byte array with offset 4 and count 60 needs 64 bytes, so it is
            // replaced.
            if ((VBytes == null ? 0 : VBytes.Length) < checked(AOffset + ACount))
            {
                int l;
                if(AOffset + ACount < 0)
                {
                    l = 0;
                }
                else
                {
                    l = AOffset + ACount;
                }

                // The new array reaches the caller through ref, and the old contents are copied to
                // its start. In the example above, the 10 old bytes become the first 10 of the 64.
                var old = VBytes;
                VBytes = new byte[l];

                if(old != null && AOffset + ACount > 0)
                {
                    int c2 = old.Length;
                    if(c2 > AOffset + ACount)
                    {
                        c2 = AOffset + ACount;
                    }

                    if(c2 > 0)
                    {
                        Array.Copy(old, VBytes, c2);
                    }
                }
            }

            // Read may return fewer than ACount bytes near the end of the stream.
            c = VCLStream.Read(ref VBytes, AOffset, ACount);

            // When AExceptionOnCountDiffer is true, which is the default, a short read raises an
            // exception built by Instance190 with a resource message. Otherwise the short count is
            // returned as is.
            EInException.IfTrue(EInException.ExceptionFactory.Instance190, AExceptionOnCountDiffer && (c != ACount), Elrevia.Delphi.Units.System.LoadResStringFor(typeof(Torrerix.Intraweb.Units.InResourceStrings), string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("\uF480ﮰʨর႘បṛ╳ⲕ㎘㪓䅿䢒佽噷嵀摘歺牛祫聶蝯蹲镬鱚ꍙꩄ녢록뽑왓쵉푒\uDB16\uE22B\uE929\uF026\uF744︿ԯనጱᨏℭ⠯\u2EFD㘣㴡䐤䬓刑壨怜朔渂甍", 1673131071))));
            result = c;
            return result;
        }

        public override string ReadString()
        {
            string result;

            // A count of zero or less yields an empty string without reading any further.
            int c = ReadInteger();

            if (c > 0)
            {
                byte[] b = new byte[c];
                // ReadBuffer fills exactly c bytes.
                VCLStream.ReadBuffer(b, c);

                result = InGlobal.BytesToString(b, TIdEncoding.enANSI);
            }
            else
            {
                result = "";
            }

            return result;
        }

        public override void Write(string AValue)
        {
            Write(InGlobal.ToBytes(AValue, TIdEncoding.enANSI), -1);
        }

        public override void Write([In]byte[] ABytes, [DefaultParameterValue(-1)]int ACount)
        {
            if(ACount == -1)
            {
                // A count of -1 means the whole array, and a null array gives a count of 0.
                ACount = ABytes?.Length ?? 0;                              
            }

            VCLStream.WriteBuffer(ABytes, ACount);
        }

        #endregion
    }

    #endregion
}
