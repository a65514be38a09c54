/*
 * Exposes a VCL TStream through a stream class whose constructor passes the stream and the
 * AFreeStream flag straight to TInStreamVCLDotNET. The nested factory records this class's type
 * handle and links to DotNETInstance as its parent, so callers can build instances through
 * CreateInstance rather than the constructor.
 */
namespace Torrerix.Intraweb
{
    using System;
    using Elrevia.Delphi;
    using System.Runtime.InteropServices;

    #region TInStreamVCL

    [TUnitName("Torrerix.Intraweb.InStreamVCL")]
    public class TInStreamVCL : TInStreamVCLDotNET
    {
        #region Constructors and destructors

        public TInStreamVCL(Elrevia.Vcl.TStream AStream, [DefaultParameterValue(false)] bool AFreeStream)
            : base(AStream, AFreeStream)
        {
        }

        #endregion

        #region InStreamVCLFactory

        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class InStreamVCLFactory : TInStreamVCLDotNET.InStreamVCLDotNETFactory
        {
            public static TInStreamVCL.InStreamVCLFactory VCLInstance;

            public InStreamVCLFactory()
            {
                FInstanceTypeHandle = typeof(TInStreamVCL).TypeHandle;
                FClassParent = TInStreamVCLDotNET.InStreamVCLDotNETFactory.DotNETInstance;
            }

            /// <summary>
            /// Creates the shared VCLInstance once, when the factory type is first used, then
            /// forces TInStreamVCL's own class constructor to run so both are ready together.
            /// </summary>
            static InStreamVCLFactory()
            {
                VCLInstance = new TInStreamVCL.InStreamVCLFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TInStreamVCL).TypeHandle);
            }

            public override object CreateInstance(Elrevia.Vcl.TStream AStream, [DefaultParameterValue(false)] bool AFreeStream)
            {
                object result;
                result = new Torrerix.Intraweb.TInStreamVCL(AStream, AFreeStream);
                return result;
            }
        }

        #endregion
    }

    #endregion
}
