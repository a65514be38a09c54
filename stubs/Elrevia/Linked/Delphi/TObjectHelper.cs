// Stand-in for the Delphi for .NET runtime: TObjectHelper, the class helper that gives every object
// the TObject methods (Free, ClassType, ClassName, ClassParent, InheritsFrom, ...). Written from 001's
// callers over 001's own class-delegator machinery (Elrevia.Delphi.Units.System.GetDelegatorOf).
using System;
using System.Reflection;

namespace Elrevia.Delphi
{
    public class TObjectHelper : TClassHelperBase
    {
        private const BindingFlags AllMembers = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        private static Type TypeOf(object Self)
        {
            ClassReference lClass = Elrevia.Delphi.Units.System.GetDelegatorOf(Self);
            return lClass == null ? null : lClass.InstanceType();
        }

        public static void Free(object Self)
        {
            IDisposable lDisposable = Self as IDisposable;
            if (lDisposable != null)
                lDisposable.Dispose();
        }

        public static ClassReference ClassType(object Self)
        {
            return Elrevia.Delphi.Units.System.GetDelegatorOf(Self);
        }

        public static string ClassName(object Self)
        {
            Type lType = TypeOf(Self);
            return lType == null ? "" : lType.Name;
        }

        public static bool ClassNameIs(object Self, string Name)
        {
            return string.Compare(ClassName(Self), Name, StringComparison.OrdinalIgnoreCase) == 0;
        }

        public static ClassReference ClassParent(object Self)
        {
            Type lType = TypeOf(Self);
            if (lType == null || lType.BaseType == null)
                return null;
            return Elrevia.Delphi.Units.System.GetClassDelegator(lType.BaseType.TypeHandle);
        }

        public static Type ClassInfo(object Self)
        {
            return TypeOf(Self);
        }

        public static bool InheritsFrom(object Self, ClassReference AClass)
        {
            Type lType = TypeOf(Self);
            return lType != null && AClass != null && AClass.InstanceType().IsAssignableFrom(lType);
        }

        public static MemberInfo MethodAddress(object Self, string AName)
        {
            Type lType = TypeOf(Self);
            return lType == null ? null : lType.GetMethod(AName, AllMembers);
        }

        public static string MethodName(object Self, MemberInfo ACode)
        {
            return ACode == null ? "" : ACode.Name;
        }

        public static object FieldAddress(object Self, string AName)
        {
            return Self == null ? null : Self.GetType().GetField(AName, AllMembers);
        }

        // Message dispatch: no message handlers are declared for 001's objects.
        public static void Dispatch(object Self, ref object Message)
        {
        }
    }
}
