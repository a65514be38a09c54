/*
 * Gives the rendering code a byte stream backed by a temporary file. RenderStream writes strings
 * as UTF-8 and copies other RenderStreams in through CopyFrom. Its Extract method reads the
 * content back as a UTF-8 string and then empties the stream. TTempFileStream creates its file in
 * the directory returned by GetTempDirectory. When disposed, it hands the file's path to
 * GTempFileCleanThread.
 */
using System.IO;
using System.Resources;
using System.Text;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;

namespace Torrerix.Intraweb
{
	[Elrevia.Delphi.TUnitName("Torrerix.Intraweb.Streams")]
	public class RenderStream : TTempFileStream
	{
		/// <summary>
		/// Null and empty strings write nothing. The byte count comes from the encoded array, not
		/// from AString.Length: "héllo" has Length 5 but writes 6 bytes, because é takes two bytes
		/// in UTF-8.
		/// </summary>
		public void Write([System.Runtime.InteropServices.In] string AString)
		{
			byte[] LBytes = null;
			int LLength = 0;
			if (AString != null)
				LLength = AString.Length;
			if (LLength > 0)
			{
				// UTF8 stream
				LBytes = System.Text.Encoding.UTF8.GetBytes(AString);
				Write(LBytes, LBytes != null ? LBytes.Length : 0);
			}
		}

		public void Write([System.Runtime.InteropServices.In] RenderStream ARenderStream)
		{
			CopyFrom(ARenderStream, 0);
		}

		/// <summary>
		/// Returns the content as text and leaves the stream empty, so a second call straight
		/// afterwards returns an empty string.
		/// </summary>
		public string Extract()
		{
			string Result = null;
			byte[] LBuffer = null;
			int LSourceSize = 0;
			int LCount = 0;
			byte[] LStart = null;
			int LDestinationSize = 0;
			int LToRead = 0;
			byte[] LEnd = null;
			byte[] LBytes = null;
			// The buffer is sized from the current length; for example, it is 6 bytes after
			// writing "héllo".
			LSourceSize = (int)(Size);
			LStart = LBuffer;
			LEnd = new byte[LSourceSize < 0 ? 0 : LSourceSize];
			if ((LSourceSize > 0) && (LStart != null))
			{
				LToRead = LStart.Length;
				if (LToRead > LSourceSize)
					LToRead = LSourceSize;

				LDestinationSize = LToRead;
				if (LDestinationSize > 0)
				{
					System.Array.Copy(LStart, LEnd, LDestinationSize);
				}
			}

			LBuffer = LEnd;
			LCount = 0;
			// Rewinds to 0 because writing leaves Position at the end. Without this, Read would
			// start past the data.
			Position = LCount;
			LBytes = LBuffer;
			Read(ref LBuffer, LBytes != null ? LBytes.Length : 0);
			// Decodes with the same UTF-8 encoding that Write(string) uses.
			string _temp_value_0 = System.Text.Encoding.UTF8.GetString(LBuffer);
			Result = _temp_value_0;
			// Truncates the stream so that the next writes start with no content.
			Size = 0;
			return Result;
		}

