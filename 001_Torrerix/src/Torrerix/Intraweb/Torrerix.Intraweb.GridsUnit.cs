/*
 * GridCell is a collection item for one grid cell, holding text, font, colours, size, alignment
 * and an optional embedded control. Height and Width go through validating setters that throw for
 * values they do not accept. Control goes through SetControl, which moves the control's parent
 * between the owning grid and nothing. Those setters and Font call Invalidate, which sets
 * DoRefreshControl and passes the change up to ParentGrid or, when there is none, to the owning
 * GridCells collection. GridCellClassFactory builds cells either from a collection or from a full
 * set of property values.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using Torrerix.Intraweb.Units;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;


namespace Torrerix.Intraweb
{
[TUnitName("Torrerix.Intraweb.GridsUnit")]
[TypeConverter(typeof(GridCellConverter))]
public partial class GridCell : TCollectionItem
{
	/// <summary>
	/// Owning grid, set through Grid or SetGrid. SetControl reparents controls to it and Invalidate
	/// forwards to it. It is null until set, for example in cells built by the value constructor.
	/// </summary>
	internal CustomGrid ParentGrid;
	protected internal bool FDoRefreshControl;
	protected internal TAlignment FAlignment;
	protected internal Color FBGColor;
	protected internal bool FClickable;
	protected internal CustomControl FControl;
	protected internal bool FDesignMode;
	protected internal bool FDoSubmitValidation;
	protected internal WebFont FFont;
	protected internal bool FHeader;
	protected internal string FHeight;
	protected internal object FTag;
	protected internal string FText;
	protected internal GridVAlign FVAlign;
	protected internal bool FVisible;
	protected internal string FWidth;
	protected internal bool FWrap;
	protected internal string FHint;
	protected internal bool FRawText;
	
	protected internal void SetControl(CustomControl AValue)
	{
		// Replacing a control first detaches the old one by telling it its parent goes from
		// ParentGrid to null. Setting the same control again skips this.
		if (!Object.Equals(AValue, FControl) && FControl != null)
		{
			BaseInterfaces.BaseControlInterface(FControl).ParentChanging(ParentGrid, null);
		}
		
		if (AValue != null)
		{
			// Outside the designer, the new control is hidden and reparented from its current
			// Parent to ParentGrid.
			if (!AValue.IsDesignMode)
			{
				AValue.Visible = false;
				BaseInterfaces.BaseControlInterface(AValue).ParentChanging(AValue.Parent, ParentGrid);
			}
			// A grid may not be placed in its own cell, nor in a cell for which that grid's
			// IsValidCell returns true. Both cases throw the same message.
			if (AValue is CustomGrid)
			{
				if (Object.Equals(ParentGrid, AValue))
				{
					throw new Exception(ResourceStrings.RSCanSetControlToSelf);
				}
				
				CustomGrid localGrid = AValue as CustomGrid;
				if (localGrid.IsValidCell(this))
				{
					throw new Exception(ResourceStrings.RSCanSetControlToSelf);
				}
			}
		}
		
		// The field changes only after the checks pass, and then Invalidate passes the change up.
		FControl = AValue;
		Invalidate();
	}
	
	protected internal void SetGrid(CustomGrid AValue)
	{
		ParentGrid = AValue;
	}
	
	protected internal void SetFont(WebFont AValue)
	{
		// Copies into the owned font, so FFont stays the cell's own object, which Dispose frees.
		FFont.Assign(AValue);
		Invalidate();
	}
	
	protected internal void SetHeight(string AValue)
	{
		// Empty or whitespace-only input throws through RaiseInvalidHeight, so the Invalidate at
		// the end is not reached.
		StringHolder s;
		s.Text = SysUtils.Trim(AValue);
		if (string.IsNullOrEmpty(s.Text))
		{
			RaiseInvalidHeight(ref s);
		}
		else
		{
			bool valid = false;
			// Two forms are accepted. The first is text ending in '%' whose part returned by eat
			// parses to a positive integer. The second is text that parses to an integer of 0 or
			// more. For example, '120' is stored and '-5' throws. Text like '0%' that fails the
			// percent test does not parse whole, so it gets the default -1 and throws.
			if (s.Text[s.Text.Length - 1] == '%')
			{
				int percentage = SysUtils.StrToIntDef(Elrevia.Delphi.Units.System.eat(s.Text, 1, s.Text.Length - 1), 0);
				valid = percentage > 0;
			}
			
			if (!valid)
			{
				valid = SysUtils.StrToIntDef(s.Text, -1) >= 0;
			}
			
			if (valid)
			{
				// The untrimmed AValue is stored, even though validation used the trimmed text.
				FHeight = AValue;
			}
			else
			{
				RaiseInvalidHeight(ref s);
			}
		}
		Invalidate();
	}
	
	protected internal void SetWidth(string AValue)
	{
		TextState s;
		s.Value = SysUtils.Trim(AValue);
		if (string.IsNullOrEmpty(s.Value))
		{
			RaiseInvalidWidth(ref s);
		}
		else
		{
			bool valid = false;
			if (s.Value[s.Value.Length - 1] == '%')
			{
				int percentage = SysUtils.StrToIntDef(Elrevia.Delphi.Units.System.eat(s.Value, 1, s.Value.Length - 1), 0);
				valid = percentage > 0;
			}
			
			if (!valid)
			{
				// Width accepts the same forms as Height, plus any text whose last character is
				// '*', such as '2*'. Only that last character is checked.
				valid = s.Value[s.Value.Length - 1] == '*' || SysUtils.StrToIntDef(s.Value, -1) >= 0;
			}
			
			if (valid)
			{
				FWidth = AValue;
			}
			else
			{
				RaiseInvalidWidth(ref s);
			}
		}
		Invalidate();
	}
	
	protected internal override void AssignTo(MarshalByRefObject ADest)
	{
		// Copies layout and content. Hint, Tag, DoSubmitValidation, Clickable and RawText are not
		// copied. Height and Width pass through their validating setters, and Control through
		// SetControl, so both cells then refer to the same control object.
		if (ADest is GridCell)
		{
			GridCell localCell = ADest as GridCell;
			localCell.Alignment = Alignment;
			localCell.BGColor = BGColor;
			localCell.Font.Assign(Font);
			localCell.Header = Header;
			localCell.Height = Height;
			localCell.Text = Text;
			localCell.VAlign = VAlign;
			localCell.Width = Width;
			localCell.Wrap = Wrap;
			localCell.Visible = Visible;
			localCell.Control = Control;
		}
		else
		{
			base.AssignTo(ADest);
		}
	}
	
	protected internal bool DesignMode
	{
		get
		{
			return FDesignMode;
		}
	}
	
	/// <summary>
	/// Formats the trimmed text into the resource message and throws, so neither raise helper ever
	/// returns.
	/// </summary>
	private static void RaiseInvalidHeight(ref StringHolder s)
	{
		throw new Exception(SysUtils.Format(ResourceStrings.RSInvalidHeight, new object[]{s.Text}));
	}
	private static void RaiseInvalidWidth(ref TextState s)
	{
		throw new Exception(SysUtils.Format(ResourceStrings.RSInvalidWidth, new object[]{s.Value}));
	}
/// <summary>
/// Class reference for GridCell, chained to the shared TCollectionItem class info. CreateItem
/// passes its arguments to the value constructor in the same order.
/// </summary>
[System.Runtime.InteropServices.ComVisible(false)]
[CLSCompliant(false)]
public class GridCellClassFactory: Elrevia.Vcl.TCollectionItem.ItemClassRef
{
    public static GridCell.GridCellClassFactory Instance = new GridCell.GridCellClassFactory();
    public GridCellClassFactory()
    {
        FInstanceTypeHandle = typeof(GridCell).TypeHandle;
        FClassParent = Elrevia.Vcl.TCollectionItem.ItemClassRef.SharedInstance;
    }

    static GridCellClassFactory()
    {
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(GridCell).TypeHandle);
    }

    public override object CreateInstance(Elrevia.Vcl.TCollection ACollection)
    {
        return new GridCell(ACollection);
    }
    public virtual object CreateItem(Elrevia.Vcl.TAlignment AAlignment, System.Drawing.Color ABGColor, Torrerix.Intraweb.CustomControl AControl, bool ADoSubmitValidation, Torrerix.Intraweb.WebFont AWebFont, bool AHeader, string AHeight, string AHint, object ATag, string AText, Torrerix.Intraweb.GridVAlign AVAlign, bool AVisible, string AWidth, bool AWrap)
    {
        return new GridCell(AAlignment, ABGColor, AControl, ADoSubmitValidation, AWebFont, AHeader, AHeight, AHint, ATag, AText, AVAlign, AVisible, AWidth, AWrap);
    }
}
static GridCell()
{
	// Forces GridsUnit's static constructor to run before the cell type is used.
	RuntimeHelpers.RunClassConstructor(typeof(GridsUnit).TypeHandle);
}

	public GridCell(TCollection ACollection) : base(ACollection)
	{
		// Defaults: the background colour comes from a fixed TColor value and height and width
		// from fixed strings. Submit validation, Visible and RawText start on, and there is no
		// control.
		FBGColor = ColorUnit.fromTColor((TColor)0x1FFFFFFF);
		FDoSubmitValidation = true;
		FFont = new WebFont();
		FFont.Assign(Font);
		FHeight = string.Intern(StringDecryptor.DecryptString("", 1877829933));
		FVisible = true;
		FWidth = string.Intern(StringDecryptor.DecryptString("", 1092963550));
		FControl = null;
		FRawText = true;
	}
	/// <summary>
	/// Chains to the collection constructor with null, so the cell starts with no collection and no
	/// grid. The setters run in this order, so an invalid AHeight throws before Hint and the values
	/// after it are set, and AControl passes through SetControl.
	/// </summary>
	public GridCell(TAlignment AAlignment, Color ABGColor, CustomControl AControl, bool ADoSubmitValidation, WebFont AWebFont, bool AHeader, string AHeight, string AHint, object ATag, string AText, GridVAlign AVAlign, bool AVisible, string AWidth, bool AWrap) : this(null)
	{
		Alignment = AAlignment;
		BGColor = ABGColor;
		Control = AControl;
		DoSubmitValidation = ADoSubmitValidation;
		WebFont = AWebFont;
		Header = AHeader;
		Height = AHeight;
		Hint = AHint;
		Tag = ATag;
		Text = AText;
		VAlign = AVAlign;
		Visible = AVisible;
		Width = AWidth;
		Wrap = AWrap;
	}

	
	public override void Dispose()
	{
		// Disposed_ makes repeated calls do nothing. Setting Control to null runs SetControl,
		// which tells the current control its parent goes to null before the base dispose.
		if (!Disposed_)
		{
			object LocalWebFonta = FFont;
			SysUtils.FreeAndNil(ref LocalWebFonta);
			FFont = LocalWebFonta as WebFont;
			Control = null;
			base.Dispose();
			Disposed_ = true;
		}
	}
	
	/// <summary>
	/// Sets the cell's own flag and forwards to ParentGrid. Without a grid, it forwards to the
	/// collection only when that collection is a GridCells.
	/// </summary>
	public void Invalidate()
	{
		DoRefreshControl = true;
		if (ParentGrid != null)
		{
			ParentGrid.Invalidate();
		}
		else
		{
			if (Collection != null && Collection is GridCells)
			{
				(Collection as GridCells).Invalidate();
			}
		}
	}

	[Browsable(false)]
	public CustomGrid Grid
	{
		get
		{
			return ParentGrid;
		}
		set
		{
			SetGrid(value);
		}
	}

	[Browsable(false)]
	public bool DoRefreshControl
	{
		get
		{
			return FDoRefreshControl;
		}
		set
		{
			FDoRefreshControl = value;
		}
	}

	[Browsable(false)]
	public bool Clickable
	{
		get
		{
			return FClickable;
		}
		set
		{
			FClickable = value;
		}
	}

	/// <summary>
	/// Font and WebFont both expose the same FFont, and both setters copy through SetFont.
	/// </summary>
	[Browsable(false)]
	public WebFont Font
	{
		get
		{
			return FFont;
		}
		set
		{
			SetFont(value);
		}
	}

	/// <summary>
	/// Unlike Font, Control, Height and Width, plain setters such as this one do not call
	/// Invalidate.
	/// </summary>
	[Browsable(true)]
	public TAlignment Alignment
	{
		get
		{
			return FAlignment;
		}
		set
		{
			FAlignment = value;
		}
	}

	[Browsable(true)]
	public Color BGColor
	{
		get
		{
			return FBGColor;
		}
		set
		{
			FBGColor = value;
		}
	}

	[Browsable(true)]
	public CustomControl Control
	{
		get
		{
			return FControl;
		}
		set
		{
			SetControl(value);
		}
	}

	[Browsable(true)]
	public bool DoSubmitValidation
	{
		get
		{
			return FDoSubmitValidation;
		}
		set
		{
			FDoSubmitValidation = value;
		}
	}

	[Browsable(true)]
	public WebFont WebFont
	{
		get
		{
			return FFont;
		}
		set
		{
			SetFont(value);
		}
	}

	[Browsable(true)]
	public bool Header
	{
		get
		{
			return FHeader;
		}
		set
		{
			FHeader = value;
		}
	}

	[Browsable(true)]
	public string Height
	{
		get
		{
			return FHeight;
		}
		set
		{
			SetHeight(value);
		}
	}

	[Browsable(true)]
	public string Hint
	{
		get
		{
			return FHint;
		}
		set
		{
			FHint = value;
		}
	}

	[Browsable(true)]
	public object Tag
	{
		get
		{
			return FTag;
		}
		set
		{
			FTag = value;
		}
	}

	[Browsable(true)]
	public string Text
	{
		get
		{
			return FText;
		}
		set
		{
			FText = value;
		}
	}

	[Browsable(true)]
	public GridVAlign VAlign
	{
		get
		{
			return FVAlign;
		}
		set
		{
			FVAlign = value;
		}
	}

	[Browsable(true)]
	public bool Visible
	{
		get
		{
			return FVisible;
		}
		set
		{
			FVisible = value;
		}
	}

	[Browsable(true)]
	public string Width
	{
		get
		{
			return FWidth;
		}
		set
		{
			SetWidth(value);
		}
	}

	[Browsable(true)]
	public bool Wrap
	{
		get
		{
			return FWrap;
		}
		set
		{
			FWrap = value;
		}
	}

	/// <summary>
	/// Set to true by the collection constructor and not copied by AssignTo.
	/// </summary>
	[Browsable(true)]
	public bool RawText
	{
		get
		{
			return FRawText;
		}
		set
		{
			FRawText = value;
		}
	}

}
}
