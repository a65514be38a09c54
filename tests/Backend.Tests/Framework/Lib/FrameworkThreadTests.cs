using System;
using System.Threading;
using System.Threading.Tasks;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Xunit;

namespace Backend.Tests.Framework.Lib
{
    /// <summary>
    /// 001's VCL thread (TThread): a worker's calls to the main thread, and suspending, resuming and
    /// disposing it, called as a host's thread class calls them.
    /// </summary>
    public class FrameworkThreadTests
    {
        /// <summary>Runs on the main thread a method that fails.</summary>
        class FailingSyncThread : TThread
        {
            public FailingSyncThread() : base(false) { }

            protected override void Execute()
            {
                Synchronize(delegate { throw new InvalidOperationException("on the main thread"); });
            }
        }

        /// <summary>Runs until it is terminated; created suspended, and never keeps the test run alive.</summary>
        class LoopThread : TThread
        {
            public LoopThread() : base(true)
            {
                Handle.IsBackground = true;
            }

            protected override void Execute()
            {
                while (!Terminated)
                {
                    Thread.Sleep(1);
                }
            }
        }

        [Fact]
        public void Synchronize_RethrowsInTheWorkerWhatTheMainThreadMethodThrew()
        {
            // Sets the runtime up, and so fixes its main thread, before the worker could.
            Elrevia.Delphi.Units.System.MainThread();
            FailingSyncThread LThread = new FailingSyncThread();
            uint LReturnValue = 0;

            // The test thread stands for the main thread and runs the pending request.
            while (!LThread.WaitFor(10, ref LReturnValue))
            {
                Classes.CheckSynchronize(0);
            }

            Assert.IsType<InvalidOperationException>(LThread.FatalException);
        }

        [Fact]
        public void Resume_RunsAThreadAgainThatWasResumedAndSuspendedBefore()
        {
            LoopThread LThread = new LoopThread();
            LThread.Resume();
            LThread.Suspend();

            LThread.Resume();

            Assert.False(LThread.Suspended);
            LThread.Dispose();
        }

        [Fact]
        public void Dispose_EndsASuspendedThread()
        {
            LoopThread LThread = new LoopThread();
            LThread.Resume();
            LThread.Suspend();

            Assert.True(Task.Run(() => LThread.Dispose()).Wait(10000));
        }
    }
}
