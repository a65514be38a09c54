/*
 * Holds text in a memory stream as bytes in a chosen encoding. The constructors set TextEncoding,
 * falling back to AnsiEncoding, then write the string through WriteString and rewind. DataString
 * decodes the buffered bytes with that same encoding, so text written and read back match only
 * while TextEncoding is unchanged. The nested factory links this type to the memory stream factory
 * and creates instances with or without initial text.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;

namespace Elrevia.Vcl
{
    using System.ComponentModel;
    using Elrevia.Delphi.Units;
    using Elrevia.Vcl.Units;
	using Elrevia.Delphi;

    [TUnitName("Elrevia.Vcl.Classes")]
    public class TStringStream : TMemoryStream
    {
        #region fields
        /// <summary>
        /// Used both to encode in WriteString and to decode in GetString; every constructor assigns
        /// it before any write, so it is never read unset.
        /// </summary>
        internal Encoding TextEncoding;
        #endregion

        #region protected methods
        protected internal string GetString()
        {
            // Decodes only the first Size bytes, since the buffer may be larger than the data
            // written; a stream that never allocated memory yields the empty string.
            return this.FMemory != null ? this.TextEncoding.GetString(this.FMemory, 0, (int)Size) : "";
        }

        #endregion

        #region public methods

        public TStringStream([In] string AString)
            :this(AString, Elrevia.Delphi.Units.System.AnsiEncoding)
        {
        }

        public TStringStream([In] string AString, Encoding AEncoding)
        {
            // A null encoding falls back to AnsiEncoding, matching the one-argument constructor.
            TextEncoding = AEncoding != null ? AEncoding : Elrevia.Delphi.Units.System.AnsiEncoding;
            WriteString(AString);
            // The write leaves Position at the end of the text, so rewinding lets the first read
            // start at byte 0.
            Position = 0;
        }

        public TStringStream()
        {
            TextEncoding = Elrevia.Delphi.Units.System.AnsiEncoding;
        }

        public void WriteString([In] string AString)
        {
            byte[] TmpBytes = TextEncoding.GetBytes(AString);

            // Writes at the current position; an empty string gives a zero-length array and writes
            // nothing.
            Write(TmpBytes, TmpBytes != null ? TmpBytes.Length : 0);
        }
        #endregion

        #region properties
        [Browsable(false)]
        public string DataString
        {
            get
            {
                string Result = GetString();
                return Result;
            }
        }
        #endregion

        #region Type System Info
        static TStringStream()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
        }
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class StringStreamFactory : TMemoryStream.MemoryStreamFactory
        {
            public static TStringStream.StringStreamFactory Instance;
            public StringStreamFactory()
            {
                FInstanceTypeHandle = typeof(TStringStream).TypeHandle;
                FClassParent = TMemoryStream.MemoryStreamFactory.Instance;
            }
            static StringStreamFactory()
            {
                // Instance is assigned before TStringStream's static initialization is forced, so
                // the factory exists whenever the class is first used through it.
                Instance = new StringStreamFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TStringStream).TypeHandle);
            }
            public virtual object CreateInstance([In] string AString)
            {
                object Result = new TStringStream(AString);

                return Result;
            }
            public virtual object CreateInstance([In] string AString, Encoding AEncoding)
            {
                object Result = new TStringStream(AString, AEncoding);

                return Result;
            }
            public override object CreateInstance()
            {
                object Result = new TStringStream();

                return Result;
            }
        }
        #endregion
    }
}
