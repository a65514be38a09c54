// Stand-in for the Delphi for .NET VCL TypInfo unit: the run-time type information calls 001's TReader and
// TCollection make -- property lookup (GetPropInfo/GetPropInfos), the type kind of a property
// (TPropInfoHelper.PropType, TTypeInfoHelper.Kind) and the typed Get/Set*Prop setters -- done over .NET
// reflection on the property (a MemberInfo). Compiled into 001 (it names 001's TTypeKind/TTypeKinds/TMethod).
using System;
using System.Reflection;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    public static class TPropInfoHelper
    {
        // the declared type of a property (or field)
        public static Type PropType(MemberInfo Self)
        {
            PropertyInfo lProperty = Self as PropertyInfo;
            if (lProperty != null)
                return lProperty.PropertyType;
            FieldInfo lField = Self as FieldInfo;
            return lField != null ? lField.FieldType : null;
        }
    }

    public static class TTypeInfoHelper
    {
        // the Delphi type kind of a .NET type
        public static TTypeKind Kind(Type Self)
        {
            if (Self == null)
                return TTypeKind.tkUnknown;
            if (Self == typeof(string))
                return TTypeKind.tkWString;
            if (Self == typeof(AnsiString))
                return TTypeKind.tkLString;
            if (Self == typeof(AnsiChar))
                return TTypeKind.tkChar;
            if (Self == typeof(char))
                return TTypeKind.tkWChar;
            if (Self == typeof(bool))
                return TTypeKind.tkEnumeration;
            if (Self.IsEnum)
                return Self.IsDefined(typeof(FlagsAttribute), false) ? TTypeKind.tkSet : TTypeKind.tkEnumeration;
            if (Self == typeof(int) || Self == typeof(uint) || Self == typeof(short) || Self == typeof(ushort)
                || Self == typeof(byte) || Self == typeof(sbyte))
                return TTypeKind.tkInteger;
            if (Self == typeof(long) || Self == typeof(ulong))
                return TTypeKind.tkInt64;
            if (Self == typeof(double) || Self == typeof(float) || Self == typeof(decimal)
                || Self == typeof(Currency) || Self == typeof(TDateTime) || Self == typeof(DateTime))
                return TTypeKind.tkFloat;
            if (Self == typeof(object))
                return TTypeKind.tkVariant;
            if (typeof(Delegate).IsAssignableFrom(Self))
                return TTypeKind.tkMethod;
            if (Self.IsInterface)
                return TTypeKind.tkInterface;
            if (Self.IsArray)
                return TTypeKind.tkDynArray;
            if (Self.IsValueType)
                return TTypeKind.tkRecord;
            return TTypeKind.tkClass;
        }
    }
}

namespace Elrevia.Vcl.Units
{
    public sealed class TypInfo
    {
        // separator of the parts of a property path in reader messages
        public const string DotSep = ".";

        private static object GetValue(object Instance, MemberInfo PropInfo)
        {
            PropertyInfo lProperty = PropInfo as PropertyInfo;
            if (lProperty != null)
                return lProperty.GetValue(Instance, null);
            return ((FieldInfo)PropInfo).GetValue(Instance);
        }

        private static void SetValue(object Instance, MemberInfo PropInfo, object Value)
        {
            PropertyInfo lProperty = PropInfo as PropertyInfo;
            if (lProperty != null)
                lProperty.SetValue(Instance, Value, null);
            else
                ((FieldInfo)PropInfo).SetValue(Instance, Value);
        }

        // the published (public, non-indexed instance) properties of a class
        public static MemberInfo[] GetPropInfos(Type AType)
        {
            if (AType == null)
                return new MemberInfo[0];
            return Array.FindAll(AType.GetProperties(BindingFlags.Public | BindingFlags.Instance),
                P => P.GetIndexParameters().Length == 0);
        }

