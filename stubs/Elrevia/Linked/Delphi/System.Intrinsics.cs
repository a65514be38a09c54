// Stand-in for the Delphi for .NET runtime: the compiler helpers of the System unit that 001 calls under
// their obfuscated names (dxj, eah, eat, ...). Each one forwards to the readable helper of 001's own
// Elrevia.Delphi.Units.System whose signature and call sites match. Compiled into 001 (it extends 001's class).
using System;

namespace Elrevia.Delphi.Units
{
    public sealed partial class System
    {
        // resource string of a unit: dxj(typeof(RTLConsts), RTLConsts.SReadError)
        public static String dxj(Type AUnit, String AKey) { return LoadResStringFor(AUnit, AKey); }
        // the same, called by its readable name: LoadResString(typeof(SysConst), "SDivByZero")
        public static String LoadResString(Type AUnit, String AKey) { return LoadResStringFor(AUnit, AKey); }
        // a unit's module announced at its start (Font.cs converters); resources are looked up by unit
        // type here, so there is nothing to record
        public static void ESysPackageModule(global::System.Reflection.Module AModule) { }
        // string comparison: eah(a, b) != 0
        public static int eah(String L, String R) { return CompareStrings(L, R); }
        // Copy(S, Index, Count) on strings
        public static String eat(String S, int Index1, int Count) { return SubString(S, Index1, Count); }
        // Copy(S, Index, Count) on AnsiString bytes
        public static byte[] eas(byte[] S, int Index1, int Count) { return SubBytes(S, Index1, Count); }
        // AnsiString bytes -> string
        public static String ebj(byte[] Val) { return AnsiBytesToString(Val); }
        public static String ebh(byte[] Val) { return AnsiBytesToString(Val); }
        // string -> AnsiString bytes
        public static byte[] ebi(String Val) { return StringToBytes(Val); }
        // AnsiString concatenation
        public static byte[] ean(byte[] L, byte[] R) { return ConcatBytes(L, R); }
        // char -> string / char -> AnsiString bytes
        public static String ebf(char Val) { return CharToString(Val); }
        public static byte[] ebe(char Val) { return CharToBytes(Val); }
        // S[Index] := Ch
        public static void eay(ref String Dest, int Index, char Val) { SetStringChar(ref Dest, Index, Val); }
        // Delete(S, Index, Count)
        public static void eaw(ref String Dest, int Index1, int Count) { DeleteString(ref Dest, Index1, Count); }
        // Insert(Src, Dest, Index)
        public static void ebb(String Src, ref String Dest, int Index1) { InsertString(Src, ref Dest, Index1); }
        // short string assignment: ebz(ref tmp, 255, bytes); eal(ref Result.Data, tmp)
        public static void ebz(ref byte[] Dest, int MaxLen, byte[] Src) { AssignBytesBuffer(ref Dest, MaxLen, Src); }
        public static void eal(ref byte[] Dest, byte[] Src) { AssignShortString(ref Dest, Src); }
        // array of AnsiChar -> string
        public static String ebl(AnsiChar[] Val)
        {
            if (Val == null)
                return "";
            byte[] lBytes = new byte[Val.Length];
            for (int i = 0; i < Val.Length; i++)
                lBytes[i] = (byte)Val[i];
            return AnsiBytesToString(lBytes);
        }
        // class reference of an instance / of a type handle
        public static ClassReference dyy(object Obj) { return GetDelegatorOf(Obj); }
        public static ClassReference dyx(RuntimeTypeHandle ATypeHandle) { return GetClassDelegator(ATypeHandle); }
        // class helper of an instance: dyv(Self, typeof(TPersistentHelper)) as IDesignPersistent
        public static Object dyv(Object Instance, Type HelperType) { return ResolveHelper(Instance, HelperType); }
        // exceptions raised by compiler checks: throw (Exception)dza(); throw (Exception)dyz(Instance, intfType)
        public static Object dza() { return CreateRangeError(); }
        public static Object dyz(Object Obj, Type CastType) { return CreateInvalidCast(Obj, CastType); }
        // Assert(False, Msg) with file and line
        public static void dxk(String Message, String Filename, int LineNumber) { RaiseAssertionFailed(Message, Filename, LineNumber); }
        // Trunc(double) as Int64
        public static long dxm(double AValue) { return TruncToInt64(AValue); }
        // Val(S, X, Code) for Integer / Int64 / UInt64
        public static int dxu(String S, ref int Code) { return ParseInt32(S, ref Code); }
        public static long dxw(String S, ref int Code) { return ParseInt64(S, ref Code); }
        public static ulong dxx(String S, ref int Code) { return ParseUInt64(S, ref Code); }
        // GetDir(Drive, S)
        public static void dyu(byte D, ref String S) { GetDirString(D, ref S); }
        // bit range of a set value: (TPackageFlags)(Byte)dzk((uint)flags, 1, 0, 4, 0)
        public static ulong dzk(ulong Src, int dHi, int dLo, int sHi, int sLo) { return ExtractUInt64Bits(Src, dHi, dLo, sHi, sLo); }
        // I/O check after an I/O call ({$I+}): raises when the last I/O call failed
        public static void dyl()
        {
            int lCode = IOResult();
            if (lCode != 0)
                throw new global::System.IO.IOException("I/O error " + lCode.ToString());
        }
        // The current exception object, as 001's exception handlers set it (the field is LastException2).
        public static Object LastException
        {
            get { return LastException2; }
            set { LastException2 = value; }
        }

