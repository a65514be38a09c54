/*
 * Wraps a web request for reading. The constructor keeps the request, a buffer-fill handler and
 * the request's content string, counts that string's characters as bytes read and takes the
 * declared content length as the total. Read-only properties expose the buffer, position and both
 * sizes. The remaining methods forward TObject-style calls to TObjectHelper, with the static ones
 * taking the class reference as Self. The nested WebRequestReaderClass supplies a singleton and a
 * CreateInstance that passes both arguments to the constructor.
 */
namespace Torrerix.Intraweb
{
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;


	using Torrerix.Intraweb.Units;


	internal partial class WebRequestReader
	{
		internal TWebRequest request;
		internal BufferFillHandler flushProc;
		internal string buffer;
		internal long position;
		internal int totalSize;
		internal int bytesRead;
		internal string content;

		[Browsable(false)]
		public string StrBuffer
		{
			get { return buffer; }
		}

		[Browsable(false)]
		public long CurrentPosition
		{
			get { return position; }
		}

		[Browsable(false)]
		public int BytesRead
		{
			get { return bytesRead; }
		}

		[Browsable(false)]
		public int TotalBytes
		{
			get { return totalSize; }
		}

		public WebRequestReader(TWebRequest ARequest, BufferFillHandler AFlushProc)
		{
			request = ARequest;
			flushProc = AFlushProc;
			position = 0;
			string vContent;
			// Null and empty content both give 0; otherwise the string length counts characters,
			// so "abc" gives 3.
			if (((vContent = request.Content) == null) || (vContent == ""))
			{
				bytesRead = 0;
			}
			else
			{
				bytesRead = vContent.Length;
			}
			// totalSize comes from ContentLength and is not checked against the character count
			// taken above.
			totalSize = request.ContentLength;
			content = request.Content;
		}

		public void Free()
		{
			TObjectHelper.Free(this);
		}
		public ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		public static string ClassName(WebRequestReaderClass Self)
		{
			return TObjectHelper.ClassName(Self);
		}
		public static bool ClassNameIs(WebRequestReaderClass Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		public static ClassReference ClassParent(WebRequestReaderClass Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
		public static System.Type ClassInfo(WebRequestReaderClass Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
		public static bool InheritsFrom(WebRequestReaderClass Self, ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		public static System.Reflection.MemberInfo MethodAddress(WebRequestReaderClass Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
		public static string MethodName(WebRequestReaderClass Self, System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}
		public object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}

		static WebRequestReader()
		{
			// Runs the NETFileParser unit's type initializer once, before WebRequestReader is
			// first used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.NETFileParser).TypeHandle);
		}

		[System.Runtime.InteropServices.ComVisible(false)]
		[CLSCompliant(false)]
		protected internal class WebRequestReaderClass : ClassReference
		{
			public static WebRequestReaderClass Instance;
			public WebRequestReaderClass()
			{
				FInstanceTypeHandle = typeof(WebRequestReader).TypeHandle;
			}

			static WebRequestReaderClass()
			{
				// The singleton is created before the WebRequestReader static constructor is
				// forced to run.
				Instance = new WebRequestReader.WebRequestReaderClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WebRequestReader).TypeHandle);
			}
			public virtual object CreateInstance(TWebRequest ARequest, BufferFillHandler AFlushProc)
			{
				object Result = new WebRequestReader(ARequest, AFlushProc);
				return Result;
			}
		}


	}
}
