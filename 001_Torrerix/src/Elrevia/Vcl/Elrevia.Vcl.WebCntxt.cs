/*
 * Adapts a TAbstractWebPageInfo to the IWebPageInfo interface. Each getter reads one property of
 * the wrapped page info, and the view-access check also asks the current web context's end user.
 * The adapter holds only the page info passed to its constructor. A nested class-reference type
 * can also create adapters, and the static constructors make the WebCntxt unit initialize before
 * the adapter is used.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;
namespace Elrevia.Vcl
{
	internal class WebPageInfoAdapter : IWebPageInfo
	{
		/// <summary>
		/// Set only by the constructor. Every getter reads it, so a null page info fails on the
		/// first property read.
		/// </summary>
		internal TAbstractWebPageInfo PageInfo;
		protected internal string get_PageName()
		{
			string c;
			c = PageInfo.PageName;
			return c;
		}
		protected internal string get_PageHREF()
		{
			string c;
			c = PageInfo.PageHREF;
			return c;
		}
		protected internal string get_PageDescription()
		{
			string c;
			c = PageInfo.PageDescription;
			return c;
		}
		protected internal string get_PageTitle()
		{
			string c;
			c = PageInfo.PageTitle;
			return c;
		}
		protected internal bool get_PageIsPublished()
		{
			bool c;
			c = PageInfo.IsPublished;
			return c;
		}
		protected internal bool get_LoginRequired()
		{
			bool c;
			c = PageInfo.IsLoginRequired;
			return c;
		}
		protected internal bool get_HasViewAccess()
		{
			bool c;
			// Access is granted by default. A rights check happens only when ViewAccess is
			// non-empty and both a web context and an end user exist. For example, an empty
			// ViewAccess or a null EndUser yields true.
			c=true;
			if (!string.IsNullOrEmpty(PageInfo.ViewAccess) && (Elrevia.Vcl.Units.WebCntxt.WebContext() != null) && (Elrevia.Vcl.Units.WebCntxt.WebContext().EndUser != null))
			{
				// WebContext() is called again here rather than kept from the check above, so the
				// end user used is whatever it returns at this moment.
				c = Elrevia.Vcl.Units.WebCntxt.WebContext().EndUser.HasViewRights(PageInfo.ViewAccess);
			}
			return c;
		}
		public WebPageInfoAdapter([System.Runtime.InteropServices.InAttribute]TAbstractWebPageInfo APageInfo) : base()
		{
			// Stores the page info as given, with no null check.
			PageInfo = APageInfo;
		}
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		[return: TAliasType(typeof(ClassReference))]
		public ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		[TMethod(4u)]
		public static string ClassName(WebPageInfoAdapterMeta Self)
		{
			return TObjectHelper.ClassName(Self);
		}
		[TMethod(4u)]
		public static bool ClassNameIs(WebPageInfoAdapterMeta Self, [System.Runtime.InteropServices.InAttribute]string Name)
		{
			return TObjectHelper.ClassNameIs(Self,Name);
		}
		[TMethod(4u)][return: TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(WebPageInfoAdapterMeta Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
		[TMethod(4u)]
		public static System.Type ClassInfo(WebPageInfoAdapterMeta Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
		[TMethod(4u)]
		public static bool InheritsFrom(WebPageInfoAdapterMeta Self, ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom(Self,AClass);
		}
		[TMethod(4u)]
		public static System.Reflection.MemberInfo MethodAddress(WebPageInfoAdapterMeta Self, [System.Runtime.InteropServices.InAttribute]string AName)
		{
			return TObjectHelper.MethodAddress(Self,AName);
		}
		[TMethod(4u)]
		public static string MethodName(WebPageInfoAdapterMeta Self, System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self,ACode);
		}
		public object FieldAddress([System.Runtime.InteropServices.InAttribute]string AName)
		{
			return TObjectHelper.FieldAddress(this,AName);
		}
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this,ref Message);
		}
		static WebPageInfoAdapter()
		{
			// Runs the WebCntxt unit's class constructor first, so that unit is initialized before
			// any adapter is used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.WebCntxt).TypeHandle);
		}
		[System.Runtime.InteropServices.ComVisibleAttribute(false)][System.CLSCompliantAttribute(false)]
		protected internal class WebPageInfoAdapterMeta : ClassReference
		{
			public static WebPageInfoAdapterMeta Instance;
			public WebPageInfoAdapterMeta() : base()
			{
				FInstanceTypeHandle = typeof(WebPageInfoAdapter).TypeHandle;
			}
			static WebPageInfoAdapterMeta()
			{
				// Instance is set before the adapter's type initializer runs, so it is already
				// available during that initialization.
				Instance = new WebPageInfoAdapterMeta();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WebPageInfoAdapter).TypeHandle);
			}
			/// <summary>
			/// Lets code that holds only the class reference wrap a page info, matching the public
			/// constructor.
			/// </summary>
			public virtual object CreateInstance([System.Runtime.InteropServices.InAttribute]TAbstractWebPageInfo APageInfo)
			{
				object rtl__responsevar;
				rtl__responsevar = new Elrevia.Vcl.WebPageInfoAdapter(APageInfo);
				return rtl__responsevar;
			}
		}
	}
}
