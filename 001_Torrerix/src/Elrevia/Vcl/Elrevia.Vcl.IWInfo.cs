/*
 * Describes a web page through read-only properties, each of which calls a protected getter that
 * descendants override. The HREF, description and title all fall back to the page name, while the
 * published and login-required flags default to false and view access defaults to an empty string.
 * The only stored state is the factory back-reference, which the page module factory's constructor
 * assigns through the Factory setter, so page info and factory point at each other. The nested
 * descriptor and the static constructors make sure the HTTPApp unit is initialized before either
 * class is used.
 */
using Elrevia.Delphi;
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Vcl;
namespace Elrevia.Vcl
{
	[TUnitName("Elrevia.Vcl.HTTPApp")]
	public abstract class TAbstractWebPageInfo
	{
		/// <summary>
		/// Metaclass descriptor for the page info type. One shared Descriptor is built in the
		/// static constructor, and the instance constructor records this type's handle in
		/// FInstanceTypeHandle.
		/// </summary>
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class WebPageInfoClassInfo : ClassReference
		{
			public static TAbstractWebPageInfo.WebPageInfoClassInfo Descriptor;
			
			public WebPageInfoClassInfo() : base()
			{
				FInstanceTypeHandle = typeof(TAbstractWebPageInfo).TypeHandle;
			}
			
			static WebPageInfoClassInfo()
			{
				Descriptor = new TAbstractWebPageInfo.WebPageInfoClassInfo();
				// Touching the outer type runs its static constructor, which initializes the
				// HTTPApp unit before the descriptor is handed out.
				RuntimeHelpers.RunClassConstructor(typeof(TAbstractWebPageInfo).TypeHandle);
			}
			
			public virtual object CreateInstance()
			{
				object Result = Activator.CreateInstance(typeof(TAbstractWebPageInfo));
				return Result;
			}
		}
		
		/// <summary>
		/// Null until SetFactory runs, which the page module factory does from its constructor.
		/// </summary>
		internal TAbstractWebPageModuleFactory pageFactory;
		
		[BrowsableAttribute(false)]
		public String PageHREF
		{
			get
			{
				String Result = GetPageHREF();
				return Result;
			}
		}
		
		/// <summary>
		/// Unless a descendant overrides it, the link is the page name itself.
		/// </summary>
		protected internal virtual String GetPageHREF()
		{
			String Result = GetPageName();
			return Result;
		}
		
		[BrowsableAttribute(false)]
		public String PageDescription
		{
			get
			{
				String Result = GetPageDescription();
				return Result;
			}
		}
		
		/// <summary>
		/// Defaults to the page name when a descendant supplies nothing better.
		/// </summary>
		protected internal virtual String GetPageDescription()
		{
			String Result = GetPageName();
			return Result;
		}
		
		[BrowsableAttribute(false)]
		public String PageTitle
		{
			get
			{
				String Result = GetPageTitle();
				return Result;
			}
		}
		
		/// <summary>
		/// Defaults to the page name, so an unchanged descendant reports the same string for name,
		/// title, description and HREF.
		/// </summary>
		protected internal virtual String GetPageTitle()
		{
			String Result = GetPageName();
			return Result;
		}
		
		[BrowsableAttribute(false)]
		public String PageName
		{
			get
			{
				String Result = GetPageName();
				return Result;
			}
		}
		
		[BrowsableAttribute(false)]
		public bool IsPublished
		{
			get
			{
				bool Result = GetIsPublished();
				return Result;
			}
		}
		
		[BrowsableAttribute(false)]
		public bool IsLoginRequired
		{
			get
			{
				bool Result = GetIsLoginRequired();
				return Result;
			}
		}
		
		/// <summary>
		/// The one getter every descendant must implement, because three other getters fall back to
		/// it.
		/// </summary>
		protected internal abstract String GetPageName();
		
		/// <summary>
		/// Pages are unpublished unless a descendant overrides this.
		/// </summary>
		protected internal virtual bool GetIsPublished()
		{
			bool Result = false;
			return Result;
		}
		
		/// <summary>
		/// No login is required unless a descendant overrides this.
		/// </summary>
		protected internal virtual bool GetIsLoginRequired()
		{
			bool Result = false;
			return Result;
		}
		
		[BrowsableAttribute(false)]
		public String PageFile
		{
			get
			{
				String Result = GetPageFile();
				return Result;
			}
		}
		
		[BrowsableAttribute(false)]
		public String ViewAccess
		{
			get
			{
				String Result = GetViewAccess();
				return Result;
			}
		}
		
		[BrowsableAttribute(false)]
		public TAbstractWebPageModuleFactory Factory
		{
			get
			{
				TAbstractWebPageModuleFactory Result = GetFactory();
				return Result;
			}
			set
			{
				SetFactory(value);
			}
		}
		
		protected internal abstract String GetPageFile();
		
		/// <summary>
		/// Returns an empty string unless a descendant overrides it.
		/// </summary>
		protected internal virtual String GetViewAccess()
		{
			String Result = "";
			return Result;
		}
		
		protected internal TAbstractWebPageModuleFactory GetFactory()
		{
			TAbstractWebPageModuleFactory Result = pageFactory;
			return Result;
		}
		
		/// <summary>
		/// Virtual, so a descendant can react to being attached; the page module factory reaches it
		/// through the Factory property setter.
		/// </summary>
		protected internal virtual void SetFactory(TAbstractWebPageModuleFactory AFactory)
		{
			pageFactory = AFactory;
		}
		
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		
		[return: TAliasType(typeof(ClassReference))]public ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		
		/// <summary>
		/// These class-level queries take the metaclass descriptor as Self instead of an instance,
		/// so they can be called without an object and simply forward to TObjectHelper.
		/// </summary>
		[TMethod(TMethodImplementationFlags.PointerInvoke)]public static String ClassName(WebPageInfoClassInfo Self)
		{
			return TObjectHelper.ClassName(Self);
		}
		
		[TMethod(TMethodImplementationFlags.PointerInvoke)]public static bool ClassNameIs(WebPageInfoClassInfo Self, [In]String Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		
		[TMethod(TMethodImplementationFlags.PointerInvoke)][return: TAliasType(typeof(ClassReference))]public static ClassReference ClassParent(WebPageInfoClassInfo Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
		
		[TMethod(TMethodImplementationFlags.PointerInvoke)]public static Type ClassInfo(WebPageInfoClassInfo Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
		
		[TMethod(TMethodImplementationFlags.PointerInvoke)]public static bool InheritsFrom(WebPageInfoClassInfo Self, ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		
		[TMethod(TMethodImplementationFlags.PointerInvoke)]public static MemberInfo MethodAddress(WebPageInfoClassInfo Self, [In]String AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
		
		[TMethod(TMethodImplementationFlags.PointerInvoke)]public static String MethodName(WebPageInfoClassInfo Self, MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}
		
		public object FieldAddress([In]String AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		
		/// <summary>
		/// Runs the HTTPApp unit's static initialization the first time this type is touched.
		/// </summary>
		static TAbstractWebPageInfo()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.HTTPApp).TypeHandle);
		}
	}
}
