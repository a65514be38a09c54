/*
 * Models a web dynamic grid as a control that owns three DefaultDynGridCell style objects (title,
 * filter and data) and a border color set, and links to a client-side dataset. Each cell turns its
 * background color, border size and border colors into the opening tag of an HTML table through
 * BuildCellHtml, which CellView exposes. CustomDynGrid creates its owned objects in InitControl
 * after a license check, frees them in Dispose, and drops its dataset link when that component is
 * removed. DynGrid republishes the inherited properties as browsable and adds nothing else. Each
 * class has a nested metaclass that creates instances, and the grid metaclasses also record their
 * parent class.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using Elrevia.Delphi;
using Elrevia.Vcl;
using Torrerix.Intraweb.Units;

namespace Torrerix.Intraweb
{
    /// <summary>
    /// Holds the display settings of one grid cell style and renders them as HTML.
    /// IDesignPersistent work is forwarded to TPersistentHelper and the object-style members to
    /// TObjectHelper, and the cell frees the object held in BorderColorsValue when it is disposed.
    /// </summary>
    [TUnitName("Torrerix.Intraweb.DynGridUnit")]
    public class DefaultDynGridCell : MarshalByRefObject, 
        IDisposable, IDesignPersistent
    {   
        internal Color BackgroundColorValue;
        internal Color ColorValue;
        /// <summary>
        /// The constructor leaves this null; Assign copies the source's reference, so two cells can
        /// point at the same grid.
        /// </summary>
        internal CustomDynGrid OwnerGrid;
        internal int BorderSizeValue;
        /// <summary>
        /// Created by the constructor and freed by Dispose; BuildCellHtml and Assign both
        /// dereference it, so it must not be null while the cell is in use.
        /// </summary>
        internal DynGridBorderColors BorderColorsValue;
        /// <summary>
        /// Guards Dispose so that a second call does not free BorderColorsValue again.
        /// </summary>
        protected internal bool Disposed_;
        
        internal void SetBackgroundColor([In]Color AValue)
        {
            BackgroundColorValue = AValue;
        }
        
        internal void SetColor([In]Color AValue)
        {
            ColorValue = AValue;
        }
        
        /// <summary>
        /// Builds only the opening TABLE tag, with no closing tag. Border attributes appear only
        /// when BorderSize is above zero: for BorderSize = 2 the tag gets " Border=2", the
        /// background color, then the base, light and dark border colors from HTMLColor; for
        /// BorderSize = 0 or below both border parts are empty. Padding and spacing are fixed at 0
        /// and the width at 100%.
        /// </summary>
        internal string BuildCellHtml()
        {
            string result = default(string);
            // Read once for the Border attribute text; the two iif tests read the property again.
            int t0 = BorderSize;
            // iif is an ordinary method call, so both of its arguments are evaluated before it
            // chooses: the three border color HTMLColor calls run even when BorderSize is zero,
            // and BorderColors must therefore be non-null in every case.
            result = 
            "<TABLE" + 
            SWSystem.iif(BorderSize > 0, 
            " Border=" + Convert.ToString(t0), "") + 
            ColorUnit.HTMLColor(BGColor, "") + 
            SWSystem.iif(BorderSize > 0, 
            ColorUnit.HTMLColor(BorderColors.Color, "") + 
            ColorUnit.HTMLColor(BorderColors.Light, "") + 
            ColorUnit.HTMLColor(BorderColors.Dark, ""), "") + 
            " CELLPADDING=\"0\"" + 
            " CELLSPACING=\"0\"" + 
            " WIDTH=\"100%\"" + 
            " style=\"border-collapse: collapse\">";
            return result;
        }
        
        /// <summary>
        /// Returns a fixed table tag with no color or border attributes; string.Intern hands back
        /// the pooled instance, so every call returns the same string object.
        /// </summary>
        internal string BuildInternalView()
        {
            return (string.Intern("<TABLE WIDTH=\"100%\"" + 
            " style=\"border-collapse: collapse\">"));
        }
        
        /// <summary>
        /// Registers the object with TPersistentHelper before any property is set, then gives both
        /// colors the same fixed TColor constant and creates the owned border colors object;
        /// BorderSize stays 0 and OwnerGrid stays null.
        /// </summary>
        public DefaultDynGridCell()
        {
            TPersistentHelper.Create(this);
            BGColor = ColorUnit.fromTColor((TColor)0x1FFFFFFF);
            BorderColors = new DynGridBorderColors();
            Color = ColorUnit.fromTColor((TColor)0x1FFFFFFF);
        }
        
        /// <summary>
        /// Frees the border colors object once; the flag makes later calls do nothing, and the cell
        /// itself is not released here.
        /// </summary>
        public virtual void Dispose()
        {
            if (!Disposed_){
                BorderColors.Free();
                Disposed_ = true;
            }
        }
        
        /// <summary>
        /// Copies field by field when the source is a DefaultDynGridCell or a subclass of it,
        /// bypassing the property setters; any other source goes to TPersistentHelper.Assign.
        /// </summary>
        public virtual void Assign(MarshalByRefObject ASource)
        {
            if (ASource is DefaultDynGridCell)
            {
                BackgroundColorValue = ((DefaultDynGridCell)(ASource)).BackgroundColorValue;
                ColorValue = ((DefaultDynGridCell)(ASource)).ColorValue;
                // The owner reference is shared, not cloned, so the copy reports the same grid as
                // the source.
                OwnerGrid = ((DefaultDynGridCell)(ASource)).OwnerGrid;
                // Copies the source's border colors into this cell's existing object instead of
                // taking the source's reference, so each cell's Dispose frees only its own object.
                BorderColorsValue.Assign(
                (MarshalByRefObject)((DefaultDynGridCell)(ASource)).BorderColorsValue);
                BorderSizeValue = ((DefaultDynGridCell)(ASource)).BorderSizeValue;
            }
            else
            {
                TPersistentHelper.Assign(this, ASource);
            }
        }

        /// <summary>
        /// Recomputed on every read with nothing cached, so a change to BorderSize or a color shows
        /// up on the next read.
        /// </summary>
        [BrowsableAttribute(false)]
        public string CellView
        {
            get
            {
                return (BuildCellHtml());
            }
        }

        [BrowsableAttribute(false)]
        public string InternalView
        {
            get
            {
                return (BuildInternalView());
            }
        }

        /// <summary>
        /// Unlike CustomDynGrid.BorderColors, this setter stores the given reference directly, and
        /// Dispose later frees whatever object is held here at that time.
        /// </summary>
        [BrowsableAttribute(true)]
        public DynGridBorderColors BorderColors
        {
            get
            {
                return (BorderColorsValue);
            }

            set
            {
                BorderColorsValue = value;
            }
        }

        [BrowsableAttribute(true)]
        public Color Color
        {
            get
            {
                return (ColorValue);
            }

            [param: In]
            set
            {
                SetColor(value);
            }
        }

        /// <summary>
        /// Zero or a negative value turns off every border attribute in BuildCellHtml.
        /// </summary>
        [BrowsableAttribute(true)]
        public int BorderSize
        {
            get
            {
                return (BorderSizeValue);
            }

            set
            {
                BorderSizeValue = value;
            }
        }

        [BrowsableAttribute(true)]
        public Color BGColor
        {
            get
            {
                return (BackgroundColorValue);
            }

            [param: In]
            set
            {
                SetBackgroundColor(value);
            }
        }
        
        /// <summary>
        /// The explicit IDesignPersistent members below route to these protected virtual methods,
        /// so a subclass override is also used when the object is reached through the interface.
        /// </summary>
        protected internal virtual void AssignTo(MarshalByRefObject Dest)
        {
            TPersistentHelper.AssignTo(this, Dest);
        }
        
        void IDesignPersistent.AssignTo(MarshalByRefObject Dest)
        {
            this.AssignTo(Dest);
        }

        protected internal virtual void DefineProperties(TFiler Filer)
        {
            TPersistentHelper.DefineProperties(this, Filer);
        }
        
        void IDesignPersistent.DefineProperties(TFiler Filer)
        {
            this.DefineProperties(Filer);
        }

        protected internal virtual MarshalByRefObject GetOwner()
        {
            return TPersistentHelper.GetOwner(this);
        }
        
        MarshalByRefObject IDesignPersistent.GetOwner()
        {
            return this.GetOwner();
        }

        public virtual string GetNamePath()
        {
            return TPersistentHelper.GetNamePath(this);
        }

        public virtual IDesignerNotify GetRootDesigner()
        {
            return TPersistentHelper.GetRootDesigner(this);
        }

        /// <summary>
        /// Release goes through TObjectHelper; CustomDynGrid.Dispose calls this on each of its
        /// cells.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }

        [return: TAliasType(typeof(ClassReference))]
        public ClassReference ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        /// <summary>
        /// The class functions take the metaclass record as Self in place of an instance and
        /// forward it to TObjectHelper.
        /// </summary>
        [TMethod(MethodKind.mkClassFunction)]
        public static string ClassName(DefaultDynGridCellMetaClass Self)
        {
            return TObjectHelper.ClassName(Self);
        }

        [TMethod(MethodKind.mkClassFunction)]
        public static bool ClassNameIs(DefaultDynGridCellMetaClass Self, [In]string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        [TMethod(MethodKind.mkClassFunction)][return: TAliasType(typeof(ClassReference))]
        public static ClassReference ClassParent(DefaultDynGridCellMetaClass Self)
        {
            return TObjectHelper.ClassParent(Self);
        }

        [TMethod(MethodKind.mkClassFunction)]
        public static Type ClassInfo(DefaultDynGridCellMetaClass Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }

        [TMethod(MethodKind.mkClassFunction)]
        public static bool InheritsFrom(DefaultDynGridCellMetaClass Self, ClassReference AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        [TMethod(MethodKind.mkClassFunction)]
        public static System.Reflection.MemberInfo MethodAddress(DefaultDynGridCellMetaClass Self, 
         [In]string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        [TMethod(MethodKind.mkClassFunction)]
        public static string MethodName(DefaultDynGridCellMetaClass Self, System.Reflection.MemberInfo 
            ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }

        public object FieldAddress([In]string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }
        
        /// <summary>
        /// Forces the DynGridUnit class constructor to run before this type is first used.
        /// </summary>
        static DefaultDynGridCell()
        {
            RuntimeHelpers.RunClassConstructor(typeof(DynGridUnit).TypeHandle);
        }
        
        /// <summary>
        /// Runtime class record for the cell type: its single Instance is created on first use of
        /// this metaclass, NewInstance builds a cell with the parameterless constructor, and no
        /// FClassParent is set.
        /// </summary>
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(
            false)]public class DefaultDynGridCellMetaClass : ClassReference
        {
            
            public static DefaultDynGridCellMetaClass Instance;
            
            public DefaultDynGridCellMetaClass()
            {
                FInstanceTypeHandle = typeof(DefaultDynGridCell).TypeHandle;
            }
            
            static DefaultDynGridCellMetaClass()
            {
                Instance = new DefaultDynGridCellMetaClass();
                // Runs the cell's static constructor after Instance exists, which in turn runs the
                // DynGridUnit one.
                RuntimeHelpers.RunClassConstructor(typeof(DefaultDynGridCell).TypeHandle);
            }
            
            public virtual object NewInstance()
            {
                object result = default(object);
                result = new DefaultDynGridCell();
                return result;
            }
        }
    }
    
    /// <summary>
    /// Grid control base holding the appearance settings, the three cell styles and the dataset
    /// link, with every property hidden from the designer.
    /// </summary>
    [TUnitName("Torrerix.Intraweb.DynGridUnit")]
    public class CustomDynGrid : CustomControl
    {   
        internal DynGridBorderColors BorderColorsValue;
        internal Color BackgroundColorValue;
        /// <summary>
        /// Refers to a component the grid does not own: Notification clears it when that component
        /// is removed, and Dispose does not free it.
        /// </summary>
        internal ClientSideDatasetBase DatasetValue;
        /// <summary>
        /// The three cells here and BorderColorsValue are created in InitControl and freed in
        /// Dispose.
        /// </summary>
        internal DefaultDynGridCell DataCellValue;
        internal DefaultDynGridCell FilterCellValue;
        internal DefaultDynGridCell TitleCellValue;
        internal int BorderSizeValue;
        internal bool WrapTitlesValue;
        
        internal void SetBackgroundColor([In]Color AValue)
        {
            BackgroundColorValue = AValue;
        }
        
        internal void SetData([In]ClientSideDatasetBase AValue)
        {
            DatasetValue = AValue;
        }
        
        /// <summary>
        /// Copies the values into the grid's own object instead of storing AValue, so the object
        /// passed in stays with the caller; BorderColorsValue must already exist, which InitControl
        /// sets up.
        /// </summary>
        internal void AssignBorderColors([In]DynGridBorderColors AValue)
        {
            BorderColorsValue.Assign((MarshalByRefObject)AValue);
        }
        
        /// <summary>
        /// The cell setters, by contrast, replace the stored reference, and Dispose frees whichever
        /// cell is held at that time.
        /// </summary>
        internal void SetDataCell([In]DefaultDynGridCell AValue)
        {
            DataCellValue = AValue;
        }
        
        internal void SetFilterCell([In]DefaultDynGridCell AValue)
        {
            FilterCellValue = AValue;
        }
        
        internal void SetTitleCell([In]DefaultDynGridCell AValue)
        {
            TitleCellValue = AValue;
        }
        
        /// <summary>
        /// Calls the base first, then drops the dataset link when the component being removed is
        /// that dataset, so the grid keeps no reference to a removed dataset.
        /// </summary>
        protected internal override void Notification(
          TPlatformComponent AComponent, TOperation AOperation)
        {
            base.Notification(AComponent, AOperation);
            if (AOperation == TOperation.opRemove && 
            Object.Equals(AComponent, DatasetValue))
            {
                DatasetValue = null;
            }
        }
        
        /// <summary>
        /// Sets the default size of 200 by 150, checks the license, and only then creates the owned
        /// objects.
        /// </summary>
        protected internal override void InitControl()
        {
            base.InitControl();
            Width = 200;
            Height = 150;
            // Throws unless the license allows dynamic grids, with one exception: a packaged-page
            // license on a server whose type is not stPage passes. For example, with no ltDynGrid
            // ability and LicenseVal = ltPackagedPage, GServerType = stPage throws, while any
            // other server type continues.
            if (!Klooch.GLicense.CanIDoThis(TLicenseAbility.ltDynGrid))
            {
                if (Klooch.GLicense.LicenseVal != TLicenseType.ltPackagedPage || 
                Global.GServerType == ServerType.stPage)
                {
                    throw new Exception("Dynamic Grids are not available in this edition of IntraWeb");
                }
            }
            // Reached only when the check passes, so after a throw none of the owned objects have
            // been created.
            TitleCellValue = new DefaultDynGridCell();
            DataCellValue = new DefaultDynGridCell();
            FilterCellValue = new DefaultDynGridCell();
            BorderColorsValue = new DynGridBorderColors();
            RenderSize = true;
            // The same fixed TColor constant that the cells start with for both of their colors.
            BackgroundColorValue = ColorUnit.fromTColor((TColor)0x1FFFFFFF);
            WrapTitlesValue = false;
        }
        
        /// <summary>
        /// Frees the three cells and the border colors before base.Dispose; the flag stops a second
        /// call from freeing them again.
        /// </summary>
        public override void Dispose()
        {
            if (!Disposed_){
                TitleCellValue.Free();
                DataCellValue.Free();
                FilterCellValue.Free();
                BorderColorsValue.Free();
                base.Dispose();
                Disposed_ = true;
            }
        }

        [BrowsableAttribute(false)]
        public DynGridBorderColors BorderColors
        {
            get
            {
                return (BorderColorsValue);
            }

            [param: In]
            set
            {
                AssignBorderColors(value);
            }
        }

        [BrowsableAttribute(false)]
        public Color BGColor
        {
            get
            {
                return (BackgroundColorValue);
            }

            [param: In]
            set
            {
                SetBackgroundColor(value);
            }
        }

        [BrowsableAttribute(false)]
        public DefaultDynGridCell TitleCell
        {
            get
            {
                return (TitleCellValue);
            }

            [param: In]
            set
            {
                SetTitleCell(value);
            }
        }

        [BrowsableAttribute(false)]
        public DefaultDynGridCell FilterCell
        {
            get
            {
                return (FilterCellValue);
            }

            [param: In]
            set
            {
                SetFilterCell(value);
            }
        }

        [BrowsableAttribute(false)]
        public DefaultDynGridCell DataCell
        {
            get
            {
                return (DataCellValue);
            }

            [param: In]
            set
            {
                SetDataCell(value);
            }
        }

        [BrowsableAttribute(false)]
        public ClientSideDatasetBase Data
        {
            get
            {
                return (DatasetValue);
            }

            [param: In]
            set
            {
                SetData(value);
            }
        }

        /// <summary>
        /// Stored for the grid as a whole and kept separate from each cell's own BorderSize.
        /// </summary>
        [BrowsableAttribute(false)]
        public int BorderSize
        {
            get
            {
                return (BorderSizeValue);
            }

            set
            {
                BorderSizeValue = value;
            }
        }

        [BrowsableAttribute(false)]
        public bool WrapTitles
        {
            get
            {
                return (WrapTitlesValue);
            }

            set
            {
                WrapTitlesValue = value;
            }
        }
        
        /// <summary>
        /// Forces the DynGridUnit class constructor to run before this type is first used.
        /// </summary>
        static CustomDynGrid()
        {
            RuntimeHelpers.RunClassConstructor(typeof(DynGridUnit).TypeHandle);
        }
        
        public CustomDynGrid()
        {
        }
        
        /// <summary>
        /// Neither constructor adds anything of its own; the owned objects come from InitControl.
        /// </summary>
        public CustomDynGrid(TPlatformComponent AOwner) : base(AOwner)
        {
        }
        
        /// <summary>
        /// Runtime class record for CustomDynGrid: its parent is the CustomControl record
        /// Instance2, and its two CreateInstance overloads mirror the two constructors.
        /// </summary>
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(
            false)]public class CustomDynGridMetaClass : CustomControl.CustomControlClass
        {
            
            public static CustomDynGridMetaClass Instance45;
            
            public CustomDynGridMetaClass()
            {
                FInstanceTypeHandle = typeof(CustomDynGrid).TypeHandle;
                FClassParent = CustomControl.CustomControlClass.Instance2;
            }
            
            static CustomDynGridMetaClass()
            {
                // Creates the shared record before running the CustomDynGrid static constructor.
                Instance45 = new CustomDynGridMetaClass();
                RuntimeHelpers.RunClassConstructor(typeof(CustomDynGrid).TypeHandle);
            }
            
            public override object CreateInstance()
            {
                object result = default(object);
                result = new CustomDynGrid();
                return result;
            }
            
            public override object CreateInstance(TPlatformComponent AOwner)
            {
                object result = default(object);
                result = new CustomDynGrid(AOwner);
                return result;
            }
        }
    }
    
    /// <summary>
    /// Designer-visible grid in which each property forwards to the base member and differs only in
    /// being marked Browsable(true), so a value set through either type lands in the same field.
    /// </summary>
    [ToolPalette("Intraweb ClientSide Controls")][ToolboxItem(true)]
      [ToolboxBitmap(typeof(DynGrid), "DynGrid.bmp")]
      [TUnitName("Torrerix.Intraweb.DynGridUnit")]public class DynGrid : CustomDynGrid
    {   
        [BrowsableAttribute(true)]
        public DynGridBorderColors BorderColors
        {
            get
            {
                return (base.BorderColors);
            }

            [param: In]
            set
            {
                base.BorderColors = value;
            }
        }

        [BrowsableAttribute(true)]
        public Color BGColor
        {
            get
            {
                return (base.BGColor);
            }

            [param: In]
            set
            {
                base.BGColor = value;
            }
        }

        [BrowsableAttribute(true)]
        public DefaultDynGridCell TitleCell
        {
            get
            {
                return (base.TitleCell);
            }

            [param: In]
            set
            {
                base.TitleCell = value;
            }
        }

        [BrowsableAttribute(true)]
        public DefaultDynGridCell FilterCell
        {
            get
            {
                return (base.FilterCell);
            }

            [param: In]
            set
            {
                base.FilterCell = value;
            }
        }

        [BrowsableAttribute(true)]
        public DefaultDynGridCell DataCell
        {
            get
            {
                return (base.DataCell);
            }

            [param: In]
            set
            {
                base.DataCell = value;
            }
        }

        [BrowsableAttribute(true)]
        public ClientSideDatasetBase Data
        {
            get
            {
                return (base.Data);
            }

            [param: In]
            set
            {
                base.Data = value;
            }
        }

        [BrowsableAttribute(true)]
        public int BorderSize
        {
            get
            {
                return (base.BorderSize);
            }

            set
            {
                base.BorderSize = value;
            }
        }

        /// <summary>
        /// FriendlyName, Height, Left, Width and Top are inherited members republished the same
        /// way.
        /// </summary>
        [BrowsableAttribute(true)]
        public string FriendlyName
        {
            get
            {
                return (base.FriendlyName);
            }

            set
            {
                base.FriendlyName = value;
            }
        }

        [BrowsableAttribute(true)]
        public int Height
        {
            get
            {
                return (base.Height);
            }

            set
            {
                base.Height = value;
            }
        }

        [BrowsableAttribute(true)]
        public int Left
        {
            get
            {
                return (base.Left);
            }

            set
            {
                base.Left = value;
            }
        }

        [BrowsableAttribute(true)]
        public int Width
        {
            get
            {
                return (base.Width);
            }

            set
            {
                base.Width = value;
            }
        }

        [BrowsableAttribute(true)]
        public int Top
        {
            get
            {
                return (base.Top);
            }

            set
            {
                base.Top = value;
            }
        }

        /// <summary>
        /// Visible is the only property here declared override; the others hide the base members,
        /// so through a CustomDynGrid reference only Visible resolves to this class.
        /// </summary>
        [BrowsableAttribute(true)]
        public override bool Visible
        {
            get
            {
                return (base.Visible);
            }

            set
            {
                base.Visible = value;
            }
        }

        [BrowsableAttribute(true)]
        public bool WrapTitles
        {
            get
            {
                return (base.WrapTitles);
            }

            set
            {
                base.WrapTitles = value;
            }
        }
        
        /// <summary>
        /// Forces the DynGridUnit class constructor to run before this type is first used.
        /// </summary>
        static DynGrid()
        {
            RuntimeHelpers.RunClassConstructor(typeof(DynGridUnit).TypeHandle);
        }
        
        public DynGrid()
        {
        }
        
        public DynGrid(TPlatformComponent AOwner) : base(AOwner)
        {
        }
        
        /// <summary>
        /// Its FClassParent points at CustomDynGridMetaClass.Instance45, which makes the parent
        /// chain DynGrid, then CustomDynGrid, then CustomControl.
        /// </summary>
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(
            false)]public class DynGridMetaClass : CustomDynGrid.CustomDynGridMetaClass
        {
            
            public static DynGridMetaClass Instance69;
            
            public DynGridMetaClass()
            {
                FInstanceTypeHandle = typeof(DynGrid).TypeHandle;
                FClassParent = CustomDynGrid.CustomDynGridMetaClass.Instance45;
            }
            
            static DynGridMetaClass()
            {
                Instance69 = new DynGridMetaClass();
                RuntimeHelpers.RunClassConstructor(typeof(DynGrid).TypeHandle);
            }
            
            /// <summary>
            /// Both overrides create a DynGrid, so code holding this record as a
            /// CustomDynGridMetaClass still gets the derived type.
            /// </summary>
            public override object CreateInstance()
            {
                object result = default(object);
                result = new DynGrid();
                return result;
            }
            
            public override object CreateInstance(TPlatformComponent AOwner)
            {
                object result = default(object);
                result = new DynGrid(AOwner);
                return result;
            }
        }
    }
}
