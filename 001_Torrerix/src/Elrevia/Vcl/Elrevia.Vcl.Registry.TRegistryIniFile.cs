/*
 * Presents a registry area as an INI-style file by forwarding every section/name read and write to
 * one wrapped TRegIniFile held in registryIni. Most typed reads and writes follow the same path:
 * GetKey opens a handle for the section, the wrapper's CurrentKey is saved and swapped to that
 * handle, the value is read or written, then CurrentKey is restored and the handle is closed with
 * RegCloseKey. Write methods call CreateKey for the section before opening it. ReadString,
 * WriteString and the section-level operations call the wrapper's own section-aware methods
 * directly. A nested factory builds instances by file name, with or without an access value.
 */
namespace Elrevia.Vcl
{
	using Elrevia.Delphi;
	using Elrevia.Vcl.Units;
	using System;
	using System.ComponentModel;
		[Elrevia.Delphi.TUnitName("Elrevia.Vcl.Registry")]
		public class TRegistryIniFile : TCustomIniFile, System.IDisposable
		{
			/// <summary>
			/// The one wrapper behind every call; the RegIniFile property returns this same object,
			/// so code using either reaches the same CurrentKey state.
			/// </summary>
			internal TRegIniFile registryIni;
			/// <summary>
			/// Set by Dispose so that a second call does not free registryIni again.
			/// </summary>
			protected internal bool Disposed_;

			#region Interface
			/// <summary>
			/// Delegates to the two-argument constructor with a fixed default access value.
			/// </summary>
			public TRegistryIniFile(string FileName)
				: this(FileName, 983103)
			{
			}

			/// <summary>
			/// The same FileName goes to the base class and to the wrapper that is opened with the
			/// requested access.
			/// </summary>
			public TRegistryIniFile(string FileName, uint AAccess) : base(FileName)
			{
				registryIni = new TRegIniFile(FileName, AAccess);
			}

			public virtual void Dispose()
			{
				if (!Disposed_)
				{
					registryIni.Free();
					Disposed_ = true;
				}
			}

			public override TDateTime ReadDate(string Section, string Name, TDateTime Default)
			{
				TDateTime result;
				TRegIniFile r = registryIni;
				uint key = r.GetKey(Section);
				// GetKey returning 0 means the section could not be opened, so the caller's
				// Default is returned without touching CurrentKey.
				if (key != 0)
				{
					try
					{
						uint saveKey = r.CurrentKey;
						r.SetCurrentKey(key);
						try
						{
							result = ((r.ValueExists(Name)) ? (r.ReadDate(Name)) : (Default));
						}
						finally
						{
							// The inner finally puts the saved key back before the outer finally
							// closes the handle, so the wrapper is never left with a closed handle
							// as its current key, even if the read throws.
							r.SetCurrentKey(saveKey);
						}
					}
					finally
					{
						Elrevia.Vcl.Units.Win32Native.RegCloseKey(key);
					}
				}
				else
				{
					result = Default;
				}
				return result;
			}

			public override TDateTime ReadDateTime(string Section, string Name, TDateTime Default)
			{
				TDateTime result;
				TRegIniFile r;
				uint key;
				r = registryIni;
				key = r.GetKey(Section);
				if (key != 0)
				{
					try
					{
						uint saveKey = r.CurrentKey;
						r.SetCurrentKey(key);
						try
						{
							result = ((r.ValueExists(Name)) ? (r.ReadDateTime(Name)) : (Default));
						}
						finally
						{
							r.SetCurrentKey(saveKey);
						}
					}
					finally
					{
						Elrevia.Vcl.Units.Win32Native.RegCloseKey(key);
					}
				}
				else
				{
					result = Default;
				}
				return result;
			}

