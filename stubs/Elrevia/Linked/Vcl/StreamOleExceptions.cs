// Stand-in for the Delphi for .NET VCL Classes and ComObj exception classes that 001 raises or catches:
// EStreamError (base of the filer errors, with CreateFmt by error kind), EThread (an error raised in a
// thread, re-raised by TThread) and the OLE errors built on 001's own EOleError. Compiled into 001 (they name 001's SysUtils.Format and EOleError).
using System;

namespace Elrevia.Vcl
{
    public class EStreamError : Exception
    {
        public EStreamError() { }
        public EStreamError(string message) : base(message) { }
        public EStreamError(string message, Exception innerException) : base(message, innerException) { }

        // CreateFmt(EReadError.ErrorKind.x, Format, Args): the error class is the one that declares the kind.
        public static Exception CreateFmt(Enum AKind, string Msg, object[] Args)
        {
            string Text = Elrevia.Vcl.Units.SysUtils.Format(Msg, Args);
            Type ErrorClass = AKind.GetType().DeclaringType;
            if (ErrorClass == null || !typeof(Exception).IsAssignableFrom(ErrorClass))
                return new EStreamError(Text);
            return (Exception)Activator.CreateInstance(ErrorClass, Text);
        }
    }

    public class EThread : Exception
    {
        // the kind CreateFmt raises an EThread for
        public enum ThreadErrorInfo { ctq }

        public EThread(string message) : base(message) { }

        public static Exception CreateFmt(ThreadErrorInfo AKind, string Msg, object[] Args)
        {
            return new EThread(Elrevia.Vcl.Units.SysUtils.Format(Msg, Args));
        }
    }

    // An OLE call that failed with ErrorCode (an HRESULT).
    public class EOleSysError : EOleError
    {
        public EOleSysError(string Message, int ErrorCode, int HelpContext) : base(Message) { }
    }

    // An automation exception built from the server's EXCEPINFO.
    public class EOleException : EOleSysError
    {
        public EOleException(string Message, int ErrorCode, string Source, string HelpFile, uint HelpContext) : base(Message, ErrorCode, (int)HelpContext) { }
    }

    public class EOleRegistrationError : EOleError
    {
        public EOleRegistrationError(string Message) : base(Message) { }
    }
}
