/*
 * Wraps the native registry API in a class that keeps one open "current" key, the root key that
 * absolute paths resolve against, and the access mask used for opening keys. Key paths go through
 * fru and GetBaseKey: a relative path resolves against CurrentKey when one is open, otherwise
 * against RootKey. OpenKey and OpenKeyReadOnly replace the current key through ChangeKey, and
 * CloseKey releases it. The Read and Write methods convert typed values to and from byte buffers
 * through GetData and PutData, which act on CurrentKey. The copy helpers used by MoveKey
 * temporarily repoint CurrentKey and restore it in finally blocks.
 */
namespace Elrevia.Vcl
{
	using System;
	using System.ComponentModel;
	using System.Runtime.InteropServices;
	using System.Text;
	using Elrevia.Delphi;
	using Elrevia.Vcl;
	using VclUnits = Elrevia.Vcl.Units;
	using DelphiUnits = Elrevia.Delphi.Units;
	using System.CodeDom.Compiler;
	
	[Elrevia.Delphi.TUnitName("Elrevia.Vcl.Registry")]
	public partial class TRegistry : System.IDisposable
	{
		#region RegistryClass
		
		/// <summary>
		/// Class reference for TRegistry that lets callers create instances through a shared
		/// Instance object, using either the default access mask or a given one.
		/// </summary>
		[CLSCompliant(false)]
		[ComVisible(false)]
		public class RegistryClass
			: ClassReference
		{
			
			public static RegistryClass Instance = new RegistryClass();
			
			/// <summary>
			/// Forces TRegistry's static constructor to run first, so the Units.Registry
			/// initialisation it triggers has happened before any instance is built through this
			/// reference.
			/// </summary>
			static RegistryClass()
			{
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TRegistry).TypeHandle);
			}
			
			public RegistryClass()
			{
				this.FInstanceTypeHandle = typeof(TRegistry).TypeHandle;
			}
			
			public virtual object CreateInstance()
			{
				object result = default(object);
				
				result = new TRegistry();
				
				return result;
			}
			