			/// <summary>
			/// Accepts integers stored either as numbers or as text, so values written as strings
			/// by other tools still read back.
			/// </summary>
			public override int ReadInteger(string Section, string Ident, int Default)
			{
				int result;
				TRegistry r = registryIni;
				uint key = r.GetKey(Section);
				if (key != 0)
				{
					try
					{
						uint saveKey = r.CurrentKey;
						r.SetCurrentKey(key);
						try
						{
							result = Default;
							if (r.ValueExists(Ident))
							{
								// A string value is parsed with StrToIntDef: "42" gives 42, while
								// "abc" or an empty string gives Default rather than throwing.
								if (r.GetDataType(Ident) == TRegDataType.rdString)
								{
									string s = r.ReadString(Ident);
									result = Elrevia.Vcl.Units.SysUtils.StrToIntDef(s, Default);
								}
								else
								{
									result = r.ReadInteger(Ident);
								}
							}
						}
						finally
						{
							r.SetCurrentKey(saveKey);
						}
					}
					finally
					{
						Elrevia.Vcl.Units.Win32Native.RegCloseKey(key);
					}
				}
				else
				{
					result = Default;
				}
				return result;
			}

			public override double ReadFloat(string Section, string Name, double Default)
			{
				double result;
				TRegIniFile r = registryIni;
				uint key = r.GetKey(Section);
				if (key != 0)
				{
					try
					{
						uint saveKey = r.CurrentKey;
						r.SetCurrentKey(key);
						try
						{
							result = ((r.ValueExists(Name)) ? (r.ReadFloat(Name)) : (Default));
						}
						finally
						{
							r.SetCurrentKey(saveKey);
						}
					}
					finally
					{
						Elrevia.Vcl.Units.Win32Native.RegCloseKey(key);
					}
				}
				else
				{
					result = Default;
				}
				return result;
			}

			/// <summary>
			/// Passes the section name through, so the wrapper handles opening the section itself.
			/// </summary>
			public override string ReadString(string Section, string Ident, string Default)
			{
				string result = registryIni.ReadString(Section, Ident, Default);
				return result;
			}

			public override TDateTime ReadTime(string Section, string Name, TDateTime Default)
			{
				TDateTime result;
				TRegIniFile r = registryIni;
				uint key = r.GetKey(Section);
				if (key != 0)
				{
					try
					{
						uint saveKey = r.CurrentKey;
						r.SetCurrentKey(key);
						try
						{
							result = ((r.ValueExists(Name)) ? (r.ReadTime(Name)) : (Default));
						}
						finally
						{
							r.SetCurrentKey(saveKey);
						}
					}
					finally
					{
						Elrevia.Vcl.Units.Win32Native.RegCloseKey(key);
					}
				}
				else
				{
					result = Default;
				}
				return result;
			}

			/// <summary>
			/// Returns 0 when the section or value is missing or GetDataInfo fails; otherwise
			/// returns a byte count, and only copies bytes into Value for binary or unknown data.
			/// </summary>
			public override int ReadBinaryStream(string Section, string Name, TStream Value)
			{
				int result = 0;
				TRegIniFile r = RegIniFile;
				uint key = registryIni.GetKey(Section);
				if (key != 0)
				{
					try
					{
						uint saveKey = r.CurrentKey;
						registryIni.SetCurrentKey(key);
						try
						{
							if (r.ValueExists(Name))
							{
								TRegDataInfo info = new TRegDataInfo();
								if (r.GetDataInfo(Name, ref info))
								{
									// For a string or other typed value the stored size is still
									// returned, but nothing is written to the stream.
									result = (int)info.DataSize;
									if (info.RegData == TRegDataType.rdBinary || info.RegData == TRegDataType.rdUnknown)
									{
										// A buffer of exactly DataSize bytes: a 16-byte binary
										// value gives a 16-byte buffer, which is then written to
										// the stream in full.
										byte[] buffer = new byte[info.DataSize];
										result = r.ReadBinaryData(Name, buffer, (int)info.DataSize);
										Value.WriteBuffer(buffer, (int)info.DataSize);
									}
								}
							}
						}
						finally
						{
							registryIni.SetCurrentKey(saveKey);
						}
					}
					finally
					{
						Elrevia.Vcl.Units.Win32Native.RegCloseKey(key);
					}
				}
				return result;
			}

