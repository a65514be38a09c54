/*
 * HTMLContainer is a container that renders itself as an HTML tag and keeps its tab position in
 * the owning form's TabOrderList. During a partial update, RenderMarkupLanguageTag adds absolute
 * positioning from Left, Top, Width and Height to the style of the tag that RenderHTML returns.
 * OwnerForm finds the form by walking up the Parent chain through nested HTMLContainers.
 * getTabOrder and setTabOrder read and edit that list, and fall back to FTabOrder when there is no
 * form. When a container first gets a parent, AfterParentChanging appends it to that list.
 */
using System;using System.Collections.Generic;using System.Linq;using System.Text;using Elrevia.Vcl;using Elrevia.Delphi;
namespace Torrerix.Intraweb
{
	[Elrevia.Delphi.TUnitName("Torrerix.Intraweb.HTMLContainerUnit")]
	public partial class HTMLContainer : Container
	{
		/// <summary>
		/// Holds the tab order when no owner form exists, and the last value given to setTabOrder.
		/// </summary>
		protected internal int FTabOrder;
		/// <summary>
		/// This base version returns null, so RenderMarkupLanguageTag also yields null and adds no
		/// style unless a subclass overrides it.
		/// </summary>
		protected internal virtual HTMLTag RenderHTML(BaseHTMLComponentContext AContext)
		{
			HTMLTag Result = default(HTMLTag);
			Result = null;
			return Result;
		} /* HTMLContainer.RenderHTML */

		protected internal virtual MarkupLanguageTag RenderMarkupLanguageTag(BaseComponentContext AContext)
		{
			MarkupLanguageTag Result = default(MarkupLanguageTag);
			int top = default(int), left = default(int), height = default(int), width = default(int);
			string strTop = default(string), strLeft = default(string), strHeight = default(string), strWidth = default(string);
			HTMLTag tag = default(HTMLTag);
			tag = RenderHTML(AContext as BaseHTMLComponentContext);
			Result = tag;
			// Styling is added only during a partial update and only when a tag exists. For
			// example, Left 10, Top 20, Width 100 and Height 50 append "position:absolute;
			// left:10px; top:20px; width:100px; height:50px;" to the existing style parameter.
			if (Torrerix.Intraweb.Units.Application.GGetWebApplicationThreadVar.Invoke().IsPartialUpdate && (tag != null)) {
				left = Left;
				strLeft = System.Convert.ToString(left);
				top = Top;
				strTop = System.Convert.ToString(top);
				width = Width;
				strWidth = System.Convert.ToString(width);
				height = Height;
				strHeight = System.Convert.ToString(height);
				tag.AddStringParam("style", tag.Params["style"] + "position:absolute; left:" + strLeft + "px; top:" + strTop + "px; width:" + strWidth + "px; " + "height:" + strHeight + "px;");
			}
			return Result;
		} /* HTMLContainer.RenderMarkupLanguageTag */

		protected internal override void AfterParentChanging(TPlatformComponent AOldParent, TPlatformComponent AParent)
		{
			base.AfterParentChanging(AOldParent, AParent);
			// Registers the container only on its first attachment, not on a move between parents.
			// Passing -1 appends it to the end of the form's list.
			if ((AOldParent == null) && (AParent != null))
			{
				setTabOrder(-1);
			}
		} /* HTMLContainer.AfterParentChanging */

		protected internal override int getTabOrder()
		{
			int Result = default(int);
			Container form = default(Container);
			if (OwnerForm() != null)
			{
				form = OwnerForm();
			}
			else
			{
				form = null;
			}
			if (form != null)
			{
				// The tab order is the container's index in the form's list. If it is missing,
				// setTabOrder(-1) appends it and the index is read again.
				Result = form.TabOrderList.IndexOf(this);
				if (Result == -1)
				{
					setTabOrder(-1);
					Result = form.TabOrderList.IndexOf(this);
				}
			}
			else
			{
				{
					// Without a form, the stored value is returned.
					Result = this.FTabOrder;
				}
			}
			return Result;
		} /* HTMLContainer.getTabOrder */