        // Copy / Delete / Insert on strings (1-based, as in Delphi)
        public static String Copy(String S, int Index1, int Count) { return SubString(S, Index1, Count); }
        public static String copy(String S, int Index1, int Count) { return SubString(S, Index1, Count); }
        public static void Delete(ref String Dest, int Index1, int Count) { DeleteString(ref Dest, Index1, Count); }
        // InsertChar(ref result, 0, '-'): puts the character before the 0-based position
        public static void InsertChar(ref String Dest, int Index, char Val) { Dest = (Dest ?? "").Insert(Index, Val.ToString()); }
        // string comparisons: X(a, b) != 0
        public static int CompareStr(String L, String R) { return CompareStrings(L, R); }
        public static int StrComp(String L, String R) { return CompareStrings(L, R); }
        public static int StringCompare(String L, String R) { return CompareStrings(L, R); }
        public static int Length(String L, String R) { return CompareStrings(L, R); }
        // AnsiString bytes <-> string
        public static String Uni(byte[] Val) { return AnsiBytesToString(Val); }
        public static String BytesToStr(byte[] Val) { return AnsiBytesToString(Val); }
        public static byte[] Ansi(String Val) { return StringToBytes(Val); }
        public static byte[] StrToBytes(String Val) { return StringToBytes(Val); }
        public static byte[] StringToAnsiBytes(String Val) { return StringToBytes(Val); }
        public static byte[] ConcatArrays(params byte[][] Strs) { return ConcatByteArrays(Strs); }
        // resource strings of a unit
        public static String Resource(Type AUnit, String AKey) { return LoadResStringFor(AUnit, AKey); }
        public static String LoadStr(Type AUnit, String AKey) { return LoadResStringFor(AUnit, AKey); }
        public static void AssertFailed(String Message, String Filename, int LineNumber) { RaiseAssertionFailed(Message, Filename, LineNumber); }
        // Val(S, X, Code)
        public static int ValInt(String S, ref int Code) { return ParseInt32(S, ref Code); }
        public static uint ValLongWord(String S, ref int Code) { return ParseUInt32(S, ref Code); }
        public static long ValInt64(String S, ref int Code) { return ParseInt64(S, ref Code); }
        public static ulong ValUInt64(String S, ref int Code) { return ParseUInt64(S, ref Code); }
        public static long Trunc(double AValue) { return TruncToInt64(AValue); }
        // class references and class helpers
        public static ClassReference ClassOf(Object Obj) { return GetDelegatorOf(Obj); }
        public static ClassReference GetClassOf(Object Obj) { return GetDelegatorOf(Obj); }
        public static ClassReference ToClassReference(Object Obj) { return GetDelegatorOf(Obj); }
        public static ClassReference GetMetaFromObject(Object Obj) { return GetDelegatorOf(Obj); }
        public static ClassReference GetClassReference(Object Obj) { return GetDelegatorOf(Obj); }
        public static ClassReference GetClassReference(RuntimeTypeHandle ATypeHandle) { return GetClassDelegator(ATypeHandle); }
        public static ClassReference GetMetaFromHandle(RuntimeTypeHandle ATypeHandle) { return GetClassDelegator(ATypeHandle); }
        public static Object AsHelper(Object Instance, Type HelperType) { return ResolveHelper(Instance, HelperType); }
        public static Object GetClassHelper(Object Instance, Type HelperType) { return ResolveHelper(Instance, HelperType); }
        public static Object GetClassHelperInstance(Object Instance, Type HelperType) { return CreateClassHelper(Instance, HelperType); }
    }
}
