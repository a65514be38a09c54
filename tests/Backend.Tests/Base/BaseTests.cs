using System;
using Torrerix.Base.Jobs;
using Xunit;

namespace Backend.Tests
{
    /// <summary>The rules of 006 that no studio, back-end or editor test reaches.</summary>
    public class BaseTests
    {
        [Fact]
        public void StatusConstantsAreFresh()
        {
            // Callers set Message/Result on what they read (HandleException, InvokeCommand).
            Status e = Status.ERROR;
            e.Message = "changed";
            Status ok = Status.OK;
            ok.Result = 5;
            Assert.Equal("Error", Status.ERROR.Message);
            Assert.Null(Status.OK.Result);
            Assert.True(Status.OK.IsOK);
        }

        [Fact]
        public void FromExceptionKeepsCoreStatusAndMakesOthersInternal()
        {
            // HandleException shows a CoreException's status unless it is an internal error.
            CoreException core = CoreException.Error("Please check your clock, timezone and date.");
            Status s = Status.FromException(core);
            Assert.Same(core.Status, s);
            Assert.False(s.IsOK);
            Assert.False(s.IsInternalError);
            Assert.Equal(StatusCode.Error, s.Code);
            Assert.Equal("Please check your clock, timezone and date.", s.Message);

            InvalidOperationException other = new InvalidOperationException("boom");
            Status i = Status.FromException(other);
            Assert.True(i.IsInternalError);
            Assert.Equal("boom", i.Message);
            Assert.Same(other, i.Exception);
            Assert.True(((CoreException)Record.Exception(() => i.Check())).Status.IsInternalError);
        }
    }
}
