/*
 * Reads a tagged binary component stream back into live components and their published properties.
 * The public entry points ReadRootComponent and ReadComponents read a signature, then go through
 * ReadComponent, which drives each component's ReadState; ReadProperty and ReadPropValue turn each
 * named value into a property write. Bytes come through a refillable window. In that window Buffer
 * holds the data, PendingCount is the number of valid bytes and BufferLength is the next read
 * offset. Object, interface and method references that name components are queued in fixups and
 * resolved only after a whole read, through ResolveReferences and the global fixup routines. Once
 * that is done, Loaded runs on each component in loadedComponents.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
	/// <summary>
	/// TReader
	/// </summary>
	[TUnitName("Elrevia.Vcl.Classes")]
	public partial class TReader : TFiler, IDisposable
	{
		/// <summary>
		/// Owner gives newly created children their owner and Parent gives them their parent.
		/// ReadComponentProperties and ReadComponent swap both in for each nested level and restore
		/// them in finally blocks.
		/// </summary>
		internal Component owner;
		internal Component parent;
		/// <summary>
		/// Pending reference fixups. A non-null list means an outer call (ReadData, BeginReferences
		/// or ReadComponents) owns it, and AddObjectFixup and SetInterfaceProperty add to it.
		/// </summary>
		internal TList fixups;
		/// <summary>
		/// Components that need Loaded once the whole stream is read. It is either owned by this
		/// reader or shared from c61f1afa186e339c in ReadRootComponent.
		/// </summary>
		internal TList loadedComponents;
		internal TFindMethodEvent onFindMethod;
		internal TFindMethodInstanceEvent onFindMethodInstance;
		internal TSetNameEvent onSetName;
		internal TReferenceNameEvent onReferenceName;
		internal TAncestorNotFoundEvent onAncestorNotFound;
		internal TReaderError onError;
		internal TFindComponentClassEvent onFindComponentClass;
		internal TCreateComponentEvent onCreateComponent;
		internal TFindComponentInstanceEvent onFindComponentInstance;
		/// <summary>
		/// Name of the last path segment ReadProperty is handling. DefineProperty and
		/// DefineBinaryProperty clear it once they consume the value, which is how ReadProperty
		/// learns that a defined property matched.
		/// </summary>
		internal string propName;
		internal TClassFinder classFinder;
		/// <summary>
		/// Gates ReadProperty's outer catch. While it is false, errors are rethrown without asking
		/// the OnError handler.
		/// </summary>
		internal bool handleExceptions;
		/// <summary>
		/// Set by Dispose so that the source stream is repositioned only once.
		/// </summary>
		protected internal bool Disposed_;

		static TReader() {
			// Forces the Classes unit's static initialization to run before any reader touches its
			// globals, such as fuq or GlobalNameSpace.
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
		}

		/// <summary>
		/// TReader
		/// </summary>
		public TReader(TStream Stream, int BufSize) : base(Stream, BufSize)
		{
		}

		/// <summary>
		/// Binds every queued fixup to its target. Each name goes through ReferenceName, then
		/// FindNestedComponent below the fixup's root, then the OnFindComponentInstance hook.
		/// </summary>
		internal void ResolveReferences()
		{
			// With no list there is nothing pending, and FreeFixups is not reached either.
			if (fixups != null)
			{
				try
				{
					int last = fixups.Count - 1;
					for (int i = 0; i <= last; i++)
					{
						FixupReference fixup = fixups[i] as FixupReference;
						string name = fixup.FName;
						ReferenceName(ref name);
						object instance = Elrevia.Vcl.Units.Classes.FindNestedComponent(fixup.FInstanceRoot, name);
						if (instance == null && onFindComponentInstance != null)
							onFindComponentInstance(this, name, ref instance);
						Elrevia.Vcl.Units.Classes.fvf(fixups[i] as FixupReference);
						// An unresolved fixup that can become global is moved to the global list
						// fuq. Its slot is nulled so that the entry stays only in fuq; every other
						// fixup is resolved here, possibly with a null instance.
						if (instance == null && fixup.MakeGlobalReference())
						{
							Elrevia.Vcl.Units.Classes.fuq.Add(fixups[i]);
							fixups[i] = null;
						}
						else
							fixup.ResolveReference(instance);
					}
				}
				finally
				{
					// The list is released even if resolving throws, so a failed read leaves no
					// local fixups behind.
					FreeFixups();
				}
			}
		}

		/// <summary>
		/// Guarantees that at least c unread bytes sit at Buffer[BufferLength..]. Example: a
		/// 4096-byte buffer with PendingCount 4096, BufferLength 4094 and c 4 has 2 available.
		/// FillBuffer(2) moves those 2 bytes to the front and reads up to 4094 more behind them.
		/// </summary>
		internal void EnsureBytes(int c)
		{
			int available = PendingCount - BufferLength;
			if (available >= c)
				return;
			FillBuffer(available);
			byte[] current = Buffer;
			int length = current != null ? current.Length : 0;
			// The buffer is grown only when the request itself is larger than the whole buffer.
			// The unread bytes were already moved to offset 0, so the prefix copy keeps them, and
			// FillBuffer(PendingCount) then appends after them.
			if (length < c)
			{
				byte[] oldBuffer = Buffer;
				byte[] newBuffer = new byte[c < 0 ? 0 : c];
				if (c > 0 && oldBuffer != null)
				{
					int cnt = oldBuffer.Length > c ? c : oldBuffer.Length;
					if (cnt > 0)
						Array.Copy(oldBuffer, newBuffer, cnt);
				}
				Buffer = newBuffer;
				FillBuffer(PendingCount);
			}
			// If the stream still cannot supply c bytes, the read fails with the SReadError
			// resource message.
			if (PendingCount - BufferLength < c)
				throw new EReadError(Elrevia.Delphi.Units.System.LoadResStringFor(typeof(Elrevia.Vcl.Units.RTLConsts), "SReadError"));
		}

		/// <summary>
		/// Frees each fixup and the list, then nulls the field. A later ReadData call therefore
		/// sees no outer owner and creates a fresh list.
		/// </summary>
		internal void FreeFixups()
		{
			if (fixups != null)
			{
				int last = fixups.Count - 1;
				for (int i = 0; i <= last; i++)
					(fixups[i] as FixupReference).Free();
				fixups.Free();
				fixups = null;
			}
		}

		/// <summary>
		/// Logical position is the source position minus the unread bytes. Example: source at 1000,
		/// PendingCount 300 and BufferLength 100 give 1000 - 200 = 800.
		/// </summary>
		internal int GetPosition()
		{
			int position = (int)(Source.Position - (PendingCount - BufferLength));
			return position;
		}

		/// <summary>
		/// Moves the last keep unread bytes to the front, then fills the rest from Source.
		/// Afterwards PendingCount counts the kept and the new bytes, and BufferLength is 0.
		/// </summary>
		internal void FillBuffer(int keep = 0)
		{
			if (keep > 0)
			{
				byte[] oldBuffer = Buffer;
				Array.Copy(oldBuffer, BufferLength, Buffer, 0, keep);
			}
			int free = (Buffer != null ? Buffer.Length : 0) - keep;
			PendingCount = Source.Read(ref Buffer, keep, free);
			// A read that returns no bytes throws, even when keep bytes are still buffered.
			// Callers must only refill when they need more data.
			if (PendingCount == 0)
				throw new EReadError(Elrevia.Delphi.Units.System.LoadResStringFor(typeof(Elrevia.Vcl.Units.RTLConsts), "SReadError"));
			PendingCount = PendingCount + keep;
			BufferLength = 0;
		}

		/// <summary>
		/// Reads a component body, which is a null-terminated property list followed by a
		/// null-terminated list of child components.
		/// </summary>
		internal void ReadComponentProperties(Component c)
		{
			while (!EndOfList())
				ReadProperty(c);
			ReadListEnd();
			Component oldParent = Parent;
			Component oldOwner = Owner;
			// Children are created under the component's GetChildParent and GetChildOwner. Owner
			// falls back to Root when GetChildOwner returns null, and both values are restored
			// afterwards.
			Parent = (Elrevia.Delphi.Units.System.ResolveHelper(c, typeof(TComponentHelper)) as IComponentBase).GetChildParent();
			try
			{
				Owner = (Elrevia.Delphi.Units.System.ResolveHelper(c, typeof(TComponentHelper)) as IComponentBase).GetChildOwner();
				if (Owner == null)
					Owner = Root;
				while (!EndOfList())
					ReadComponent(null);
				ReadListEnd();
			}
			finally
			{
				Parent = oldParent;
				Owner = oldOwner;
			}
		}

		/// <summary>
		/// Resolves a streamed class name. It searches Root first and then LookupRootComponent when
		/// that is a different component. OnFindComponentClass may replace the result.
		/// </summary>
		[return: TAliasType(typeof(ClassReference))]
		internal ClassReference FindComponentByName([In] string c)
		{
			ClassReference result = FindClassIn(Root, c);
			if (result == null && LookupRootComponent != null && !object.Equals(LookupRootComponent, Root))
				result = FindClassIn(LookupRootComponent, c);
			if (onFindComponentClass != null)
				onFindComponentClass(this, c, ref result);
			// Calls fux with the name when no class was found or when the class does not descend
			// from Component.
			if (result == null || !TObjectHelper.InheritsFrom(result, Elrevia.Delphi.Units.System.GetClassDelegator(typeof(Component).TypeHandle)))
				Elrevia.Vcl.Units.Classes.fux(c);
			return result;
		}

		/// <summary>
		/// Asks the OnError handler whether an error may be ignored. With no handler the result is
		/// false, so callers rethrow.
		/// </summary>
		protected internal virtual bool Error([In] string Message)
		{
			bool handled = false;
			if (onError != null)
				onError(this, Message, ref handled);
			return handled;
		}

		/// <summary>
		/// Resolves a streamed event handler name to a code/data pair bound to Root.
		/// </summary>
		protected internal virtual TMethod FindMethodInstance(Component Root, [In] string MethodName)
		{
			TMethod m = default(TMethod);
			bool handled;
			if (onFindMethodInstance != null)
			{
				// With a handler present, m is first filled with the method Root publishes under
				// that name. handled starts true only when that lookup failed, and the handler may
				// supply its own pair or change handled.
				m.Code = TObjectHelper.MethodAddress(Elrevia.Delphi.Units.System.GetDelegatorOf(Root), MethodName);
				m.Data = Root;
				handled = m.Code == null;
				onFindMethodInstance(this, MethodName, ref m, ref handled);
			}
			else
				handled = true;
			// If no handler was assigned, or the handler left handled true, the pair is rebuilt
			// through FindMethod. Any handler-supplied value is then discarded.
			if (handled)
			{
				m.Data = Root;
				m.Code = FindMethod(Root, MethodName);
			}
			return m;
		}

		/// <summary>
		/// Looks up a published method on Root. OnFindMethod may supply a result and clear the
		/// error flag; if the flag remains set, fvd is called.
		/// </summary>
		protected internal virtual MemberInfo FindMethod(Component Root, [In] string MethodName)
		{
			MemberInfo result = TObjectHelper.MethodAddress(Elrevia.Delphi.Units.System.GetDelegatorOf(Root), MethodName);
			bool error = result == null;
			if (onFindMethod != null)
				onFindMethod(this, MethodName, ref result, ref error);
			if (error)
				Elrevia.Vcl.Units.Classes.fvd();
			return result;
		}

		/// <summary>
		/// OnSetName may rename the component before the name is applied through its
		/// IComponentBase.
		/// </summary>
		protected internal virtual void SetName(Component Component, ref string Name)
		{
			if (onSetName != null)
				onSetName(this, Component, ref Name);
			(Elrevia.Delphi.Units.System.ResolveHelper(Component, typeof(TComponentHelper)) as IComponentBase).set_Name(Name);
		}

		/// <summary>
		/// Reads one "name = value" entry. A dotted name such as "Font.Style" is walked through
		/// class-typed properties until the final segment, which is then written on the object
		/// reached.
		/// </summary>
		protected internal void ReadProperty(MarshalByRefObject AInstance)
		{
			PropertyPathState state = default(PropertyPathState);
			state.AInstance = AInstance;
			try
			{
				state.PropPath = ReadStr();
				try
				{
					// index is 1-based, hence PropPath[index - 1]. For "Font.Style" the scan stops
					// at index 5, the dot, so propName takes 4 characters from 1. The next pass
					// starts at 6 and runs past the last character, 10.
					int index = 1;
					int last = state.PropPath != null ? state.PropPath.Length : 0;
					MarshalByRefObject instance = state.AInstance;
					handleExceptions = true;
					MemberInfo propInfo;
					while (true)
					{
						int start = index;
						while (index <= last && state.PropPath[index - 1] != '.')
							index++;
						propName = Elrevia.Delphi.Units.System.SubString(state.PropPath, start, index - start);
						// Only the last segment leaves the loop; every earlier segment must name
						// an object property.
						if (index > last)
							break;
						propInfo = Elrevia.Vcl.Units.TypInfo.GetPropInfo(TObjectHelper.ClassType(instance), propName, default(TTypeKinds));
						if (propInfo == null)
							PropertyError(propName);
						object value = null;
						// Non-class properties leave value null, so they fail the check below just
						// as a null object would.
						if (TTypeInfoHelper.Kind(TPropInfoHelper.PropType(propInfo)) == TTypeKind.tkClass)
							value = Elrevia.Vcl.Units.TypInfo.GetObjectProp(instance, propInfo, (ClassReference)null);
						if (value as MarshalByRefObject == null)
							RaiseInvalidProperty(this);
						instance = value as MarshalByRefObject;
						// Skips the dot so that the next segment starts after it.
						index++;
					}
					propInfo = Elrevia.Vcl.Units.TypInfo.GetPropInfo(TObjectHelper.ClassType(instance), propName, default(TTypeKinds));
					if (propInfo != null)
						ReadPropValue(instance, propInfo);
					else
					{
						// Exceptions are not handled while DefineProperties runs. A DefineProperty
						// or DefineBinaryProperty match clears propName, so a non-empty name
						// afterwards means nothing consumed the value.
						handleExceptions = false;
						IDesignPersistent persistent = Elrevia.Delphi.Units.System.ResolveHelper(instance, typeof(TPersistentHelper)) as IDesignPersistent;
						persistent.DefineProperties(this);
						handleExceptions = true;
						if (Elrevia.Delphi.Units.System.CompareStrings(propName, "") != 0)
							PropertyError(propName);
					}
				}
				catch (Exception exception)
				{
					Elrevia.Delphi.Units.System.LastException2 = exception;
					// RaisePropertyException always throws an error naming the instance and path.
					// The outer catch then decides whether to swallow it.
					RaisePropertyException(ref state, exception);
					Elrevia.Delphi.Units.System.LastException2 = null;
				}
			}
			catch (Exception exception)
			{
				Elrevia.Delphi.Units.System.LastException2 = exception;
				// The error is swallowed only when handling is enabled and OnError marks it
				// handled; otherwise it is rethrown.
				if (!handleExceptions || !Error(exception.Message))
					throw;
				Elrevia.Delphi.Units.System.LastException2 = null;
			}
		}

		/// <summary>
		/// Writes one streamed value into a resolved property, choosing the reader by the
		/// property's type kind.
		/// </summary>
		protected internal void ReadPropValue(MarshalByRefObject Instance, MemberInfo PropInfo)
		{
			PropertyRef pv = default(PropertyRef);
			pv.PropInfo = PropInfo;
			pv.Instance = Instance;
			// A read-only property may only be streamed into when it holds a Component with
			// csSubComponent style, because its existing object is then filled in place. Otherwise
			// fvc is called.
			if (!Elrevia.Vcl.Units.TypInfo.CanWrite(pv.PropInfo))
			{
				bool isSubComponent = false;
				if (TTypeInfoHelper.Kind(TPropInfoHelper.PropType(pv.PropInfo)) == TTypeKind.tkClass
					&& Elrevia.Vcl.Units.TypInfo.GetObjectProp(pv.Instance, pv.PropInfo, (ClassReference)null) is Component)
				{
					TComponentStyle style = TComponentHelper.get_ComponentStyle(Elrevia.Vcl.Units.TypInfo.GetObjectProp(pv.Instance, pv.PropInfo, (ClassReference)null) as Component);
					isSubComponent = (style & TComponentStyle.csSubComponent) != 0;
				}
				if (!isSubComponent)
					Elrevia.Vcl.Units.Classes.fvc(Elrevia.Delphi.Units.System.LoadResStringFor(typeof(Elrevia.Vcl.Units.RTLConsts), string.Intern(StringDecryptor.DecryptString("", 1094226196))));
			}
			Type type = TPropInfoHelper.PropType(pv.PropInfo);
			switch (TTypeInfoHelper.Kind(type))
			{
				case TTypeKind.tkString:
				case TTypeKind.tkWString:
					Elrevia.Vcl.Units.TypInfo.SetWideStrProp(pv.Instance, pv.PropInfo, ReadWideString());
					break;
				case TTypeKind.tkVariant:
					SetVariantProperty(this, ref pv);
					break;
				case TTypeKind.tkMethod:
					// A nil method value stores MethodValues.e66f34154ed2a240. Otherwise the name
					// goes through FindMethodInstance, and only a pair with non-null code is
					// assigned.
					if (NextValue() == TValueType.vaNil)
					{
						ReadValue();
						Elrevia.Vcl.Units.TypInfo.SetMethodProp(pv.Instance, pv.PropInfo, MethodValues.e66f34154ed2a240);
					}
					else
					{
						TMethod method = FindMethodInstance(Root, ReadIdent());
						if (method.Code != null)
							Elrevia.Vcl.Units.TypInfo.SetMethodProp(pv.Instance, pv.PropInfo, method);
					}
					break;
				case TTypeKind.tkInt64:
					Elrevia.Vcl.Units.TypInfo.SetInt64Prop(pv.Instance, pv.PropInfo, ReadInt64());
					break;
				case TTypeKind.tkSet:
					Elrevia.Vcl.Units.TypInfo.SetSetProp(pv.Instance, pv.PropInfo, ReadSetAsText(type));
					break;
				case TTypeKind.tkClass:
				{
					TValueType nextValue = NextValue();
					// nil clears the reference, and a collection is read into the object the
					// property already holds. Any other value is an identifier, which is queued as
					// a fixup and assigned only during reference resolution.
					if (nextValue == TValueType.vaNil)
					{
						ReadValue();
						Elrevia.Vcl.Units.TypInfo.SetObjectProp(pv.Instance, pv.PropInfo, null, true);
					}
					else if (nextValue == TValueType.vaCollection)
					{
						ReadValue();
						object obj = Elrevia.Vcl.Units.TypInfo.GetObjectProp(pv.Instance, pv.PropInfo, (ClassReference)null);
						ReadCollection(obj as TCollection);
					}
					else
						AddObjectFixup(this, pv.Instance, pv.PropInfo, ReadIdent());
					break;
				}
				case TTypeKind.tkChar:
					// tkChar values arrive as one-character strings, and the character's byte
					// value is stored as the ordinal.
					Elrevia.Vcl.Units.TypInfo.SetOrdProp(pv.Instance, pv.PropInfo, (int)(byte)ReadAnsiChar());
					break;
				case TTypeKind.tkInteger:
					// An integer property may also be streamed as an identifier, which SetIntIdent
					// maps back to a number.
					if (NextValue() != TValueType.vaIdent)
						Elrevia.Vcl.Units.TypInfo.SetOrdProp(pv.Instance, pv.PropInfo, ReadInteger());
					else
						SetIntIdent(pv.Instance, pv.PropInfo, ReadIdent());
					break;
				case TTypeKind.tkWChar:
					Elrevia.Vcl.Units.TypInfo.SetOrdProp(pv.Instance, pv.PropInfo, (int)ReadWideChar());
					break;
				case TTypeKind.tkEnumeration:
					Elrevia.Vcl.Units.TypInfo.SetEnumProp(pv.Instance, pv.PropInfo, ReadIdent());
					break;
				case TTypeKind.tkFloat:
					Elrevia.Vcl.Units.TypInfo.SetFloatProp(pv.Instance, pv.PropInfo, ReadFloat());
					break;
				case TTypeKind.tkLString:
				{
					AnsiString ansiStr = default(AnsiString);
					// Long ANSI strings are read as text and converted to a byte-backed AnsiString
					// before assignment.
					ansiStr.Data = Elrevia.Delphi.Units.System.StringToBytes(ReadString());
					Elrevia.Vcl.Units.TypInfo.SetAnsiStrProp(pv.Instance, pv.PropInfo, ansiStr);
					break;
				}
				case TTypeKind.tkInterface:
					SetInterfaceProperty(ref pv, this);
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Hook through which OnReferenceName may rewrite a component name before it is looked up
		/// in ResolveReferences.
		/// </summary>
		protected internal virtual void ReferenceName(ref string Name)
		{
			if (onReferenceName != null)
				onReferenceName(this, ref Name);
		}

		/// <summary>
		/// The unread value is skipped first so that the stream stays aligned on the next property
		/// even if fve's error is later handled.
		/// </summary>
		protected internal void PropertyError([In] string Name)
		{
			SkipValue();
			Elrevia.Vcl.Units.Classes.fve(Name);
		}

		/// <summary>
		/// The outermost call (fixups null) owns the fixup list. It creates the list, reads,
		/// resolves and frees it. Nested calls only read, leaving their fixups to that outer call.
		/// </summary>
		protected internal void ReadData(Component Instance)
		{
			if (fixups == null)
			{
				fixups = new TList();
				try
				{
					ReadComponentProperties(Instance);
					ResolveReferences();
				}
				finally
				{
					FreeFixups();
				}
			}
			else
				ReadComponentProperties(Instance);
		}

		/// <summary>
		/// Converts the set's text form into its integer representation through GetSetValue.
		/// </summary>
		protected internal int ReadSet(Type SetType)
		{
			int result = Convert.ToInt32(Elrevia.Vcl.Units.TypInfo.GetSetValue(SetType, ReadSetAsText(SetType)));
			return result;
		}

		/// <summary>
		/// Reads a set value (vaSet followed by short strings ending in an empty one). Every
		/// element, including the first, is appended after the same interned constant.
		/// </summary>
		protected internal string ReadSetAsText(Type SetType)
		{
			string result;
			try
			{
				if (ReadValue() != TValueType.vaSet)
					Elrevia.Vcl.Units.Classes.fvd();
				result = "";
				string ident;
				do
				{
					ident = ReadStr();
					if (Elrevia.Delphi.Units.System.CompareStrings(ident, "") != 0)
						result = string.Concat(result, string.Intern(StringDecryptor.DecryptString("", 1048690812)), ident);
				} while (Elrevia.Delphi.Units.System.CompareStrings(ident, "") != 0);
			}
			catch (Exception exception)
			{
				// Whatever failed, SkipSetBody consumes the remaining elements before rethrowing
				// so that the stream stays aligned.
				Elrevia.Delphi.Units.System.LastException2 = exception is RuntimeWrappedException ? ((RuntimeWrappedException)exception).WrappedException : exception;
				SkipSetBody();
				throw;
			}
			return result;
		}

		/// <summary>
		/// Seeking invalidates the window, so both counters are zeroed and the next read refills
		/// from the new position.
		/// </summary>
		protected internal void SetPosition(int Value)
		{
			Source.Position = Value;
			BufferLength = 0;
			PendingCount = 0;
		}

		/// <summary>
		/// Discards Count bytes in steps of IntPtr.Size through a scratch buffer. On a 64-bit
		/// process, Count 10 reads 8 and then 2.
		/// </summary>
		protected internal void SkipBytes(int Count)
		{
			byte[] buffer = new byte[256];
			while (Count > 0)
			{
				if (Count > IntPtr.Size)
				{
					Read(ref buffer, IntPtr.Size);
					Count -= IntPtr.Size;
				}
				else
				{
					Read(ref buffer, Count);
					Count = 0;
				}
			}
		}

		/// <summary>
		/// Reads short strings until an empty one, which ends a set body.
		/// </summary>
		protected internal void SkipSetBody()
		{
			do
			{
			} while (Elrevia.Delphi.Units.System.CompareStrings(ReadStr(), "") != 0);
		}

		/// <summary>
		/// A property entry is a name followed by a value; both are consumed.
		/// </summary>
		protected internal void SkipProperty()
		{
			ReadStr();
			SkipValue();
		}

		/// <summary>
		/// Skips an entire component recursively. SkipHeader is false when the caller has already
		/// read the prefix, class name and component name.
		/// </summary>
		protected internal void SkipComponent(bool SkipHeader)
		{
			TFilerFlags flags = default(TFilerFlags);
			int childPos = 0;
			if (SkipHeader)
			{
				ReadPrefix(ref flags, ref childPos);
				ReadStr();
				ReadStr();
			}
			while (!EndOfList())
				SkipProperty();
			ReadListEnd();
			while (!EndOfList())
				SkipComponent(true);
			ReadListEnd();
		}

		protected internal string PropName
		{
			get { return propName; }
		}

		protected internal bool CanHandleExceptions
		{
			get { return handleExceptions; }
		}

		/// <summary>
		/// Moves the source back by the unread bytes so that it rests at the reader's logical
		/// position. Example: PendingCount 300 and BufferLength 100 seek by -200.
		/// </summary>
		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				Source.Seek(BufferLength - PendingCount, TSeekOrigin.soCurrent);
				Disposed_ = true;
			}
		}

		/// <summary>
		/// Starts a batch read, after which EndReferences must release both lists.
		/// </summary>
		public void BeginReferences()
		{
			loadedComponents = new TList();
			fixups = new TList();
		}

		/// <summary>
		/// On a mismatch the offset is stepped back one byte, so that SkipValue re-reads the tag
		/// and discards the whole value before fvd is called.
		/// </summary>
		public void CheckValue(TValueType Value)
		{
			if (ReadValue() != Value)
			{
				BufferLength = BufferLength - 1;
				SkipValue();
				Elrevia.Vcl.Units.Classes.fvd();
			}
		}

		public override void DefineProperty([In] string Name, TReaderProc ReadData, TWriterProc WriteData, bool HasData)
		{
			// SameText compares without regard to case. Clearing propName tells ReadProperty that
			// this value was consumed.
			if (Elrevia.Vcl.Units.SysUtils.SameText(Name, propName, default(TLocaleOptions)) && ReadData != null)
			{
				ReadData(this);
				propName = "";
			}
		}

		public override void DefineBinaryProperty([In] string Name, TStreamProc ReadData, TStreamProc WriteData, bool HasData)
		{
			int size = 0;
			if (!Elrevia.Vcl.Units.SysUtils.SameText(Name, propName, default(TLocaleOptions)) || ReadData == null)
				return;
			// Anything other than a binary value is rewound and skipped before fvd is called.
			if (ReadValue() != TValueType.vaBinary)
			{
				BufferLength = BufferLength - 1;
				SkipValue();
				handleExceptions = true;
				Elrevia.Vcl.Units.Classes.fvd();
			}
			TMemoryStream stream = new TMemoryStream();
			try
			{
				// The payload is a 4-byte length followed by that many bytes, copied into the
				// memory stream's buffer before ReadData receives the stream.
				Read(ref size, 4);
				stream.SetSize((long)size);
				byte[] memory = stream.Memory;
				Read(ref memory, size);
				handleExceptions = true;
				ReadData(stream);
			}
			finally
			{
				stream.Free();
			}
			propName = "";
		}

		/// <summary>
		/// Peeks for the vaNull list terminator. Stepping BufferLength back works because
		/// ReadValue's byte is still inside the window.
		/// </summary>
		public bool EndOfList()
		{
			bool result = ReadValue() == TValueType.vaNull;
			BufferLength--;
			return result;
		}

		/// <summary>
		/// Frees the fixups and the loaded list started by BeginReferences.
		/// </summary>
		public void EndReferences()
		{
			FreeFixups();
			loadedComponents.Free();
			loadedComponents = null;
		}

		/// <summary>
		/// Resolves local and then global fixups before any Loaded call, so that every component
		/// sees its references set when Loaded runs, in load order.
		/// </summary>
		public void FixupReferences()
		{
			ResolveReferences();
			Elrevia.Vcl.Units.Classes.GlobalFixupReferences();
			int last = loadedComponents.Count - 1;
			for (int i = 0; i <= last; i++)
				(Elrevia.Delphi.Units.System.ResolveHelper(loadedComponents[i] as Component, typeof(TComponentHelper)) as IComponentBase).Loaded();
		}

		public override void FlushBuffer()
		{
			// Position is computed from the current window before the counters are cleared, so the
			// source is set to the logical position.
			Source.Position = Position;
			BufferLength = 0;
			PendingCount = 0;
		}

		/// <summary>
		/// Peeks the next value tag without consuming it.
		/// </summary>
		public TValueType NextValue()
		{
			TValueType result = ReadValue();
			BufferLength--;
			return result;
		}

		/// <summary>
		/// Copies Count bytes into Buffer at Offset, refilling the window whenever it is exhausted,
		/// and may take several refills for large counts.
		/// </summary>
		public void Read(ref byte[] Buffer, int Offset, int Count)
		{
			while (Count > 0)
			{
				int cnt = PendingCount - BufferLength;
				if (cnt <= 0)
				{
					FillBuffer(0);
					cnt = PendingCount;
				}
				if (cnt > Count)
					cnt = Count;
				// this.Buffer is the reader's window, while Buffer is the caller's array.
				Array.Copy(this.Buffer, BufferLength, Buffer, Offset, cnt);
				Count -= cnt;
				Offset += cnt;
				BufferLength = BufferLength + cnt;
			}
		}

		public void Read(ref byte[] Buffer, int Count)
		{
			Read(ref Buffer, 0, Count);
		}

		/// <summary>
		/// The scalar overloads assemble Count bytes little-endian and always advance by Count,
		/// even when Count exceeds the type's size. Count 0 yields zero and consumes nothing.
		/// </summary>
		public void Read(ref byte Buffer, int Count = 1)
		{
			Buffer = 0;
			EnsureBytes(Count);
			if (Count >= 1)
				Buffer = this.Buffer[BufferLength];
			BufferLength = BufferLength + Count;
		}

		public void Read(ref char Buffer, int Count = 2)
		{
			Buffer = '\0';
			EnsureBytes(Count);
			// Count 1 widens a single byte to a char; Count 2 combines a low and a high byte into
			// one UTF-16 unit.
			if (Count == 1)
				Buffer = (char)this.Buffer[BufferLength];
			else if (Count >= 2)
				Buffer = (char)(this.Buffer[BufferLength] | this.Buffer[BufferLength + 1] << 8);
			BufferLength += Count;
		}

		public void Read(ref AnsiChar Buffer, int Count = 1)
		{
			Buffer = (AnsiChar)0;
			EnsureBytes(Count);
			if (Count >= 1)
				Buffer = (AnsiChar)this.Buffer[BufferLength];
			BufferLength = BufferLength + Count;
		}

		public void Read(ref sbyte Buffer, int Count = 1)
		{
			Buffer = 0;
			EnsureBytes(Count);
			if (Count > 0)
			{
				Buffer = (sbyte)this.Buffer[BufferLength];
				if (Count > 1)
					Buffer = (sbyte)(Buffer | (sbyte)(this.Buffer[BufferLength + 1] << 8));
			}
			BufferLength += Count;
		}

		public void Read(ref short Buffer, int Count = 2)
		{
			Buffer = 0;
			EnsureBytes(Count);
			if (Count > 0)
			{
				Buffer = this.Buffer[BufferLength];
				if (Count > 1)
					Buffer = (short)(Buffer | this.Buffer[BufferLength + 1] << 8);
			}
			BufferLength += Count;
		}

		public void Read(ref ushort Buffer, int Count = 2)
		{
			Buffer = 0;
			EnsureBytes(Count);
			if (Count > 0)
			{
				Buffer = this.Buffer[BufferLength];
				if (Count > 1)
					Buffer = (ushort)(Buffer | this.Buffer[BufferLength + 1] << 8);
			}
			BufferLength = BufferLength + Count;
		}

		public void Read(ref int Buffer, int Count = 4)
		{
			Buffer = 0;
			EnsureBytes(Count);
			// Only the first four bytes contribute. Example: bytes 10 27 00 00 in hex give 0x2710
			// = 10000.
			for (int i = 0; i < Count && i < 4; i++)
				Buffer |= this.Buffer[BufferLength + i] << (8 * i);
			BufferLength = BufferLength + Count;
		}

		public void Read(ref uint Buffer, int Count = 4)
		{
			Buffer = 0u;
			EnsureBytes(Count);
			for (int i = 0; i < Count && i < 4; i++)
				Buffer |= (uint)this.Buffer[BufferLength + i] << (8 * i);
			BufferLength += Count;
		}

		public void Read(ref long Buffer, int Count = 8)
		{
			Buffer = 0L;
			EnsureBytes(Count);
			for (int i = 0; i < Count && i < 8; i++)
				Buffer |= (long)(ulong)this.Buffer[BufferLength + i] << (8 * i);
			BufferLength = BufferLength + Count;
		}

		public void Read(ref ulong Buffer, int Count = 8)
		{
			Buffer = 0ul;
			EnsureBytes(Count);
			for (int i = 0; i < Count && i < 8; i++)
				Buffer |= (ulong)this.Buffer[BufferLength + i] << (8 * i);
			BufferLength = BufferLength + Count;
		}

		public void Read(ref float Buffer, int Count = 4)
		{
			Buffer = 0f;
			EnsureBytes(Count);
			// Fewer than 4 bytes leave the value at 0 but still consume them.
			if (Count >= 4)
				Buffer = BitConverter.ToSingle(this.Buffer, BufferLength);
			BufferLength = BufferLength + Count;
		}

		/// <summary>
		/// Consumes one tag and returns true only for vaTrue; any other tag gives false.
		/// </summary>
		public bool ReadBoolean()
		{
			bool result = ReadValue() == TValueType.vaTrue;
			return result;
		}

		public char ReadChar()
		{
			char result = ReadWideChar();
			return result;
		}

		/// <summary>
		/// A string longer than one character calls fvd. The result is the low byte of the first
		/// character.
		/// </summary>
		public AnsiChar ReadAnsiChar()
		{
			string s = ReadString();
			if ((s != null ? s.Length : 0) > 1)
				Elrevia.Vcl.Units.Classes.fvd();
			return (AnsiChar)(byte)s[0];
		}

		public char ReadWideChar()
		{
			string s = ReadString();
			if ((s != null ? s.Length : 0) > 1)
				Elrevia.Vcl.Units.Classes.fvd();
			return s[0];
		}

		/// <summary>
		/// Reads a collection value. An empty list leaves the existing items, while a non-empty one
		/// first clears them. BeginUpdate and EndUpdate bracket the whole read, even on failure.
		/// </summary>
		public void ReadCollection(TCollection Collection)
		{
			Collection.BeginUpdate();
			try
			{
				if (!EndOfList())
					Collection.Clear();
				while (!EndOfList())
				{
					TValueType value = NextValue();
					// An item may be preceded by an integer; this relies on vaInt8 to vaInt32
					// being consecutive tags. The integer is read and discarded.
					if (value >= TValueType.vaInt8 && value <= TValueType.vaInt32)
						ReadInteger();
					MarshalByRefObject item = Collection.Add();
					ReadListBegin();
					while (!EndOfList())
						ReadProperty(item);
					ReadListEnd();
				}
				ReadListEnd();
			}
			finally
			{
				Collection.EndUpdate();
			}
		}

		/// <summary>
		/// Reads one component header and body. Component is the instance to fill; when it is null,
		/// the instance is found for inherited entries or created otherwise.
		/// </summary>
		public Component ReadComponent(Component Component)
		{
			ComponentReadState state = default(ComponentReadState);
			int childPos = 0;
			state.Component = Component;
			ReadPrefix(ref state.Flags, ref childPos);
			state.CompClass = ReadStr();
			state.CompName = ReadStr();
			Component oldParent = Parent;
			Component oldLookupRoot = LookupRootComponent;
			try
			{
				state.Result = state.Component;
				if (state.Result == null)
				{
					if ((state.Flags & TFilerFlags.ffInherited) != 0)
						FindExistingComponent(this, ref state);
					else
						CreateComponent(ref state, this);
				}
				if (state.Result != null)
				{
					try
					{
						// Sub-components are collected first so that they share the parent's
						// csLoading and csReading flags while its state is streamed.
						CollectSubComponents(ref state, state.Result);
						TComponentHelper.set_FComponentState(state.Result, TComponentHelper.get_FComponentState(state.Result) | TComponentState.csLoading);
						SetSubComponentState(ref state, TComponentState.csLoading, true);
						if ((state.Flags & TFilerFlags.ffInherited) == 0)
							SetComponentName(this, ref state);
						// SetComponentName may set Result to null, in which case no state is read
						// and null is returned.
						if (state.Result == null)
						{
							Elrevia.Delphi.Units.System.LastException2 = null;
							return state.Result;
						}
						// An inline component becomes the lookup root for the classes and names
						// inside it until the finally block restores the previous root.
						if ((TComponentHelper.get_ComponentState(state.Result) & TComponentState.csInline) != 0)
							LookupRootComponent = state.Result;
						TComponentHelper.set_FComponentState(state.Result, TComponentHelper.get_FComponentState(state.Result) | TComponentState.csReading);
						SetSubComponentState(ref state, TComponentState.csReading, true);
						(Elrevia.Delphi.Units.System.ResolveHelper(state.Result, typeof(TComponentHelper)) as IComponentBase).ReadState(this);
						TComponentHelper.set_FComponentState(state.Result, TComponentHelper.get_FComponentState(state.Result) & ~TComponentState.csReading);
						SetSubComponentState(ref state, TComponentState.csReading, false);
						if ((state.Flags & TFilerFlags.ffChildPos) != 0)
							(Elrevia.Delphi.Units.System.ResolveHelper(Parent, typeof(TComponentHelper)) as IComponentBase).SetChildOrder(state.Result, childPos);
						// Inherited or inline components may be met more than once, so they are
						// added to the loaded list only when they are not already in it. Newly
						// created ones are always added.
						if ((state.Flags & TFilerFlags.ffInherited) != 0 || (TComponentHelper.get_ComponentState(state.Result) & TComponentState.csInline) != 0)
						{
							if (loadedComponents.IndexOf(state.Result) < 0)
							{
								AddLoadedSubComponents(this, ref state, state.Result);
								loadedComponents.Add(state.Result);
							}
						}
						else
						{
							AddLoadedSubComponents(this, ref state, state.Result);
							loadedComponents.Add(state.Result);
						}
					}
					catch (Exception exception)
					{
						Elrevia.Delphi.Units.System.LastException2 = exception is RuntimeWrappedException ? ((RuntimeWrappedException)exception).WrappedException : exception;
						// Only an instance this call created is freed on failure. An inherited
						// instance or one passed in by the caller is left alone.
						if (ShouldFreeResult(ref state))
							TObjectHelper.Free(state.Result);
						throw;
					}
				}
			}
			finally
			{
				Parent = oldParent;
				LookupRootComponent = oldLookupRoot;
			}
			return state.Result;
		}

		/// <summary>
		/// Reads a list of top-level components, each preceded by a signature, under AOwner and
		/// AParent. Proc receives each one, and references are fixed up once the list ends.
		/// </summary>
		public void ReadComponents(Component AOwner, Component AParent, TReadComponentsProc Proc)
		{
			Root = AOwner;
			Owner = AOwner;
			Parent = AParent;
			BeginReferences();
			try
			{
				classFinder = new TClassFinder(TObjectHelper.ClassType(AOwner), true);
				try
				{
					while (!EndOfList())
					{
						ReadSignature();
						Component component = ReadComponent(null);
						if (Proc != null)
							Proc(component);
					}
					ReadListEnd();
					FixupReferences();
				}
				finally
				{
					// FreeAndNil takes a ref object, so the field goes through a local and is
					// written back.
					object finder = classFinder;
					Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref finder);
					classFinder = finder as TClassFinder;
				}
			}
			finally
			{
				EndReferences();
			}
		}

		/// <summary>
		/// The float readers fall back along a chain. A vaInt8 value of 5 read by ReadFloat passes
		/// through ReadDouble, ReadSingle and ReadInt64 to ReadInteger and returns 5.0.
		/// </summary>
		[return: Extended]
		public double ReadFloat()
		{
			double result;
			if (NextValue() == TValueType.vaExtended)
			{
				ReadValue();
				// Extended values occupy 10 bytes and are converted to double.
				byte[] bytes = new byte[10];
				Read(ref bytes, 10);
				result = Elrevia.Delphi.Units.System.ExtendedAsBytesToDouble(bytes);
			}
			else
				result = ReadDouble();
			return result;
		}

		public float ReadSingle()
		{
			float result = 0f;
			if (NextValue() == TValueType.vaSingle)
			{
				ReadValue();
				Read(ref result, 4);
			}
			else
				result = (float)(double)ReadInt64();
			return result;
		}

		public double ReadDouble()
		{
			double result = 0;
			if (NextValue() == TValueType.vaDouble)
			{
				ReadValue();
				Read(ref result, 8);
			}
			else
				result = ReadSingle();
			return result;
		}

		public Currency ReadCurrency()
		{
			Currency result;
			long value = 0;
			// vaCurrency holds an 8-byte integer converted by Currency.FromOACurrency; other tags
			// go through ReadFloat.
			if (NextValue() == TValueType.vaCurrency)
			{
				ReadValue();
				Read(ref value, 8);
				result = Currency.FromOACurrency(value);
			}
			else
				result = (Currency)ReadFloat();
			return result;
		}

		public TDateTime ReadDate()
		{
			TDateTime result;
			double value = 0;
			// vaDate holds an 8-byte OLE automation date; other tags are read as a float and cast.
			if (NextValue() == TValueType.vaDate)
			{
				ReadValue();
				Read(ref value, 8);
				result = TDateTime.FromOADate(value);
			}
			else
				result = (TDateTime)ReadFloat();
			return result;
		}

		/// <summary>
		/// Returns identifier text. vaTrue, vaFalse, vaNil and vaNull map to fixed interned
		/// strings; any other tag calls fvd and leaves the result null.
		/// </summary>
		public string ReadIdent()
		{
			string result = null;
			switch (ReadValue())
			{
				case TValueType.vaIdent:
					result = ReadStr();
					break;
				case TValueType.vaTrue:
					result = string.Intern(StringDecryptor.DecryptString("", 2130270152));
					break;
				case TValueType.vaFalse:
					result = string.Intern(StringDecryptor.DecryptString("", 272112288));
					break;
				case TValueType.vaNil:
					result = string.Intern(StringDecryptor.DecryptString("", 96741513));
					break;
				case TValueType.vaNull:
					result = string.Intern(StringDecryptor.DecryptString("", 1377533517));
					break;
				default:
					Elrevia.Vcl.Units.Classes.fvd();
					break;
			}
			return result;
		}

		/// <summary>
		/// The tag selects the width, and each width is read signed. A vaInt8 byte 0xFF gives -1
		/// and a vaInt16 pair gives the range -32768 to 32767.
		/// </summary>
		public int ReadInteger()
		{
			int result;
			switch (ReadValue())
			{
				case TValueType.vaInt8:
					EnsureBytes(1);
					result = (sbyte)Buffer[BufferLength];
					BufferLength++;
					break;
				case TValueType.vaInt16:
					EnsureBytes(2);
					result = BitConverter.ToInt16(Buffer, BufferLength);
					BufferLength = BufferLength + 2;
					break;
				case TValueType.vaInt32:
					EnsureBytes(4);
					result = BitConverter.ToInt32(Buffer, BufferLength);
					BufferLength = BufferLength + 4;
					break;
				default:
					Elrevia.Vcl.Units.Classes.fvd();
					result = 0;
					break;
			}
			return result;
		}

		/// <summary>
		/// vaInt64 reads 8 bytes; any other tag is left for ReadInteger to validate.
		/// </summary>
		public long ReadInt64()
		{
			long result = 0;
			if (NextValue() == TValueType.vaInt64)
			{
				ReadValue();
				Read(ref result, 8);
			}
			else
				result = ReadInteger();
			return result;
		}

		public void ReadListBegin()
		{
			CheckValue(TValueType.vaList);
		}

		public void ReadListEnd()
		{
			CheckValue(TValueType.vaNull);
		}

		/// <summary>
		/// An optional flag byte whose high nibble is all ones, 0xF0 to 0xFF, precedes a component
		/// header. Its low nibble carries the filer flags. When ffChildPos is among them, an
		/// integer child position follows.
		/// </summary>
		public virtual void ReadPrefix(ref TFilerFlags Flags, ref int AChildPos)
		{
			Flags = default(TFilerFlags);
			if (((byte)NextValue() & 0xF0) == 0xF0)
			{
				ulong bits = (uint)((byte)ReadValue() & 0x0F);
				Flags = (TFilerFlags)(byte)Elrevia.Delphi.Units.System.ExtractUInt64Bits(bits, 1, 0, 1, 0);
				if ((Flags & TFilerFlags.ffChildPos) != 0)
					AChildPos = ReadInteger();
			}
		}

		/// <summary>
		/// Reads a complete stream into Root, or into a new instance of the streamed class when
		/// Root is null, and returns the filled component.
		/// </summary>
		public Component ReadRootComponent(Component Root)
		{
			int childPos = 0;
			TFilerFlags flags = default(TFilerFlags);
			ReadSignature();
			TComponentState state;
			Component result = null;
			TList globalLoaded;
			// The global name space is held for writing for the whole read and downgraded in the
			// outer finally, even on failure.
			LockCookie cookie = Elrevia.Vcl.Units.Classes.GlobalNameSpace.UpgradeToWriterLock(int.MaxValue);
			try
			{
				try
				{
					ReadPrefix(ref flags, ref childPos);
					if (Root == null)
					{
						result = CreateComponentOf(Elrevia.Vcl.Units.Classes.FindClass(ReadStr()), null);
						(Elrevia.Delphi.Units.System.ResolveHelper(result, typeof(TComponentHelper)) as IComponentBase).set_Name(ReadStr());
					}
					else
					{
						result = Root;
						ReadStr();
						// A designing root keeps its own name and the streamed one is discarded.
						// Otherwise the root is marked loading and reading and renamed to a
						// globally unique form of the streamed name.
						if ((TComponentHelper.get_ComponentState(result) & TComponentState.csDesigning) != 0)
							ReadStr();
						else
						{
							state = TComponentHelper.get_ComponentState(result) | TComponentState.csLoading;
							state |= TComponentState.csReading;
							TComponentHelper.set_FComponentState(result, state);
							(Elrevia.Delphi.Units.System.ResolveHelper(result, typeof(TComponentHelper)) as IComponentBase).set_Name(FindUniqueName(ReadStr()));
						}
					}
					RootComponent = result;
					classFinder = new TClassFinder(TObjectHelper.ClassType(result), true);
					try
					{
						LookupRootComponent = result;
						// When c61f1afa186e339c supplies a shared list, this reader neither calls
						// Loaded nor frees the list. Whoever set that list is left to do both.
						globalLoaded = Elrevia.Vcl.Units.Classes.c61f1afa186e339c;
						if (globalLoaded != null)
							loadedComponents = globalLoaded;
						else
							loadedComponents = new TList();
						try
						{
							if (loadedComponents.IndexOf(RootComponent) < 0)
								loadedComponents.Add(RootComponent);
							owner = RootComponent;
							state = TComponentHelper.get_ComponentState(RootComponent);
							state |= TComponentState.csLoading;
							state |= TComponentState.csReading;
							TComponentHelper.set_FComponentState(RootComponent, state);
							(Elrevia.Delphi.Units.System.ResolveHelper(RootComponent, typeof(TComponentHelper)) as IComponentBase).ReadState(this);
							state = TComponentHelper.get_ComponentState(RootComponent);
							state = state & ~TComponentState.csReading;
							TComponentHelper.set_FComponentState(RootComponent, state);
							if (globalLoaded == null)
							{
								int last = loadedComponents.Count - 1;
								for (int i = 0; i <= last; i++)
									(Elrevia.Delphi.Units.System.ResolveHelper(loadedComponents[i] as Component, typeof(TComponentHelper)) as IComponentBase).Loaded();
							}
						}
						finally
						{
							if (globalLoaded == null)
								loadedComponents.Free();
							loadedComponents = null;
						}
					}
					finally
					{
						object finder = classFinder;
						Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref finder);
						classFinder = finder as TClassFinder;
					}
					// Global fixups are retried for as long as OnError keeps reporting each
					// failure as handled; an unhandled failure is rethrown.
					while (true)
					{
						try
						{
							Elrevia.Vcl.Units.Classes.GlobalFixupReferences();
							Elrevia.Delphi.Units.System.LastException2 = null;
							break;
						}
						catch (Exception exception)
						{
							Elrevia.Delphi.Units.System.LastException2 = exception;
							if (!Error(exception.Message))
								throw;
							Elrevia.Delphi.Units.System.LastException2 = null;
						}
					}
				}
				catch (Exception exception)
				{
					Elrevia.Delphi.Units.System.LastException2 = exception is RuntimeWrappedException ? ((RuntimeWrappedException)exception).WrappedException : exception;
					// On failure, fixups tied to Root are removed, and a root created here is
					// freed before the error propagates.
					Elrevia.Vcl.Units.Classes.RemoveFixupReferences(Root, "");
					if (Root == null)
						TObjectHelper.Free(result);
					throw;
				}
			}
			finally
			{
				Elrevia.Vcl.Units.Classes.GlobalNameSpace.DowngradeFromWriterLock(ref cookie);
			}
			return result;
		}

		/// <summary>
		/// The stream must begin with a fixed 4-byte signature; any other value calls fvc with a
		/// resource message.
		/// </summary>
		public void ReadSignature()
		{
			int signature = 0;
			Read(ref signature, 4);
			if (signature != 809914452)
				Elrevia.Vcl.Units.Classes.fvc(Elrevia.Delphi.Units.System.LoadResStringFor(typeof(Elrevia.Vcl.Units.RTLConsts), string.Intern(StringDecryptor.DecryptString("", 1964889320))));
		}

		/// <summary>
		/// A short string has a one-byte length, so at most 255 bytes, decoded with the ANSI
		/// encoding. Length 4 followed by the bytes of "Font" yields "Font".
		/// </summary>
		public string ReadStr()
		{
			byte length = 0;
			Read(ref length, 1);
			EnsureBytes(length);
			string result = Elrevia.Delphi.Units.System.AnsiEncoding.GetString(Buffer, BufferLength, (int)length);
			BufferLength += length;
			return result;
		}

		public string ReadString()
		{
			string result;
			TValueType next = NextValue();
			// Wide and UTF-8 values go to ReadWideString. That method only sends vaString and
			// vaLString back here, so the two never recurse into each other.
			if (next == TValueType.vaWString || next == TValueType.vaUTF8String)
				return ReadWideString();
			int length = 0;
			TValueType value = ReadValue();
			// vaString carries a 1-byte length and vaLString a 4-byte length.
			if (value == TValueType.vaString)
				Read(ref length, 1);
			else if (value == TValueType.vaLString)
				Read(ref length, 4);
			else
				Elrevia.Vcl.Units.Classes.fvd();
			EnsureBytes(length);
			result = Elrevia.Delphi.Units.System.AnsiEncoding.GetString(Buffer, BufferLength, length);
			BufferLength = BufferLength + length;
			return result;
		}

		public string ReadWideString()
		{
			string result = null;
			TValueType next = NextValue();
			if (next == TValueType.vaString || next == TValueType.vaLString)
				result = ReadString();
			else
			{
				int length = 0;
				TValueType value = ReadValue();
				if (value == TValueType.vaWString)
				{
					// The length counts UTF-16 units of 2 bytes each, little-endian, so 3 units
					// need 6 bytes.
					Read(ref length, 4);
					EnsureBytes(length << 1);
					StringBuilder builder = new StringBuilder();
					for (int i = 0; i <= length - 1; i++)
					{
						int pos = BufferLength + (i << 1);
						builder.Append((char)(Buffer[pos] | Buffer[pos + 1] << 8));
					}
					result = builder.ToString();
					BufferLength += length << 1;
				}
				else if (value == TValueType.vaUTF8String)
				{
					// For UTF-8 the 4-byte length counts bytes, not characters.
					Read(ref length, 4);
					EnsureBytes(length);
					result = Encoding.UTF8.GetString(Buffer, BufferLength, length);
					BufferLength = BufferLength + length;
				}
				else
					Elrevia.Vcl.Units.Classes.fvd();
			}
			return result;
		}

		/// <summary>
		/// Consumes one byte as a value tag; every other read and peek is built on it.
		/// </summary>
		public TValueType ReadValue()
		{
			EnsureBytes(1);
			TValueType result = (TValueType)Buffer[BufferLength];
			BufferLength++;
			return result;
		}

		[return: Variant]
		public object ReadVariant()
		{
			object result = null;
			// The value is peeked so that each typed reader below consumes its own tag. vaNull
			// becomes a Null variant and vaNil stays null.
			switch (NextValue())
			{
				case TValueType.vaNull:
				case TValueType.vaNil:
					if (ReadValue() != TValueType.vaNil)
						result = Elrevia.Vcl.Units.Variants.Null();
					break;
				case TValueType.vaInt8:
					result = VariantHelper.op_Implicit((sbyte)ReadInteger());
					break;
				case TValueType.vaInt16:
					result = VariantHelper.op_Implicit((short)ReadInteger());
					break;
				case TValueType.vaInt32:
					result = VariantHelper.op_Implicit(ReadInteger());
					break;
				case TValueType.vaExtended:
					result = VariantHelper.op_Implicit(ReadFloat());
					break;
				case TValueType.vaSingle:
					result = VariantHelper.op_Implicit(ReadSingle());
					break;
				case TValueType.vaDouble:
					result = VariantHelper.op_Implicit(ReadDouble());
					break;
				case TValueType.vaCurrency:
					result = VariantHelper.op_Implicit(ReadCurrency());
					break;
				case TValueType.vaDate:
					result = VariantHelper.op_Implicit(ReadDate());
					break;
				case TValueType.vaString:
				case TValueType.vaLString:
					result = VariantHelper.op_Implicit(ReadString());
					break;
				case TValueType.vaWString:
				case TValueType.vaUTF8String:
					result = VariantHelper.op_Implicit(ReadWideString());
					break;
				case TValueType.vaFalse:
				case TValueType.vaTrue:
					result = VariantHelper.op_Implicit(ReadBoolean());
					break;
				case TValueType.vaInt64:
					result = VariantHelper.op_Implicit(ReadInt64());
					break;
				default:
					// Tags with no variant mapping, such as lists, sets or binary data, raise a
					// read error.
					throw new EReadError(Elrevia.Delphi.Units.System.LoadResStringFor(typeof(Elrevia.Vcl.Units.RTLConsts), string.Intern(StringDecryptor.DecryptString("", 1323077137))));
			}
			return result;
		}

		/// <summary>
		/// Copies the next value, with its tag and payload, to Writer. This lets data be moved
		/// between streams without knowing its meaning.
		/// </summary>
		public void CopyValue(TWriter Writer)
		{
			WriterHolder holder = default(WriterHolder);
			holder.Writer = Writer;
			switch (NextValue())
			{
				case TValueType.vaNull:
				case TValueType.vaFalse:
				case TValueType.vaTrue:
				case TValueType.vaNil:
					holder.Writer.WriteValue(ReadValue());
					break;
				case TValueType.vaList:
				case TValueType.vaCollection:
					CopyList(this, ref holder);
					break;
				case TValueType.vaInt8:
				case TValueType.vaInt16:
				case TValueType.vaInt32:
					holder.Writer.WriteInteger(ReadInteger());
					break;
				case TValueType.vaExtended:
					holder.Writer.WriteFloat(ReadFloat());
					break;
				case TValueType.vaString:
					holder.Writer.WriteString(ReadString());
					break;
				case TValueType.vaIdent:
					holder.Writer.WriteIdent(ReadIdent());
					break;
				case TValueType.vaBinary:
				case TValueType.vaLString:
				case TValueType.vaUTF8String:
					// Binary, long and UTF-8 strings are copied raw as a count plus bytes. Wide
					// strings use 2 bytes per counted unit.
					CopyBinary(this, ref holder, 1);
					break;
				case TValueType.vaWString:
					CopyBinary(this, ref holder, 2);
					break;
				case TValueType.vaSet:
					CopySetBody(this, ref holder);
					break;
				case TValueType.vaSingle:
					holder.Writer.WriteSingle(ReadSingle());
					break;
				case TValueType.vaCurrency:
					holder.Writer.WriteCurrency(ReadCurrency());
					break;
				case TValueType.vaDate:
					holder.Writer.WriteDate(ReadDate());
					break;
				case TValueType.vaInt64:
					holder.Writer.WriteInt64(ReadInt64());
					break;
				case TValueType.vaDouble:
					holder.Writer.WriteDouble(ReadDouble());
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Consumes the next value without interpreting it, using each tag's fixed size or its
		/// length prefix. This keeps the stream aligned after errors and for unknown properties.
		/// </summary>
		public void SkipValue()
		{
			switch (ReadValue())
			{
				case TValueType.vaNull:
					break;
				case TValueType.vaList:
					SkipList(this);
					break;
				case TValueType.vaInt8:
					SkipBytes(1);
					break;
				case TValueType.vaInt16:
					SkipBytes(2);
					break;
				case TValueType.vaInt32:
					SkipBytes(4);
					break;
				case TValueType.vaExtended:
					SkipBytes(10);
					break;
				case TValueType.vaString:
				case TValueType.vaIdent:
					ReadStr();
					break;
				case TValueType.vaBinary:
					SkipBinary(this, 1);
					break;
				case TValueType.vaSet:
					SkipSetBody();
					break;
				case TValueType.vaLString:
					SkipBinary(this, 1);
					break;
				case TValueType.vaCollection:
					SkipCollection(this);
					break;
				case TValueType.vaSingle:
					SkipBytes(4);
					break;
				case TValueType.vaCurrency:
					SkipBytes(8);
					break;
				case TValueType.vaDate:
					SkipBytes(8);
					break;
				case TValueType.vaWString:
					SkipBinary(this, 2);
					break;
				case TValueType.vaInt64:
					SkipBytes(8);
					break;
				case TValueType.vaUTF8String:
					SkipBinary(this, 1);
					break;
				case TValueType.vaDouble:
					SkipBytes(8);
					break;
				default:
					break;
			}
		}

		[Browsable(false)]
		public Component Owner
		{
			get { return owner; }
			set { owner = value; }
		}

		[Browsable(false)]
		public Component Parent
		{
			get { return parent; }
			set { parent = value; }
		}

		[Browsable(false)]
		public int Position
		{
			get { return GetPosition(); }
			set { SetPosition(value); }
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TReaderError get_OnError()
		{
			return onError;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnError(TReaderError Value)
		{
			onError = Value;
		}

		[Browsable(false)]
		public event TReaderError OnError
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { set_OnError(value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnError() == (object)value)
					set_OnError(null);
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TFindMethodEvent get_OnFindMethod()
		{
			return onFindMethod;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnFindMethod(TFindMethodEvent Value)
		{
			onFindMethod = Value;
		}

		[Browsable(false)]
		public event TFindMethodEvent OnFindMethod
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { set_OnFindMethod(value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnFindMethod() == (object)value)
					set_OnFindMethod(null);
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TFindMethodInstanceEvent get_OnFindMethodInstance()
		{
			return onFindMethodInstance;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnFindMethodInstance(TFindMethodInstanceEvent Value)
		{
			onFindMethodInstance = Value;
		}

		[Browsable(false)]
		public event TFindMethodInstanceEvent OnFindMethodInstance
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { set_OnFindMethodInstance(value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnFindMethodInstance() == (object)value)
					set_OnFindMethodInstance(null);
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TSetNameEvent get_OnSetName()
		{
			return onSetName;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnSetName(TSetNameEvent Value)
		{
			onSetName = Value;
		}

		[Browsable(false)]
		public event TSetNameEvent OnSetName
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { set_OnSetName(value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnSetName() == (object)value)
					set_OnSetName(null);
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TReferenceNameEvent get_OnReferenceName()
		{
			return onReferenceName;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnReferenceName(TReferenceNameEvent Value)
		{
			onReferenceName = Value;
		}

		[Browsable(false)]
		public event TReferenceNameEvent OnReferenceName
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { set_OnReferenceName(value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnReferenceName() == (object)value)
					set_OnReferenceName(null);
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TAncestorNotFoundEvent get_OnAncestorNotFound()
		{
			return onAncestorNotFound;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnAncestorNotFound(TAncestorNotFoundEvent Value)
		{
			onAncestorNotFound = Value;
		}

		[Browsable(false)]
		public event TAncestorNotFoundEvent OnAncestorNotFound
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { set_OnAncestorNotFound(value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnAncestorNotFound() == (object)value)
					set_OnAncestorNotFound(null);
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TCreateComponentEvent get_OnCreateComponent()
		{
			return onCreateComponent;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnCreateComponent(TCreateComponentEvent Value)
		{
			onCreateComponent = Value;
		}

		[Browsable(false)]
		public event TCreateComponentEvent OnCreateComponent
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { set_OnCreateComponent(value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnCreateComponent() == (object)value)
					set_OnCreateComponent(null);
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TFindComponentClassEvent get_OnFindComponentClass()
		{
			return onFindComponentClass;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnFindComponentClass(TFindComponentClassEvent Value)
		{
			onFindComponentClass = Value;
		}

		[Browsable(false)]
		public event TFindComponentClassEvent OnFindComponentClass
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { set_OnFindComponentClass(value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnFindComponentClass() == (object)value)
					set_OnFindComponentClass(null);
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TFindComponentInstanceEvent get_OnFindComponentInstance()
		{
			return onFindComponentInstance;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnFindComponentInstance(TFindComponentInstanceEvent Value)
		{
			onFindComponentInstance = Value;
		}

		[Browsable(false)]
		public event TFindComponentInstanceEvent OnFindComponentInstance
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { set_OnFindComponentInstance(value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnFindComponentInstance() == (object)value)
					set_OnFindComponentInstance(null);
			}
		}

		/// <summary>
		/// True when path equals name or ends with "." followed by name. Example: "Edit1" in
		/// "Form1.Edit1" checks that path[5] is '.', then compares the last five characters.
		/// </summary>
		private static bool EndsWithDottedName(string name, string path)
		{
			int nameLength = name != null ? name.Length : 0;
			int pathLength = path != null ? path.Length : 0;
			if (nameLength > pathLength)
				return false;
			if (nameLength < pathLength && path[pathLength - nameLength - 1] != '.')
				return false;
			for (int i = nameLength - 1; i >= 0; i--)
			{
				if (name[nameLength - i - 1] != path[pathLength - i - 1])
					return false;
			}
			return true;
		}

		/// <summary>
		/// Adds every sub-component gathered by CollectSubComponents to the reader's loaded list.
		/// </summary>
		private static void AddLoadedSubComponents(TReader reader, ref ComponentReadState state, Component component)
		{
			Component[] subComponents = state.SubComponents;
			int last = (subComponents != null ? subComponents.Length : 0) - 1;
			for (int i = 0; i <= last; i++)
				reader.loadedComponents.Add(state.SubComponents[i]);
		}

		/// <summary>
		/// Gathers the children of c that have csSubComponent style. The array grows by one element
		/// per match.
		/// </summary>
		private static void CollectSubComponents(ref ComponentReadState state, Component c)
		{
			int count = TComponentHelper.get_ComponentCount(c);
			for (int i = 0; i <= count - 1; i++)
			{
				Component child = TComponentHelper.get_Components(c, i);
				if ((TComponentHelper.get_FComponentStyle(child) & TComponentStyle.csSubComponent) == 0)
					continue;
				Component[] oldComps = state.SubComponents;
				int newLength = (oldComps != null ? oldComps.Length : 0) + 1;
				Component[] newComps = new Component[newLength];
				if (oldComps != null)
					Array.Copy(oldComps, newComps, oldComps.Length);
				state.SubComponents = newComps;
				state.SubComponents[state.SubComponents.Length - 1] = TComponentHelper.get_Components(c, i);
			}
		}

		/// <summary>
		/// Sets or clears the given flags on each collected sub-component, mirroring the flag
		/// changes made on the parent.
		/// </summary>
		private static void SetSubComponentState(ref ComponentReadState state, TComponentState states, bool include = true)
		{
			Component[] subComponents = state.SubComponents;
			int last = (subComponents != null ? subComponents.Length : 0) - 1;
			for (int i = 0; i <= last; i++)
			{
				Component sub = state.SubComponents[i];
				if (include)
					TComponentHelper.set_FComponentState(sub, TComponentHelper.get_FComponentState(sub) | states);
				else
					TComponentHelper.set_FComponentState(sub, TComponentHelper.get_FComponentState(sub) & ~states);
			}
		}

		/// <summary>
		/// A result belongs to this read only when it was created here, meaning it was neither
		/// inherited nor passed in by the caller.
		/// </summary>
		private static bool ShouldFreeResult(ref ComponentReadState state)
		{
			return (state.Flags & TFilerFlags.ffInherited) == 0 && state.Component == null;
		}

		/// <summary>
		/// Frees an owned instance, nulls the result and skips the rest of the component, whose
		/// header was already read. The return value reports whether OnError handled the error.
		/// </summary>
		private static bool HandleCreateError(TReader reader, ref ComponentReadState state, ref Component result, Exception exception)
		{
			if (ShouldFreeResult(ref state))
				TObjectHelper.Free(result);
			result = null;
			reader.SkipComponent(false);
			return reader.Error(exception.Message);
		}

		/// <summary>
		/// Creates the component for a non-inherited entry. OnCreateComponent may provide the
		/// instance; otherwise the class is created under the reader's Owner.
		/// </summary>
		private static void CreateComponent(ref ComponentReadState state, TReader reader)
		{
			try
			{
				ClassReference componentClass = reader.FindComponentByName(state.CompClass);
				state.Result = null;
				if (reader.onCreateComponent != null)
					reader.onCreateComponent(reader, componentClass, ref state.Result);
				if (state.Result == null)
				{
					try
					{
						state.Result = reader.CreateComponentOf(componentClass, reader.Owner);
						// Inline entries are flagged csInline at creation so that ReadComponent
						// later makes them the lookup root.
						if ((state.Flags & TFilerFlags.ffInline) != 0)
							TComponentHelper.set_FComponentState(state.Result, TComponentHelper.get_FComponentState(state.Result) | (TComponentState.csLoading | TComponentState.csInline));
					}
					catch (Exception exception)
					{
						Elrevia.Delphi.Units.System.LastException2 = exception is RuntimeWrappedException ? ((RuntimeWrappedException)exception).WrappedException : exception;
						state.Result = null;
						throw;
					}
				}
				TComponentHelper.set_FComponentState(state.Result, TComponentHelper.get_FComponentState(state.Result) | TComponentState.csLoading);
			}
			catch (Exception exception)
			{
				Elrevia.Delphi.Units.System.LastException2 = exception;
				// A handled creation error leaves Result null, and ReadComponent then returns null
				// without reading a body.
				if (!HandleCreateError(reader, ref state, ref state.Result, exception))
					throw;
				Elrevia.Delphi.Units.System.LastException2 = null;
			}
		}

		/// <summary>
		/// Always throws. The message is formatted from the component name (or the class name when
		/// it is unnamed), the separator, the full property path and the inner message.
		/// </summary>
		private static void RaisePropertyException(ref PropertyPathState state, Exception exception)
		{
			string name = "";
			if ((object)state.AInstance is Component)
				name = TComponentHelper.get_Name((object)state.AInstance as Component);
			if (Elrevia.Delphi.Units.System.CompareStrings(name, "") == 0)
				name = TObjectHelper.ClassName(Elrevia.Delphi.Units.System.GetDelegatorOf(state.AInstance));
			string format = Elrevia.Delphi.Units.System.LoadResStringFor(typeof(Elrevia.Vcl.Units.RTLConsts), string.Intern(StringDecryptor.DecryptString("", 1697400558)));
			object[] args = new object[4];
			args[0] = name;
			args[1] = Elrevia.Vcl.Units.TypInfo.DotSep;
			args[2] = state.PropPath;
			args[3] = exception.Message;
			throw EStreamError.CreateFmt(EReadError.ErrorKind.cph, format, args);
		}

		/// <summary>
		/// The pending value is skipped before fvc is called, so that a handled error leaves the
		/// stream on the next property.
		/// </summary>
		private static void RaiseInvalidProperty(TReader reader)
		{
			reader.SkipValue();
			Elrevia.Vcl.Units.Classes.fvc(Elrevia.Delphi.Units.System.LoadResStringFor(typeof(Elrevia.Vcl.Units.RTLConsts), string.Intern(StringDecryptor.DecryptString("", 1767798232))));
		}

		/// <summary>
		/// Converts an identifier through the type's registered TIdentToInt mapping. A missing
		/// mapping or a failed lookup calls fvd.
		/// </summary>
		private static void SetIntIdent(MarshalByRefObject instance, MemberInfo propInfo, string ident)
		{
			int value = 0;
			TIdentToInt identToInt = Elrevia.Vcl.Units.Classes.FindIdentToInt(TPropInfoHelper.PropType(propInfo));
			if (identToInt != null && identToInt(ident, ref value))
				Elrevia.Vcl.Units.TypInfo.SetOrdProp(instance, propInfo, value);
			else
				Elrevia.Vcl.Units.Classes.fvd();
		}

		/// <summary>
		/// Requires an active fixup list. The reference is bound when ResolveReferences or the
		/// global fixup pass finds the named component.
		/// </summary>
		private static void AddObjectFixup(TReader reader, MarshalByRefObject instance, MemberInfo propInfo, string ident)
		{
			reader.fixups.Add(new FixupReference(instance, reader.Root, propInfo, "", ident));
		}

		private static void SetVariantProperty(TReader reader, ref PropertyRef prop)
		{
			Elrevia.Vcl.Units.TypInfo.SetVariantProp(prop.Instance, prop.PropInfo, reader.ReadVariant());
		}

		/// <summary>
		/// nil clears the interface immediately; a named reference is deferred in the fixup list
		/// like object references.
		/// </summary>
		private static void SetInterfaceProperty(ref PropertyRef prop, TReader reader)
		{
			if (reader.NextValue() == TValueType.vaNil)
			{
				reader.ReadValue();
				object value = null;
				Elrevia.Vcl.Units.TypInfo.SetInterfaceProp(prop.Instance, prop.PropInfo, value);
			}
			else
				reader.fixups.Add(new DeferredEvent(prop.Instance, reader.Root, prop.PropInfo, "", reader.ReadIdent()));
		}

		/// <summary>
		/// Tries the name itself first, then formats it with counters 1, 2 and so on until
		/// IsUniqueGlobalComponentName accepts one.
		/// </summary>
		private static string FindUniqueName(string name)
		{
			int i = 0;
			string result = name;
			while (!Elrevia.Vcl.Units.Classes.IsUniqueGlobalComponentName(result))
			{
				i++;
				object[] args = new object[2];
				args[0] = name;
				args[1] = i;
				result = Elrevia.Vcl.Units.SysUtils.Format(string.Intern(StringDecryptor.DecryptString("", 1653579654)), args);
			}
			return result;
		}

		private static void SkipList(TReader reader)
		{
			while (!reader.EndOfList())
				reader.SkipValue();
			reader.ReadListEnd();
		}

		private static void SkipBinary(TReader reader, int unitSize)
		{
			int count = 0;
			reader.Read(ref count, 4);
			reader.SkipBytes(count * unitSize);
		}

		/// <summary>
		/// Each item may start with an integer tag; after it, one byte for the list tag is skipped,
		/// then the property entries. A null ends each item and the collection.
		/// </summary>
		private static void SkipCollection(TReader reader)
		{
			while (!reader.EndOfList())
			{
				TValueType value = reader.NextValue();
				if (value >= TValueType.vaInt8 && value <= TValueType.vaInt32)
					reader.SkipValue();
				reader.SkipBytes(1);
				while (!reader.EndOfList())
					reader.SkipProperty();
				reader.ReadListEnd();
			}
			reader.ReadListEnd();
		}

		/// <summary>
		/// Copies the set tag and every element, including the empty string that ends the set.
		/// </summary>
		private static void CopySetBody(TReader reader, ref WriterHolder holder)
		{
			holder.Writer.WriteValue(reader.ReadValue());
			string ident;
			do
			{
				ident = reader.ReadStr();
				holder.Writer.WriteStr(ident);
			} while (Elrevia.Delphi.Units.System.CompareStrings(ident, "") != 0);
		}

		/// <summary>
		/// Copies the list tag, then each element recursively, then reads the end marker and writes
		/// a new one.
		/// </summary>
		private static void CopyList(TReader reader, ref WriterHolder holder)
		{
			holder.Writer.WriteValue(reader.ReadValue());
			while (!reader.EndOfList())
				reader.CopyValue(holder.Writer);
			reader.ReadListEnd();
			holder.Writer.WriteListEnd();
		}

		/// <summary>
		/// Moves count bytes from reader to writer in steps of IntPtr.Size, writing the remainder
		/// last.
		/// </summary>
		private static void CopyBytes(ref WriterHolder holder, TReader reader, int count)
		{
			byte[] buffer = new byte[8192];
			while (count > IntPtr.Size)
			{
				reader.Read(ref buffer, IntPtr.Size);
				holder.Writer.Write(buffer, IntPtr.Size);
				count = count - IntPtr.Size;
			}
			if (count > 0)
			{
				reader.Read(ref buffer, count);
				holder.Writer.Write(buffer, count);
			}
		}

		/// <summary>
		/// Copies the tag and the 4-byte count, then count times unitSize bytes of payload.
		/// </summary>
		private static void CopyBinary(TReader reader, ref WriterHolder holder, int unitSize)
		{
			int count = 0;
			holder.Writer.WriteValue(reader.ReadValue());
			reader.Read(ref count, 4);
			holder.Writer.Write(count, 4);
			CopyBytes(ref holder, reader, count * unitSize);
		}

		/// <summary>
		/// Metaclass through which the framework creates TReader instances from a stream and a
		/// buffer size.
		/// </summary>
		[CLSCompliant(false), ComVisible(false)]
		public class ReaderFactory : TFiler.MetaClass
		{
			public static TReader.ReaderFactory Instance219;

			public ReaderFactory()
			{
				FInstanceTypeHandle = typeof(TReader).TypeHandle;
				FClassParent = TFiler.MetaClass.Instance;
			}

			static ReaderFactory()
			{
				// Creates the shared metaclass instance and makes sure TReader's own static setup
				// has also run.
				Instance219 = new TReader.ReaderFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TReader).TypeHandle);
			}

			public override object CreateInstance(TStream Stream, int BufSize)
			{
				object reader = new TReader(Stream, BufSize);
				return reader;
			}
		}
	}
}
