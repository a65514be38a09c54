/*
 * Makes sure the static constructors of the runtime, class library, authentication, global,
 * protocol, header list and SysUtils units have run before this unit's own Initialize, which does
 * nothing. The nested class only holds private fields of the header info types.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl.Units;
using System.Runtime.CompilerServices;

namespace Torrerix.Intraweb.Units
{
    public sealed class InHTTPHeaderInfo
    {
        private static class HeaderInfoFields
        {
            private static TIdEntityHeaderInfo GIdEntityHeaderInfo;

            private static TIdProxyConnectionInfo GIdProxyConnectionInfo;

            private static TIdRequestHeaderInfo GIdRequestHeaderInfo;

            private static TIdResponseHeaderInfo GIdResponseHeaderInfo;
        }

        /// <summary>
        /// Runs once on first use of this class. A dependency whose initializer has already run is
        /// not run again.
        /// </summary>
        static InHTTPHeaderInfo()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(InAuthentication).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(InGlobal).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(InGlobalProtocols).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(InHeaderList).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
            // Called only after every listed dependency has been initialized.
            InHTTPHeaderInfo.Initialize();
            return;
        }

        public static void Initialize()
        {
            return;
        }
    }
}
