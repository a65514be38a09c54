/*
 * A web link control whose Text is its Caption, with a default size of 65 by 17 and a RawText
 * flag, plus a factory that creates its instances. Text goes through the virtual getText and
 * setText, so subclasses can change how it maps to Caption. Setting Text invalidates the control,
 * but RawText is only stored here.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Elrevia.Delphi.Units;
using Torrerix.Intraweb.Units;
using Torrerix.Intraweb;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Torrerix.Intraweb
{
	[TUnitName("Torrerix.Intraweb.HTMLControls32")]
	public class LinkBase32 : CustomControl32
	{
		protected internal bool FRawText;

		protected internal override void InitControl()
		{
			base.InitControl();
			Width = 65;
			Height = 17;
		}

		/// <summary>
		/// Text reads Caption; an override changes what Text returns but not what Caption holds.
		/// </summary>
		protected internal virtual string getText()
		{
			string Result = Caption;

			return Result;
		}

		/// <summary>
		/// Invalidate makes the control redraw with the new caption.
		/// </summary>
		protected internal virtual void setText([In]string AValue)
		{       
			Caption = AValue;
			Invalidate();
		}

        [Browsable(false)]
		public string Text
		{
			get
			{
				string Result = getText();

				return Result;
			}
			set
			{
				setText(value);
			}
		}

        [Browsable(true)]
		public bool Enabled
		{
			get
			{
				bool Result = base.Enabled;

				return Result;
			}
			set
			{
				base.Enabled = value;
			}
		}

        [Browsable(true)]
		public WebFont WebFont
		{
			get
			{
				WebFont Result = base.WebFont;

				return Result;
			}
			set
			{
				base.WebFont = value;
			}
		}

        [Browsable(true)]
		public bool RawText
		{
			get
			{
				bool Result = FRawText;

				return Result;
			}
			set
			{
				// Stored without invalidating, so the control is not redrawn until something else
				// invalidates it.
				FRawText = value;

			}
		}


		static LinkBase32()
		{
			// Forces the HTMLControls32 unit's static constructor before this class is used.
			RuntimeHelpers.RunClassConstructor(typeof(HTMLControls32).TypeHandle);
		}

		[CLSCompliant(false)]
		[ComVisible(false)]
		public class LinkBaseFactory : CustomControl32.CustomControl32Factory
		{
			public LinkBaseFactory()
			{
				this.FInstanceTypeHandle = typeof(LinkBase32).TypeHandle;
				this.FClassParent = CustomControl32.CustomControl32Factory.Prototype;
			}
			public static LinkBase32.LinkBaseFactory Instance66;
			public override object CreateInstance()
			{
				object Result;
				Result = new LinkBase32();
				return Result;
			}
	
			public override object CreateInstance(TPlatformComponent AOwner)
			{
				object Result;
				Result = new LinkBase32(AOwner);
				return Result;
			}

			// Class Constructor
			static LinkBaseFactory()
			{
				// Creates the single factory, then runs LinkBase32's static constructor, which
				// chains on to HTMLControls32.
				Instance66 = new LinkBase32.LinkBaseFactory();
				RuntimeHelpers.RunClassConstructor(typeof(LinkBase32).TypeHandle);
			}
		}

		public LinkBase32()
		{
		}

		public LinkBase32(TPlatformComponent AOwner)
			: base(AOwner)
		{
		}
	}
}
