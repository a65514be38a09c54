// Stand-in for the Delphi for .NET VCL Classes unit (Elrevia.Vcl.Units.Classes): its globals and routines as
// 001 calls them, under the names 001 uses (several are obfuscated: b6064d3d23fd250c is the list of pending
// main-thread requests, f4498f915d5661ec the lock around it, bdbe75c9707bb44f signals SyncEvent, fvc/fvd/fve/fux
// raise the reader errors, ...). Behaviour from the call sites in TThread, TReader, TCollection and ColorUnit.
using System;
using System.Threading;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    public class EReadError : EFilerError
    {
        public EReadError() { }
        public EReadError(string message) : base(message) { }

        // the kind CreateFmt raises an EReadError for (a property read that failed)
        public enum ErrorKind { cph }
    }

    public class EWriteError : EFilerError
    {
        public EWriteError() { }
        public EWriteError(string message) : base(message) { }
    }
}

namespace Elrevia.Vcl.Units
{
    public sealed partial class Classes
    {
        // pending Synchronize/Queue requests (SyncRequest items) and the lock that guards their creation
        public static TList b6064d3d23fd250c;
        public static readonly object f4498f915d5661ec = new object();
        // set when a request is queued; the main thread waits on it and then calls CheckSynchronize
        public static readonly AutoResetEvent SyncEvent = new AutoResetEvent(false);
        public static NotifyEvent WakeMainThread;
        public static NotifyEvent ApplicationHandleException;
        // TThreadPriority -> the CLR thread priority
        public static readonly ThreadPriority[] fuu = new ThreadPriority[]
        {
            ThreadPriority.Lowest, ThreadPriority.Lowest, ThreadPriority.BelowNormal, ThreadPriority.Normal,
            ThreadPriority.AboveNormal, ThreadPriority.Highest, ThreadPriority.Highest
        };
        public static readonly ReaderWriterLock GlobalNameSpace = new ReaderWriterLock();
        public static DataModuleEvent AddDataModule;
        public static DataModuleEvent RemoveDataModule;
        public static TIsUniqueGlobalComponentName IsUniqueGlobalComponentNameProc;
        private static TFindGlobalComponent FindGlobalComponentProc;
        // components being loaded (GlobalLoaded) and the global fixup list
        public static TList c61f1afa186e339c;
        public static TList fuq = new TList();

        public static void bdbe75c9707bb44f()
        {
            SyncEvent.Set();
        }

        // Runs the pending main-thread requests; true when there were any.
        public static bool CheckSynchronize(int Timeout)
        {
            if (b6064d3d23fd250c == null)
                return false;
            object[] lItems;
            Monitor.Enter(b6064d3d23fd250c);
            try
            {
                lItems = new object[b6064d3d23fd250c.Count];
                for (int i = 0; i < lItems.Length; i++)
                    lItems[i] = b6064d3d23fd250c[i];
                b6064d3d23fd250c.Clear();
            }
            finally
            {
                Monitor.Exit(b6064d3d23fd250c);
            }
            foreach (object lItem in lItems)
            {
                SyncRequest lRequest = (SyncRequest)lItem;
                try
                {
                    lRequest.SyncRec.FMethod();
                }
                catch (Exception E)
                {
                    if (lRequest.Queued)
                        throw;
                    lRequest.SyncRec.FSynchronizeException = E;
                }
                if (lRequest.Signal != null)
                    lRequest.Signal.Set();
            }
            return lItems.Length > 0;
        }

        // reader errors
        public static void fvc(string Message)
        {
            throw new EReadError(Message);
        }

        public static void fvd()
        {
            fvc(Elrevia.Delphi.Units.System.LoadResStringFor(typeof(RTLConsts), RTLConsts.SReadError));
        }

        public static void fve(string Name)
        {
            fvc(Elrevia.Delphi.Units.System.LoadResStringFor(typeof(RTLConsts), RTLConsts.SReadError) + ": " + Name);
        }

        public static void fux(string ClassName)
        {
            fvc(Elrevia.Delphi.Units.System.LoadResStringFor(typeof(RTLConsts), RTLConsts.SReadError) + ": " + ClassName);
        }

        // designer notification of a collection change: there is no designer at run time
        public static void b3195c0903d754ed(TCollection ACollection, object Item, TOperation Action)
        {
        }

        public static bool IsUniqueGlobalComponentName(string Name)
        {
            return IsUniqueGlobalComponentNameProc == null || IsUniqueGlobalComponentNameProc(Name);
        }

        public static void RegisterFindGlobalComponentProc(TFindGlobalComponent AFindGlobalComponent)
        {
            FindGlobalComponentProc = AFindGlobalComponent;
        }

        public static void UnRegisterFindGlobalComponentProc(TFindGlobalComponent AFindGlobalComponent)
        {
            if (FindGlobalComponentProc == AFindGlobalComponent)
                FindGlobalComponentProc = null;
        }

        public static bool IntToIdent(int Int, ref string Ident, Elrevia.Vcl.TIdentMapEntry[] Map)
        {
            foreach (Elrevia.Vcl.TIdentMapEntry lEntry in Map)
                if (lEntry.Value == Int)
                {
                    Ident = lEntry.Name;
                    return true;
                }
            return false;
        }

        public static bool IdentToInt(string Ident, ref int Int, Elrevia.Vcl.TIdentMapEntry[] Map)
        {
            foreach (Elrevia.Vcl.TIdentMapEntry lEntry in Map)
                if (string.Compare(lEntry.Name, Ident, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    Int = lEntry.Value;
                    return true;
                }
            return false;
        }

        // Start of the line that holds Position (the index after the last line break before it).
        public static int LineStart(byte[] Buffer, int Position)
        {
            while (Position > 0 && Buffer[Position - 1] != 10)
                Position--;
            return Position;
        }

        // Hex text -> bytes; returns the count of bytes converted.
        public static int HexToBin(byte[] Text, int TextOffset, byte[] Buffer, int BufOffset, int Count)
        {
            int i = 0;
            for (; i < Count; i++)
            {
                int lHigh = HexValue(Text[TextOffset + i * 2]);
                int lLow = HexValue(Text[TextOffset + i * 2 + 1]);
                if (lHigh < 0 || lLow < 0)
                    break;
                Buffer[BufOffset + i] = (byte)((lHigh << 4) | lLow);
            }
            return i;
        }

        private static int HexValue(byte C)
        {
            if (C >= (byte)'0' && C <= (byte)'9') return C - '0';
            if (C >= (byte)'a' && C <= (byte)'f') return C - 'a' + 10;
            if (C >= (byte)'A' && C <= (byte)'F') return C - 'A' + 10;
            return -1;
        }
    }
}