		protected internal override void setTabOrder(int AValue)
		{
			Container form = default(Container);
			int index = default(int);
			if (OwnerForm() != null)
			{
				form = OwnerForm();
			}
			else
			{
				form = null;
			}
			if (form != null)
			{
				// Any existing entry is removed first, so the container never appears twice in the
				// list.
				index = form.TabOrderList.IndexOf(this);
				if (index >= 0)
				{
					form.TabOrderList.Delete(index);
				}
				// The container is inserted at the requested index only when not loading, when the
				// value is not -1 and when it is below the count after removal. Otherwise it is
				// appended. For example, with 3 remaining entries and AValue 5, it lands at index
				// 3, and FTabOrder then becomes 5 at the end.
				if ((! IsLoading) && (AValue != -1) && (AValue < form.TabOrderList.Count))
				{
					form.TabOrderList.Insert(AValue, this);
				}
				else
				{
					form.TabOrderList.Add(this);
					this.FTabOrder = form.TabOrderList.IndexOf(this);
				}
			}
			// An explicit value is always stored, even when there is no form.
			if (AValue != -1)
			{
				this.FTabOrder = AValue;
			}
		} /* HTMLContainer.setTabOrder */

		[System.ComponentModel.BrowsableAttribute(false)]
		public int InternalTabOrder
		{
			get
			{
				int Result = default(int);
				Result = FTabOrder;
				return Result;
			}
		}
		/// <summary>
		/// Returns a direct BaseForm parent, or recurses through HTMLContainer parents. Any other
		/// parent, or no parent, gives null.
		/// </summary>
		public BaseForm OwnerForm()
		{
			BaseForm Result = default(BaseForm);
			Result = null;
			if (Parent as BaseForm != null)
			{
				Result = Parent as BaseForm;
			}
			else if (Parent is HTMLContainer)
			{
				Result = (Parent as HTMLContainer).OwnerForm();
			}
			return Result;
		} /* HTMLContainer.OwnerForm */

		/// <summary>
		/// Always returns null.
		/// </summary>
		public HTMLContainer OwnerFrame()
		{
			HTMLContainer Result = default(HTMLContainer);
			Result = null;
			return Result;
		} /* HTMLContainer.OwnerFrame */

		[System.ComponentModel.BrowsableAttribute(true)]
		public string Name
		{
			get
			{
				string Result = default(string);
				Result = base.Name;
				return Result;
			}
			[param: System.Runtime.InteropServices.In] set
			{
				base.Name = value;
			}
		}
		static HTMLContainer()
		{
			// Forces the unit's class initializer to run before this class is used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.HTMLContainerUnit).TypeHandle);
		}

		public HTMLContainer() : base()
		{
		} /* HTMLContainer.Create */

		public HTMLContainer(TPlatformComponent AOwner) : base(AOwner)
		{
		} /* HTMLContainer.Create */

		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public class ContainerFactory : Container.ContainerMetaclass
		{
			public static HTMLContainer.ContainerFactory Instance64;
			public ContainerFactory() : base()
			{
				FInstanceTypeHandle = typeof(HTMLContainer).TypeHandle;
				// Links this factory to Container's metaclass as its parent class.
				FClassParent = Torrerix.Intraweb.Container.ContainerMetaclass.Instance5;
			} /* HTMLContainer.ContainerFactory.Create */

			static ContainerFactory()
			{
				// Creates the shared factory instance, then runs HTMLContainer's static
				// constructor.
				Instance64 = new HTMLContainer.ContainerFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(HTMLContainer).TypeHandle);
			} /* HTMLContainer.ContainerFactory.Create */

			public override object CreateInstance()
			{
				object Result = default(object);
				Result = new HTMLContainer();
				return Result;
			}
			public override object CreateInstance(TPlatformComponent AOwner)
			{
				object Result = default(object);
				Result = new HTMLContainer(AOwner);
				return Result;
			}
		}

	} /* HTMLContainer */

} /* Torrerix.Intraweb */
