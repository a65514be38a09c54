namespace Elrevia.Vcl
{
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;

    /// <summary>
    /// A main-thread request. Signal is null for queued calls and set when the caller waits. A
    /// class, so the list and the waiting caller share one item and an exception stored in its
    /// SyncRec on the main thread reaches the caller.
    /// </summary>
    [StructLayout(LayoutKind.Auto)]
    internal class SyncRequest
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