		static RenderStream()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.Streams).TypeHandle);
		}


		public RenderStream()
		{
		}


		public RenderStream([System.Runtime.InteropServices.In] string FileName, ushort Mode)
			: base(FileName, Mode)
		{
		}

		public RenderStream([System.Runtime.InteropServices.In] string FileName, ushort Mode, uint Rights)
			: base(FileName, Mode, Rights)
		{
		}

		public RenderStream(System.IO.Stream AHandle)
			: base(AHandle)
		{
		}

		[System.CLSCompliantAttribute(false)]
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		public class RenderStreamFactory : TTempFileStream.TempFileStreamFactory
		{
			/// <summary>
			/// Instance146 holds the shared class reference. Each CreateInstance overload maps onto
			/// the matching RenderStream constructor.
			/// </summary>
			public static RenderStreamFactory Instance146 = new RenderStream.RenderStreamFactory();
			public RenderStreamFactory()
			{
				FInstanceTypeHandle = typeof(RenderStream).TypeHandle;
				FClassParent = TTempFileStream.TempFileStreamFactory.Instance;
			}
			static RenderStreamFactory()
			{
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RenderStream).TypeHandle);
			}

			public override object CreateInstance()
			{
				object _temp_value_1 = new RenderStream();
				return _temp_value_1;
			}


			public override object CreateInstance([System.Runtime.InteropServices.In] string FileName, ushort Mode)
			{
				object _temp_value_2 = new RenderStream(FileName, Mode);
				return _temp_value_2;
			}

			public override object CreateInstance([System.Runtime.InteropServices.In] string FileName, ushort Mode, uint Rights)
			{
				object _temp_value_3 = new RenderStream(FileName, Mode, Rights);
				return _temp_value_3;
			}

			public override object CreateInstance(System.IO.Stream AHandle)
			{
				object _temp_value_4 = new RenderStream(AHandle);
				return _temp_value_4;
			}
		}
	}
	[Elrevia.Delphi.TUnitName("Torrerix.Intraweb.Streams")]
	public partial class TTempFileStream : Elrevia.Vcl.TFileStream
	{
		internal string TempFilePath;
		/// <summary>
		/// Creates a new temporary file through MakeTempFile in the directory returned by
		/// GetTempDirectory. It then opens the file through the private constructor, which records
		/// the path for FileName and Dispose.
		/// </summary>
		public TTempFileStream()
		 : this(Torrerix.Intraweb.Units.SWSystem.MakeTempFile(Torrerix.Intraweb.Units.Streams.GetTempDirectory(), string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 1516864281))))
		{
		}

		private TTempFileStream(string ATempFilePath)
		 : base(ATempFilePath, (ushort)65535)
		{
			TempFilePath = ATempFilePath;
		}


		/// <summary>
		/// The order matters: the base stream is disposed first, then FHandle is cleared, and only
		/// then is the path passed to GTempFileCleanThread. Disposed_ makes repeated calls do
		/// nothing.
		/// </summary>
		public override void Dispose()
		{
			if (!Disposed_)
			{
				base.Dispose();
				FHandle = null;
				Torrerix.Intraweb.Units.Streams.GTempFileCleanThread.Add(TempFilePath);
				Disposed_ = true;
			}
		}

		/// <summary>
		/// The path recorded by the private constructor.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(false)]
		public string FileName
		{
			get
			{
				string _temp_result_9 = TempFilePath;
				return _temp_result_9;
			}
		}

		static TTempFileStream()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.Streams).TypeHandle);
		}

		[System.CLSCompliantAttribute(false)]
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		public class TempFileStreamFactory : Elrevia.Vcl.TFileStream.hj
		{
			public static TempFileStreamFactory Instance = new TTempFileStream.TempFileStreamFactory();
			public TempFileStreamFactory()
			{
				FInstanceTypeHandle = typeof(TTempFileStream).TypeHandle;
				FClassParent = Elrevia.Vcl.TFileStream.hj.cqx;
			}
			static TempFileStreamFactory()
			{
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TTempFileStream).TypeHandle);
			}

			public virtual object CreateInstance()
			{
				object _temp_value_5 = new TTempFileStream();
				return _temp_value_5;
			}


			public override object CreateInstance([System.Runtime.InteropServices.In] string FileName, ushort Mode)
			{
				object _temp_value_6 = new TTempFileStream(FileName, Mode);
				return _temp_value_6;
			}

			public override object CreateInstance([System.Runtime.InteropServices.In] string FileName, ushort Mode, uint Rights)
			{
				object _temp_value_7 = new TTempFileStream(FileName, Mode, Rights);
				return _temp_value_7;
			}


			public override object CreateInstance(System.IO.Stream AHandle)
			{
				object _temp_value_8 = new TTempFileStream(AHandle);
				return _temp_value_8;
			}
		}
	}
	/// <summary>
	/// Type alias that marks string values as directory names. GetImplType reports System.String as
	/// the underlying type.
	/// </summary>
	[Elrevia.Delphi.TAlias(typeof(System.String))]
	public class DirectoryName : Elrevia.Delphi.TUniqueTypeModifier
	{
		public static System.Type GetImplType()
		{
			System.Type _temp_value_10 = typeof(System.String);
			return _temp_value_10;
		}

		public DirectoryName()
		{
		}
	}
}
