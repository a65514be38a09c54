/*
 * Decodes Base64 text by configuring the 4-to-3 decoder base with the MIME tables and '=' as the
 * padding character. InitComponent does the setup. The nested factory creates decoders with or
 * without an owner component and links to the 4-to-3 decoder factory.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Web;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;

namespace Torrerix.Intraweb
{
    using Elrevia.Vcl;
    using Torrerix.Intraweb.Units;

    [TUnitName("Torrerix.Intraweb.InCoderMIME")]
    public class TIdDecoderMIME : TIdDecoder4to3
    {
        protected internal override void InitComponent()
        {
            base.InitComponent();
            // Runs after base.InitComponent, so these values replace whatever the base set; only
            // the first 127 entries of the global decode table are copied.
            System.Array.Copy(Torrerix.Intraweb.Units.InCoderMIME.GBase64DecodeTable, FDecodeTable, 127);
            this.FCodingTable = Torrerix.Intraweb.Units.InCoderMIME.GBase64CodeTable;
            // '=' is the Base64 padding character that fills out a final incomplete 4-character
            // group.
            FFillChar = '=';
        }
        static TIdDecoderMIME()
        {
            // Forces InCoderMIME's static initialization before any instance reads
            // GBase64DecodeTable or GBase64CodeTable.
            RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.InCoderMIME).TypeHandle);
        }
        public TIdDecoderMIME()
        {
        }
        public TIdDecoderMIME(Component AOwner)
            :base(AOwner)
        {
        }
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class MimeDecoderFactory : TIdDecoder4to3.Decoder4to3Factory
        {
            public static TIdDecoderMIME.MimeDecoderFactory Instance;
            public MimeDecoderFactory()
            {
                FInstanceTypeHandle = typeof(TIdDecoderMIME).TypeHandle;
                FClassParent = TIdDecoder4to3.Decoder4to3Factory.Instance;
            }
            static MimeDecoderFactory()
            {
                Instance = new MimeDecoderFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TIdDecoderMIME).TypeHandle);
            }
            public override object CreateInstance()
            {
                object Result = new TIdDecoderMIME();

                return Result;
            }
            public override object CreateInstance(Component AOwner)
            {
                object Result = new TIdDecoderMIME(AOwner);

                return Result;
            }
        }
    }
}
