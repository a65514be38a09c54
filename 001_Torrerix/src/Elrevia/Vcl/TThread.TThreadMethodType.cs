namespace Elrevia.Vcl
{
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;

    /// <summary>
    /// A main-thread request. Signal is null for queued calls and set when the caller waits.
    /// </summary>
    [StructLayout(LayoutKind.Auto)]
    internal struct SyncRequest
    {
        public TSynchronizeRecord SyncRec;

        public bool Queued;

        public System.Threading.ManualResetEvent Signal;

        static SyncRequest()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
        }
    }
}
