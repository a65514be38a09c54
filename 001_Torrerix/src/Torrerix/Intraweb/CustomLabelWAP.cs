/*
 * Label control whose Text is its Caption, with a default size of 121 wide and 21 high. RenderWAP
 * chooses the markup from the page context's OutputTagType. For any value other than ottNone, it
 * builds a span-scoped tag that needs a close tag and fills it with the caption converted by
 * TextToXHTMLMP. For ottNone, it builds a tag with no element and converts the caption with
 * TextToWML. When RawText is set, both branches add the caption unconverted. The nested factory
 * chains to the CustomControlWAP factory.
 */
namespace Torrerix.Intraweb
{
	[Elrevia.Delphi.TUnitName("Torrerix.Intraweb.CompLabelWAP")]
	public class CustomLabelWAP : CustomControlWAP
	{
		
		protected internal bool FRawText;
		
		static CustomLabelWAP()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.CompLabelWAP).TypeHandle);
		}
		
		public CustomLabelWAP()
		{
		}
		
		public CustomLabelWAP(TPlatformComponent AOwner) : base(AOwner)
		{
		}
		
		protected internal override void InitControl()
		{
			// The base setup runs first, so its 24 by 24 size is overwritten here, while its empty
			// title is kept.
			base.InitControl();
			Height = 21;
			Width = 121;
		}
		
		protected internal virtual string getText()
		{
			string result = default(string);
			result = Caption;
			return result;
		}
		
		protected internal virtual void setText(string AValue)
		{
			// Marks the control for repainting after the caption changes.
			Caption = AValue;
			Invalidate();
		}
		
		public override WAPTag RenderWAP(BaseWAPComponentContext AContext)
		{
			WAPTag result = default(WAPTag);
			PageContextWAP pageContext = AContext.PageContext;
			WAPTag tag;
			object tagObject;
			if ((int) pageContext.OutputTagType != (int) OutputTagType.ottNone)
			{
				tag = new WAPTag(string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("唎專拶樀", 435246235)), CloseTag.ctCloseRequired, (MarkupLanguageElement) null, ScopeMode.strtSpan);
				try
				{
					// RawText skips the markup conversion, so the caption goes into the output
					// exactly as written.
					if (this.RawText)
					{
						tag.Contents.AddText(this.Caption, false);
					}
					else
					{
						tag.Contents.AddText(BaseWAPControl.TextToXHTMLMP(Elrevia.Delphi.Units.System.dyy(this) as CustomLabelWAP.CustomLabelWAPFactory, this.Caption, true, false), false);
					}
				}
				catch (System.Exception e)
				{
					// The runtime wraps thrown objects that are not Exceptions in
					// RuntimeWrappedException, and this line records the inner object in
					// LastException.
					object exceptionObject = e is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException) e).WrappedException : e;
					Elrevia.Delphi.Units.System.LastException = exceptionObject;
					tagObject = tag;
					// Frees the partly built tag and sets the variable to nil before the rethrow,
					// so no half-filled tag reaches the caller.
					Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref tagObject);
					tag = (WAPTag) tagObject;
					throw;
				}
			}
			else
			{
				tag = new WAPTag((MarkupLanguageElement) null);
				try
				{
					if (this.RawText)
					{
						tag.Contents.AddText(this.Caption, false);
					}
					else
					{
						tag.Contents.AddText(BaseWAPControl.TextToWML(Elrevia.Delphi.Units.System.dyy(this) as CustomLabelWAP.CustomLabelWAPFactory, this.Caption, true, false), false);
					}
				}
				catch (System.Exception e)
				{
					object exceptionObject = e is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException) e).WrappedException : e;
					Elrevia.Delphi.Units.System.LastException = exceptionObject;
					tagObject = tag;
					Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref tagObject);
					tag = (WAPTag) tagObject;
					throw;
				}
			}
			// Both branches leave a filled tag here, so the caller always receives a non-null tag
			// unless an exception was thrown.
			result = tag;
			return result;
		}
		
		[System.ComponentModel.BrowsableAttribute(false)]
		public string Text
		{
			get
			{
				string c = default(string);
				c = getText();
				return c;
			}
			
			set
			{
				setText(value);
			}
			
		}
		
		
		[System.ComponentModel.BrowsableAttribute(false)]
		public bool RawText
		{
			get
			{
				bool c = default(bool);
				c = FRawText;
				return c;
			}
			
			set
			{
				FRawText = value;
			}
			
		}
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		[System.CLSCompliantAttribute(false)]
		public class CustomLabelWAPFactory : CustomControlWAP.CustomControlWAPFactory
		{
			public static CustomLabelWAP.CustomLabelWAPFactory Instance56;
			
			static CustomLabelWAPFactory()
			{
				Instance56 = new CustomLabelWAP.CustomLabelWAPFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CustomLabelWAP).TypeHandle);
			}
			
			public CustomLabelWAPFactory()
			{
				// Chains to Instance26, the CustomControlWAP factory, matching the class
				// inheritance.
				FInstanceTypeHandle = typeof(CustomLabelWAP).TypeHandle; FClassParent = CustomControlWAP.CustomControlWAPFactory.Instance26;
			}
			
			public override object CreateInstance()
			{
				object result = default(object);
				result = new CustomLabelWAP();
				return result;
			}
			
			public override object CreateInstance(TPlatformComponent AOwner)
			{
				object result = default(object);
				result = new CustomLabelWAP(AOwner);
				return result;
			}
			
		}
		
	}
}
