// Stand-in for small Delphi for .NET VCL units that 001 names: Messages (a unit class whose class
// constructor 001 runs), WinUtils (BytesToStructure: a record read from the bytes of a Win32 structure)
// and the Contnrs unit's TCustomBucketList (items with their data, as AddItem fills it).
using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl.Units
{
    public sealed class Messages
    {
    }

    public sealed class WinUtils
    {
        public static object BytesToStructure(byte[] Bytes, Type AType)
        {
            GCHandle lHandle = GCHandle.Alloc(Bytes, GCHandleType.Pinned);
            try
            {
                return Marshal.PtrToStructure(lHandle.AddrOfPinnedObject(), AType);
            }
            finally
            {
                lHandle.Free();
            }
        }
    }
}

namespace Elrevia.Vcl
{
    public class TCustomBucketList
    {
        private readonly Hashtable FItems = new Hashtable();

        // Item with its Data; Data comes back
        public object Add(object Item, object Data)
        {
            FItems.Add(Item, Data);
            return Data;
        }
    }
}
