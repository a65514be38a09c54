/*
 * Runs a background thread that deletes temporary files queued through Add, retrying any that
 * survive. About every one and a half seconds it takes the critical section FCS and tries to
 * delete each queued name. Only names whose file no longer exists are dropped from FFileList. Add
 * and the sweep take the same critical section, so queuing and deleting never touch the list at
 * once.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;


namespace Torrerix.Intraweb
{
    [TUnitName("Torrerix.Intraweb.Streams")]
    public class TTempFileCleanThread : TThread
    {
        protected internal TCriticalSection FCS;
        protected internal TStringList FFileList;
        protected internal override void Execute()
        {
            while (!Terminated)
            {
                // Waits fifteen 100 ms steps, about 1.5 s, and checks Terminated after each step,
                // so a stop request is seen within about 100 ms rather than after the whole wait.
                for (int i = 15; i != 0; i--)
                {
                    SysUtils.Sleep(100);
                    if (Terminated) return;
                }
                FCS.Enter();
                try
                {
                    // Walks backwards, so Delete(i) shifts only entries that have already been
                    // visited.
                    for (int i = checked(FFileList.Count - 1); i >= 0; i--)
                    {
                        try
                        {
                            SysUtils.DeleteFile(FFileList[i]);
                        }
                        catch (Exception ex)
                        {
                            // A failed delete is swallowed and LastException2 is cleared, so one
                            // bad file neither stops the sweep nor leaves an error behind.
                            object exception = ex is RuntimeWrappedException ? ((RuntimeWrappedException)ex).WrappedException : ex;
                            Elrevia.Delphi.Units.System.LastException2 = exception;
                            Elrevia.Delphi.Units.System.LastException2 = null;
                        }
                        string FFilename = FFileList[i];
                        // Keeps the name while the file still exists, for example when the delete
                        // failed, so the next pass tries it again.
                        bool Flag = System.IO.File.Exists(FFilename);
                        if (!Flag)
                        {
                            FFileList.Delete(i);
                        }
                    }
                }
                finally
                {
                    FCS.Leave();
                }
            }
        }
        public TTempFileCleanThread()
            : base(true)
        {
            FCS = new TCriticalSection();
            FFileList = new TStringList();
        }
        public override void Dispose()
        {
            // The Disposed_ guard stops a second call from freeing the list and critical section
            // again. base.Dispose runs first, and only then are FFileList and FCS freed and set to
            // null.
            if (!Disposed_)
            {
                base.Dispose();
                object fileList = FFileList;
                SysUtils.FreeAndNil(ref fileList);
                FFileList = fileList as TStringList;
                object criticalSection = FCS;
                SysUtils.FreeAndNil(ref criticalSection);
                FCS = criticalSection as TCriticalSection;
                Disposed_ = true;
            }
        }
        public void Add([In] string AFilename)
        {
            // Names passed after termination is requested, or after the list has been freed, are
            // silently dropped.
            if (!Terminated)
            {
                TStringList FFileList = this.FFileList;
                if (FFileList != null)
                {
                    FCS.Enter();
                    try
                    {
                        this.FFileList.Add(AFilename);
                    }
                    finally
                    {
                        FCS.Leave();
                    }
                }
            }
        }

        #region Nested type: TempFileCleanThreadClass

        [ComVisible(false)]
        [CLSCompliant(false)]
        public class TempFileCleanThreadClass : TThread.ThreadFactory
        {
            public static TempFileCleanThreadClass Instance214;

            public TempFileCleanThreadClass()
            {
                FInstanceTypeHandle = typeof(TTempFileCleanThread).TypeHandle;
                FClassParent = TThread.ThreadFactory.Instance;
            }

            static TempFileCleanThreadClass()
            {
                Instance214 = new TempFileCleanThreadClass();
                RuntimeHelpers.RunClassConstructor(typeof(TTempFileCleanThread).TypeHandle);
            }

            public virtual object CreateInstance()
            {
                object instance = new TTempFileCleanThread();
                return instance;
            }
        }

        #endregion
    }
}
