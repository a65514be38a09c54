/*
 * Models a table grid for WAP output. Each GridCellWAP holds its text, size, vertical alignment,
 * visibility and an optional child control, and renders itself as one cell tag. CustomGridWAP
 * keeps the grid-wide settings and the single render-cell handler, and leaves cell layout
 * (RenderCells) and cell ownership (IsValidCell) to subclasses. In RenderSelf, a cell stores the
 * calling grid in FGrid and fires the grid's DoRenderCell so a handler can change the cell. It
 * then renders any child control and builds the tag, clearing FGrid in a finally block.
 * GridCellsWAP is a typed owned collection of cells, and each nested factory records its type
 * handle and parent factory and constructs instances.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Torrerix.Intraweb.Units;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using SysUtils = Elrevia.Vcl.Units.SysUtils;
using DelphiSystem = Elrevia.Delphi.Units.System;

using Graphics = System.Drawing.Graphics;

namespace Torrerix.Intraweb
{
	[TUnitName("Torrerix.Intraweb.GridsWAP")]
	public class GridCellWAP : TCollectionItem
	{
		/// <summary>
		/// Runs the unit class's static constructor first, so unit-level initialisation is done
		/// before any cell is used.
		/// </summary>
		static GridCellWAP()
        {
        	RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.GridsWAP).TypeHandle);
        }
  
		/// <summary>
		/// Child control rendered inside the cell. When it is set, the cell's text is not written.
		/// </summary>
		protected internal CustomControlWAP FControl;
		protected internal bool FHeader;
		/// <summary>
		/// Validated size string: empty, a non-negative integer, or a positive integer followed by
		/// '%'.
		/// </summary>
		protected internal string FHeight;
		protected internal string FText;
		protected internal GridVAlign FVAlign;
		protected internal bool FVisible;
		protected internal string FWidth;
		protected internal bool FWrap;
		/// <summary>
		/// Non-null only while RenderSelf runs. SetControl compares against it to stop a grid being
		/// placed inside the cell it is rendering.
		/// </summary>
		protected internal CustomGridWAP FGrid;
		
		/// <summary>
		/// Builds GridCellWAP items for a collection. The shared Instance names the cell type and
		/// links to the base item factory as its parent.
		/// </summary>
		[CLSCompliant(false)]
		[ComVisible(false)]
		public class GridCellWAPFactory : TCollectionItem.ItemClassRef
		{
			public static GridCellWAPFactory Instance = new GridCellWAPFactory();
			
			static GridCellWAPFactory()
			{
				RuntimeHelpers.RunClassConstructor(typeof(GridCellWAP).TypeHandle);
			}// GridCellWAPFactory static ..
			
			public GridCellWAPFactory()
			{
				this.FInstanceTypeHandle = typeof(GridCellWAP).TypeHandle;
				this.FClassParent = TCollectionItem.ItemClassRef.SharedInstance;
			}// GridCellWAPFactory.GridCellWAPFactory ..
			
			public override object CreateInstance(TCollection ACollection)
			{
				return new GridCellWAP(ACollection);
			}// GridCellWAPFactory.CreateInstance ..
			
		}// GridCellWAPFactory ..
		
		/// <summary>
		/// Copies through the property setters, so Height and Width are validated again and Control
		/// goes through SetControl's checks. FGrid is not copied, and any other target type goes to
		/// the base.
		/// </summary>
		protected internal override void AssignTo(MarshalByRefObject ADest)
		{
			if (ADest is GridCellWAP)
			{
				GridCellWAP LDest = (GridCellWAP) ADest;
				LDest.Header = this.Header;
				LDest.Height = this.Height;
				LDest.Text = this.Text;
				LDest.VAlign = this.VAlign;
				LDest.Width = this.Width;
				LDest.Visible = this.Visible;
				LDest.Wrap = this.Wrap;
				LDest.Control = this.Control;
			}// if ..
			else
			{
				base.AssignTo(ADest);
			}// else ..
		}// AssignTo ..
		
        /// <summary>
        /// Setting goes through SetControl, which may hide and detach the control or throw.
        /// </summary>
        [Browsable(true)]
        public CustomControlWAP Control
        {
        	get
        	{
				return this.FControl;
			}
			[param: In] set
			{
				SetControl(value);
			}
		}
		
        [Browsable(true)]
        public bool Header
        {
        	get
        	{
				return this.FHeader;
			}
			set
			{
				this.FHeader = value;
			}
		}// get_Header ..
        
        /// <summary>
        /// The setter validates through SetHeight and throws on a bad value.
        /// </summary>
        [Browsable(true)]
        public string Height
        {
        	get
        	{
				return this.FHeight;
			}
			[param: In] set
			{
				SetHeight(value);
			}
		}// get_Height ..
        
        [Browsable(true)]
        public string Text
        {
        	get
        	{
				return this.FText;
			}
			set
			{
				this.FText = value;
			}
		}// get_Text ..
        
        [Browsable(true)]
        public GridVAlign VAlign
        {
        	get
        	{
				return this.FVAlign;
			}
			set
			{
				this.FVAlign = value;
			}
		}// get_VAlign ..
        
        [Browsable(true)]
        public bool Visible
        {
        	get
        	{
				return this.FVisible;
			}
			set
			{
				this.FVisible = value;
			}
		}// get_Visible ..
        
        /// <summary>
        /// The setter validates through SetWidth and throws on a bad value.
        /// </summary>
        [Browsable(true)]
        public string Width
        {
        	get
        	{
				return this.FWidth;
			}
			[param: In] set
			{
				SetWidth(value);
			}
		}// get_Width ..
        
        [Browsable(true)]
        public bool Wrap
        {
        	get
        	{
				return this.FWrap;
			}
			set
			{
				this.FWrap = value;
			}
		}// get_Wrap ..
		
		/// <summary>
		/// Null clears the control without checks. At runtime (not at design time) the control is
		/// hidden and unparented, so it shows up only through the cell's rendering. This happens
		/// before the grid checks, so a rejected control is still left hidden and unparented.
		/// </summary>
		protected internal void SetControl([In] CustomControlWAP AValue)
		{
			if (AValue != null)
			{
				if (!TComponentHelper.get_ComponentState(AValue).HasFlag(TComponentState.csDesigning))
				{
					AValue.Visible = false;
					AValue.Parent = null;
				}// if ..
				if (AValue is CustomGridWAP)
				{
					// Only true during RenderSelf, for example when an OnRenderCell handler
					// assigns the rendering grid to its own cell.
					if (object.Equals(this.FGrid, AValue))
					{
						throw new Exception(ResourceStrings.RSCanSetControlToSelf);
					}// if ..
					CustomGridWAP LGrid = (CustomGridWAP) AValue;
					// Rejects a grid that reports this cell as one of its own.
					if (LGrid.IsValidCell(this))
					{
						throw new Exception(ResourceStrings.RSCanSetControlToSelf);
					}// if ..
				}// if ..
			}// if ..
			this.FControl = AValue;
		}// SetControl ..
		
		/// <summary>
		/// Blank input, including whitespace only, stores "". A valid value is stored untrimmed, so
		/// " 50% " is kept as given.
		/// </summary>
		protected internal void SetHeight([In] string AValue)
		{
			string s = SysUtils.Trim(AValue);
			if (!string.IsNullOrEmpty(s))
			{
				if (s[s.Length - 1] == '%')
				{
					// The 1-based Copy drops the trailing '%': "50%" gives 50 and is accepted.
					// "0%" gives 0 and falls through to the integer test below.
					int i = SysUtils.StrToIntDef(DelphiSystem.Copy(s, 1, s.Length - 1), 0);
					if (i > 0)
					{
						this.FHeight = AValue;
						return;
					}// if ..
				}// if ..
				// The -1 default makes non-numeric text fail. "120" passes, while "-5", "abc" and
				// "0%" all reach RaiseInvalidHeight.
				if (SysUtils.StrToIntDef(s, -1) >= 0)
				{
					this.FHeight = AValue;
					return;
				}// if ..
			}// if ..
			else
			{
				this.FHeight = s;
				return;
			}// else ..
			RaiseInvalidHeight(s);
		}// SetHeight ..
		
		/// <summary>
		/// Follows the same rules as SetHeight: blank stores "", a positive percentage or a
		/// non-negative integer is stored untrimmed, and anything else throws.
		/// </summary>
		protected internal void SetWidth([In] string AValue)
		{
			string s = SysUtils.Trim(AValue);
			if (!string.IsNullOrEmpty(s))
			{
				if (s[s.Length - 1] == '%')
				{
					int i = SysUtils.StrToIntDef(DelphiSystem.Copy(s, 1, s.Length - 1), 0);
					if (i > 0)
					{
						this.FWidth = AValue;
						return;
					}// if ..
				}// if ..
				if (SysUtils.StrToIntDef(s, -1) >= 0)
				{
					this.FWidth = AValue;
					return;
				}// if ..
			}// if ..
			else
			{
				this.FWidth = s;
				return;
			}// else ..
			RaiseInvalidWidth(s);
		}// SetWidth ..
		
		/// <summary>
		/// The message shows the trimmed value, not the raw input.
		/// </summary>
		private static void RaiseInvalidHeight([In] string ASize)
		{
			throw new Exception(SysUtils.Format(ResourceStrings.RSInvalidHeight, new object[] { ASize }));
		}// RaiseInvalidHeight ..
		
		private static void RaiseInvalidWidth([In] string ASize)
		{
			throw new Exception(SysUtils.Format(ResourceStrings.RSInvalidWidth, new object[] { ASize }));
		}// RaiseInvalidWidth ..
		
		/// <summary>
		/// New cells are visible, with empty size strings and no control. Header and Wrap start
		/// false and VAlign starts at its default.
		/// </summary>
		public GridCellWAP(TCollection ACollection) : base(ACollection)
		{
			this.FVisible = true;
			this.FHeight = string.Intern("");
			this.FWidth = string.Intern("");
			this.FControl = null;
		}// GridCellWAP.GridCellWAP ..
		
		/// <summary>
		/// The Disposed_ flag makes repeated calls run the base dispose only once.
		/// </summary>
		public override void Dispose()
		{
			if (!this.Disposed_)
			{
				base.Dispose();
				this.Disposed_ = true;
			}// if ..
		}// Dispose ..
		
		/// <summary>
		/// Returns a new tag that the caller takes over. An invisible cell yields a placeholder
		/// holding one space, and it skips the handler, the control and every attribute.
		/// </summary>
		public WAPTag RenderSelf(CustomGridWAP AGrid, [In] int ARow, [In] int AColumn, BaseWAPComponentContext AContext, [DefaultParameterValue("")]string AText)
		{
			WAPTag result;
			if (!this.Visible)
			{
				WAPTag LInvisibleCell;
				LInvisibleCell = new WAPTag(new AnsiString { Data = new byte[]{84, 68} }, null, default(BindingMode));
				try
				{
					LInvisibleCell.Contents.AddText(string.Intern(" "), false);
				}// try ..
				catch (Exception ex)
				{
					// Unwraps non-CLS exceptions and records the error as LastException, then
					// frees the partly built tag before rethrowing, so no half-built tag escapes.
					object e = ex is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException) ex).WrappedException : ex;
					DelphiSystem.LastException = e;
					{
						object LObject = LInvisibleCell;
						SysUtils.FreeAndNil(ref LObject);
						LInvisibleCell = LObject as WAPTag;
					}
					throw;
				}// catch ..
				result = LInvisibleCell;
			}// if ..
			else
			{
				// Set for the whole render so that SetControl, called from a handler, can detect
				// self-nesting. The finally block clears it.
				this.FGrid = AGrid;
				try
				{
					// The handler runs before any property is read, so changes it makes to Text,
					// Control, VAlign or sizes take effect in this render.
					AGrid.DoRenderCell(this, ARow, AColumn);
					WAPTag LControlTag = null;
					if (this.Control != null)
					{
						CustomControlWAP LControl = this.Control;
						if (LControl != null)
						{
							// The child gets its own context that shares the container and page
							// contexts. That context is registered with the container even when
							// RenderWAP returns null.
							BaseWAPComponentContext LContext = new BaseWAPComponentContext(this.Control, AContext.ContainerContext, AContext.PageContext);
							LControlTag = LControl.RenderWAP(LContext);
							if (LControlTag != null)
							{
								LControlTag.AddParmsList(this.Control.get_ExtraTagParams());
								BaseWAPInterfaces.BaseWAPComponentInterface(LControl).DoWAPTag(LControlTag);
							}// if ..
							AContext.ContainerContext.AddComponent(LContext, null);
						}// if ..
					}// if ..
					// Only the four listed alignments produce an attribute. Any other VAlign value
					// adds nothing.
					string LValign = "";
					GridVAlign LVAlign = this.VAlign;
					if (LVAlign == GridVAlign.vaMiddle)
					{
						LValign = " valign=\"middle\"";
					}// if ..
					else if (LVAlign == GridVAlign.vaTop)
					{
						LValign = " valign=\"top\"";
					}// if .. else if ..
					else if (LVAlign == GridVAlign.vaBottom)
					{
						LValign = " valign=\"bottom\"";
					}// if .. else if ..
					else if (LVAlign == GridVAlign.vaBaseline)
					{
						LValign = " valign=\"baseline\"";
					}// if .. else if ..
					// An explicit AText overrides Text.
					if (string.IsNullOrEmpty(AText))
					{
						AText = this.Text;
					}// if ..
					// Blank text becomes a single space. The trimmed check below then sees it as
					// empty, so a blank cell with no control gets no contents at all.
					AText = SWSystem.iif(DelphiSystem.CompareStrings(SysUtils.Trim(AText), "") == 0, string.Intern(" "), AText);
					WAPTag LTag;
					// Header cells use "th" and all others use "td".
					LTag = new WAPTag(new AnsiString { Data = DelphiSystem.StringToAnsiBytes(SWSystem.iif(this.Header, "th", "td")) }, null, default(BindingMode));
					try
					{
						WAPOutputTagType LOutputTagType = AContext.WebApplication.WAPClient.OutputTagType;
						// The valign attribute is emitted only for XHTML output.
						if (LOutputTagType == WAPOutputTagType.otXHTML)
						{
							LTag.Add(LValign);
						}// if ..
						// Width and height attributes are added only when the strings are
						// non-empty.
						LTag.Add(SWSystem.iif(DelphiSystem.CompareStrings(this.Width, "") != 0, " width=\"" + this.Width + "\"", ""));
						LTag.Add(SWSystem.iif(DelphiSystem.CompareStrings(this.Height, "") != 0, " height=\"" + this.Height + "\"", ""));
						if (DelphiSystem.CompareStrings(SysUtils.Trim(AText), "") != 0)
						{
							// Text is written only when there is no child control. Otherwise the
							// control's tag alone fills the cell.
							if (!(Control != null))
							{
								if (AContext.WebApplication.WAPClient.OutputTagType == WAPOutputTagType.otWML)
								{
									// WML output passes the text through TextToWML before adding
									// it.
									AText = BaseWAPControl.TextToWML(BaseWAPControl.WAPControlClassInfo.Descriptor, AText, true, false);
								}// if ..
								LTag.Contents.AddText(AText, false);
							}// if ..
						}// if ..
						if (LControlTag != null)
						{
							LTag.Contents.AddTagAsObject(LControlTag, false);
						}// if ..
						result = LTag;
					}// try ..
					catch (Exception ex)
					{
						object e = ex is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException) ex).WrappedException : ex;
						DelphiSystem.LastException = e;
						{
							object LObject = LTag;
							SysUtils.FreeAndNil(ref LObject);
							LTag = LObject as WAPTag;
						}
						throw;
					}// catch ..
				}// try ..
				finally
				{
					// Cleared even when rendering throws, so later SetControl calls do not see a
					// stale grid.
					this.FGrid = null;
				}// finally ..
			}// if .. else ..
			return result;
		}// RenderSelf ..
		
	}// GridCellWAP ..
	
	/// <summary>
	/// Abstract grid base that holds table-wide settings such as caption, padding, spacing, lines
	/// and sizing. Subclasses lay out the cells and recognise their own cells.
	/// </summary>
	[TUnitName("Torrerix.Intraweb.GridsWAP")]
	public abstract class CustomGridWAP : CustomControlWAP
	{
		
		/// <summary>
		/// Records CustomGridWAP's type handle and links to the control factory as its parent.
		/// </summary>
		[CLSCompliant(false)]
		[ComVisible(false)]
		public class CustomGridWAPFactory : CustomControlWAP.CustomControlWAPFactory
		{
			public static CustomGridWAPFactory Instance52 = new CustomGridWAPFactory();
			
			static CustomGridWAPFactory()
			{
				RuntimeHelpers.RunClassConstructor(typeof(CustomGridWAP).TypeHandle);
			}// CustomGridWAPFactory static ..
			
			public CustomGridWAPFactory()
			{
				this.FInstanceTypeHandle = typeof(CustomGridWAP).TypeHandle;
				this.FClassParent = CustomControlWAP.CustomControlWAPFactory.Instance26;
			}// CustomGridWAPFactory.CustomGridWAPFactory ..
			
			public override object CreateInstance()
			{
				return Activator.CreateInstance(typeof(CustomGridWAP), true);
			}// CustomGridWAPFactory.CreateInstance ..
			
			public override object CreateInstance(TPlatformComponent AOwner)
			{
				return Activator.CreateInstance(typeof(CustomGridWAP), new object[] { AOwner });
			}// CustomGridWAPFactory.CreateInstance ..
			
		}// CustomGridWAPFactory ..
		
		static CustomGridWAP()
        {
        	RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.GridsWAP).TypeHandle);
        }
  
		protected internal string FCaption;
		protected internal GridCellWAP[][] FCells;
		protected internal int FCellPadding;
		protected internal int FCellSpacing;
		protected internal int FFrameBuffer;
		protected internal GridLines FLines;
		protected internal TIWOnRenderCellWAP FOnRenderCell;
		protected internal bool FUseSize;
		protected internal int FColumnCount;
		protected internal int FRowCount;
		
		/// <summary>
		/// Called by each visible cell's RenderSelf with its row and column. Does nothing when no
		/// handler is set.
		/// </summary>
		protected internal void DoRenderCell(GridCellWAP ACell, [In] int ARow, [In] int AColumn)
		{
			if (this.get_OnRenderCell() != null)
			{
				this.get_OnRenderCell()(ACell, ARow, AColumn);
			}// if ..
		}// DoRenderCell ..
		
		/// <summary>
		/// Subclasses add the rendered cells into AGridTag.
		/// </summary>
		protected internal abstract void RenderCells(BaseWAPComponentContext AContext, WAPTag AGridTag);
		
		/// <summary>
		/// SetControl uses this to refuse placing this grid inside one of its own cells.
		/// </summary>
		protected internal abstract bool IsValidCell(GridCellWAP ACell);
		
		[DefaultValue("")]
        [Browsable(true)]
        public string Caption
        {
        	get
        	{
				return this.FCaption;
			}
			set
			{
				this.FCaption = value;
			}
		}// get_Caption ..
        
        [Browsable(true)]
        public int CellPadding
        {
        	get
        	{
				return this.FCellPadding;
			}
			set
			{
				this.FCellPadding = value;
			}
		}// get_CellPadding ..
        
        [Browsable(true)]
        public int CellSpacing
        {
        	get
        	{
				return this.FCellSpacing;
			}
			set
			{
				this.FCellSpacing = value;
			}
		}// get_CellSpacing ..
        
        [Browsable(true)]
        public int FrameBuffer
        {
        	get
        	{
				return this.FFrameBuffer;
			}
			set
			{
				this.FFrameBuffer = value;
			}
		}// get_FrameBuffer ..
        
        [Browsable(true)]
        public GridLines Lines
        {
        	get
        	{
				return this.FLines;
			}
			set
			{
				this.FLines = value;
			}
		}// get_Lines ..
        
		/// <summary>
		/// Holds a single handler: add replaces any existing one instead of combining. Remove
		/// clears it only when the same delegate reference is passed.
		/// </summary>
		public event TIWOnRenderCellWAP OnRenderCell
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.set_OnRenderCell(value);
			}// add_OnRenderCell ..
			
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if (object.ReferenceEquals(this.get_OnRenderCell(), value))
				{
					this.set_OnRenderCell(null);
				}// if ..
			}// remove_OnRenderCell ..
			
		}// OnRenderCell ..

        [Browsable(true)]
        public bool UseSize
        {
        	get
        	{
				return this.FUseSize;
			}
			set
			{
				this.FUseSize = value;
			}
		}// get_UseSize ..

		/// <summary>
		/// Synchronized so reads and writes of the handler lock the same instance.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TIWOnRenderCellWAP get_OnRenderCell()
		{
			return this.FOnRenderCell;
		}// get_OnRenderCell ..
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnRenderCell(TIWOnRenderCellWAP Value)
		{
			this.FOnRenderCell = Value;
		}// set_OnRenderCell ..
        
		/// <summary>
		/// Defaults are a frame buffer of 40, an empty caption and a size of 300 by 150.
		/// </summary>
		protected internal override void InitControl()
		{
			base.InitControl();
			this.FFrameBuffer = 40;
			this.FCaption = "";
			this.Width = 300;
			this.Height = 150;
		}// InitControl ..
		
		public CustomGridWAP() : base()
		{}
		
		public CustomGridWAP(TPlatformComponent AOwner) : base(AOwner)
		{}
		
	}// CustomGridWAP ..
	
	/// <summary>
	/// Owned collection of grid cells, created with the given item class.
	/// </summary>
	[TUnitName("Torrerix.Intraweb.GridsWAP")]
	public class GridCellsWAP : TOwnedCollection
	{
		static GridCellsWAP()
        {
        	RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.GridsWAP).TypeHandle);
        }
  
		[CLSCompliant(false)]
		[ComVisible(false)]
		public class GridCellsWAPFactory : TOwnedCollection.TOwnedCollectionClassFactory
		{
			public static GridCellsWAPFactory Instance = new GridCellsWAPFactory();
			
			static GridCellsWAPFactory()
			{
				RuntimeHelpers.RunClassConstructor(typeof(GridCellsWAP).TypeHandle);
			}// GridCellsWAPFactory static ..
			
			public GridCellsWAPFactory()
			{
				this.FInstanceTypeHandle = typeof(GridCellsWAP).TypeHandle;
				this.FClassParent = TOwnedCollection.TOwnedCollectionClassFactory.SharedFactory;
			}// GridCellsWAPFactory.GridCellsWAPFactory ..
			
			public override object CreateInstance(MarshalByRefObject AOwner, [TAliasType(typeof(TCollectionItem.ItemClassRef))] TCollectionItem.ItemClassRef ItemClass)
			{
				return new GridCellsWAP(AOwner, ItemClass);
			}// GridCellsWAPFactory.CreateInstance ..
			
		}// GridCellsWAPFactory ..
		
		/// <summary>
		/// The cast yields null if the item class builds something other than a GridCellWAP.
		/// </summary>
		public new GridCellWAP Add()
		{
			return base.Add() as GridCellWAP;
		}// Add ..
		
		public new MarshalByRefObject Owner()
		{
			return base.GetOwner();
		}// Owner ..
		
		public GridCellsWAP(MarshalByRefObject AOwner, [TAliasType(typeof(TCollectionItem.ItemClassRef))] TCollectionItem.ItemClassRef ItemClass) : base(AOwner, ItemClass)
		{}
		
	}// GridCellsWAP ..
	
}
