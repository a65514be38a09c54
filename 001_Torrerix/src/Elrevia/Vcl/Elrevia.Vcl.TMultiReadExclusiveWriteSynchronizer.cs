/*
 * Wraps a System.Threading.ReaderWriterLock so that many threads can hold a read lock at once, or
 * one thread can hold an exclusive write lock, through the IReadWriteSync methods. Each BeginRead
 * is paired with an EndRead and each BeginWrite with an EndWrite on the same instance. The nested
 * SynchronizerClass is a class reference with one shared Instance. The static members take that
 * reference and pass class-level queries to TObjectHelper, and CreateInstance builds new
 * synchronizers. The static constructors chain, so touching the class reference also initialises
 * this type, which in turn initialises the SysUtils unit.
 */
using System;

namespace Elrevia.Vcl {

	[Elrevia.Delphi.TUnitName("Elrevia.Vcl.SysUtils")]
	public class TMultiReadExclusiveWriteSynchronizer: IReadWriteSync {
		
		/// <summary>
		/// Created in the constructor and never replaced, so every lock call and RevisionLevel act
		/// on the same lock.
		/// </summary>
		internal System.Threading.ReaderWriterLock rwLock;
		
		/// <summary>
		/// WriterSeqNum advances each time a writer lock is acquired, so two readings that differ
		/// show that a writer got the lock in between.
		/// </summary>
		internal int GetWriterSeqNum() {
			int sequenceNumber = rwLock.WriterSeqNum;
			return sequenceNumber;
		}
		
		/// <summary>
		/// The class-level members take the class reference as Self and pass it to TObjectHelper
		/// unchanged; they use no instance state.
		/// </summary>
		[return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))]
		[Elrevia.Delphi.TMethodAttribute(0x4)]
		public static Elrevia.Delphi.ClassReference ClassParent(TMultiReadExclusiveWriteSynchronizer.SynchronizerClass Self) {
			return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
		}
		
		[Elrevia.Delphi.TMethodAttribute(0x4)]
		public static System.Reflection.MemberInfo MethodAddress(TMultiReadExclusiveWriteSynchronizer.SynchronizerClass Self, [System.Runtime.InteropServices.In] string AName) {
			return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
		}
		
		[Elrevia.Delphi.TMethodAttribute(0x4)]
		public static string MethodName(TMultiReadExclusiveWriteSynchronizer.SynchronizerClass Self, System.Reflection.MemberInfo ACode) {
			return Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
		}
		
		[Elrevia.Delphi.TMethodAttribute(0x4)]
		public static System.Type ClassInfo(TMultiReadExclusiveWriteSynchronizer.SynchronizerClass Self) {
			return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
		}
		
		[Elrevia.Delphi.TMethodAttribute(0x4)]
		public static bool InheritsFrom(TMultiReadExclusiveWriteSynchronizer.SynchronizerClass Self, Elrevia.Delphi.ClassReference AClass) {
			return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
		}
		
		[Elrevia.Delphi.TMethodAttribute(0x4)]
		public static string ClassName(TMultiReadExclusiveWriteSynchronizer.SynchronizerClass Self) {
			return Elrevia.Delphi.TObjectHelper.ClassName(Self);
		}
		
		[Elrevia.Delphi.TMethodAttribute(0x4)]
		public static bool ClassNameIs(TMultiReadExclusiveWriteSynchronizer.SynchronizerClass Self, [System.Runtime.InteropServices.In] string Name) {
			return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
		}
		
		[return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))]
		public Elrevia.Delphi.ClassReference ClassType() {
			return Elrevia.Delphi.TObjectHelper.ClassType(this);
		}
		
		public TMultiReadExclusiveWriteSynchronizer() {
			rwLock = new System.Threading.ReaderWriterLock();
		}
		
		/// <summary>
		/// A timeout of -1 waits without limit, so the call returns only once the read lock is
		/// held; each call needs its own EndRead.
		/// </summary>
		public void BeginRead() {
			rwLock.AcquireReaderLock(-1);
		}
		
		public void EndRead() {
			rwLock.ReleaseReaderLock();
		}
		
		/// <summary>
		/// With an unlimited wait, the writer lock is held once AcquireWriterLock returns, so the
		/// result is true whenever this method returns normally.
		/// </summary>
		public bool BeginWrite() {
			rwLock.AcquireWriterLock(-1);
			bool held = rwLock.IsWriterLockHeld;
			return held;
		}
		
		public void EndWrite() {
			rwLock.ReleaseWriterLock();
		}
		
		[System.ComponentModel.BrowsableAttribute(false)]
		public int RevisionLevel {
			get {
				int revision = GetWriterSeqNum();
				return revision;
			}
		}
		
		public void Free() {
			Elrevia.Delphi.TObjectHelper.Free(this);
		}
		
		public void Dispatch(ref object Message) {
			Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
		}
		
		public object FieldAddress([System.Runtime.InteropServices.In] string AName) {
			return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
		}
		
		[System.CLSCompliantAttribute(false)]
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		public class SynchronizerClass: Elrevia.Delphi.ClassReference {
			
			/// <summary>
			/// Set once by the static constructor below and shared by all code that needs the class
			/// reference.
			/// </summary>
			public static TMultiReadExclusiveWriteSynchronizer.SynchronizerClass Instance = null;
			
			public SynchronizerClass() {
				FInstanceTypeHandle = typeof(Elrevia.Vcl.TMultiReadExclusiveWriteSynchronizer).TypeHandle;
			}
			
			public virtual object CreateInstance() {
				object ret;
				ret = new Elrevia.Vcl.TMultiReadExclusiveWriteSynchronizer();
				return ret;
			}
			
			/// <summary>
			/// Forcing the outer type's static constructor here means SysUtils is initialised
			/// before the class reference is first used.
			/// </summary>
			static SynchronizerClass() {
				Instance = new TMultiReadExclusiveWriteSynchronizer.SynchronizerClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.TMultiReadExclusiveWriteSynchronizer).TypeHandle);
			}
			
		}
		
		/// <summary>
		/// Runs the SysUtils unit's static initialisation before this type is first used.
		/// </summary>
		static TMultiReadExclusiveWriteSynchronizer() {
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
		}
		
	}
}
