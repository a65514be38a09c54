/*
 * Adds HTML rendering hooks on top of BaseComponentImplementation. These are an HTML name made by
 * upper-casing the component's name, tag rendering with the extra tag parameters appended, and a
 * single OnHTMLTag handler slot. DoHTMLTag lets that handler adjust a tag before it is used,
 * passing the component as sender.
 */
namespace Torrerix.Intraweb
{
	using Elrevia.Delphi;
	using Elrevia.Vcl;
	using Elrevia.Vcl.Units;
	using System;
	using System.ComponentModel;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using Torrerix.Intraweb.Units;

	[TUnitName("Torrerix.Intraweb.BaseHTMLComponentUnit")]
	public class BaseHTMLComponentImplementation : BaseComponentImplementation
	{
		internal TIWOnHTMLTag onHTMLTag;

		public virtual string getHTMLName()
		{
			string HTMLName;
			string name = this.Component.Name;
			if (name != null)
			{
				// For example, a component named btnOk gets the HTML name BTNOK. A null name gives
				// an empty string.
				HTMLName = name.ToUpper();
			}
			else
			{
				HTMLName = "";
			}
			return HTMLName;
		}

		public TIWOnHTMLTag getOnHTMLTag()
		{
			TIWOnHTMLTag handler = this.onHTMLTag;
			return handler;
		}

		public void setOnHTMLTag(TIWOnHTMLTag AValue)
		{
			this.onHTMLTag = AValue;
		}

		public void MakeHTMLTag(HTMLTag ATag, RenderStream ABuffer)
		{
			// The extra parameters are added before Render, so they appear in the tag that is
			// written.
			ATag.AddParmsList(this.ExtraTagParams);
			ATag.Render(ABuffer);
		}

		public void DoHTMLTag(HTMLTag ATag)
		{
			// With no handler set, the tag is left as it is.
			if (this.onHTMLTag != null)
			{
				this.onHTMLTag(this.Component, ATag);
				return;
			}
		}

		/// <summary>
		/// Synchronized, so the getter and setter lock on this instance.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TIWOnHTMLTag get_OnHTMLTag()
		{
			TIWOnHTMLTag handler = this.getOnHTMLTag();
			return handler;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnHTMLTag(TIWOnHTMLTag AValue)
		{
			this.setOnHTMLTag(AValue);
		}

		[Browsable(false)]
		public event TIWOnHTMLTag OnHTMLTag
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				// The event holds a single handler: adding one replaces the previous handler
				// instead of combining with it.
				this.set_OnHTMLTag(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				// Clears the slot only when the given handler is the current one. Removing any
				// other handler does nothing.
				if (this.get_OnHTMLTag() == value)
				{
					this.set_OnHTMLTag(null);
				}
			}
		}

		[Browsable(false)]
		public string HTMLName
		{
			get
			{
				string str;
				str = this.getHTMLName();
				return str;
			}
		}

		static BaseHTMLComponentImplementation()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.BaseHTMLComponentUnit).TypeHandle);
		}

		public BaseHTMLComponentImplementation(TPlatformComponent AComponent) : base(AComponent)
		{
		}

		[ComVisible(false), CLSCompliant(false)]
		public class BaseHTMLComponentImplementationMetaclass : BaseComponentImplementation.BaseComponentImplementationMetaclass
		{
			public BaseHTMLComponentImplementationMetaclass()
			{
				this.FInstanceTypeHandle = typeof(BaseHTMLComponentImplementation).TypeHandle;
				// Links to the base metaclass so that ClassParent walks up the implementation
				// hierarchy.
				this.FClassParent = BaseComponentImplementation.BaseComponentImplementationMetaclass.Instance;
			}

			static BaseHTMLComponentImplementationMetaclass()
			{
				BaseHTMLComponentImplementation.BaseHTMLComponentImplementationMetaclass.Instance18 = new BaseHTMLComponentImplementation.BaseHTMLComponentImplementationMetaclass();
				RuntimeHelpers.RunClassConstructor(typeof(BaseHTMLComponentImplementation).TypeHandle);
			}

			public override object CreateInstance(TPlatformComponent AComponent)
			{
				object obj;
				obj = new BaseHTMLComponentImplementation(AComponent);
				return obj;
			}

			public static BaseHTMLComponentImplementationMetaclass Instance18;
		}
	}
}