			public override void WriteDate(string Section, string Name, TDateTime Value)
			{
				TRegIniFile r = registryIni;
				// Creating the section first lets GetKey open it even when this is the first value
				// written there.
				r.CreateKey(Section);
				uint key = r.GetKey(Section);
				if (key != 0)
				{
					try
					{
						uint saveKey = r.CurrentKey;
						r.SetCurrentKey(key);
						try
						{
							r.WriteDate(Name, Value);
						}
						finally
						{
							r.SetCurrentKey(saveKey);
						}
					}
					finally
					{
						Elrevia.Vcl.Units.Win32Native.RegCloseKey(key);
					}
				}
			}

			public override void WriteDateTime(string Section, string Name, TDateTime Value)
			{
				TRegIniFile r = registryIni;
				r.CreateKey(Section);
				uint key = r.GetKey(Section);
				if (key != 0)
				{
					try
					{
						uint saveKey = r.CurrentKey;
						r.SetCurrentKey(key);
						try
						{
							r.WriteDateTime(Name, Value);
						}
						finally
						{
							r.SetCurrentKey(saveKey);
						}
					}
					finally
					{
						Elrevia.Vcl.Units.Win32Native.RegCloseKey(key);
					}
				}
			}

			public override void WriteFloat(string Section, string Name, double Value)
			{
				TRegIniFile r = registryIni;
				r.CreateKey(Section);
				uint key = r.GetKey(Section);
				if (key != 0)
				{
					try
					{
						uint saveKey = r.CurrentKey;
						r.SetCurrentKey(key);
						try
						{
							r.WriteFloat(Name, Value);
						}
						finally
						{
							r.SetCurrentKey(saveKey);
						}
					}
					finally
					{
						Elrevia.Vcl.Units.Win32Native.RegCloseKey(key);
					}
				}
			}

			/// <summary>
			/// Keeps the stored type of an existing value: a value already held as text stays text,
			/// otherwise a numeric value is written.
			/// </summary>
			public override void WriteInteger(string Section, string Ident, int Value)
			{
				TRegistry r = registryIni;
				r.CreateKey(Section);
				uint key = r.GetKey(Section);
				if (key != 0)
				{
					try
					{
						uint saveKey = r.CurrentKey;
						r.SetCurrentKey(key);
						try
						{
							if (r.ValueExists(Ident) && (r.GetDataType(Ident) == TRegDataType.rdString))
							{
								int x = Value;
								// For example Value 7 is stored as the string "7", which
								// ReadInteger then parses back to 7.
								string s = System.Convert.ToString(x);
								r.WriteString(Ident, s);
							}
							else
							{
								r.WriteInteger(Ident, Value);
							}
						}
						finally
						{
							r.SetCurrentKey(saveKey);
						}
					}
					finally
					{
						Elrevia.Vcl.Units.Win32Native.RegCloseKey(key);
					}
				}
			}

			public override void WriteString(string Section, string Ident, string Value)
			{
				registryIni.WriteString(Section, Ident, Value);
			}

			public override void WriteTime(string Section, string Name, TDateTime Value)
			{
				TRegIniFile r = registryIni;
				r.CreateKey(Section);
				uint key = r.GetKey(Section);
				if (key != 0)
				{
					try
					{
						uint saveKey = r.CurrentKey;
						r.SetCurrentKey(key);
						try
						{
							r.WriteTime(Name, Value);
						}
						finally
						{
							r.SetCurrentKey(saveKey);
						}
					}
					finally
					{
						Elrevia.Vcl.Units.Win32Native.RegCloseKey(key);
					}
				}
			}

			public override void WriteBinaryStream(string Section, string Name, TStream Value)
			{
				TRegIniFile r = RegIniFile;
				r.CreateKey(Section);
				uint key = registryIni.GetKey(Section);
				if (key != 0)
				{
					try
					{
						uint saveKey = r.CurrentKey;
						// Only the bytes from the current position to the end are written: Size 10
						// and Position 4 give 6 bytes. A negative difference becomes an empty
						// buffer.
						int size = (int)(Value.Size - Value.Position);
						byte[] buffer = new byte[(size >= 0) ? size : 0];
						// The stream is read before CurrentKey is changed, so a failed read leaves
						// the wrapper's current key untouched; the outer finally still closes the
						// handle.
						Value.ReadBuffer(buffer, buffer.Length);

						registryIni.SetCurrentKey(key);
						try
						{
							r.WriteBinaryData(Name, buffer, (buffer != null) ? buffer.Length : 0);
						}
						finally
						{
							registryIni.SetCurrentKey(saveKey);
						}
					}
					finally
					{
						Elrevia.Vcl.Units.Win32Native.RegCloseKey(key);
					}
				}
			}

