/*
 * Defines a grid cell item, an abstract web grid control and a typed owned collection of cells.
 * GridCell32 holds per-cell layout and content. Its Height and Width setters accept a non-negative
 * integer or a positive percentage. Its Control setter detaches the child control and rejects a
 * grid that is the cell's own grid or that reports this cell as valid. CustomGrid32 sets default
 * sizing, leaves RenderCells and IsValidCell to subclasses and raises one OnRenderCell handler.
 * Static constructors chain from each factory to its class and then to the Grids32 unit type.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl;


namespace Torrerix.Intraweb {
    [Elrevia.Delphi.TUnitName("Torrerix.Intraweb.Grids32")]
    public partial class GridCell32 : TCollectionItem {
        
        /// <summary>
        /// Class reference used by the collection machinery to build GridCell32 items; the shared
        /// Instance is created once in the static constructor.
        /// </summary>
        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public class GridCellFactory : ItemClassRef {
            
            public static Torrerix.Intraweb.GridCell32.GridCellFactory Instance;
            
            /// <summary>
            /// Creating Instance before running GridCell32's class constructor means the factory
            /// exists before any of the cell type's static setup is touched.
            /// </summary>
            static GridCellFactory() {
                Torrerix.Intraweb.GridCell32.GridCellFactory.Instance = new Torrerix.Intraweb.GridCell32.GridCellFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.GridCell32).TypeHandle);
            }
            
            public GridCellFactory() : 
                    base() {
                this.FInstanceTypeHandle = typeof(Torrerix.Intraweb.GridCell32).TypeHandle;
                // Parent reference points at the base TCollectionItem factory, so the
                // class-reference chain mirrors the inheritance chain.
                this.FClassParent = Elrevia.Vcl.TCollectionItem.ItemClassRef.SharedInstance;
            }
            
            /// <summary>
            /// Builds a new cell bound to ACollection; the cell's constructor passes the collection
            /// to the base item, which attaches it there.
            /// </summary>
            public override object CreateInstance(Elrevia.Vcl.TCollection ACollection) {
                object result = new Torrerix.Intraweb.GridCell32(ACollection);
                return result;
            }
        }
        protected internal TAlignment FAlignment;
        
        protected internal CustomControl32 FControl;
        
        protected internal WebFont FFont;
        
        protected internal bool FHeader;
        
        /// <summary>
        /// Height and Width are kept as strings so that either a plain number or a percentage such
        /// as "50%" can be stored.
        /// </summary>
        protected internal string FHeight;
        
        protected internal string FText;
        
        protected internal object FTag;
        
        protected internal GridVAlign FVAlign;
        
        protected internal bool FVisible;
        
        protected internal string FWidth;
        
        protected internal bool FWrap;
        
        /// <summary>
        /// Grid owning this cell; SetControl compares against it to keep a cell from holding its
        /// own grid.
        /// </summary>
        protected internal CustomGrid32 FGrid;
        
        /// <summary>
        /// Copies every cell setting except Tag onto another GridCell32. Height, Width and Control
        /// go through their setters, so the destination revalidates them. Any other destination
        /// type is handed to the base implementation.
        /// </summary>
        protected internal override void AssignTo(System.MarshalByRefObject ADest) {
            Torrerix.Intraweb.GridCell32 LDest;
            if ((ADest is Torrerix.Intraweb.GridCell32)) {
                LDest = ((Torrerix.Intraweb.GridCell32)(ADest));
                LDest.Alignment = this.Alignment;
                // Font content is copied into the destination's own WebFont rather than sharing
                // the instance, so the two cells can later change fonts independently.
                LDest.Font.Assign(this.Font);
                LDest.Header = this.Header;
                LDest.Height = this.Height;
                LDest.Text = this.Text;
                LDest.VAlign = this.VAlign;
                LDest.Width = this.Width;
                LDest.Visible = this.Visible;
                LDest.Wrap = this.Wrap;
                // Only the reference is copied, so both cells then point at the same control, and
                // the setter hides it again outside design time.
                LDest.Control = this.Control;
            }
            else {
                base.AssignTo(ADest);
            }
        }
        
        /// <summary>
        /// Outside design time, a non-null control is hidden and unparented before it is stored, so
        /// it is not rendered on its own as well as inside the cell. Nil simply clears the cell's
        /// control.
        /// </summary>
        protected internal void SetControl([System.Runtime.InteropServices.InAttribute()] CustomControl32 AValue) {
            if ((AValue != null)) {
                if (((Elrevia.Vcl.TComponentHelper.get_ComponentState(AValue) & Elrevia.Vcl.TComponentState.csDesigning) 
                            == 0)) {
                    ((BaseControl)(AValue)).Visible = false;
                    AValue.Parent = null;
                }
                // A grid may be placed in a cell only if it is neither the cell's own grid nor a
                // grid that accepts this cell through IsValidCell; both cases raise the same
                // error.
                if ((AValue is CustomGrid32)) {
                    if (object.Equals(this.FGrid, AValue)) {
                        throw new System.Exception(Torrerix.Intraweb.Units.ResourceStrings.RSCanSetControlToSelf);
                    }
                    CustomGrid32 CGrid = (AValue as CustomGrid32);
                    if (CGrid.IsValidCell(this)) {
                        throw new System.Exception(Torrerix.Intraweb.Units.ResourceStrings.RSCanSetControlToSelf);
                    }
                }
            }
            // Reached only when the checks pass; on an exception the previous control stays in
            // place, though the new one may already have been hidden and unparented.
            this.FControl = AValue;
        }
        
        protected internal void SetFont([System.Runtime.InteropServices.InAttribute()] WebFont AValue) {
            this.FFont.Assign(AValue);
        }
        
        /// <summary>
        /// Validates against the trimmed text but stores the untrimmed value, so " 50% " passes and
        /// is kept with its spaces. Empty or all-blank input raises RSInvalidHeight.
        /// </summary>
        protected internal void SetHeight([System.Runtime.InteropServices.InAttribute()] string AValue) {
            string LHeight;
            LHeight = Elrevia.Vcl.Units.SysUtils.Trim(AValue);
            if (((LHeight == null) 
                        || (LHeight.Length == 0))) {
                throw new System.Exception(Elrevia.Vcl.Units.SysUtils.Format(Torrerix.Intraweb.Units.ResourceStrings.RSInvalidHeight, 
                        new Object[] {
                            LHeight}));
            }
            // Percentage branch: the text must end in '%' and the part checked through eat must
            // convert to an integer above zero; otherwise the plain-integer check below runs.
            if (((LHeight[(LHeight.Length - 1)] == '%') 
                        && (Elrevia.Vcl.Units.SysUtils.StrToIntDef(Elrevia.Delphi.Units.System.eat(LHeight, 1, (LHeight.Length - 
                                1)), 0) > 0))) {
                this.FHeight = AValue;
                return;
            }
            // StrToIntDef returns -1 for text that is not an integer, so both "abc" and "-5" fail
            // here, while "0" and "120" are accepted. "0%" fails the percentage test and then this
            // one, because "0%" is not an integer.
            if ((Elrevia.Vcl.Units.SysUtils.StrToIntDef(LHeight, -1) < 0)) {
                throw new System.Exception(Elrevia.Vcl.Units.SysUtils.Format(Torrerix.Intraweb.Units.ResourceStrings.RSInvalidHeight, 
                        new Object[] {
                            LHeight}));
            }
            this.FHeight = AValue;
        }
        
        /// <summary>
        /// Same rules as SetHeight: trimmed text is validated, the untrimmed value is stored, and
        /// it accepts either a positive percentage or a non-negative integer, raising
        /// RSInvalidWidth otherwise.
        /// </summary>
        protected internal void SetWidth([System.Runtime.InteropServices.InAttribute()] string AValue) {
            string LWidth;
            LWidth = Elrevia.Vcl.Units.SysUtils.Trim(AValue);
            if (((LWidth == null) 
                        || (LWidth.Length == 0))) {
                throw new System.Exception(Elrevia.Vcl.Units.SysUtils.Format(Torrerix.Intraweb.Units.ResourceStrings.RSInvalidWidth, 
                            new Object[] {
                                LWidth}));
            }
            if (((LWidth[(LWidth.Length - 1)] == '%') 
                        && (Elrevia.Vcl.Units.SysUtils.StrToIntDef(Elrevia.Delphi.Units.System.eat(LWidth, 1, (LWidth.Length - 
                                1)), 0) > 0))) {
                this.FWidth = AValue;
                return;
            }
            if ((Elrevia.Vcl.Units.SysUtils.StrToIntDef(LWidth, -1) < 0)) {
                throw new System.Exception(Elrevia.Vcl.Units.SysUtils.Format(Torrerix.Intraweb.Units.ResourceStrings.RSInvalidWidth, 
                            new Object[] {
                                LWidth}));
            }
            this.FWidth = AValue;
        }
        
        /// <summary>
        /// New cells start visible, with no control and their own WebFont. Height and Width are
        /// assigned directly to the fields, so their setters' validation does not apply to these
        /// initial values.
        /// </summary>
        public GridCell32(Elrevia.Vcl.TCollection ACollection) : 
                base(ACollection) {
            this.FHeight = string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 1160858026));
            this.FWidth = string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 566849489));
            this.FControl = null;
            this.FFont = new WebFont();
            this.FVisible = true;
            this.FFont.Assign(this.Font);
        }
        
        /// <summary>
        /// The Disposed_ flag makes repeat calls do nothing. The font is freed through a local
        /// object because FreeAndNil takes an untyped reference, and the cleared local is copied
        /// back so FFont does not keep pointing at a freed font.
        /// </summary>
        public override void Dispose() {
            object Font;
            if ((!this.Disposed_)) {
                Font = this.FFont;
                Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref Font);
                this.FFont = (Font as WebFont);
                base.Dispose();
                this.Disposed_ = true;
            }
        }
        
        [BrowsableAttribute(true)]
        public TAlignment Alignment {
            get {
                TAlignment result = this.FAlignment;
                return result;
            }
            set {
                this.FAlignment = value;
            }
        }
        
        /// <summary>
        /// Setting Control runs SetControl, which may throw and which hides and unparents the
        /// assigned control at run time.
        /// </summary>
        [BrowsableAttribute(true)]
        public CustomControl32 Control {
            get {
                CustomControl32 result = this.FControl;
                return result;
            }
            [param: System.Runtime.InteropServices.InAttribute()]
            set {
                this.SetControl(value);
            }
        }
        
        /// <summary>
        /// Assigning Font copies the given font's settings into the existing WebFont; the cell
        /// keeps its own instance.
        /// </summary>
        [BrowsableAttribute(true)]
        public WebFont Font {
            get {
                WebFont result = this.FFont;
                return result;
            }
            [param: System.Runtime.InteropServices.InAttribute()]
            set {
                this.SetFont(value);
            }
        }
        
        [BrowsableAttribute(true)]
        public bool Header {
            get {
                bool result = this.FHeader;
                return result;
            }
            set {
                this.FHeader = value;
            }
        }
        
        [BrowsableAttribute(true)]
        public string Height {
            get {
                string result = this.FHeight;
                return result;
            }
            [param: System.Runtime.InteropServices.InAttribute()]
            set {
                this.SetHeight(value);
            }
        }
        
        /// <summary>
        /// Free-form value for caller use; nothing here reads it, and AssignTo does not copy it.
        /// </summary>
        [BrowsableAttribute(true)]
        public object Tag {
            get {
                object result = this.FTag;
                return result;
            }
            set {
                this.FTag = value;
            }
        }
        
        [BrowsableAttribute(true)]
        public string Text {
            get {
                string result = this.FText;
                return result;
            }
            set {
                this.FText = value;
            }
        }
        
        [BrowsableAttribute(true)]
        public GridVAlign VAlign {
            get {
                GridVAlign result = this.FVAlign;
                return result;
            }
            set {
                this.FVAlign = value;
            }
        }
        
        [BrowsableAttribute(true)]
        public bool Visible {
            get {
                bool result = this.FVisible;
                return result;
            }
            set {
                this.FVisible = value;
            }
        }
        
        /// <summary>
        /// Assignments are validated by SetWidth; reading returns the stored, untrimmed text.
        /// </summary>
        [BrowsableAttribute(true)]
        public string Width {
            get {
                string result = this.FWidth;
                return result;
            }
            [param: System.Runtime.InteropServices.InAttribute()]
            set {
                this.SetWidth(value);
            }
        }
        
        [BrowsableAttribute(true)]
        public bool Wrap {
            get {
                bool result = this.FWrap;
                return result;
            }
            set {
                this.FWrap = value;
            }
        }
        
        /// <summary>
        /// Forces the Grids32 unit type's static initialisation before the cell type is used.
        /// </summary>
        static GridCell32() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.Grids32).TypeHandle);
        }
    }
    
    /// <summary>
    /// Abstract base for grids. Subclasses supply cell rendering and the IsValidCell check that
    /// SetControl relies on, while this class holds the shared table settings and the render-cell
    /// hook.
    /// </summary>
    [Elrevia.Delphi.TUnitName("Torrerix.Intraweb.Grids32")]
    public abstract class CustomGrid32 : CustomControl32 {
        
        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public class CustomGrid32Factory : CustomControl32Factory {
            
            public static Torrerix.Intraweb.CustomGrid32.CustomGrid32Factory Instance51;
            
            static CustomGrid32Factory() {
                Torrerix.Intraweb.CustomGrid32.CustomGrid32Factory.Instance51 = new Torrerix.Intraweb.CustomGrid32.CustomGrid32Factory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.CustomGrid32).TypeHandle);
            }
            
            public CustomGrid32Factory() : 
                    base() {
                this.FInstanceTypeHandle = typeof(Torrerix.Intraweb.CustomGrid32).TypeHandle;
                this.FClassParent = Torrerix.Intraweb.CustomControl32.CustomControl32Factory.Prototype;
            }
            
            public override object CreateInstance() {
                object result = System.Activator.CreateInstance(typeof(Torrerix.Intraweb.CustomGrid32));
                return result;
            }
            
            public override object CreateInstance(TPlatformComponent AOwner) {
                object result = System.Activator.CreateInstance(typeof(Torrerix.Intraweb.CustomGrid32), new object[] {
                            AOwner});
                return result;
            }
        }
        protected internal int FBorderSize;
        
        protected internal string FCaption;
        
        /// <summary>
        /// Jagged array holding the grid's cells; it is not filled or read in this class.
        /// </summary>
        protected internal GridCell32[][] FCells;
        
        protected internal int FCellPadding;
        
        protected internal int FCellSpacing;
        
        protected internal int FFrameBuffer;
        
        protected internal GridLines FLines;
        
        /// <summary>
        /// Single handler slot behind the OnRenderCell event; it holds at most one delegate.
        /// </summary>
        protected internal TIWOnRenderCell32 FOnRenderCell;
        
        protected internal bool FUseSize;
        
        /// <summary>
        /// Subclasses write their cells into AGridTag for the given render context.
        /// </summary>
        protected internal abstract void RenderCells(Component32Context AContext, HTMLTag AGridTag);
        
        /// <summary>
        /// Must report whether ACell belongs to this grid; GridCell32.SetControl uses it to refuse
        /// nesting a grid inside one of its own cells.
        /// </summary>
        protected internal abstract bool IsValidCell(GridCell32 ACell);
        
        /// <summary>
        /// Lets user code adjust a cell just before it is rendered; with no handler assigned,
        /// nothing happens.
        /// </summary>
        protected internal void DoRenderCell(GridCell32 ACell, [System.Runtime.InteropServices.InAttribute()] int ARow, [System.Runtime.InteropServices.InAttribute()] int AColumn) {
            if ((this.get_OnRenderCell() != null)) {
                this.get_OnRenderCell()(ACell, ARow, AColumn);
            }
        }
        
        /// <summary>
        /// Base initialisation runs first, and these defaults then overwrite anything it set for
        /// these members.
        /// </summary>
        protected internal override void InitControl() {
            base.InitControl();
            this.FBorderSize = 1;
            this.FFrameBuffer = 40;
            // Grids ask to be placed inside a form tag when rendered.
            this.FNeedsFormTag = true;
            this.FUseSize = true;
            this.FCaption = "";
            // Default size is 300 by 150, set through the inherited Width and Height properties.
            this.Width = 300;
            this.Height = 150;
        }
        
        static CustomGrid32() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.Grids32).TypeHandle);
        }
        
        [BrowsableAttribute(true)]
        public int BorderSize {
            get {
                int result = this.FBorderSize;
                return result;
            }
            set {
                this.FBorderSize = value;
            }
        }
        
        [BrowsableAttribute(true)]
        [System.ComponentModel.DefaultValue(@"")]
        public string Caption {
            get {
                string result = this.FCaption;
                return result;
            }
            set {
                this.FCaption = value;
            }
        }
        
        [BrowsableAttribute(true)]
        public int CellPadding {
            get {
                int result = this.FCellPadding;
                return result;
            }
            set {
                this.FCellPadding = value;
            }
        }
        
        [BrowsableAttribute(true)]
        public int CellSpacing {
            get {
                int result = this.FCellSpacing;
                return result;
            }
            set {
                this.FCellSpacing = value;
            }
        }
        
        /// <summary>
        /// Hides the inherited WebFont only to mark it browsable; reads and writes go straight to
        /// the BaseHTMLControl property.
        /// </summary>
        [BrowsableAttribute(true)]
        public new WebFont WebFont {
            get {
                WebFont result = ((BaseHTMLControl)(this)).WebFont;
                return result;
            }
            set {
                ((BaseHTMLControl)(this)).WebFont = value;
            }
        }
        
        [BrowsableAttribute(true)]
        public int FrameBuffer {
            get {
                int result = this.FFrameBuffer;
                return result;
            }
            set {
                this.FFrameBuffer = value;
            }
        }
        
        [BrowsableAttribute(true)]
        public GridLines Lines {
            get {
                GridLines result = this.FLines;
                return result;
            }
            set {
                this.FLines = value;
            }
        }
        
        /// <summary>
        /// The accessors are synchronized on the grid instance, so handler reads and writes from
        /// different threads are serialised.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TIWOnRenderCell32 get_OnRenderCell() {
            TIWOnRenderCell32 result = this.FOnRenderCell;
            return result;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnRenderCell(TIWOnRenderCell32 Value) {
            this.FOnRenderCell = Value;
        }
        
        /// <summary>
        /// Behaves as a single-subscriber event: add replaces any earlier handler instead of
        /// combining with it, and remove clears the slot only when the given delegate is the
        /// current one.
        /// </summary>
        public event TIWOnRenderCell32 OnRenderCell {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                this.set_OnRenderCell(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                if ((this.get_OnRenderCell() == value)) {
                    this.set_OnRenderCell(null);
                }
            }
        }
        
        [BrowsableAttribute(true)]
        public bool UseSize {
            get {
                bool result = this.FUseSize;
                return result;
            }
            set {
                this.FUseSize = value;
            }
        }
        
        public CustomGrid32() : 
                base() {
        }
        
        public CustomGrid32(TPlatformComponent AOwner) : 
                base(AOwner) {
        }
    }
    
    /// <summary>
    /// Owned collection of GridCell32 items; its owner is available through Owner().
    /// </summary>
    [Elrevia.Delphi.TUnitName("Torrerix.Intraweb.Grids32")]
    public class GridCells32 : TOwnedCollection {
        
        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public class GridCellsFactory : TOwnedCollectionClassFactory {
            
            public static Torrerix.Intraweb.GridCells32.GridCellsFactory Instance;
            
            static GridCellsFactory() {
                Torrerix.Intraweb.GridCells32.GridCellsFactory.Instance = new Torrerix.Intraweb.GridCells32.GridCellsFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.GridCells32).TypeHandle);
            }
            
            public GridCellsFactory() : 
                    base() {
                this.FInstanceTypeHandle = typeof(Torrerix.Intraweb.GridCells32).TypeHandle;
                this.FClassParent = Elrevia.Vcl.TOwnedCollection.TOwnedCollectionClassFactory.SharedFactory;
            }
            
            /// <summary>
            /// Builds the collection with the owner and item class passed through unchanged.
            /// </summary>
            public override object CreateInstance(System.MarshalByRefObject AOwner, [Elrevia.Delphi.TAliasType(typeof(Elrevia.Vcl.TCollectionItem.ItemClassRef))] Elrevia.Vcl.TCollectionItem.ItemClassRef ItemClass) {
                object result = new Torrerix.Intraweb.GridCells32(AOwner, ItemClass);
                return result;
            }
        }
        /// <summary>
        /// Items are created through the base collection. The as cast yields null if the configured
        /// item class does not produce GridCell32 instances.
        /// </summary>
        public GridCell32 Add() {
            GridCell32 result = (base.Add() as GridCell32);
            return result;
        }
        
        /// <summary>
        /// Public wrapper over the protected GetOwner, exposing the owner passed to the
        /// constructor.
        /// </summary>
        public System.MarshalByRefObject Owner() {
            System.MarshalByRefObject result = base.GetOwner();
            return result;
        }
        
        /// <summary>
        /// Forces the Grids32 unit type's static setup before the collection type is used.
        /// </summary>
        static GridCells32() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.Grids32).TypeHandle);
        }
        
        public GridCells32(System.MarshalByRefObject AOwner, [Elrevia.Delphi.TAliasType(typeof(Elrevia.Vcl.TCollectionItem.ItemClassRef))] Elrevia.Vcl.TCollectionItem.ItemClassRef ItemClass) : 
                base(AOwner, ItemClass) {
        }
    }
}