        // the property PropName of AClass, when its kind is in AKinds (no kinds given: any kind)
        public static MemberInfo GetPropInfo(ClassReference AClass, string PropName, TTypeKinds AKinds)
        {
            if (AClass == null)
                return null;
            PropertyInfo lProperty = null;
            foreach (PropertyInfo P in GetPropInfos(AClass.InstanceType()))
                if (string.Compare(P.Name, PropName, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    lProperty = (PropertyInfo)P;
                    break;
                }
            if (lProperty != null && AKinds != 0
                && ((uint)AKinds & (1u << (int)TTypeInfoHelper.Kind(lProperty.PropertyType))) == 0)
                lProperty = null;
            return lProperty;
        }

        public static bool CanWrite(MemberInfo PropInfo)
        {
            PropertyInfo lProperty = PropInfo as PropertyInfo;
            return lProperty == null || lProperty.CanWrite;
        }

        // the object in the property; nil when it is not of MinClass
        public static object GetObjectProp(object Instance, MemberInfo PropInfo, ClassReference MinClass)
        {
            object Result = GetValue(Instance, PropInfo);
            if (Result != null && MinClass != null && !MinClass.InstanceType().IsInstanceOfType(Result))
                Result = null;
            return Result;
        }

        public static void SetObjectProp(object Instance, MemberInfo PropInfo, object Value, bool ValidateClass)
        {
            if (Value != null && ValidateClass && !TPropInfoHelper.PropType(PropInfo).IsInstanceOfType(Value))
                Classes.fvd();
            SetValue(Instance, PropInfo, Value);
        }

        public static void SetInterfaceProp(object Instance, MemberInfo PropInfo, object Value)
        {
            SetValue(Instance, PropInfo, Value);
        }

        public static void SetVariantProp(object Instance, MemberInfo PropInfo, object Value)
        {
            SetValue(Instance, PropInfo, Value);
        }

        public static void SetWideStrProp(object Instance, MemberInfo PropInfo, string Value)
        {
            SetValue(Instance, PropInfo, Value);
        }

        public static void SetAnsiStrProp(object Instance, MemberInfo PropInfo, AnsiString Value)
        {
            if (TPropInfoHelper.PropType(PropInfo) == typeof(string))
                SetValue(Instance, PropInfo, Elrevia.Delphi.Units.System.AnsiBytesToString(Value.Data));
            else
                SetValue(Instance, PropInfo, Value);
        }

        // an ordinal value in the property's own type (enum, char, boolean or integer)
        public static void SetOrdProp(object Instance, MemberInfo PropInfo, int Value)
        {
            Type lType = TPropInfoHelper.PropType(PropInfo);
            object lValue;
            if (lType.IsEnum)
                lValue = Enum.ToObject(lType, Value);
            else if (lType == typeof(bool))
                lValue = Value != 0;
            else if (lType == typeof(char))
                lValue = (char)Value;
            else if (lType == typeof(AnsiChar))
                lValue = (AnsiChar)(byte)Value;
            else
                lValue = Convert.ChangeType(Value, lType);
            SetValue(Instance, PropInfo, lValue);
        }

        public static void SetEnumProp(object Instance, MemberInfo PropInfo, string Value)
        {
            Type lType = TPropInfoHelper.PropType(PropInfo);
            object lValue;
            if (lType == typeof(bool))
                lValue = bool.Parse(Value);
            else
                lValue = Enum.Parse(lType, Value, true);
            SetValue(Instance, PropInfo, lValue);
        }

        public static void SetInt64Prop(object Instance, MemberInfo PropInfo, long Value)
        {
            SetValue(Instance, PropInfo, Convert.ChangeType(Value, TPropInfoHelper.PropType(PropInfo)));
        }

        public static void SetFloatProp(object Instance, MemberInfo PropInfo, double Value)
        {
            Type lType = TPropInfoHelper.PropType(PropInfo);
            object lValue;
            if (lType == typeof(TDateTime))
                lValue = (TDateTime)Value;
            else if (lType == typeof(Currency))
                lValue = (Currency)Value;
            else if (lType == typeof(DateTime))
                lValue = (DateTime)(TDateTime)Value;
            else
                lValue = Convert.ChangeType(Value, lType);
            SetValue(Instance, PropInfo, lValue);
        }

        // the set written as text ("[a,b]" or "a, b") as a value of SetType
        public static object GetSetValue(Type SetType, string Value)
        {
            string lText = (Value ?? "").Trim().TrimStart('[').TrimEnd(']').Trim();
            if (lText.Length == 0)
                return SetType.IsEnum ? Enum.ToObject(SetType, 0) : (object)0;
            return Enum.Parse(SetType, lText, true);
        }

        public static void SetSetProp(object Instance, MemberInfo PropInfo, string Value)
        {
            SetValue(Instance, PropInfo, GetSetValue(TPropInfoHelper.PropType(PropInfo), Value));
        }

        // an event: the method (Code) bound to its object (Data), or none
        public static void SetMethodProp(object Instance, MemberInfo PropInfo, TMethod Value)
        {
            Delegate lHandler = null;
            if (Value.Code != null)
                lHandler = Delegate.CreateDelegate(TPropInfoHelper.PropType(PropInfo), Value.Data, (MethodInfo)Value.Code);
            SetValue(Instance, PropInfo, lHandler);
        }
    }
}
