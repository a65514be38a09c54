// Stand-in for the Delphi for .NET runtime: ClassReference, the class-reference (metaclass) base that
// 001's generated "...Metaclass"/"...Factory" classes derive from. Members from 001's callers
// (FInstanceTypeHandle, ctor(RuntimeTypeHandle), SetInstanceType, SetDelegator, InstanceType).
using System;

namespace Elrevia.Delphi
{
    public class ClassReference
    {
        public RuntimeTypeHandle FInstanceTypeHandle;
        public ClassReference FClassParent;
        protected Type FDelegator;

        public ClassReference() { }

        public ClassReference(RuntimeTypeHandle ATypeHandle)
        {
            FInstanceTypeHandle = ATypeHandle;
        }

        public void SetInstanceType(RuntimeTypeHandle ATypeHandle)
        {
            FInstanceTypeHandle = ATypeHandle;
        }

        public void SetDelegator(Type AType)
        {
            FDelegator = AType;
        }

        public Type InstanceType()
        {
            return Type.GetTypeFromHandle(FInstanceTypeHandle);
        }
    }

    // Base of the "...Class" alias types 001 declares for its class references.
    public class TAliasTypeBase
    {
        public TAliasTypeBase() { }
    }

    // Base of 001's class helpers (static methods taking Self).
    public class TClassHelperBase
    {
        public object FInstance;
        public TClassHelperBase() { }
    }
}