			public override void ReadSection(string Section, TStrings Strings)
			{
				registryIni.ReadSection(Section, Strings);
			}

			public override void ReadSections(TStrings Strings)
			{
				registryIni.ReadSections(Strings);
			}

			/// <summary>
			/// Fills Strings with the names of the subkeys under the given section, not its values;
			/// nothing is added when the section cannot be opened.
			/// </summary>
			public override void ReadSections(string Section, TStrings Strings)
			{
				TRegIniFile r = RegIniFile;
				uint key = r.GetKey(Section);
				if (key != 0)
				{
					try
					{
						uint saveKey = r.CurrentKey;
						r.SetCurrentKey(key);
						try
						{
							r.GetKeyNames(Strings);
						}
						finally
						{
							r.SetCurrentKey(saveKey);
						}
					}
					finally
					{
						Elrevia.Vcl.Units.Win32Native.RegCloseKey(key);
					}
				}
			}

			public override void ReadSectionValues(string Section, TStrings Strings)
			{
				registryIni.ReadSectionValues(Section, Strings);
			}

			public override void EraseSection(string Section)
			{
				registryIni.EraseSection(Section);
			}

			public override void DeleteKey(string Section, string Ident)
			{
				registryIni.DeleteKey(Section, Ident);
			}

			/// <summary>
			/// Left empty; writes in this class go straight through registryIni, and nothing is
			/// buffered here to flush.
			/// </summary>
			public override void UpdateFile()
			{
			}
			#endregion Interface

			#region Implementation
			/// <summary>
			/// Hidden from design-time property browsing; it exposes the wrapper for direct
			/// registry calls.
			/// </summary>
			[System.ComponentModel.Browsable(false)]
			public TRegIniFile RegIniFile
			{
				get
				{
					TRegIniFile result = registryIni;
					return result;
				}
			}

			/// <summary>
			/// Forces the class constructor of Elrevia.Vcl.Units.Registry to run before this type
			/// is first used.
			/// </summary>
			static TRegistryIniFile()
			{
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Registry).TypeHandle);
			}
			#endregion Implementation

			[global::System.CLSCompliant(false), global::System.Runtime.InteropServices.ComVisible(false)]
			public class RegistryIniFileFactory : TCustomIniFile.CustomIniFileFactory
			{
				/// <summary>
				/// Shared factory object, created once by the static constructor below.
				/// </summary>
				public static TRegistryIniFile.RegistryIniFileFactory Instance;

				/// <summary>
				/// Records TRegistryIniFile as the type this factory produces and sets its parent
				/// class reference.
				/// </summary>
				public RegistryIniFileFactory()
				{
					FInstanceTypeHandle = typeof(Elrevia.Vcl.TRegistryIniFile).TypeHandle;
					FClassParent = TCustomIniFile.CustomIniFileFactory.dpk;
				}

				static RegistryIniFileFactory()
				{
					Instance = new TRegistryIniFile.RegistryIniFileFactory();
					// Creating Instance first and then running TRegistryIniFile's class
					// constructor means both are set up once the factory type is touched.
					System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.TRegistryIniFile).TypeHandle);
				}

				/// <summary>
				/// Matches the one-argument constructor, so the default access value applies.
				/// </summary>
				public override System.Object CreateInstance(string FileName)
				{
					System.Object result = new TRegistryIniFile(FileName);
					return result;
				}

				/// <summary>
				/// Matches the two-argument constructor, passing the caller's access value through
				/// unchanged.
				/// </summary>
				public override System.Object CreateInstance(string FileName, global::System.UInt32 AAccess)
				{
					System.Object result = new TRegistryIniFile(FileName, AAccess);
					return result;
				}
			}
		}
}
