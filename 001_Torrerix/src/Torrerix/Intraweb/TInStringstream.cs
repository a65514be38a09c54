/*
 * A string stream whose constructor first runs the base one with an empty string, which sets
 * AnsiEncoding and writes nothing. It then writes the source text and rewinds to 0. Its factory
 * overrides the one-string CreateInstance to build this type.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;

namespace Torrerix.Intraweb
{
    using Elrevia.Vcl;
    using Torrerix.Intraweb.Units;

    [TUnitName("Torrerix.Intraweb.InGlobal")]
    public class TInStringstream : TStringStream
    {
        public TInStringstream([In] string ASrc)
            : base("")
        {
            // Encodes with the AnsiEncoding set by the base constructor, since the two-argument
            // form is not used here.
            WriteString(ASrc);
            // Rewinds after the write so reading starts at the first byte.
            Position = 0L;
        }
        static TInStringstream()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.InGlobal).TypeHandle);
        }
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class InStringstreamFactory : TStringStream.StringStreamFactory
        {
            public static TInStringstream.InStringstreamFactory Instance155;
            public InStringstreamFactory()
            {
                FInstanceTypeHandle = typeof(TInStringstream).TypeHandle;
                // Links this factory to the TStringStream factory, so the class parent chain runs
                // through StringStreamFactory to the memory stream factory.
                FClassParent = TStringStream.StringStreamFactory.Instance;
            }
            static InStringstreamFactory()
            {
                Instance155 = new InStringstreamFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TInStringstream).TypeHandle);
            }
            public override object CreateInstance([In] string ASrc)
            {
                object Result = new TInStringstream(ASrc);

                return Result;
            }
        }
    }
}
