/*
 * Defines an abstract stream in which subclasses supply the byte, line and string reads and the
 * string and byte-array writes. On top of those abstract calls this class builds 32-bit integer
 * I/O and line writing. Integers go through Units.InStack.GStack, and Write(int) and ReadInteger
 * convert between host and network byte order in opposite directions. The static constructor makes
 * Units.InStream initialize first, and the nested StreamClassRef is the class reference for this
 * type.
 */
using Elrevia.Delphi;
using System.Runtime.InteropServices;
namespace Torrerix.Intraweb
{
	[Elrevia.Delphi.TUnitName("Torrerix.Intraweb.InStream")]
	public abstract class TInStream
	{
		public abstract int ReadBytes(ref byte[] VBytes, [DefaultParameterValue(-1)] int ACount, [DefaultParameterValue(0)] int AOffset, [DefaultParameterValue(true)] bool AExceptionOnCountDiffer);
		
		/// <summary>
		/// Asks ReadBytes for exactly 4 bytes, passing a buffer that starts null and
		/// AExceptionOnCountDiffer set to true, so a short read is left to ReadBytes to report.
		/// InGlobal.BytesToInteger turns the bytes into an int, and the value is then converted
		/// from network to host order.
		/// </summary>
		public virtual int ReadInteger()
		{
			int result;
			byte[] LBuf = default(byte[]);
			ReadBytes(ref LBuf, 4, 0, true);
			// NetworkToHost works on uint, so the int is reinterpreted as unsigned and back again.
			// In an unchecked context a negative value keeps its bit pattern through both casts.
			result = (int)(Units.InStack.GStack.NetworkToHost((uint)(Units.InGlobal.BytesToInteger(LBuf))));
			return result;
		} // ReadInteger
		
		public abstract string ReadLn([DefaultParameterValue(-1)] int AMaxLineLength, [DefaultParameterValue(false)] bool AExceptionIfEOF);
		
		public abstract string ReadString();
		
		public abstract void Write(string AValue);
		
		/// <summary>
		/// Converts the value to network order before ToBytes, the reverse of ReadInteger's steps.
		/// It passes -1 as the count, the same value the byte-array Write declares as its default.
		/// </summary>
		public void Write(int AValue)
		{
			Write(Units.InGlobal.ToBytes((int)(Units.InStack.GStack.HostToNetwork((uint)(AValue)))), -1);
		} // Write
		
		public abstract void Write([In] byte[] ABytes, [DefaultParameterValue(-1)] int ACount);
		
		/// <summary>
		/// Writes the text and then the line break as two separate Write calls. The break is the
		/// verbatim literal below, whose exact characters follow the line endings of this source
		/// file.
		/// </summary>
		public void WriteLn([DefaultParameterValue("")] string AData)
		{
			Write(AData);
			Write(@"
");
		} // WriteLn
		
		/// <summary>
		/// Formats AData with AArgs through SysUtils.Format, then writes the result as a single
		/// line.
		/// </summary>
		public void WriteLn(string AData, params object[] AArgs)
		{
			WriteLn(Elrevia.Vcl.Units.SysUtils.Format(AData, AArgs));
		} // WriteLn
		
		public void Free()
		{
			TObjectHelper.Free(this);
		} // Free
		
		
		[return: TAliasType(typeof(ClassReference))]
		public ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		} // ClassType
		
		
		[TMethod(TMethodImplementationFlags.@override)]
		public static string ClassName(StreamClassRef Self)
		{
			return TObjectHelper.ClassName(Self);
		} // ClassName
		
		
		[TMethod(TMethodImplementationFlags.@override)]
		public static bool ClassNameIs(StreamClassRef Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		} // ClassNameIs
		
		
		[TMethod(TMethodImplementationFlags.@override)]
		[return: TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(StreamClassRef Self)
		{
			return TObjectHelper.ClassParent(Self);
		} // ClassParent
		
		
		[TMethod(TMethodImplementationFlags.@override)]
		public static System.Type ClassInfo(StreamClassRef Self)
		{
			return TObjectHelper.ClassInfo(Self);
		} // ClassInfo
		
		
		[TMethod(TMethodImplementationFlags.@override)]
		public static bool InheritsFrom(StreamClassRef Self, ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		} // InheritsFrom
		
		
		[TMethod(TMethodImplementationFlags.@override)]
		public static System.Reflection.MemberInfo MethodAddress(StreamClassRef Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		} // MethodAddress
		
		
		[TMethod(TMethodImplementationFlags.@override)]
		public static string MethodName(StreamClassRef Self, System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		} // MethodName
		
		public object FieldAddress([In] string AName)
		{
			return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
		}
		
		public void Dispatch(ref object Message)
		{
			Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
		}
		
		/// <summary>
		/// Forces the static constructor of Units.InStream before this type is used.
		/// </summary>
		static TInStream()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.InStream).TypeHandle);
		}
		
		public TInStream()
		{
		} // Create
		// Class
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		[System.CLSCompliantAttribute(false)]
		public class StreamClassRef: Elrevia.Delphi.ClassReference
		{
			public StreamClassRef() : 
					base()
			{
				FInstanceTypeHandle = typeof(TInStream).TypeHandle;
			} // Create
			
			
			/// <summary>
			/// Creates the shared class reference, then forces TInStream's static constructor,
			/// which in turn initializes Units.InStream.
			/// </summary>
			static StreamClassRef()
			{
				SharedClassRef = new StreamClassRef();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TInStream).TypeHandle);
			} // initialization
			
			
			public virtual object CreateInstance()
			{
				return System.Activator.CreateInstance(typeof(TInStream));
			} // CreateInstance
			
			public static StreamClassRef SharedClassRef;
		} // StreamClassRef
	} // TInStream
}
