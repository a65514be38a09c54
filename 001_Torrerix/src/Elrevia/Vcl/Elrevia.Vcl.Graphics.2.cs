/*
 * Holds a font's attributes in a TFontData record and builds the Win32 font handle from that
 * record only when the handle is first asked for. Each attribute setter copies the current record,
 * changes one field and passes the copy through BitmapResourcePool.EnterResource. Listeners are
 * told of the change only if the resulting record differs by value from the current one: first the
 * OnChange handler from TGraphicsObject, then the FontAdapter notifier. Size and Height convert
 * into each other through the font's dots-per-inch. TResData deletes its handle on Dispose and
 * drops it when cloned, and ResourceRegistry runs value lookups under its own monitor.
 */
namespace Elrevia.Vcl
{
    using Elrevia.Delphi;
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Threading;
    using System.Reflection;

    /// <summary>
    /// Marker type for uint values: GetImplType returns typeof(uint), the same type the TAlias
    /// attribute names.
    /// </summary>
    [TAlias(typeof(uint))]
    public class HDC : TUniqueTypeModifier
    {
        public static Type GetImplType()
        {
            Type outPtr0 = typeof(uint);
            return outPtr0;
        }
    }

    [TUnitName("Elrevia.Vcl.Graphics")]
    public class TFont : TGraphicsObject
    {
        /// <summary>
        /// Second listener, told of a change after the OnChange handler has run; it is set through
        /// FontAdapter and may be null, in which case only OnChange fires.
        /// </summary>
        internal IChangeNotifier changeNotifier;
        /// <summary>
        /// Color is kept on the font rather than in TFontData, so changing it never replaces the
        /// record or its handle, and TFontData.Equals never sees it.
        /// </summary>
        internal TColor fontColor;
        /// <summary>
        /// Dots per inch used by GetSize and SetSize to convert between points and Height; it
        /// starts from LogPixelsY and changes only through PixelsPerInch.
        /// </summary>
        internal int screenDpi;

        /// <summary>
        /// The copy has its handle cleared by TResData.Clone, so a setter can change fields on it
        /// without touching the record that is in use now.
        /// </summary>
        internal TFontData CloneData()
        {
            TFontData data1 = ((TFontData) this.resourceData).Clone();
            return data1;
        }

        internal void SetFontData(TFontData Value)
        {
            // EnterResource may return an object other than Value. object.Equals calls the
            // TFontData.Equals override when target1 is not null, so a record whose fields match
            // the current one keeps the current object and raises no Changed; for example, setting
            // Height to its present value does nothing visible.
            TResData target1 = Elrevia.Vcl.Units.Graphics.BitmapResourcePool.EnterResource(Value);
            if (!object.Equals(target1, this.resourceData))
            {
                this.resourceData = target1;
                this.Changed();
            }
        }

        /// <summary>
        /// The base class raises OnChange before the adapter runs, so the adapter sees the same
        /// state the handler saw.
        /// </summary>
        protected internal override void Changed()
        {
            base.Changed();
            if (this.changeNotifier != null)
            {
                this.changeNotifier.Changed();
            }
        }

