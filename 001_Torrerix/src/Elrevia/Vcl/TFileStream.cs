/*
 * Opens a file as a .NET FileStream and wraps it, turning a packed numeric Mode into FileMode,
 * FileAccess and FileShare values. The two-argument constructor forwards with Rights of 0. The
 * three-argument one passes null to the base and then stores the opened stream in FHandle. The
 * stream-taking constructor hands an existing stream straight to the base. The nested
 * class-reference type keeps a shared Instance and has one CreateInstance for each constructor
 * shape.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
#pragma warning disable 1591

namespace Elrevia.Vcl
{
	[TUnitName("Elrevia.Vcl.Classes")]
	public partial class TFileStream : TCLRStreamWrapper
	{
		[ComVisible(false), CLSCompliant(false)]
public class TFileStreamClass : TCLRStreamWrapper.fu
{
			public static TFileStream.TFileStreamClass Instance;
			public TFileStreamClass() : base()
{
				FInstanceTypeHandle = typeof(TFileStream).TypeHandle;
				FClassParent = TCLRStreamWrapper.fu.cpj;
			}
			static TFileStreamClass()
{
				Instance = new TFileStream.TFileStreamClass();
				global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TFileStream).TypeHandle);
			}
			public override object CreateInstance([global::System.Runtime.InteropServices.InAttribute] string FileName, ushort Mode)
{
				object result = new TFileStream(FileName, Mode);
				return result;
			}
			public override object CreateInstance([global::System.Runtime.InteropServices.InAttribute] string FileName, ushort Mode, uint Rights)
{
				object result = new TFileStream(FileName, Mode, Rights);
				return result;
			}
			public override object CreateInstance(global::System.IO.Stream AHandle)
{
				object result = new TFileStream(AHandle);
				return result;
			}
			
		}
public TFileStream([global::System.Runtime.InteropServices.InAttribute] string FileName, ushort Mode) : this(FileName, Mode, 0u)
{
		}
public TFileStream([global::System.Runtime.InteropServices.InAttribute] string FileName, ushort Mode, uint Rights) : base(null)
{
			global::System.IO.FileMode Filemode;
			global::System.IO.FileAccess Fileaccess;
			global::System.IO.FileShare Fileshare;
			// Only the exact value 65535 selects FileMode.Create, which makes a new file or
			// truncates an existing one, with read-write access; every other Mode opens an
			// existing file.
			if (Mode == (ushort)65535)
			{
				Filemode = global::System.IO.FileMode.Create;
				Fileaccess = global::System.IO.FileAccess.ReadWrite;
			}
			else
			{
				Filemode = global::System.IO.FileMode.Open;
				// The low four bits pick access: 1 is Write, 2 is ReadWrite, and anything else,
				// such as 0 or 3, is Read.
				switch ((int)(Mode & 15))
				{
					case 1:
					{
						Fileaccess = global::System.IO.FileAccess.Write;
						break;
					}
					
					case 2:
					{
						Fileaccess = global::System.IO.FileAccess.ReadWrite;
						break;
					}
					
					default:
					{
						Fileaccess = global::System.IO.FileAccess.Read;
						break;
					}
					
				}
			}
			// Bits 4 to 7 pick sharing. For Mode 34 (0x22), the low bits give ReadWrite and 34 &
			// 240 = 32 gives FileShare.Read, while 65535 & 240 = 240 falls to the ReadWrite
			// default.
			switch ((int)(Mode & 240))
			{
				case 32:
				{
					Fileshare = global::System.IO.FileShare.Read;
					break;
				}
				
				case 48:
				{
					Fileshare = global::System.IO.FileShare.Write;
					break;
				}
				
				case 64:
				{
					Fileshare = global::System.IO.FileShare.ReadWrite;
					break;
				}
				
				default:
				{
					Fileshare = global::System.IO.FileShare.ReadWrite;
					break;
				}
				
			}
			FHandle = new global::System.IO.FileStream(FileName, Filemode, Fileaccess, Fileshare);
		}
public TFileStream(global::System.IO.Stream AHandle) : base(AHandle)
{
		}
		static TFileStream()
{
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
		}
	}
}
#pragma warning restore 1591
