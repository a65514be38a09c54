namespace Torrerix.Intraweb
{
	using Torrerix.Intraweb.Units;
	using Elrevia.Delphi;
	using Elrevia.Vcl;
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Runtime.InteropServices;

	/// <summary>
	/// <para>Implements a Combo based widget.</para>
	/// <para>You can set the items of the control in design-time too by using the <see cref="TDotNetStringList"/>.</para>
	/// </summary>
	/// <remarks>
	/// <para>In the "Value" of the CustomCombobox you have the selected item's text. If the <see cref="CustomComboBox.ItemsHaveValues"/> is true, then
	/// the <see cref="CustomComboBox.ItemIndex"/> is a more useful counterpart for this.
	/// </para>
	/// </remarks>
	[Elrevia.Delphi.TUnitName("Torrerix.Intraweb.CompListbox")]
	public partial class CustomComboBox : CustomListCombo, IIWInputControl, IIWSubmitControl
	{

		// Members
		protected internal string FSubmitParam = default(string);
		protected internal CustomComboBoxStyle FStyle = default(CustomComboBoxStyle);
		protected internal Color FButtonColor = default(Color);
		protected internal FileReference FButtonImage = null;
		// Methods
		protected internal override void InitControl()
		{
			base.InitControl();
			this.Height = 21;
			this.Width = 121;
		}

		protected internal virtual void SetValue([In] string AValue)
		{
			if (BaseInterfaces.RequiresUpdateNotification(this.Parent))
			{
				(BaseInterfaces.UpdateNotifiedInterface(this.Parent)).NotifyUpdate(this, AValue);
			}
			int I = 0;
			string LValue = AValue;
			// see if this is not an index
			if (ItemsHaveValues)
			{
				// search this on value field
				{
					int FORLIMIT = ((TStrings) (Items)).Count;
					for (I = 0; I < FORLIMIT; I++)
					{
						// check the separator
						int P = Elrevia.Delphi.Units.System.Pos(SWStrings.kValueItemSeparator, Items.get_Strings(I));
						// search on the value segment
						if ((AValue == Items.get_Strings(I).Substring(P)))
						{
							if (ItemIndex != I)
							{
								ItemIndex = I;
								// invalidate the control
								Invalidate();
							}
							// nothing to do, quit
							return ;
						}
					}
				}
				// if not found, assume -1
				ItemIndex = -1;
				Invalidate();
				return ;
			}
			// object does not use values, we assume it's an index
			I = Elrevia.Vcl.Units.SysUtils.StrToIntDef(SWStrings.Fetch(ref LValue, SWStrings.kValueItemSeparator, true, true), -1);
			// we got another ItemIndex?
			if (I != ItemIndex)
			{
				ItemIndex = I;
				Invalidate();
			}
		}

		void IIWInputControl.SetValue(string AValue)
		{
			SetValue(AValue);
		}

		protected internal override void Submit([In] string AValue)
		{
			// save the submitted value to be shown
			FSubmitParam = AValue;
			DoChange();
		}

		protected internal override bool RenderOnChangeIntoTag(string AUserAgent)
		{
			bool Result = default(bool);
			string M_AgentUpper = default(string);
			if (AUserAgent != null)
			{
				M_AgentUpper = AUserAgent.ToUpper();
			}
			else
			{
				M_AgentUpper = "";
			}
			if (Elrevia.Delphi.Units.System.Pos(StringDecryptor.DecryptString("", 442147471), M_AgentUpper) > 0)
			{
				Result = (Elrevia.Delphi.Units.System.Pos(StringDecryptor.DecryptString("", 965424295), M_AgentUpper) > 0)
					|| (Elrevia.Delphi.Units.System.Pos(StringDecryptor.DecryptString("", 408530620), M_AgentUpper) > 0);
			}
			else
			{
				Result = false;
			}
			return Result;
		}

		public string GetSubmitParam()
		{
			return FSubmitParam;
		}

		private static string GetPopupStyle([In] CustomComboBox c, [In] ref ContextHolder AHolder)
		{
			Browser LBrowser = AHolder.AContext.Browser;
			bool LIsNetscape = (LBrowser == Browser.brNetscape7) || (LBrowser == Browser.brNetscape6);
			string W = default(string);
			if (LIsNetscape)
			{
				W = Convert.ToString(c.Width - 22);
			}
			else
			{
				W = Convert.ToString(c.Width - 18);
			}
			string W2 = W;
			if (LIsNetscape)
			{
				W2 = Convert.ToString(c.Width - 18);
			}
			string H = default(string);
			switch (LBrowser)
			{
				case Browser.brOpera:
				{
					H = Convert.ToString(c.Height);
					break;
				}
				case Browser.brNetscape7:
				case Browser.brNetscape6:
				{
					H = Convert.ToString(c.Height - 4);
					break;
				}
				default:
				{
					H = Convert.ToString(c.Height + 1);
					break;
				}
			}
			string H2 = H;
			if (LIsNetscape)
			{
				H2 = Convert.ToString(c.Height + 1);
			}
			return StringDecryptor.DecryptString("", 753240903) + W
				+ StringDecryptor.DecryptString("", 1075538772) + H
				+ StringDecryptor.DecryptString("", 1097723467) + c.WebFont.FontToStringStyle(AHolder.AContext.Browser, null)
				+ StringDecryptor.DecryptString("", 786995145)
				+ StringDecryptor.DecryptString("", 1441529423) + ColorUnit.ColorToRGBString(c.BGColor)
				+ StringDecryptor.DecryptString("", 1371055282) + W2
				+ StringDecryptor.DecryptString("", 1355901157) + H2
				+ StringDecryptor.DecryptString("", 1413292836);
		}

		private static string GetEditStyle([In] CustomComboBox c)
		{
			string W = Convert.ToString(c.Width - 18);
			string S = Convert.ToString(c.WebFont.Size);
			return StringDecryptor.DecryptString("", 116336719) + ColorUnit.ColorToRGBString(c.BGColor)
				+ StringDecryptor.DecryptString("", 1016237295) + S
				+ StringDecryptor.DecryptString("", 1220500472) + W
				+ StringDecryptor.DecryptString("", 1584858974) + W
				+ StringDecryptor.DecryptString("", 168212883) + S
				+ StringDecryptor.DecryptString("", 121846978);
		}

		private static string GetSelectedText([In] CustomComboBox c)
		{
			if (c.ItemIndex < 0)
			{
				return c.NoSelectionText;
			}
			if (c.FItemsHaveValues)
			{
				return c.Items[c.ItemIndex];
			}
			return c.Items.get_Strings(c.ItemIndex);
		}

		private static string GetButtonStyle([In] CustomComboBox c)
		{
			string W = Convert.ToString(c.Width - 18);
			string H = Convert.ToString(c.Height);
			return StringDecryptor.DecryptString("", 5016419) + W
				+ StringDecryptor.DecryptString("", 1532091395) + H
				+ StringDecryptor.DecryptString("", 1663160287) + H
				+ StringDecryptor.DecryptString("", 1193477745)
				+ StringDecryptor.DecryptString("", 866827066) + ColorUnit.ColorToRGBString(c.FButtonColor);
		}

		private static string GetFixedMarkup()
		{
			return StringDecryptor.DecryptString("", 2069643868);
		}

		private static string GetButtonImageURL([In] ref ContextHolder AHolder, [In] CustomComboBox c)
		{
			string Result = c.FButtonImage.Location(Global.GServerController.FilesURL);
			if (string.IsNullOrEmpty(Result))
			{
				Result = AHolder.AContext.WebApplication.InternalURLBase + StringDecryptor.DecryptString("", 61831412);
			}
			return Result;
		}

		private static string GetListStyle([In] ref ContextHolder AHolder, [In] CustomComboBox c)
		{
			Color b = c.BGColor;
			if (b == Color.Empty)
			{
				b = Color.White;
			}
			Browser LBrowser = AHolder.AContext.Browser;
			string W = default(string);
			if ((LBrowser == Browser.brNetscape7) || (LBrowser == Browser.brNetscape6))
			{
				W = Convert.ToString(c.Width - 8);
			}
			else
			{
				W = Convert.ToString(c.Width);
			}
			string H = Convert.ToString(c.Height);
			int k = Math.Min(95, (((TStrings) (c.Items)).Count + 2) * 14);
			string LListHeight = Convert.ToString(k);
			string LClipRight = Convert.ToString(c.Width + 1);
			return StringDecryptor.DecryptString("", 1640485425) + H
				+ StringDecryptor.DecryptString("", 1413059392) + W
				+ StringDecryptor.DecryptString("", 960097393) + LListHeight
				+ "px; clip:rect(0px," + LClipRight
				+ StringDecryptor.DecryptString("", 104170316)
				+ StringDecryptor.DecryptString("", 616316226) + ColorUnit.ColorToRGBString(b)
				+ StringDecryptor.DecryptString("", 1556055516) + c.WebFont.FontToStringStyle(AHolder.AContext.Browser, null);
		}

		private static string GetEmptyMessage()
		{
			return "";
		}

		[ComVisible(false)]
		[global::System.CLSCompliant(false)]
		public class ComboBoxClassInfo : CustomListCombo.CustomListComboFactory
		{
			public static ComboBoxClassInfo Instance36 = new ComboBoxClassInfo();

			static ComboBoxClassInfo()
			{
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CustomComboBox).TypeHandle);
			}

			public ComboBoxClassInfo()
			{
				this.FInstanceTypeHandle = typeof(CustomComboBox).TypeHandle;
				FClassParent = CustomListCombo.CustomListComboFactory.Instance35;
			}

			public override object CreateInstance()
			{
				return new CustomComboBox();
			}

			public override object CreateInstance(TPlatformComponent AOwner)
			{
				return new CustomComboBox(AOwner);
			}
		}

		protected internal TSubmitProc getSubmitProc()
		{
			return base.getSubmitProc();
		}

		TSubmitProc IIWSubmitControl.getSubmitProc()
		{
			return getSubmitProc();
		}

		public ControlEncode get_ControlEncode()
		{
			return base.ControlEncode;
		}

		public void set_ControlEncode(ControlEncode AValue)
		{
			this.ControlEncode = AValue;
		}

		protected internal override void SetFileValue([In] THTTPFile AFile)
		{
			base.SetFileValue(AFile);
		}

		protected internal override void GetInputControlNames([In] TStringList ANames)
		{
			base.GetInputControlNames(ANames);
		}

		protected internal override bool IsForThisControl(string AName)
		{
			bool Result;
			Result = default(bool);
			Result = base.IsForThisControl(AName);
			return Result;
		}

    #region Constructors

    /// <summary>
    /// Constructor overload
    /// </summary>
    public CustomComboBox( )  {
      FButtonImage = new FileReference();
      FButtonColor = ColorUnit.fromTColor((TColor)(-16777201));
    }

    /// <summary>
    /// Constructor overload
    /// </summary>
    /// <param name="AOwner">The AOwner</param>
    public CustomComboBox( TPlatformComponent AOwner )  : base(AOwner)  {
      FButtonImage = new FileReference();
      FButtonColor = ColorUnit.fromTColor((TColor)(-16777201));
    }
    #endregion

    #region Dispose
    /// <summary>
    /// Custom Disposal routine
    /// </summary>
    public override void Dispose()
    {
      if (!Disposed_)
      {
        FButtonImage.Free();
        base.Dispose();
        Disposed_ = true;
      } // if (!Disposed_)
    }
    #endregion
    #region Style
    //This region is for methods that affect the components apearance.

    #region IACStyle
    /// <summary>
    /// This property defines the control style.
    /// </summary>
    /// <value>The new CustomComboBoxStyle value</value>
    /// <returns>The value of the CustomComboBoxStyle property</returns>
    [BrowsableAttribute(true)]
    public CustomComboBoxStyle Style
    {
      get { return this.FStyle; }
      set 
      {
        this.FStyle = value;
      }
    }
    #endregion

    #region ButtonColor
    /// <summary>
    /// This property defines the dropdown button color to use
    /// </summary>
    /// <value>The new Color value</value>
    /// <returns>The value of the Color property</returns>
    [BrowsableAttribute(true)]
    public Color ButtonColor
    {
      get { return FButtonColor;  }
      set
      {
        FButtonColor = value;
      } // set
    } // ButtonColor

    #endregion

    #region ButtonImage
    /// <summary>
    /// This property defines the dropdown button image to use
    /// </summary>
    /// <value>The new FileReference value</value>
    /// <returns>The value of the FileReference property</returns>
    [BrowsableAttribute(true)]
    public FileReference ButtonImage
    {
      get { return FButtonImage;  }
      set 
      {
        FButtonImage = value;
      }
    }
    #endregion

    #endregion

    #region Public properties
    //This region is for properties that you create, either publically or 
    //shadowing some inherited property with a different StoreType or  
    //Access modifier.

    #region DoSubmitValidation
    /// <summary>
    /// This property specifies if the control's value will be validated.
    /// </summary>
    /// <value>The new Boolean value</value>
    /// <returns>The value of the Boolean property</returns>
    [BrowsableAttribute(true)]
    public new bool DoSubmitValidation
    {
      get { return base.DoSubmitValidation;  }
      set { base.DoSubmitValidation = value; }
    }
    #endregion

    #region Editable
    /// <summary>
    /// This property defines if the combobox will have a high level of interactiveness or not, by allowing edition or not.
    /// </summary>
    /// <returns>The value of the Boolean property</returns>
    public new bool get_Editable()
    {
      return base.Editable;
    }

    protected internal override void set_Editable( bool aValue )
    {
      base.Editable = aValue;
    }
    #endregion

    #region NonEditableAsLabel
    /// <summary>
    /// When set to true makes the label render as a label instead of a disabled field.
    /// </summary>
    /// <returns>The value of the Boolean property</returns>
    public new bool get_NonEditableAsLabel()
{
  return base.NonEditableAsLabel;
}