        /// <summary>
        /// Creates the font handle on first use and stores it in the shared record, so later calls,
        /// and any other holder of the same record, return it without creating another.
        /// </summary>
        [return: HFONT]
        protected internal uint GetHandle()
        {
            tagLOGFONT t_LOGFONT = new tagLOGFONT();
            TFontData data1 = (TFontData) this.resourceData;
            // The unlocked check is a fast path that skips the pool lock once a handle exists.
            if (data1.Handle == 0)
            {
                Elrevia.Vcl.Units.Graphics.BitmapResourcePool.Lock();
                try
                {
                    // The check is repeated under the lock because another thread may have created
                    // the handle while this one was waiting; without it a second font would be
                    // created and would overwrite FontHandle.
                    if (data1.Handle == 0)
                    {
                        // Height goes into lfHeight unchanged; under LOGFONT rules a negative
                        // value asks for a character height, which is the form SetSize produces.
                        t_LOGFONT.lfHeight = data1.Height;
                        // A width of zero lets GDI choose a width that matches the height.
                        t_LOGFONT.lfWidth = 0;
                        // Escapement and orientation both take Orientation, which LOGFONT reads in
                        // tenths of a degree, so 900 gives text turned a quarter turn.
                        t_LOGFONT.lfEscapement = data1.Orientation;
                        t_LOGFONT.lfOrientation = data1.Orientation;
                        // Only two weights can come out: 700 when fsBold is in Style and 400
                        // otherwise.
                        if ((data1.Style & TFontStyles.fsBold) != 0)
                        {
                            t_LOGFONT.lfWeight = 700;
                        }
                        else
                        {
                            t_LOGFONT.lfWeight = 400;
                        }
                        t_LOGFONT.lfItalic = ((data1.Style & TFontStyles.fsItalic) != 0) ? ((byte) 1) : ((byte) 0);
                        t_LOGFONT.lfUnderline = ((data1.Style & TFontStyles.fsUnderline) != 0) ? ((byte) 1) : ((byte) 0);
                        t_LOGFONT.lfStrikeOut = ((data1.Style & TFontStyles.fsStrikeOut) != 0) ? ((byte) 1) : ((byte) 0);
                        t_LOGFONT.lfCharSet = (byte) data1.Charset;
                        // A name that matches this fixed string under CompareText, which ignores
                        // case, is replaced by the face name from DefFontData; every other name is
                        // passed through as it is.
                        if (Elrevia.Vcl.Units.SysUtils.CompareText(data1.Name, string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("갴덒멐셈졙콍홒", 1603447792))) == 0)
                        {
                            t_LOGFONT.lfFaceName = Elrevia.Vcl.Units.Graphics.DefFontData.Name;
                        }
                        else
                        {
                            t_LOGFONT.lfFaceName = data1.Name;
                        }
                        // Quality 0 leaves output quality to GDI's default.
                        t_LOGFONT.lfQuality = 0;
                        // Unrotated text uses the default output precision 0; rotated text uses 7,
                        // which limits the match to TrueType faces.
                        if (t_LOGFONT.lfOrientation == 0)
                        {
                            t_LOGFONT.lfOutPrecision = 0;
                        }
                        else
                        {
                            t_LOGFONT.lfOutPrecision = 7;
                        }
                        t_LOGFONT.lfClipPrecision = 0;
                        // fpFixed maps to 1 and fpVariable to 2; any other pitch, fpDefault
                        // included, maps to 0 and leaves the choice to GDI.
                        switch (data1.Pitch)
                        {
                            case TFontPitch.fpFixed:
                            {
                                t_LOGFONT.lfPitchAndFamily = 1;
                                break;
                            }
                            case TFontPitch.fpVariable:
                            {
                                t_LOGFONT.lfPitchAndFamily = 2;
                                break;
                            }
                            default:
                            {
                                t_LOGFONT.lfPitchAndFamily = 0;
                                break;
                            }
                        }
                        // The handle is written into the record held in resourceData, not into a
                        // copy, which is why the write happens under the pool lock.
                        data1.FontHandle = Elrevia.Vcl.Units.Win32Native.CreateFontIndirect(ref t_LOGFONT);
                    }
                }
                finally
                {
                    Elrevia.Vcl.Units.Graphics.BitmapResourcePool.Unlock();
                }
            }
            // The stored uint is read back through the int Handle property and cast to uint again,
            // so the bit pattern is unchanged.
            return (uint) data1.Handle;
        }

        protected internal int GetHeight()
        {
            int num1 = ((TFontData) this.resourceData).Height;
            return num1;
        }

        [return: TFontName]
        protected internal string GetName()
        {
            string text1 = ((TFontData) this.resourceData).Name;
            return text1;
        }

        protected internal int GetOrientation()
        {
            int num1 = ((TFontData) this.resourceData).Orientation;
            return num1;
        }

        protected internal TFontPitch GetPitch()
        {
            TFontPitch pitch1 = ((TFontData) this.resourceData).Pitch;
            return pitch1;
        }

        /// <summary>
        /// 0x48 is 72 points per inch. For example, Height -16 at 96 dpi gives MulDiv(-16, 72, 96)
        /// = -12, which is negated to a Size of 12.
        /// </summary>
        protected internal int GetSize()
        {
            int num1 = -Elrevia.Vcl.Units.Win32Native.MulDiv(this.Height, 0x48, this.screenDpi);
            return num1;
        }

        protected internal TFontStyles GetStyle()
        {
            TFontStyles styles1 = ((TFontData) this.resourceData).Style;
            return styles1;
        }

        protected internal TFontCharset GetCharset()
        {
            TFontCharset charset1 = ((TFontData) this.resourceData).Charset;
            return charset1;
        }

        /// <summary>
        /// Raises Changed only when the color differs from the current one.
        /// </summary>
        protected internal void SetColor([In] TColor Value)
        {
            if (this.fontColor != Value)
            {
                this.fontColor = Value;
                this.Changed();
            }
        }

        /// <summary>
        /// Reading Handle for the comparison creates a handle if there is none yet. A different
        /// value replaces the whole record with one that FontDataFromHandle builds from the handle.
        /// </summary>
        protected internal void SetHandle([HFONT, In] uint Value)
        {
            if (this.Handle != Value)
            {
                this.SetFontData(Elrevia.Vcl.Units.Graphics.FontDataFromHandle((uint) Value));
            }
        }

        /// <summary>
        /// Each setter works the same way: clone, change one field, hand the copy to SetFontData.
        /// The current resourceData is never written to, which is what lets EnterResource compare
        /// and swap whole records.
        /// </summary>
        protected internal void SetHeight([In] int Value)
        {
            TFontData data1 = this.CloneData();
            data1.Height = Value;
            this.SetFontData(data1);
        }

