/*
 * ThreadRunner is the entry point of the OS thread behind a TThread: TThread.Initialize creates
 * one and passes ThreadProc to System.Threading.Thread. ThreadProc calls Initialize and Execute
 * unless termination was already requested, and stores any exception they throw as the thread's
 * fatal exception. Whatever happens, it then runs DoTerminate and marks the thread finished. If
 * FreeOnTerminate is set, it also frees the thread.
 */
namespace Elrevia.Vcl
{
    using System;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    using Elrevia.Vcl.Units;

    internal class ThreadRunner
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        protected internal class ThreadRunnerFactory: Elrevia.Delphi.ClassReference
        {
            public ThreadRunnerFactory()
            {
                FInstanceTypeHandle = typeof(ThreadRunner).TypeHandle;
            }

            static ThreadRunnerFactory()
            {
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ThreadRunner).TypeHandle);
            }

            public static ThreadRunnerFactory Instance = new ThreadRunnerFactory();

            public virtual object CreateInstance(TThread AThread)
            {
                var Result = new ThreadRunner(AThread);
                return Result;
            }
        }

        static ThreadRunner()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
        }

        public TThread FThread;            

        public ThreadRunner(TThread AThread)
        {
            FThread = AThread;
        }

        /// <summary>
        /// Hook run on the worker just before Execute; if it throws, the exception is stored and
        /// Execute is skipped.
        /// </summary>
        public virtual void Initialize()
        {
        }
        
        public void ThreadProc()
        {
            var LFreeThread = true;
            try
            {
                if (!FThread.Terminated)
                {
                    try
                    {
                        this.Initialize();
                        FThread.Execute();
                    }
                    catch (Exception e)
                    {
                        FThread.fatalException = e;
                    }                        
                }

            }
            finally
            {
                // FreeOnTerminate is read after Execute, so a value set during Execute still
                // applies.
                LFreeThread= FThread.freeOnTerminate;
                TThread LThread;
                FThread.DoTerminate();
                LThread = FThread;
                // Set only after DoTerminate returns, so Dispose keeps waiting while an
                // OnTerminate handler runs.
                LThread.isFinished = true;
                Classes.bdbe75c9707bb44f();
                if (LFreeThread)
                {
                    FThread.Free();
                }                                    
                
            }
        }
    }
}
