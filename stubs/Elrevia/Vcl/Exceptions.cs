// Stand-in for the Delphi for .NET VCL exception classes that 001 raises or catches (Classes, Graphics,
// Controls, Masks, Math, HTTPApp/WebReq units): each one carries a message only, as 001 creates them.
using System;

namespace Elrevia.Vcl
{
    public class EInvalidGraphic : Exception
    {
        public EInvalidGraphic(string message) : base(message) { }
    }

    public class EInvalidGraphicOperation : Exception
    {
        public EInvalidGraphicOperation(string message) : base(message) { }
    }

    public class EOutOfResources : OutOfMemoryException
    {
        public EOutOfResources(string message) : base(message) { }
    }

    public class EInvalidOperation : Exception
    {
        public EInvalidOperation(string message) : base(message) { }
    }

    public class EInvalidArgument : ArgumentException
    {
        public EInvalidArgument(string message) : base(message) { }
    }

    public class EMaskException : Exception
    {
        public EMaskException(string message) : base(message) { }
    }

    public class EWebBrokerException : Exception
    {
        public EWebBrokerException(string message) : base(message) { }
    }
}

namespace Elrevia.Delphi
{
    public class EMethodInvokeError : Exception
    {
        public EMethodInvokeError(string message) : base(message) { }
    }

    public class EMethodMultiError : Exception
    {
        public EMethodMultiError(string message) : base(message) { }
    }

    public class EClassDelegatorError : Exception
    {
        public EClassDelegatorError(string message) : base(message) { }
    }
}