        protected internal void SetOrientation([In] int Value)
        {
            TFontData data1 = this.CloneData();
            data1.Orientation = Value;
            this.SetFontData(data1);
        }

        /// <summary>
        /// A Value that compares equal to the empty string is ignored and the current face name
        /// stays.
        /// </summary>
        protected internal void SetName([TFontName, In] string Value)
        {
            if (Elrevia.Delphi.Units.System.CompareStrings(Value, "") != 0)
            {
                TFontData data1 = this.CloneData();
                data1.Name = Value;
                this.SetFontData(data1);
            }
        }

        protected internal void SetPitch([In] TFontPitch Value)
        {
            TFontData data1 = this.CloneData();
            data1.Pitch = Value;
            this.SetFontData(data1);
        }

        /// <summary>
        /// This is the inverse of GetSize. Size 12 at 96 dpi gives Height -MulDiv(12, 96, 72) =
        /// -16, and it goes through the Height setter, so it raises the same change notifications.
        /// </summary>
        protected internal void SetSize([In] int Value)
        {
            this.Height = -Elrevia.Vcl.Units.Win32Native.MulDiv(Value, this.screenDpi, 0x48);
        }

        protected internal void SetStyle([In] TFontStyles Value)
        {
            TFontData data1 = this.CloneData();
            data1.Style = Value;
            this.SetFontData(data1);
        }

        protected internal void SetCharset([In] TFontCharset Value)
        {
            TFontData data1 = this.CloneData();
            data1.Charset = Value;
            this.SetFontData(data1);
        }

        /// <summary>
        /// Every new font starts from DefFontData, entered through the pool, and takes its
        /// dots-per-inch from LogPixelsY. The static constructor runs the Graphics unit's
        /// initialization before either value is read.
        /// </summary>
        public TFont() : base()
        {
            this.resourceData = Elrevia.Vcl.Units.Graphics.BitmapResourcePool.EnterResource(Elrevia.Vcl.Units.Graphics.DefFontData);
            this.fontColor = (TColor) (-16777208);
            this.screenDpi = Elrevia.Vcl.Units.Graphics.LogPixelsY;
        }

        /// <summary>
        /// For a TFont source, both fonts' OwnerLock monitors are held, this one first, while the
        /// record, color and, if needed, size are copied. Any other source goes to the base Assign.
        /// </summary>
        public override void Assign(MarshalByRefObject Source)
        {
            if (Source is TFont)
            {
                this.Lock();
                try
                {
                    TFont font1 = (TFont) Source;
                    font1.Lock();
                    try
                    {
                        // The source's record is passed in directly; SetFontData enters it into
                        // the pool, so no clone is made and an equal record raises no change.
                        this.SetFontData((TFontData) font1.resourceData);
                        this.Color = (TColor) font1.Color;
                        // When the two fonts use different dots-per-inch, copying Size recomputes
                        // Height for this font so the point size is kept. For example, a source
                        // with Height -16 at 96 dpi has Size 12; at 120 dpi this font gets Height
                        // -20.
                        if (this.PixelsPerInch != font1.PixelsPerInch)
                        {
                            this.Size = (int) font1.Size;
                        }
                    }
                    finally
                    {
                        font1.Unlock();
                    }
                }
                finally
                {
                    this.Unlock();
                }
            }
            else
            {
                base.Assign(Source);
            }
        }

        [DefaultValue((short) 0), BrowsableAttribute(true)]
        public TFontPitch Pitch
        {
            get
            {
                TFontPitch pitch1 = this.GetPitch();
                return pitch1;
            }
            set
            {
                this.SetPitch((TFontPitch) value);
            }
        }

        /// <summary>
        /// The notifier that Changed calls after OnChange; assigning null turns it off.
        /// </summary>
        [BrowsableAttribute(false)]
        public IChangeNotifier FontAdapter
        {
            get
            {
                IChangeNotifier notifier1 = this.changeNotifier;
                return notifier1;
            }
            set
            {
                this.changeNotifier = (IChangeNotifier) value;
            }
        }

        [DefaultValue(0), BrowsableAttribute(true)]
        public int Orientation
        {
            get
            {
                int num1 = this.GetOrientation();
                return num1;
            }
            set
            {
                this.SetOrientation((int) value);
            }
        }

        [BrowsableAttribute(false)]
        public uint Handle
        {
            [return: HFONT]
            get
            {
                uint num1 = this.GetHandle();
                return num1;
            }
            [param: HFONT]
            set
            {
                this.SetHandle((uint) value);
            }
        }

        /// <summary>
        /// Setting this changes only the conversion factor, not Height, so Size reads differently
        /// afterwards. For example, Height -16 reads as Size 12 at 96 dpi, but at 120 dpi
        /// MulDiv(-16, 72, 120) rounds -9.6 to -10, so Size reads 10.
        /// </summary>
        [BrowsableAttribute(false)]
        public int PixelsPerInch
        {
            get
            {
                int num1 = this.screenDpi;
                return num1;
            }
            set
            {
                this.screenDpi = (int) value;
            }
        }

