/*
 * Defines an abstract base class that holds a source stream, a byte buffer sized at construction,
 * and root, lookup-root, ancestor and ignore-children state for derived filers. Subclasses must
 * supply DefineProperty, DefineBinaryProperty and FlushBuffer. The Delphi TObject-style members
 * all forward to TObjectHelper. The nested MetaClass is a class reference bound to TFiler's type
 * handle, with a shared Instance. Either static constructor first forces the
 * Elrevia.Vcl.Units.Classes class constructor to run.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Reflection;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl {
    [TUnitName("Elrevia.Vcl.Classes")]
    public abstract class TFiler {
        internal byte[] Buffer;
        internal TStream Source;
        internal int BufferLength;
        internal int PendingCount;
        internal System.ComponentModel.Component RootComponent;
        internal System.ComponentModel.Component LookupRootComponent;
        internal System.MarshalByRefObject AncestorObject;
        internal bool ChildrenIgnored;
        /// <summary>
        /// Stores the stream and allocates Buffer from BufSize; BufferLength and PendingCount are
        /// not set here and keep their default of zero.
        /// </summary>
        public TFiler(TStream Stream, int BufSize) {
            this.Source = Stream;
            byte[] OldBuffer = this.Buffer;
            // A negative size is clamped so the allocation cannot throw; for example, BufSize -8
            // becomes 0 and yields an empty array.
            if (BufSize < 0) {
                BufSize = 0;
            }
            byte[] NewBuffer = new byte[BufSize];
            if (BufSize > 0 && OldBuffer != null) {
                int Count;
				if ((Count = OldBuffer.Length) > BufSize) {
					Count = BufSize;
				}
				if (Count > 0) {
                    Array.Copy (OldBuffer, NewBuffer, Count);
                }
            }
            this.Buffer = NewBuffer;
        }
        /// <summary>
        /// Runs the class constructor of Elrevia.Vcl.Units.Classes before this type is first used,
        /// so that unit is set up whenever a filer exists.
        /// </summary>
        static TFiler() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
        }
        public abstract void DefineProperty ([In] string Name, TReaderProc ReadData, TWriterProc WriteData, bool HasData);
        public abstract void DefineBinaryProperty ([In] string Name, TStreamProc ReadData, TStreamProc WriteData, bool HasData);
        public abstract void FlushBuffer ();
        [Browsable(false)]
        public Component Root {
            get {
                return this.RootComponent;
            }
            set {
                this.SetRoot (value);
            }
        }
        [Browsable(false)]
        public Component LookupRoot {
            get {
                return this.LookupRootComponent;
            }
        }
        [Browsable(false)]
        public MarshalByRefObject Ancestor {
            get {
                return this.AncestorObject;
            }
            set {
                this.AncestorObject = value;
            }
        }
        [Browsable(false)]
        public bool IgnoreChildren {
            get {
                return this.ChildrenIgnored;
            }
            set {
                this.ChildrenIgnored = value;
            }
        }
        /// <summary>
        /// Overrides can react to a new root; calling the base method is what actually stores it.
        /// </summary>
        protected internal virtual void SetRoot (Component Value) {
            this.RootComponent = Value;
        }
        /// <summary>
        /// Instance methods pass this to TObjectHelper, while the static TMethod members take a
        /// MetaClass as Self in place of an instance.
        /// </summary>
        public void Free() { TObjectHelper.Free(this); }
        [return: TAliasType(typeof(Elrevia.Delphi.ClassReference))]
        public Elrevia.Delphi.ClassReference ClassType() { return TObjectHelper.ClassType(this); }
        [TMethod(4u)]
        public static string ClassName(MetaClass Self) { return TObjectHelper.ClassName(Self); }
        [TMethod(4u)]
        public static bool ClassNameIs(MetaClass Self, [In] string Name) { return TObjectHelper.ClassNameIs(Self, Name); }
        [TMethod(4u)]
        [return: TAliasType(typeof(Elrevia.Delphi.ClassReference))]
        public static Elrevia.Delphi.ClassReference ClassParent(MetaClass Self) { return TObjectHelper.ClassParent(Self); }
        [TMethod(4u)]
        public static System.Type ClassInfo(MetaClass Self) { return TObjectHelper.ClassInfo(Self); }
        [TMethod(4u)]
        public static bool InheritsFrom(MetaClass Self, Elrevia.Delphi.ClassReference AClass) { return TObjectHelper.InheritsFrom(Self, AClass); }
        [TMethod(4u)]
        public static MemberInfo MethodAddress(MetaClass Self, [In] string AName) { return TObjectHelper.MethodAddress(Self, AName); }
        [TMethod(4u)]
        public static string MethodName(MetaClass Self, MemberInfo ACode) { return TObjectHelper.MethodName(Self, ACode); }
        public object FieldAddress ([In] string AName) { return TObjectHelper.FieldAddress(this, AName); }
        public void Dispatch (ref object Message) { TObjectHelper.Dispatch(this, ref Message); }
        [CLSCompliant(false)][ComVisible(false)]
		public class MetaClass : Elrevia.Delphi.ClassReference {
            /// <summary>
            /// Set once by the static constructor below and shared by all callers.
            /// </summary>
            public static MetaClass Instance;
            public MetaClass() {
                // Binds this class reference to TFiler, so helper calls made through it resolve
                // against TFiler's type.
                this.FInstanceTypeHandle = typeof(TFiler).TypeHandle;
            }
            /// <summary>
            /// Instance is assigned before TFiler's class constructor is forced, so it already
            /// exists when that constructor runs the Classes unit setup.
            /// </summary>
            static MetaClass() {
                MetaClass.Instance = new MetaClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TFiler).TypeHandle);
            }
            public virtual object CreateInstance(TStream Stream, int BufSize) {
                return Activator.CreateInstance(typeof(TFiler), new object[] { Stream, BufSize });
            }
        }
    }
}