public new void set_NonEditableAsLabel( bool AValue )
    {
      base.NonEditableAsLabel = AValue;
    }
    #endregion

    #region Items
      /// <summary>
      /// The items of the control.
      /// </summary>
      /// <value>The new TDotNetStringList value</value>
      /// <returns>The value of the TDotNetStringList property</returns>
      [BrowsableAttribute( false )]
      public new TDotNetStringList Items
	{
	get
	{
		return base.Items;
	}
	set
	{
		base.Items = value;
	}
	}
    #endregion

    #region ItemIndex
    /// <summary>
    /// By using this property you can read the value of the component in another format, instead using of the <see cref="Value"/> property.
    /// </summary>
    /// <value>The new <see cref="Int32"/> value</value>
    /// <returns>The value of the <see cref="Int32"/> property</returns>
    [BrowsableAttribute(false)]
    public new int ItemIndex
    {
      get
      {
        return  base.ItemIndex;
      }
      set
      {
        base.ItemIndex = value;
      } // set
    } // ItemIndex

    #endregion

    #region TabOrder
    /// <summary>
    /// This property defines the order in which the focus changes between this component and other ones when the TAB key is hit.
    /// </summary>
    /// <value>The new Int32 value</value>
    /// <returns>The value of the Int32 property</returns>
    [BrowsableAttribute(true)]
    public new int TabOrder
    {
      get { return base.TabOrder;  }
      set { base.TabOrder = value;  }
    }
    #endregion

    #endregion
  }
} // namespace Torrerix.Intraweb