        [BrowsableAttribute(true)]
        public TFontCharset Charset
        {
            get
            {
                TFontCharset charset1 = this.GetCharset();
                return charset1;
            }
            set
            {
                this.SetCharset((TFontCharset) value);
            }
        }

        [BrowsableAttribute(true)]
        public TColor Color
        {
            get
            {
                TColor color1 = this.fontColor;
                return color1;
            }
            set
            {
                this.SetColor((TColor) value);
            }
        }

        [BrowsableAttribute(true)]
        public int Height
        {
            get
            {
                int num1 = this.GetHeight();
                return num1;
            }
            set
            {
                this.SetHeight((int) value);
            }
        }

        [BrowsableAttribute(true), TFontName]
        public string Name
        {
            [return: TFontName]
            get
            {
                string text1 = this.GetName();
                return text1;
            }
            [param: TFontName]
            set
            {
                this.SetName((string) value);
            }
        }

        public int Size
        {
            get
            {
                int num1 = this.GetSize();
                return num1;
            }
            set
            {
                this.SetSize((int) value);
            }
        }

        /// <summary>
        /// Always false, so Size is reported as not to be stored; Size is derived from Height and
        /// PixelsPerInch, so storing Height is enough to keep it.
        /// </summary>
        public bool stored_Size()
        {
            return false;
        }

        [BrowsableAttribute(true)]
        public TFontStyles Style
        {
            get
            {
                TFontStyles styles1 = this.GetStyle();
                return styles1;
            }
            set
            {
                this.SetStyle((TFontStyles) value);
            }
        }

