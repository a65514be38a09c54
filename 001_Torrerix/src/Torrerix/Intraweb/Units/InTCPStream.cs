/*
 * Runs the static constructors of the runtime, class, global, TCP connection, stream and I/O
 * handler units in that order, then calls InitializeUnit, which does nothing.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl.Units;
using System.Runtime.CompilerServices;

namespace Torrerix.Intraweb.Units
{
    public sealed class InTCPStream
    {
        private static class TcpStreamFields
        {
            private static TInTCPStream InTCPStream;
        }

        /// <summary>
        /// Triggered once, on first use of this class. Any dependency already initialized elsewhere
        /// is not run a second time.
        /// </summary>
        static InTCPStream()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(InGlobal).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(InTCPConnection).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(InStream).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(InIOHandler).TypeHandle);
            InTCPStream.InitializeUnit();
            return;
        }

        public static void InitializeUnit()
        {
            return;
        }
    }
}