			public virtual object CreateInstance(uint AAccess)
			{
				object result = default(object);
				
				result = new TRegistry(AAccess);
				
				return result;
			}
		}
		
		#endregion RegistryClass
		/// <summary>
		/// Holds the open current-key handle, where 0 means no key is open, and also stores the
		/// LazyWrite flag.
		/// </summary>
		internal TRegKeyHandle KeyHandle;
		
		/// <summary>
		/// Backing store for RootKey; change it only through SetRootKey so that an owned root and
		/// the current key are closed first.
		/// </summary>
		internal uint RootKeyCode;
		
		internal string CurrentPathValue;
		
		/// <summary>
		/// Becomes true only in RegistryConnect, after the root was replaced by a handle this
		/// object opened; SetRootKey then closes that handle when the root changes.
		/// </summary>
		internal bool OwnsRootKey;
		
		/// <summary>
		/// Access mask that GetKey, OpenKey and KeyExists pass when opening keys; KeyExists and
		/// OpenKeyReadOnly change it.
		/// </summary>
		internal uint AccessRights;
		
		protected internal bool Disposed_;
		
		static TRegistry()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.Registry).TypeHandle);
		}

		[return: HKEY]
		internal uint GetCurrentKeyHandle()
		{
			uint result = default(uint);
			
			result = this.KeyHandle.Handle;
			
			return result;
		}

		internal bool GetLazyWrite()
		{
			bool result = default(bool);
			
			result = this.KeyHandle.LazyWrite;
			
			return result;
		}

		internal void SetLazyWrite(bool Value)
		{
			this.KeyHandle.LazyWrite = Value;
		}

		/// <summary>
		/// Does nothing when the value is unchanged. Otherwise it closes a root handle this object
		/// owns, stores the new root, and closes the current key, because that key was opened
		/// relative to the old root.
		/// </summary>
		internal void SetRootKey([HKEY] uint Value)
		{
			if (this.RootKey != Value)
			{
				if (this.OwnsRootKey)
				{
					Units.Win32Native.RegCloseKey(this.RootKey);
					this.OwnsRootKey = false;
				}
				this.RootKeyCode = Value;
				CloseKey();
			}
		}

		/// <summary>
		/// CloseKey runs first because it also clears CurrentPathValue; the new handle and path are
		/// stored only after it.
		/// </summary>
		protected internal void ChangeKey([HKEY] uint Value, [In] string Path)
		{
			CloseKey();
			this.KeyHandle.Handle = Value;
			this.CurrentPathValue = Path;
		}

		/// <summary>
		/// Picks the handle that a path is resolved against: RootKey for absolute paths or when no
		/// key is open (CurrentKey 0), otherwise CurrentKey. For example, with CurrentKey 0 even a
		/// relative path resolves against RootKey.
		/// </summary>
		[return: HKEY]
		protected internal uint GetBaseKey(bool Relative)
		{
			uint result = default(uint);
			
			result = 0;
			if ((CurrentKey == 0) || (!Relative))
			{
				result = RootKey;
			}
			else
			{
				result = CurrentKey;
			}
			
			return result;
		}

		/// <summary>
		/// Reads value Name from CurrentKey into Buffer and throws ERegistryException on any
		/// non-success code. BufSize goes in as the buffer capacity and comes back as the byte
		/// count written, which is returned; RegData receives the stored type mapped through
		/// fe5939cbe776d690.
		/// </summary>
		protected internal int GetData([In] string Name, byte[] Buffer, uint BufSize, ref TRegDataType RegData)
		{
			int result = default(int);
			
			uint RegData_ = default(uint);
			uint CurrentKey_ = CurrentKey;
			string Name_ = Name;
			IntPtr NoData = (IntPtr)0;
			
			if (Units.Win32Native.RegQueryValueEx(CurrentKey_, Name_, NoData, out RegData_, Buffer, ref BufSize) != (int)Units.Windows.ERROR_SUCCESS)
			{
				throw ERegistryException.CreateFmt(ERegistryException.pj.cyl, DelphiUnits.System.dxj(typeof(VclUnits.RTLConsts), string.Intern(@"SRegGetDataFailed")), new object[] {Name});
			}
			result = (int)BufSize;
			RegData = Units.Registry.fe5939cbe776d690((int)RegData_);
			
			return result;
		}

		/// <summary>
		/// Opens Key with the current Access mask and returns the raw handle without making it
		/// current; the caller must close it, and callers treat 0 as failure. When fru reports the
		/// path as not relative, eaw is applied to Key and the path is resolved against RootKey.
		/// </summary>
		[return: HKEY]
		protected internal uint GetKey([In] string Key)
		{
			uint TempKey = default(uint);
			bool Relative = Units.Registry.fru(Key);
			if (!Relative)
			{
				DelphiUnits.System.eaw(ref Key, 1, 1);
			}
			TempKey = 0;
			Units.Win32Native.RegOpenKeyEx(GetBaseKey(Relative), Key, (uint)0, Access, out TempKey);
			return TempKey;
		}

		/// <summary>
		/// Writes Buffer to value Name under CurrentKey, with the type mapped through frv, and
		/// throws ERegistryException when the call fails.
		/// </summary>
		protected internal void PutData([In] string Name, byte[] Buffer, int BufSize, TRegDataType RegData)
		{
			int Info = Units.Registry.frv(RegData);
			if (Units.Win32Native.RegSetValueEx(CurrentKey, Name, 0, (uint)Info, Buffer, (uint)BufSize) != (int)Units.Windows.ERROR_SUCCESS)
			{
				throw ERegistryException.CreateFmt(ERegistryException.pj.cyl, DelphiUnits.System.dxj(typeof(VclUnits.RTLConsts), string.Intern(@"SRegSetDataFailed")), new object[] {Name});
			}
		}

		/// <summary>
		/// Replaces the current handle without closing the old one. The copy and delete helpers use
		/// this to repoint temporarily and then restore the saved handle.
		/// </summary>
		protected internal void SetCurrentKey([HKEY] uint Value)
		{
			this.KeyHandle.Handle = Value;
		}

		/// <summary>
		/// Setting RootKey through the property runs SetRootKey. RootKeyCode starts at 0, so the
		/// value differs, nothing is owned, and CloseKey finds no open key; only the root gets
		/// stored.
		/// </summary>
		public TRegistry()
		{
			this.KeyHandle = new TRegKeyHandle();
			
			this.RootKey = 2147483649;
			this.AccessRights = 983103;
			this.LazyWrite = true;
		}
		
		/// <summary>
		/// Runs the default constructor first and then overrides only the access mask.
		/// </summary>
		public TRegistry(uint AAccess)
			: 
				this()
		{
			this.AccessRights = AAccess;
		}

		/// <summary>
		/// Closes the current key once. The Disposed_ flag makes later calls no-ops.
		/// </summary>
		public virtual void Dispose()
		{
			if (!this.Disposed_)
			{
				CloseKey();
				System.GC.SuppressFinalize(this.KeyHandle);
				this.Disposed_ = true;
			}
		}

		/// <summary>
		/// When LazyWrite is false the key is flushed before closing, so pending changes reach
		/// storage at that point. In both branches the handle resets to 0 and the path is cleared.
		/// </summary>
		public void CloseKey()
		{
			if (CurrentKey != 0)
			{
				if (this.LazyWrite)
				{
					Units.Win32Native.RegCloseKey(CurrentKey);
					this.KeyHandle.Handle = 0;
				}
				else
				{
					Units.Win32Native.RegFlushKey(CurrentKey);
					Units.Win32Native.RegCloseKey(CurrentKey);
					this.KeyHandle.Handle = 0;
				}
				this.CurrentPathValue = "";
			}
		}

		/// <summary>
		/// Creates the key, or opens it if present, with a fixed access mask rather than Access,
		/// and closes it at once, so CurrentKey is left unchanged. On failure it throws, so it
		/// either returns true or throws.
		/// </summary>
		public bool CreateKey([In] string Key)
		{
			bool result = default(bool);
			
			uint TempKey = 0;
			uint Disposition = 0;
			string S = Key;
			bool Relative = Units.Registry.fru(S);
			if (!Relative)
			{
				DelphiUnits.System.eaw(ref S, 1, 1);
			}
			
			result = Units.Win32Native.RegCreateKeyEx(GetBaseKey(Relative), S, 0, IntPtr.Zero, 0, (uint)983103, IntPtr.Zero, out TempKey, out Disposition) == (int)Units.Windows.ERROR_SUCCESS;
			
			if (result)
			{
				Units.Win32Native.RegCloseKey(TempKey);
			}
			else
			{
				throw ERegistryException.CreateFmt(ERegistryException.pj.cyl, DelphiUnits.System.dxj(typeof(VclUnits.RTLConsts), string.Intern(@"SRegCreateFailed")), new object[] {Key});
			}
			return result;
		}

		/// <summary>
		/// Deletes the subkeys before the key itself. Each child name is passed back to DeleteKey
		/// while CurrentKey points at TempKey, so a relative child name resolves under it.
		/// </summary>
		public bool DeleteKey([In] string Key)
		{
			bool result = default(bool);
			
			string S = Key;
			bool Relative = Units.Registry.fru(S);
			if (!Relative)
			{
				DelphiUnits.System.eaw(ref S, 1, 1);
			}
			// The previous current key is saved and restored in finally, so the caller's current
			// key survives the recursion even if it throws.
			uint PrevKey = CurrentKey;
			uint TempKey = GetKey(Key);
			if (TempKey != 0)
			{
				try
				{
					SetCurrentKey(TempKey);
					TRegKeyInfo Info = default(TRegKeyInfo);
					if (GetKeyInfo(ref Info))
					{
						StringBuilder Buffer = new StringBuilder((int)(Info.MaxSubKeyLen + 1));
						// Enumerates from the last index down, so deleting an entry does not shift
						// indices that are still to be visited. With zero subkeys the start index
						// is -1 and the loop does not run.
						for (int I = (int)(Info.NumSubKeys - 1); I >= 0; I--)
						{
							uint Size = (uint)Buffer.Capacity;
							if (Units.Win32Native.RegEnumKeyEx(TempKey, (uint)I, Buffer, ref Size, IntPtr.Zero, null, IntPtr.Zero, IntPtr.Zero) == (int)Units.Windows.ERROR_SUCCESS)
							{
								DeleteKey(Buffer.ToString());
							}
						}
					}
				}
				finally
				{
					SetCurrentKey(PrevKey);
					Units.Win32Native.RegCloseKey(TempKey);
				}
			}
			// The final delete runs even when the key could not be opened; the result reports only
			// whether the native delete succeeded.
			return result = Units.Win32Native.RegDeleteKey(GetBaseKey(Relative), S) == (int)Units.Windows.ERROR_SUCCESS;
		}

		public bool DeleteValue([In] string Name)
		{
			bool result = default(bool);
			
			result = Units.Win32Native.RegDeleteValue(CurrentKey, Name) == (int)Units.Windows.ERROR_SUCCESS;
			
			return result;
		}

		/// <summary>
		/// Passes no data buffer, so only the type and the required size come back; Value.DataSize
		/// is both input and output, and a zero-initialised info asks for the size alone.
		/// </summary>
		public bool GetDataInfo([In] string ValueName, ref TRegDataInfo Value)
		{
			bool result = default(bool);
			
			uint RegData = default(uint);
			uint CurrentKey_ = CurrentKey;
			string ValueName_ = ValueName;
			IntPtr NoData = (IntPtr)0;
			
			result = Units.Win32Native.RegQueryValueEx(CurrentKey_, ValueName_, NoData, out RegData, NoData, ref Value.DataSize) == (int)Units.Windows.ERROR_SUCCESS;
			Value.RegData = Units.Registry.fe5939cbe776d690((int)RegData);
			
			return result;
		}

		/// <summary>
		/// Returns -1 when the value cannot be queried, which lets callers tell a missing value
		/// from an empty one (0).
		/// </summary>
		public int GetDataSize([In] string ValueName)
		{
			int result = default(int);
			
			TRegDataInfo Info = default(TRegDataInfo);
			if (GetDataInfo(ValueName, ref Info))
			{
				result = (int)Info.DataSize;
			}
			else
			{
				result = -1;
			}
			
			return result;
		}

		public TRegDataType GetDataType([In] string ValueName)
		{
			TRegDataType result = default(TRegDataType);
			
			TRegDataInfo Info = default(TRegDataInfo);
			if (GetDataInfo(ValueName, ref Info))
			{
				result = Info.RegData;
			}
			else
			{
				result = TRegDataType.rdUnknown;
			}
			
			return result;
		}

		/// <summary>
		/// Fills Value with counts and maximum lengths for CurrentKey. For a Far East locale on the
		/// NT platform the name lengths are doubled, for example a MaxSubKeyLen of 10 becomes 20,
		/// which enlarges the buffers that callers build from them.
		/// </summary>
		public bool GetKeyInfo(ref TRegKeyInfo Value)
		{
			bool result = default(bool);
			
			uint CurrentKey_ = CurrentKey;
			IntPtr NoData = (IntPtr)0;
			result = Units.Win32Native.RegQueryInfoKey(CurrentKey_, NoData, NoData, NoData, ref Value.NumSubKeys, ref Value.MaxSubKeyLen, IntPtr.Zero, out Value.NumValues, out Value.MaxValueLen, out Value.MaxDataLen, IntPtr.Zero, out Value.FileTime) == (int)Units.Windows.ERROR_SUCCESS;
			if (Units.SysUtils.SysLocale.FarEast && (Units.SysUtils.Win32Platform == Units.Windows.VER_PLATFORM_WIN32_NT))
			{
				Value.MaxSubKeyLen += Value.MaxSubKeyLen;
				Value.MaxValueLen += Value.MaxValueLen;
			}
			
			return result;
		}

		/// <summary>
		/// Strings is cleared first, and stays empty if the key information cannot be read. Names
		/// are added in index order, and the enumeration result is not checked before each add.
		/// </summary>
		public void GetKeyNames(TStrings Strings)
		{
			Strings.Clear();
			TRegKeyInfo info = default(TRegKeyInfo);
			if (this.GetKeyInfo(ref info))
			{
				uint bufferSize = (uint)(info.MaxSubKeyLen + 1);
				
				StringBuilder buffer = new StringBuilder((int)bufferSize);
				int numSubKeys = (int)(info.NumSubKeys - 1);
				
				for (int index = 0; index <= numSubKeys; index++)
				{
					bufferSize = (uint)buffer.Capacity;
					
					Units.Win32Native.RegEnumKeyEx(CurrentKey, (uint)(index), buffer, ref bufferSize, IntPtr.Zero, null, IntPtr.Zero, IntPtr.Zero);
					
					Strings.Add(buffer.ToString());
				}
			}
		}

		/// <summary>
		/// Works like GetKeyNames but sizes its buffer from MaxValueLen and lists value names.
		/// </summary>
		public void GetValueNames(TStrings Strings)
		{
			Strings.Clear();
			TRegKeyInfo info = default(TRegKeyInfo);
			if (this.GetKeyInfo(ref info))
			{
				StringBuilder buffer = new StringBuilder((int)(info.MaxValueLen + 1));
				
				int numValues = (int)(info.NumValues - 1);
				
				for (int index = 0; index <= numValues; index++)
				{
					uint bufferSize = (uint)buffer.Capacity;
					
					Units.Win32Native.RegEnumValue(CurrentKey, (uint)(index), buffer, ref bufferSize, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero);
					
					Strings.Add(buffer.ToString());
				}
			}
		}

		/// <summary>
		/// Returns false both when the key info query fails and when the key has no subkeys.
		/// </summary>
		public bool HasSubKeys()
		{
			bool result = default(bool);
			
			TRegKeyInfo Info = default(TRegKeyInfo);
			int TempValue_ = 0;
			if ((GetKeyInfo(ref Info)) && (Info.NumSubKeys > 0))
			{
				TempValue_ = 1;
			}
			else
			{
				TempValue_ = 0;
			}
			result = TempValue_ != 0;
			
			return result;
		}

		/// <summary>
		/// Swaps in a different access mask for the GetKey probe and restores the saved mask in
		/// finally, so even a throwing open leaves Access unchanged. The probe handle is closed at
		/// once.
		/// </summary>
		public bool KeyExists([In] string Key)
		{
			bool result = default(bool);
			
			uint TempKey = 0;
			uint SaveAccess = this.AccessRights;
			try
			{
				this.AccessRights = 131081;
				TempKey = GetKey(Key);
				if (TempKey != 0)
				{
					Units.Win32Native.RegCloseKey(TempKey);
				}
				result = TempKey != 0;
			}
			finally
			{
				this.AccessRights = SaveAccess;
			}
			return result;
		}

		/// <summary>
		/// Unlike most methods here it always resolves against RootKey and never against the
		/// current key.
		/// </summary>
		public bool LoadKey([In] string Key, [In] string FileName)
		{
			bool result = default(bool);
			
			string Key_ = Key;
			if (!Units.Registry.fru(Key_))
			{
				DelphiUnits.System.eaw(ref Key, 1, 1);
			}
			result = Units.Win32Native.RegLoadKey(this.RootKey, Key, FileName) == (int)Units.Windows.ERROR_SUCCESS;
			
			return result;
		}

		/// <summary>
		/// Copies one value from OldHandle to NewHandle by repointing Source's current key for the
		/// read and then for the write; both nested finally blocks restore the previous handle.
		/// Values whose size is 0 or -1 (missing) are skipped.
		/// </summary>
		private static void CopyValue([In] TRegistry Source, [HKEY] uint OldHandle, [HKEY] uint NewHandle, [In] string OldName)
		{
			uint SrcKey = Source.CurrentKey;
			Source.SetCurrentKey(OldHandle);
			try
			{
				TRegDataType Info = TRegDataType.rdUnknown;
				byte[] Buffer = new byte[0];
				int DataLen = Source.GetDataSize(OldName);
				if (DataLen > 0)
				{
					Buffer = new byte[DataLen];
					DataLen = Source.GetData(OldName, Buffer, (uint)DataLen, ref Info);
					uint DstKey = Source.CurrentKey;
					Source.SetCurrentKey(NewHandle);
					try
					{
						Source.PutData(OldName, Buffer, DataLen, Info);
					}
					finally
					{
						Source.SetCurrentKey(DstKey);
					}
				}
			}
			finally
			{
				Source.SetCurrentKey(SrcKey);
			}
		}

		/// <summary>
		/// First copies the value with an empty name, then every value name enumerated under
		/// OldKey. Names whose enumeration fails are skipped.
		/// </summary>
		private static void CopyValues([In] TRegistry Source, [HKEY] uint OldKey, [HKEY] uint NewKey)
		{
			TRegKeyInfo Info = default(TRegKeyInfo);
			StringBuilder S = default(StringBuilder);
			uint SrcKey = Source.CurrentKey;
			Source.SetCurrentKey(OldKey);
			try
			{
				if (Source.GetKeyInfo(ref Info))
				{
					CopyValue(Source, OldKey, NewKey, "");
					S = new StringBuilder((int)(Info.MaxValueLen + 1));
					for (int I = 0; I <= ((int)Info.NumValues - 1); I++)
					{
						uint J = (uint)(S.Capacity);
						if (Units.Win32Native.RegEnumValue(OldKey, (uint)(I), S, ref J, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero) == (int)Units.Windows.ERROR_SUCCESS)
						{
							CopyValue(Source, OldKey, NewKey, S.ToString());
						}
					}
				}
			}
			finally
			{
				Source.SetCurrentKey(SrcKey);
			}
		}

		/// <summary>
		/// Recursively mirrors the subkey tree. For each child it opens the source child relative
		/// to OldKey, creates and opens the same name while CurrentKey is NewKey, copies values and
		/// then deeper keys, and closes both child handles in finally blocks.
		/// </summary>
		private static void CopyKeys([In] TRegistry Source, [HKEY] uint OldKey, [HKEY] uint NewKey)
		{
			TRegKeyInfo Info = default(TRegKeyInfo);
			uint SrcKey = Source.CurrentKey;
			Source.SetCurrentKey(OldKey);
			try
			{
				if (Source.GetKeyInfo(ref Info))
				{
					StringBuilder S = new StringBuilder((int)(Info.MaxSubKeyLen + 1));
					for (int I = 0; I <= (int)(Info.NumSubKeys - 1); I++)
					{
						uint J = Info.MaxSubKeyLen + 1;
						if (Units.Win32Native.RegEnumKeyEx(OldKey, (uint)(I), S, ref J, IntPtr.Zero, null, IntPtr.Zero, IntPtr.Zero) == (int)Units.Windows.ERROR_SUCCESS)
						{
							uint ChildKey = Source.GetKey(S.ToString());
							if (ChildKey != 0)
							{
								try
								{
									uint DstKey = Source.CurrentKey;
									Source.SetCurrentKey(NewKey);
									try
									{
										Source.CreateKey(S.ToString());
										uint DstChildKey = Source.GetKey(S.ToString());
										try
										{
											CopyValues(Source, ChildKey, DstChildKey);
											CopyKeys(Source, ChildKey, DstChildKey);
										}
										finally
										{
											Units.Win32Native.RegCloseKey(DstChildKey);
										}
									}
									finally
									{
										Source.SetCurrentKey(DstKey);
									}
								}
								finally
								{
									Units.Win32Native.RegCloseKey(ChildKey);
								}
							}
						}
					}
				}
			}
			finally
			{
				Source.SetCurrentKey(SrcKey);
			}
		}

		/// <summary>
		/// Does nothing when OldName is missing or NewName already exists, so existing data is
		/// never merged or overwritten. When Delete is true the old tree is removed only after the
		/// copy has finished.
		/// </summary>
		public void MoveKey([In] string OldName, [In] string NewName, bool Delete)
		{
			if (KeyExists(OldName))
			{
				if (KeyExists(NewName))
				{
					return;
				}
				uint OldKey = GetKey(OldName);
				if (OldKey != 0)
				{
					try
					{
						CreateKey(NewName);
						uint NewKey = GetKey(NewName);
						if (NewKey != 0)
						{
							try
							{
								CopyValues(this, OldKey, NewKey);
								CopyKeys(this, OldKey, NewKey);
								if (Delete)
								{
									DeleteKey(OldName);
								}
							}
							finally
							{
								Units.Win32Native.RegCloseKey(NewKey);
							}
						}
					}
					finally
					{
						Units.Win32Native.RegCloseKey(OldKey);
					}
				}
			}
		}

		/// <summary>
		/// The create path is taken only when CanCreate is set and eah(Key, "") is nonzero;
		/// otherwise the key is only opened. On success a relative key is joined to the current
		/// path, for example "Software" + "\" + "App" gives "Software\App", before ChangeKey stores
		/// it.
		/// </summary>
		public bool OpenKey([In] string Key, bool CanCreate)
		{
			bool result = default(bool);
			
			uint TempKey = default(uint);
			uint Disposition = default(uint);
			bool Relative = Units.Registry.fru(Key);
			if (!Relative)
			{
				DelphiUnits.System.eaw(ref Key, 1, 1);
			}
			TempKey = 0;
			if (CanCreate && (DelphiUnits.System.eah(Key, "") != 0))
			{
				result = Units.Win32Native.RegCreateKeyEx(GetBaseKey(Relative), Key, 0, IntPtr.Zero, 0, Access, IntPtr.Zero, out TempKey, out Disposition) == (int)Units.Windows.ERROR_SUCCESS;
			}
			else
			{
				result = Units.Win32Native.RegOpenKeyEx(GetBaseKey(Relative), Key, (uint)0, Access, out TempKey) == (int)Units.Windows.ERROR_SUCCESS;
			}
			if (result)
			{
				if ((CurrentKey != 0) && Relative)
				{
					Key = CurrentPath + string.Intern(@"\") + Key;
				}
				ChangeKey(TempKey, Key);
			}
			return result;
		}

		/// <summary>
		/// Tries three access masks in turn and keeps the first that opens the key. The working
		/// mask is stored in AccessRights, so later opens through GetKey use it too.
		/// </summary>
		public bool OpenKeyReadOnly([In] string Key)
		{
			bool result = default(bool);
			
			uint TempKey = default(uint);
			bool Relative = Units.Registry.fru(Key);
			if (!Relative)
			{
				DelphiUnits.System.eaw(ref Key, 1, 1);
			}
			TempKey = 0;
			result = Units.Win32Native.RegOpenKeyEx(GetBaseKey(Relative), Key, (uint)0, 131097, out TempKey) == (int)Units.Windows.ERROR_SUCCESS;
			if (result)
			{
				this.AccessRights = 131097;
			}
			else
			{
				result = Units.Win32Native.RegOpenKeyEx(GetBaseKey(Relative), Key, (uint)0, 131081, out TempKey) == (int)Units.Windows.ERROR_SUCCESS;
				if (result)
				{
					this.AccessRights = 131081;
				}
				else
				{
					result = Units.Win32Native.RegOpenKeyEx(GetBaseKey(Relative), Key, (uint)0, 1, out TempKey) == (int)Units.Windows.ERROR_SUCCESS;
					if (result)
					{
						this.AccessRights = 1;
					}
				}
			}
			if (result)
			{
				if ((CurrentKey != 0) && Relative)
				{
					Key = CurrentPath + string.Intern(@"\") + Key;
				}
				ChangeKey(TempKey, Key);
			}
			return result;
		}

		/// <summary>
		/// Reads exactly 8 bytes. The type and length check happens after conversion, and when the
		/// value is not binary or not 8 bytes long, Name is passed to frt.
		/// </summary>
		public Currency ReadCurrency([In] string Name)
		{
			byte[] Buffer = new byte[8];
			TRegDataType RegData = default(TRegDataType);
			int len = this.GetData(Name, Buffer, (uint)8, ref RegData);
			Currency Value = Currency.FromBytes(Buffer);
			if ((RegData != TRegDataType.rdBinary) || (len != 8))
			{
				Units.Registry.frt(Name);
			}
			return Value;
		}

		/// <summary>
		/// Returns the stored size even when it exceeds BufSize; in that case nothing is read and
		/// Name goes to frt. It returns 0 when the value cannot be queried, and accepts binary or
		/// unknown types only.
		/// </summary>
		public int ReadBinaryData([In] string Name, byte[] Buffer, int BufSize)
		{
			int result = default(int);
			
			TRegDataInfo Info = default(TRegDataInfo);
			if (GetDataInfo(Name, ref Info))
			{
				result = (int)Info.DataSize;
				if ((Info.RegData == TRegDataType.rdBinary) || (Info.RegData == TRegDataType.rdUnknown))
				{
					if (result > BufSize)
					{
						Units.Registry.frt(Name);
					}
					else
					{
						TRegDataType RegData = Info.RegData;
						GetData(Name, Buffer, (uint)result, ref RegData);
					}
				}
				else
				{
					Units.Registry.frt(Name);
				}
			}
			else
			{
				result = 0;
			}
			return result;
		}

		/// <summary>
		/// Any nonzero stored integer reads as true.
		/// </summary>
		public bool ReadBool([In] string Name)
		{
			bool result = default(bool);
			
			result = this.ReadInteger(Name) != 0;
			
			return result;
		}

		public TDateTime ReadDate([In] string Name)
		{
			TDateTime result = default(TDateTime);
			
			result = this.ReadDateTime(Name);
			
			return result;
		}

		/// <summary>
		/// The date is stored as its floating-point representation, so it shares ReadFloat's
		/// binary, 8-byte layout.
		/// </summary>
		public TDateTime ReadDateTime([In] string Name)
		{
			TDateTime result = default(TDateTime);
			
			result = (TDateTime)this.ReadFloat(Name);
			
			return result;
		}

		public double ReadFloat([In] string Name)
		{
			double result = default(double);
			
			byte[] Buffer = new byte[8];
			TRegDataType RegData = default(TRegDataType);
			int len = this.GetData(Name, Buffer, 8, ref RegData);
			result = BitConverter.ToDouble(Buffer, 0);
			if ((RegData != TRegDataType.rdBinary) || (len != 8))
			{
				Units.Registry.frt(Name);
			}
			
			return result;
		}

		/// <summary>
		/// Only the type is checked here, not the returned length.
		/// </summary>
		public int ReadInteger([In] string Name)
		{
			int result = default(int);
			
			byte[] Buffer = new byte[4];
			TRegDataType RegData = default(TRegDataType);
			this.GetData(Name, Buffer, 4, ref RegData);
			result = BitConverter.ToInt32(Buffer, 0);
			if (RegData != TRegDataType.rdInteger)
			{
				Units.Registry.frt(Name);
			}
			
			return result;
		}

		/// <summary>
		/// Returns an empty string when the size is 0 or the value is missing. Otherwise the final
		/// byte is dropped before conversion, for example 12 stored bytes convert only the first
		/// 11.
		/// </summary>
		public string ReadString([In] string Name)
		{
			string result = default(string);
			
			TRegDataType RegData = default(TRegDataType);
			int len = GetDataSize(Name);
			if (len > 0)
			{
				byte[] Buffer = new byte[len];
				GetData(Name, Buffer, (uint)len, ref RegData);
				if ((RegData == TRegDataType.rdString) || (RegData == TRegDataType.rdExpandString))
				{
					byte[] TempBuffer2 = Buffer;
					int Temp = len - 1;
					byte[] TempBuffer = new byte[Temp];
					if ((Temp > 0) && (TempBuffer2 != null))
					{
						int TempValue_ = TempBuffer2.Length;
						if (TempValue_ > Temp)
						{
							TempValue_ = Temp;
						}
						if (TempValue_ > 0)
						{
							Array.Copy(TempBuffer2, TempBuffer, TempValue_);
						}
					}
					Buffer = TempBuffer;
					result = DelphiUnits.System.PlatformStringOf(Buffer);
				}
				else
				{
					Units.Registry.frt(Name);
				}
			}
			else
			{
				result = string.Intern(@"");
			}
			return result;
		}

		public TDateTime ReadTime([In] string Name)
		{
			TDateTime result = default(TDateTime);
			
			result = this.ReadDateTime(Name);
			
			return result;
		}

		/// <summary>
		/// On success the remote handle becomes RootKey through SetRootKey, which closes any
		/// previously owned root. OwnsRootKey is set afterwards so that the next root change closes
		/// this handle.
		/// </summary>
		public bool RegistryConnect([In] string UNCName)
		{
			bool result = default(bool);
			
			uint RegKey = default(uint);
			result = Units.Win32Native.RegConnectRegistry(UNCName, this.RootKey, out RegKey) == (int)Units.Windows.ERROR_SUCCESS;
			if (result)
			{
				this.RootKey = RegKey;
				this.OwnsRootKey = true;
			}
			
			return result;
		}

		/// <summary>
		/// Renames by reading the data, deleting the old value and writing under the new name.
		/// Nothing happens if OldName is missing, NewName exists, or the old data size is 0.
		/// </summary>
		public void RenameValue([In] string OldName, [In] string NewName)
		{
			if (ValueExists(OldName))
			{
				bool NewValueExists = this.ValueExists(NewName);
				if (!NewValueExists)
				{
					TRegDataType RegData = default(TRegDataType);
					int OldLen = GetDataSize(OldName);
					if (OldLen > 0)
					{
						byte[] Buffer = new byte[OldLen];
						OldLen = this.GetData(OldName, Buffer, (uint)OldLen, ref RegData);
						this.DeleteValue(OldName);
						this.PutData(NewName, Buffer, OldLen, RegData);
					}
				}
			}
		}

		/// <summary>
		/// Resolves Key like OpenKey does, through fru and GetBaseKey, rather than always against
		/// RootKey.
		/// </summary>
		public bool ReplaceKey([In] string Key, [In] string FileName, [In] string BackUpFileName)
		{
			bool result = default(bool);
			
			uint H = default(uint);
			bool Relative = Units.Registry.fru(Key);
			if (!Relative)
			{
				DelphiUnits.System.eaw(ref Key, 1, 1);
			}
			H = GetBaseKey(Relative);
			result = Units.Win32Native.RegReplaceKey(H, Key, FileName, BackUpFileName) == (int)Units.Windows.ERROR_SUCCESS;
			
			return result;
		}

		/// <summary>
		/// Returns false without calling the restore when the key cannot be opened; the temporary
		/// handle is closed in finally.
		/// </summary>
		public bool RestoreKey([In] string Key, [In] string FileName)
		{
			bool result = default(bool);
			
			uint TempKey = GetKey(Key);
			if (TempKey != 0)
			{
				try
				{
					result = Units.Win32Native.RegRestoreKey(TempKey, FileName, 0) == (int)Units.Windows.ERROR_SUCCESS;
				}
				finally
				{
					Units.Win32Native.RegCloseKey(TempKey);
				}
			}
			return result;
		}

		/// <summary>
		/// Like RestoreKey, it opens a temporary handle, returns false if that fails, and always
		/// closes the handle.
		/// </summary>
		public bool SaveKey([In] string Key, [In] string FileName)
		{
			bool result = default(bool);
			
			uint TempKey = GetKey(Key);
			if (TempKey != 0)
			{
				try
				{
					result = Units.Win32Native.RegSaveKey(TempKey, FileName, IntPtr.Zero) == (int)Units.Windows.ERROR_SUCCESS;
				}
				finally
				{
					Units.Win32Native.RegCloseKey(TempKey);
				}
			}
			return result;
		}

		/// <summary>
		/// Resolves against RootKey like LoadKey, applying eaw to the copy Key_ rather than to the
		/// parameter.
		/// </summary>
		public bool UnLoadKey([In] string Key)
		{
			bool result = default(bool);
			
			string Key_ = Key;
			if (!Units.Registry.fru(Key_))
			{
				DelphiUnits.System.eaw(ref Key_, 1, 1);
			}
			result = Units.Win32Native.RegUnLoadKey(this.RootKey, Key_) == (int)Units.Windows.ERROR_SUCCESS;
			
			return result;
		}

		public bool ValueExists([In] string Name)
		{
			bool result = default(bool);
			
			TRegDataInfo Info = default(TRegDataInfo);
			result = GetDataInfo(Name, ref Info);
			
			return result;
		}

		/// <summary>
		/// Stored as 8 binary bytes, the layout ReadCurrency checks for.
		/// </summary>
		public void WriteCurrency([In] string Name, Currency Value)
		{
			this.PutData(Name, Currency.ToBytes(Value), 8, TRegDataType.rdBinary);
		}

		public void WriteBinaryData([In] string Name, byte[] Buffer, int BufSize)
		{
			this.PutData(Name, Buffer, BufSize, TRegDataType.rdBinary);
		}

		/// <summary>
		/// Stores 1 or 0 as a 4-byte integer so that ReadBool's nonzero test reads it back.
		/// </summary>
		public void WriteBool([In] string Name, bool Value)
		{
			WriteInteger(Name, (sbyte)(Value ? 1 : 0));
		}

		public void WriteDate([In] string Name, TDateTime Value)
		{
			this.WriteDateTime(Name, Value);
		}

		public void WriteDateTime([In] string Name, TDateTime Value)
		{
			this.WriteFloat(Name, (double)Value);
		}

		public void WriteFloat([In] string Name, double Value)
		{
			this.PutData(Name, BitConverter.GetBytes(Value), 8, TRegDataType.rdBinary);
		}

		public void WriteInteger([In] string Name, int Value)
		{
			this.PutData(Name, BitConverter.GetBytes(Value), 4, TRegDataType.rdInteger);
		}

		/// <summary>
		/// A null byte buffer from PlatformBytesOf is written with length 0 instead of failing on
		/// Buffer.Length.
		/// </summary>
		public void WriteString([In] string Name, [In] string Value)
		{
			byte[] Buffer = DelphiUnits.System.PlatformBytesOf(Value);
			int Length;
			if (Buffer == null)
			{
				Length = 0;
			}
			else
			{
				Length = Buffer.Length;
			}
			this.PutData(Name, Buffer, Length, TRegDataType.rdString);
		}

		/// <summary>
		/// Same byte handling as WriteString, but the value is tagged as an expandable string.
		/// </summary>
		public void WriteExpandString([In] string Name, [In] string Value)
		{
			byte[] Buffer = DelphiUnits.System.PlatformBytesOf(Value);
			int Length;
			if (Buffer == null)
			{
				Length = 0;
			}
			else
			{
				Length = Buffer.Length;
			}
			this.PutData(Name, Buffer, Length, TRegDataType.rdExpandString);
		}

		public void WriteTime([In] string Name, TDateTime Value)
		{
			this.WriteDateTime(Name, Value);
		}

		/// <summary>
		/// Reads the handle from KeyHandle; 0 means no key is open, which GetBaseKey and CloseKey
		/// test for.
		/// </summary>
		[Browsable(false)]
		public uint CurrentKey
		{
			[return: HKEY]
			get
			{
				return this.GetCurrentKeyHandle();
			}
		}

		[Browsable(false)]
		public string CurrentPath
		{
			get
			{
				return this.CurrentPathValue;
			}
		}

		[Browsable(false)]
		public bool LazyWrite
		{
			get
			{
				return this.GetLazyWrite();
			}
			set
			{
				this.SetLazyWrite(value);
			}
		}

		/// <summary>
		/// The setter goes through SetRootKey, so changing the root also closes the current key and
		/// any owned root handle.
		/// </summary>
		[Browsable(false)]
		public uint RootKey
		{
			[return: HKEY]
			get
			{
				return this.RootKeyCode;
			}
			[param: HKEY]
			set
			{
				this.SetRootKey(value);
			}
		}

		/// <summary>
		/// Changing this affects only keys opened later; the current key keeps the rights it was
		/// opened with.
		/// </summary>
		[Browsable(false)]
		public uint Access
		{
			get
			{
				return this.AccessRights;
			}
			set
			{
				this.AccessRights = value;
			}
		}
	}
}