        /// <summary>
        /// Makes sure the Graphics unit's static state, such as DefFontData and LogPixelsY, is set
        /// up before any TFont is constructed.
        /// </summary>
        static TFont()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Graphics).TypeHandle);
            return;
        }

        /// <summary>
        /// Class-reference object for TFont. Its parent link points to the TGraphicsObject class
        /// info, and CreateInstance builds a font with default settings.
        /// </summary>
        [CLSCompliantAttribute(false), ComVisibleAttribute(false)]
        public class FontClassInfo : TGraphicsObject.GraphicsObjectClassInfo
        {
            public static TFont.FontClassInfo Instance216;

            public FontClassInfo() : base()
            {
                this.FInstanceTypeHandle = typeof(Elrevia.Vcl.TFont).TypeHandle;
                // Reading GraphicsObjectClassInfo.Instance runs that class's static constructor
                // first, so the parent link is never null here.
                this.FClassParent = TGraphicsObject.GraphicsObjectClassInfo.Instance;
                return;
            }

            static FontClassInfo()
            {
                // The shared instance is created first, and then TFont's own static initialization
                // is forced to run.
                TFont.FontClassInfo.Instance216 = new TFont.FontClassInfo();
                RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.TFont).TypeHandle);
                return;
            }

            public override object CreateInstance()
            {
                object obj1 = new TFont();
                return obj1;
            }
        }
    }

    /// <summary>
    /// Base for graphics objects. It provides an optional external lock, a single change handler,
    /// the resource record whose handle HandleAllocated checks, and persistence calls forwarded to
    /// TPersistentHelper.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Graphics")]
    public class TGraphicsObject : MarshalByRefObject, IDesignPersistent
    {
        /// <summary>
        /// Holds at most one handler; OnChange's add replaces it rather than combining delegates.
        /// </summary>
        internal TNotifyEvent changeHandler;
        /// <summary>
        /// Record holding the object's attributes and its handle; subclasses replace it as a whole
        /// rather than editing it.
        /// </summary>
        internal TResData resourceData;
        /// <summary>
        /// Monitor object supplied by the owner through OwnerLock; while it is null, Lock and
        /// Unlock do nothing.
        /// </summary>
        internal object lockObject;

        protected internal virtual void Changed()
        {
            if (this.changeHandler != null)
            {
                this.changeHandler(this);
            }
        }

        /// <summary>
        /// Lock and Unlock must be called in pairs on the same lockObject; swapping OwnerLock
        /// between the two calls would make Unlock exit a monitor that this thread does not hold.
        /// </summary>
        protected internal void Lock()
        {
            if (this.lockObject != null)
            {
                Monitor.Enter(this.lockObject);
            }
        }

        protected internal void Unlock()
        {
            if (this.lockObject != null)
            {
                Monitor.Exit(this.lockObject);
            }
        }

        /// <summary>
        /// Reports whether a handle exists without creating one, unlike reading TFont.Handle; it
        /// returns false when there is no record or when the handle is 0.
        /// </summary>
        public bool HandleAllocated()
        {
            bool flag1;
            if ((this.resourceData == null) || (this.resourceData.Handle == 0))
            {
                flag1 = false;
            }
            else
            {
                flag1 = true;
            }
            return (bool) flag1;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnChange()
        {
            TNotifyEvent event1 = this.changeHandler;
            return event1;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnChange(TNotifyEvent Value)
        {
            this.changeHandler = (TNotifyEvent) Value;
        }

        /// <summary>
        /// Both accessors lock on this object. Adding A and then B leaves only B; removing A after
        /// that does nothing, because remove clears the handler only when it is the same delegate.
        /// </summary>
        [BrowsableAttribute(false)]
        public event TNotifyEvent OnChange
        {
            [MethodImpl(MethodImplOptions.Synchronized)] add
            {
                this.set_OnChange((TNotifyEvent) value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)] remove
            {
                if ((object) this.get_OnChange() == (object) value)
                {
                    this.set_OnChange(null);
                }
            }
        }

        /// <summary>
        /// The object that Lock and Unlock enter and exit; null turns locking off.
        /// </summary>
        [BrowsableAttribute(false)]
        public object OwnerLock
        {
            get
            {
                object obj1 = this.lockObject;
                return obj1;
            }
            set
            {
                this.lockObject = value;
            }
        }

        protected internal virtual void AssignTo(MarshalByRefObject Dest)
        {
            TPersistentHelper.AssignTo(this, (MarshalByRefObject) Dest);
            return;
        }

        /// <summary>
        /// Each explicit interface member forwards to the protected virtual one, so a subclass
        /// override is also reached when the object is used through IDesignPersistent.
        /// </summary>
        void IDesignPersistent.AssignTo(MarshalByRefObject Dest)
        {
            this.AssignTo((MarshalByRefObject) Dest);
            return;
        }

        protected internal virtual void DefineProperties(TFiler Filer)
        {
            TPersistentHelper.DefineProperties(this, (TFiler) Filer);
            return;
        }

        void IDesignPersistent.DefineProperties(TFiler Filer)
        {
            this.DefineProperties((TFiler) Filer);
            return;
        }

        protected internal virtual MarshalByRefObject GetOwner()
        {
            MarshalByRefObject obj1 = TPersistentHelper.GetOwner(this);
            return (MarshalByRefObject) obj1;
        }

        MarshalByRefObject IDesignPersistent.GetOwner()
        {
            MarshalByRefObject obj1 = this.GetOwner();
            return (MarshalByRefObject) obj1;
        }

        /// <summary>
        /// TPersistentHelper.Create registers the new object with the persistence helper before any
        /// subclass constructor body runs.
        /// </summary>
        public TGraphicsObject() : base()
        {
            TPersistentHelper.Create(this);
            return;
        }

        public virtual void Assign(MarshalByRefObject Source)
        {
            TPersistentHelper.Assign(this, (MarshalByRefObject) Source);
            return;
        }

        public virtual string GetNamePath()
        {
            string text1 = TPersistentHelper.GetNamePath(this);
            return text1;
        }

        public virtual IDesignerNotify GetRootDesigner()
        {
            IDesignerNotify notify1 = TPersistentHelper.GetRootDesigner(this);
            return (IDesignerNotify) notify1;
        }

        public void Free()
        {
            Elrevia.Delphi.TObjectHelper.Free(this);
            return;
        }

        [return: TAliasType(typeof(ClassReference))]
        public ClassReference ClassType()
        {
            return Elrevia.Delphi.TObjectHelper.ClassType(this);
        }

        /// <summary>
        /// These static class methods take the class-info object as Self and pass it to
        /// TObjectHelper as a ClassReference.
        /// </summary>
        [TMethod((uint) 4)]
        public static string ClassName(GraphicsObjectClassInfo Self)
        {
            return Elrevia.Delphi.TObjectHelper.ClassName((ClassReference) Self);
        }

        [TMethod((uint) 4)]
        public static bool ClassNameIs(GraphicsObjectClassInfo Self, [In] string Name)
        {
            return Elrevia.Delphi.TObjectHelper.ClassNameIs((ClassReference) Self, (string) Name);
        }

        [TMethod((uint) 4)]
        [return: TAliasType(typeof(ClassReference))]
        public static ClassReference ClassParent(GraphicsObjectClassInfo Self)
        {
            return Elrevia.Delphi.TObjectHelper.ClassParent((ClassReference) Self);
        }

        [TMethod((uint) 4)]
        public static Type ClassInfo(GraphicsObjectClassInfo Self)
        {
            return Elrevia.Delphi.TObjectHelper.ClassInfo((ClassReference) Self);
        }

        [TMethod((uint) 4)]
        public static bool InheritsFrom(GraphicsObjectClassInfo Self, ClassReference AClass)
        {
            return Elrevia.Delphi.TObjectHelper.InheritsFrom((ClassReference) Self, (ClassReference) AClass);
        }

        [TMethod((uint) 4)]
        public static MemberInfo MethodAddress(GraphicsObjectClassInfo Self, [In] string AName)
        {
            return Elrevia.Delphi.TObjectHelper.MethodAddress((ClassReference) Self, (string) AName);
        }

        [TMethod((uint) 4)]
        public static string MethodName(GraphicsObjectClassInfo Self, MemberInfo ACode)
        {
            return Elrevia.Delphi.TObjectHelper.MethodName((ClassReference) Self, (MemberInfo) ACode);
        }

        public object FieldAddress([In] string AName)
        {
            return Elrevia.Delphi.TObjectHelper.FieldAddress(this, (string) AName);
        }

        public void Dispatch(ref object Message)
        {
            Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
        }

        /// <summary>
        /// Runs the Graphics unit's static initialization before this type is first used.
        /// </summary>
        static TGraphicsObject()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Graphics).TypeHandle);
        }

        /// <summary>
        /// Class-reference object for TGraphicsObject; its Instance is the parent that TFont's
        /// class info links to.
        /// </summary>
        [ComVisibleAttribute(false), CLSCompliantAttribute(false)]
        public class GraphicsObjectClassInfo : ClassReference
        {
            public static GraphicsObjectClassInfo Instance;

            public GraphicsObjectClassInfo() : base()
            {
                this.FInstanceTypeHandle = typeof(Elrevia.Vcl.TGraphicsObject).TypeHandle;
                return;
            }

            static GraphicsObjectClassInfo()
            {
                GraphicsObjectClassInfo.Instance = new GraphicsObjectClassInfo();
                RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.TGraphicsObject).TypeHandle);
                return;
            }

            public virtual object CreateInstance()
            {
                object obj1 = new TGraphicsObject();
                return obj1;
            }
        }
    }

    /// <summary>
    /// Base for records that own a GDI object handle. Subclasses supply where the handle is stored
    /// and how it is cleared, and Clone and Dispose rely on those two methods.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Graphics")]
    public abstract class TResData : IDisposable
    {
        /// <summary>
        /// Set after the first Dispose so that later calls do not delete the handle a second time.
        /// </summary>
        protected internal bool Disposed_;

        protected internal abstract int GetHandle();
        protected internal abstract void ClearHandle();
        /// <summary>
        /// Deletes the current handle once and marks the record as disposed; any call after that
        /// returns at once.
        /// </summary>
        public virtual void Dispose()
        {
            if (!this.Disposed_)
            {
                int num1 = this.Handle;
                Elrevia.Vcl.Units.Win32Native.DeleteObject((uint) num1);
                System.GC.SuppressFinalize(this);
                this.Disposed_ = true;
            }
            return;
        }

        [BrowsableAttribute(false)]
        public int Handle
        {
            get
            {
                int num1 = this.GetHandle();
                return num1;
            }
        }

        /// <summary>
        /// MemberwiseClone copies the handle field as well, so it is cleared on the copy; otherwise
        /// disposing the copy would delete the handle the original still uses.
        /// </summary>
        public TResData Clone()
        {
            TResData data1 = (TResData) base.MemberwiseClone();
            data1.ClearHandle();
            return data1;
        }

        public void Free()
        {
            Elrevia.Delphi.TObjectHelper.Free(this);
            return;
        }

        [return: TAliasType(typeof(ClassReference))]
        public ClassReference ClassType()
        {
            return Elrevia.Delphi.TObjectHelper.ClassType(this);
        }

        [TMethod((uint) 4)]
        public static string ClassName(ResDataClassInfo Self)
        {
            return Elrevia.Delphi.TObjectHelper.ClassName((ClassReference) Self);
        }

        [TMethod((uint) 4)]
        public static bool ClassNameIs(ResDataClassInfo Self, [In] string Name)
        {
            return Elrevia.Delphi.TObjectHelper.ClassNameIs((ClassReference) Self, (string) Name);
        }

        [TMethod((uint) 4)]
        [return: TAliasType(typeof(ClassReference))]
        public static ClassReference ClassParent(ResDataClassInfo Self)
        {
            return Elrevia.Delphi.TObjectHelper.ClassParent((ClassReference) Self);
        }

        [TMethod((uint) 4)]
        public static Type ClassInfo(ResDataClassInfo Self)
        {
            return Elrevia.Delphi.TObjectHelper.ClassInfo((ClassReference) Self);
        }

        [TMethod((uint) 4)]
        public static bool InheritsFrom(ResDataClassInfo Self, ClassReference AClass)
        {
            return Elrevia.Delphi.TObjectHelper.InheritsFrom((ClassReference) Self, (ClassReference) AClass);
        }

        [TMethod((uint) 4)]
        public static MemberInfo MethodAddress(ResDataClassInfo Self, [In] string AName)
        {
            return Elrevia.Delphi.TObjectHelper.MethodAddress((ClassReference) Self, (string) AName);
        }

        [TMethod((uint) 4)]
        public static string MethodName(ResDataClassInfo Self, MemberInfo ACode)
        {
            return Elrevia.Delphi.TObjectHelper.MethodName((ClassReference) Self, (MemberInfo) ACode);
        }

        public object FieldAddress([In] string AName)
        {
            return Elrevia.Delphi.TObjectHelper.FieldAddress(this, (string) AName);
        }

        public void Dispatch(ref object Message)
        {
            Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
        }

        static TResData()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Graphics).TypeHandle);
        }

        public TResData()
        {
        }

        [CLSCompliantAttribute(false), ComVisibleAttribute(false)]
        public class ResDataClassInfo : ClassReference
        {
            public static ResDataClassInfo Instance;

            public ResDataClassInfo() : base()
            {
                this.FInstanceTypeHandle = typeof(Elrevia.Vcl.TResData).TypeHandle;
                return;
            }

            static ResDataClassInfo()
            {
                ResDataClassInfo.Instance = new ResDataClassInfo();
                RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.TResData).TypeHandle);
                return;
            }

            public virtual object CreateInstance()
            {
                object obj1 = Activator.CreateInstance(typeof(TResData));
                return obj1;
            }
        }
    }

    /// <summary>
    /// Marker type for uint values: GetImplType returns typeof(uint), the same type the TAlias
    /// attribute names.
    /// </summary>
    [TAlias(typeof(uint))]
    public class HGDIOBJ : TUniqueTypeModifier
    {
        public static Type GetImplType()
        {
            Type outPtr0 = typeof(uint);
            return outPtr0;
        }
    }

    /// <summary>
    /// Font attribute record. Two records are equal when all attributes other than the handle are
    /// equal, and TFont treats records as replaced whole, never edited in place.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Graphics")]
    public class TFontData : TResData
    {
        /// <summary>
        /// Zero means no font has been created yet; TFont.GetHandle fills it in, and Clone clears
        /// it through ClearHandle.
        /// </summary>
        public uint FontHandle;
        public int Height;
        public int Orientation;
        public TFontPitch Pitch;
        public TFontStyles Style;
        public TFontCharset Charset;
        public string Name;

        protected internal override void ClearHandle()
        {
            this.FontHandle = 0;
            return;
        }

        /// <summary>
        /// The uint handle is returned as int through an unchecked cast, so values above
        /// int.MaxValue come out negative but keep their bits.
        /// </summary>
        protected internal override int GetHandle()
        {
            int num1 = (int) this.FontHandle;
            return num1;
        }

        /// <summary>
        /// A typed form of the base Clone; the copy's FontHandle is 0.
        /// </summary>
        public TFontData Clone()
        {
            TFontData data1 = (TFontData) base.Clone();
            return data1;
        }

        public override int GetHashCode()
        {
            // Each field is shifted by a different amount before the XOR, so that equal values in
            // different fields do not cancel each other out. The hash uses the same fields that
            // Equals compares, so FontHandle is left out.
            int num1 = this.Height ^ (((int) ((sbyte) ((byte) this.Pitch))) << 1) ^ (((int) ((byte) this.Style)) << 2);
            num1 = num1 ^ (((int) ((byte) this.Charset)) << 3);
            // The XOR is done in int and then widened to long; casting back to int at the end
            // keeps only the low 32 bits, so the widening does not change the result.
            long num2 = num1 ^ (this.Orientation << 4);
            // Name must not be null here, because its hash is always taken.
            long num3 = this.Name.GetHashCode();
            return (int) (num2 ^ num3);
        }

        /// <summary>
        /// Any object that is not a TFontData, null included, compares unequal.
        /// </summary>
        public override bool Equals(object Value)
        {
            bool flag1 = false;
            if (Value is TFontData)
            {
                TFontData data1 = (TFontData) Value;
                // FontHandle takes no part in the comparison, so a clone, whose handle has been
                // cleared, still matches a source that has a handle.
                flag1 = (this.Height == data1.Height) && (this.Style == data1.Style) && (this.Charset == data1.Charset)
                    && (this.Pitch == data1.Pitch)
                    && (Elrevia.Delphi.Units.System.CompareStrings(this.Name, data1.Name) == 0)
                    && (this.Orientation == data1.Orientation);
            }
            return flag1;
        }

        static TFontData()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Graphics).TypeHandle);
            return;
        }

        public TFontData() : base()
        {
        }

        [CLSCompliantAttribute(false), ComVisibleAttribute(false)]
        public class FontDataClassInfo : ResDataClassInfo
        {
            public static FontDataClassInfo Instance217;

            public FontDataClassInfo() : base()
            {
                this.FInstanceTypeHandle = typeof(TFontData).TypeHandle;
                this.FClassParent = ResDataClassInfo.Instance;
                return;
            }

            static FontDataClassInfo()
            {
                // The shared instance is created first, and then TFontData's own static
                // initialization is forced to run.
                FontDataClassInfo.Instance217 = new FontDataClassInfo();
                RuntimeHelpers.RunClassConstructor(typeof(TFontData).TypeHandle);
                return;
            }

            public override object CreateInstance()
            {
                object obj1 = new TFontData();
                return obj1;
            }
        }
    }

    /// <summary>
    /// Marker type for uint values: GetImplType returns typeof(uint), the same type the TAlias
    /// attribute names.
    /// </summary>
    [TAlias(typeof(uint))]
    public class HFONT : TUniqueTypeModifier
    {
        public static Type GetImplType()
        {
            Type outPtr0 = typeof(uint);
            return outPtr0;
        }
    }

    /// <summary>
    /// Keeps a table of resource records and makes every lookup into it run under this object's
    /// monitor.
    /// </summary>
    internal class ResourceRegistry
    {
        /// <summary>
        /// Lookups go through GetAtomicValueOf; EnterResource returns whatever record it yields for
        /// the one passed in.
        /// </summary>
        public TAtomicValues Resources;

        public ResourceRegistry() : base()
        {
            this.Resources = new TAtomicValues();
        }

        /// <summary>
        /// The lookup result is returned from inside the try, and the finally still releases the
        /// monitor, even if the lookup throws.
        /// </summary>
        public TResData EnterResource(TResData ResData)
        {
            this.Lock();
            try
            {
                return (TResData) this.Resources.GetAtomicValueOf((TResData) ResData);
            }
            finally
            {
                this.Unlock();
            }
        }

        /// <summary>
        /// The monitor is taken on the registry object itself, so any other code that locks the
        /// same instance is serialized with EnterResource.
        /// </summary>
        public void Lock()
        {
            Monitor.Enter(this);
        }

        public void Unlock()
        {
            Monitor.Exit(this);
        }

        public void Free()
        {
            Elrevia.Delphi.TObjectHelper.Free(this);
            return;
        }

        [return: TAliasType(typeof(ClassReference))]
        public ClassReference ClassType()
        {
            return Elrevia.Delphi.TObjectHelper.ClassType(this);
        }

        [TMethod((uint) 4)]
        public static string ClassName(ResourceRegistryClassInfo Self)
        {
            return Elrevia.Delphi.TObjectHelper.ClassName((ClassReference) Self);
        }

        [TMethod((uint) 4)]
        public static bool ClassNameIs(ResourceRegistryClassInfo Self, [In] string Name)
        {
            return Elrevia.Delphi.TObjectHelper.ClassNameIs((ClassReference) Self, (string) Name);
        }

        [TMethod((uint) 4)]
        [return: TAliasType(typeof(ClassReference))]
        public static ClassReference ClassParent(ResourceRegistryClassInfo Self)
        {
            return Elrevia.Delphi.TObjectHelper.ClassParent((ClassReference) Self);
        }

        [TMethod((uint) 4)]
        public static Type ClassInfo(ResourceRegistryClassInfo Self)
        {
            return Elrevia.Delphi.TObjectHelper.ClassInfo((ClassReference) Self);
        }

        [TMethod((uint) 4)]
        public static bool InheritsFrom(ResourceRegistryClassInfo Self, ClassReference AClass)
        {
            return Elrevia.Delphi.TObjectHelper.InheritsFrom((ClassReference) Self, (ClassReference) AClass);
        }

        [TMethod((uint) 4)]
        public static MemberInfo MethodAddress(ResourceRegistryClassInfo Self, [In] string AName)
        {
            return Elrevia.Delphi.TObjectHelper.MethodAddress((ClassReference) Self, (string) AName);
        }

        [TMethod((uint) 4)]
        public static string MethodName(ResourceRegistryClassInfo Self, MemberInfo ACode)
        {
            return Elrevia.Delphi.TObjectHelper.MethodName((ClassReference) Self, (MemberInfo) ACode);
        }

        public object FieldAddress([In] string AName)
        {
            return Elrevia.Delphi.TObjectHelper.FieldAddress(this, (string) AName);
        }

        public void Dispatch(ref object Message)
        {
            Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
        }

        static ResourceRegistry()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Graphics).TypeHandle);
        }

        /// <summary>
        /// Class-reference object for ResourceRegistry; CreateInstance returns a registry with an
        /// empty table.
        /// </summary>
        [CLSCompliantAttribute(false), ComVisibleAttribute(false)]
        protected internal class ResourceRegistryClassInfo : ClassReference
        {
            public static ResourceRegistryClassInfo Instance;

            public ResourceRegistryClassInfo() : base()
            {
                this.FInstanceTypeHandle = typeof(Elrevia.Vcl.ResourceRegistry).TypeHandle;
                return;
            }

            static ResourceRegistryClassInfo()
            {
                ResourceRegistryClassInfo.Instance = new ResourceRegistryClassInfo();
                RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ResourceRegistry).TypeHandle);
                return;
            }

            public virtual object CreateInstance()
            {
                object obj1 = new Elrevia.Vcl.ResourceRegistry();
                return obj1;
            }
        }
    }
}
