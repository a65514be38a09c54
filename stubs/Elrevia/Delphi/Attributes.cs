// Stand-in for the Delphi for .NET runtime (Elrevia.Delphi.System unit): the marker attributes
// the compiler puts on 001's types and members. Written from 001's attribute uses; they carry
// the values they are given and do nothing else.
using System;

namespace Elrevia.Delphi
{
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public class TUnitNameAttribute : Attribute
    {
        private string FUnitName;
        public TUnitNameAttribute(string AUnitName) { FUnitName = AUnitName; }
        public string UnitName { get { return FUnitName; } }
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public class TResourceKeyStringAttribute : Attribute
    {
        public TResourceKeyStringAttribute() { }
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public class TAliasTypeAttribute : Attribute
    {
        private Type FAliasType;
        public TAliasTypeAttribute(Type AAliasType) { FAliasType = AAliasType; }
        public Type AliasType { get { return FAliasType; } }
    }

    public enum MethodKind
    {
        mkProcedure, mkFunction, mkConstructor, mkDestructor, mkClassProcedure, mkClassFunction,
        mkClassConstructor, mkOperatorOverload, mkSafeProcedure, mkSafeFunction, mkSSMethod
    }

    [Flags]
    public enum TMethodImplementationFlags : uint
    {
        @override = 0x1,
        Final = 0x2,
        PointerInvoke = 0x4,
        __fastcall = 0x8
    }

    [Flags]
    public enum TMethodImplementationOptions : uint
    {
        System = 0x1,
        Direct = 0x2
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public class TMethodAttribute : Attribute
    {
        // marks a static (class) method: [TMethod(TMethodAttribute.msStatic)]
        public const uint msStatic = 0x4;
        public TMethodAttribute(TMethodImplementationOptions AOptions) { FFlags = (uint)AOptions; }
        private uint FFlags;
        private MethodKind FKind;
        public TMethodAttribute(uint AFlags) { FFlags = AFlags; }
        public TMethodAttribute(MethodKind AKind) { FKind = AKind; }
        public TMethodAttribute(TMethodImplementationFlags AFlags) { FFlags = (uint)AFlags; }
        public uint Flags { get { return FFlags; } }
        public MethodKind Kind { get { return FKind; } }
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public class TSubrangeAttribute : Attribute
    {
        public TSubrangeAttribute() { }
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public class TInt32SubrangeAttribute : Attribute
    {
        public int Low, High; public Type BaseType;
        public TInt32SubrangeAttribute(int ALow, int AHigh, Type ABaseType) { Low = ALow; High = AHigh; BaseType = ABaseType; }
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public class TUInt32SubrangeAttribute : Attribute
    {
        public uint Low, High; public Type BaseType;
        public TUInt32SubrangeAttribute(uint ALow, uint AHigh, Type ABaseType) { Low = ALow; High = AHigh; BaseType = ABaseType; }
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public class TClassHelperAttribute : Attribute
    {
        public Type ExtendedType; public Type[] Interfaces;
        public TClassHelperAttribute(Type AExtendedType) { ExtendedType = AExtendedType; }
        public TClassHelperAttribute(Type AExtendedType, params Type[] AInterfaces) { ExtendedType = AExtendedType; Interfaces = AInterfaces; }
    }
}
