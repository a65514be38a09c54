/*
 * Keeps a global registry of SSL implementations. Initialize creates it, RegisterSSL adds an entry
 * that describes a product together with its client and server I/O handler classes, and
 * Finalization frees the registry and leaves the field null. Initialize must run before any
 * RegisterSSL call, because RegisterSSL uses the registry without a null check.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl.Units;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Torrerix.Intraweb.Units
{
    public sealed class InSSL
    {
        private static class SslFields
        {
            private static TInSSLIOHandlerSocketBase SocketHandler;

            private static TInServerIOHandlerSSLBase ServerHandler;

            private static TInSSLRegEntry RegEntry;

            private static TInSSLRegistry SSLRegistry;
        }

        /// <summary>
        /// Null before Initialize and again after Finalization.
        /// </summary>
        public static TInSSLRegistry GSSLRegistry;

        public static void RegisterSSL([In] string AProduct, [In] string AVendor, [In] string ACopyright, [In] string ADescription, [In] string AURL, [In] [TAliasType(typeof(TInSSLIOHandlerSocketBase.ClientClassType))] TInSSLIOHandlerSocketBase.ClientClassType AClientClass, [In] [TAliasType(typeof(TInServerIOHandlerSSLBase.ServerClassType))] TInServerIOHandlerSSLBase.ServerClassType AServerClass)
        {
            // Add creates the entry, and each descriptive field and handler class is then set on
            // it. No check is made for a product that is already registered.
            TInSSLRegEntry regEntry = InSSL.GSSLRegistry.Add();
            regEntry.ProductName = AProduct;
            regEntry.Vendor = AVendor;
            regEntry.Copyright = ACopyright;
            regEntry.Description = ADescription;
            regEntry.URL = AURL;
            regEntry.ClientClass = AClientClass;
            regEntry.ServerClass = AServerClass;
            return;
        }

        public static void Finalization()
        {
            object typeObject;
            try
            {
                // FreeAndNil needs a ref object, so the registry goes through a local and the nil
                // result is assigned back.
                typeObject = InSSL.GSSLRegistry;
                SysUtils.FreeAndNil(ref typeObject);
                InSSL.GSSLRegistry = (typeObject as TInSSLRegistry);
            }
            finally
            {
            }
            return;
        }

        public static void Initialize()
        {
            InSSL.GSSLRegistry = new TInSSLRegistry();
            return;
        }
    }
}
