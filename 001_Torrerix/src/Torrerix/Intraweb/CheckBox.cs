namespace Torrerix.Intraweb
{
	using System;
	using Elrevia.Delphi;
	using Elrevia.Vcl;
	using Torrerix.Intraweb.Units;
	using System.Runtime.InteropServices;
	using System.Drawing.Design;
	using System.Drawing;
	using System.ComponentModel;
	
	/// <summary>
	/// A Checkbox is an input control for capturing a single choice either checked or unchecked.  
	/// A Checkbox will submit the current state (True = On, False = Off) and send a few keys that the client has set.  
	/// Example:
	/// </summary>
	/// <remarks>
	/// The name of the CheckBox component is CheckBox1 and the state upon form submit is checked (False). 
	/// ENC_CheckBox1=False<br/>
	/// IW_SESSIONID=D08ACC6D28E14B60A5E33359CA48<br/>
	/// SubmitID=CheckBox1<hr></hr>Checked 
	///  Determines if the CheckBox state is checked or not. 
	/// Confirmation 
	///  The Confirmation property allows you to send a JavaScript popup window to the customer for maximum protection. 
	///  If the customer chooses "No" then the CheckBox will not be submitted. 
	///  Example of a Confirmation check a customer must accept before accepting a contract:
	/// </remarks>
	[TUnitNameAttribute("Torrerix.Intraweb.CompCheckbox")]
	[ToolboxItem(true)]
	[ToolboxBitmap(typeof(CheckBox), "CheckBox.bmp")]
	public class CheckBox : CustomCheckBox
	{
		/// <summary>
		/// The Confirmation property allows you to send a JavaScript popup window to the customer for maximum protection.
		/// </summary>
		/// <remarks>
		/// Confirmation="<![CDATA[By clicking the Yes button you agree to accept the Terms contract and return the contract with the corresponding charge.]]>"
		/// </remarks>
		[Browsable(true)]
		public new string Confirmation
		{
			get
			{
				return base.Confirmation;
			}
			set
			{
				base.Confirmation = value;
			}
		}
		
		/// <summary>
		/// Determines if the CheckBox state is checked or not.
		/// </summary>
		[Browsable(true)]
		[Bindable(true)]
		public new bool Checked
		{
			get
			{
				return base.Checked;
			}
			set
			{
				base.Checked = value;
			}
		}
		
		/// <summary>
		/// Enables/Disables a Checkbox component.  
		/// This property is usually set during the initialize code event handler if this component is in read/only mode.  
		/// This means that the customer can't change any value of this component if marked as false.  
		/// The next step is to make sure the default value is checked or not property set.
		/// </summary>
		[Browsable(true)]
		public new bool Enabled
		{
			get
			{
				return base.Enabled;
			}
			set
			{
				base.Enabled = value;
			}
		}
		
		/// <summary>
		/// Name used by the AppBuilder for easy identification of object. 
		/// </summary>
		[Browsable(true)]
		public new string FriendlyName
		{
			get
			{
				return base.FriendlyName;
			}
			set
			{
				base.FriendlyName = value;
			}
		}
		
		
		
		[CLSCompliant(false)]
		[ComVisible(false)]
		public class CheckBoxInfo : CustomCheckBox.CustomCheckBoxFactory
		{
			public static CheckBox.CheckBoxInfo Instance33;
			
			public CheckBoxInfo()
			{
				this.FInstanceTypeHandle = typeof(CheckBox).TypeHandle;
				this.FClassParent = CustomCheckBox.CustomCheckBoxFactory.CheckBoxPrototype;
			}
			
			static CheckBoxInfo()
			{
				Instance33 = new CheckBox.CheckBoxInfo();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CheckBox).TypeHandle);
			}
			
			public override object CreateInstance()
			{
				object result = new CheckBox();
				return result;
			}
			
			public override object CreateInstance(TPlatformComponent AOwner)
			{
				object result = new CheckBox(AOwner);
				return result;
			}
		}
		
		
		public CheckBox()
		{
		}
		
		public CheckBox(TPlatformComponent AOwner)
			: base(AOwner)
		{
		}
		static CheckBox()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CompCheckbox).TypeHandle);
		}
	}
}
