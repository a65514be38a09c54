/*
 * Binds a page description to a module factory. The constructor stores the page info and sets that
 * page info's Factory to this factory, so each side can reach the other. GetWebPageInfo exposes
 * the stored page info through the WebPageInfo property, and Dispose frees it once, guarded by
 * Disposed_.
 */
using Elrevia.Delphi;
using System;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Vcl;
namespace Elrevia.Vcl
{
	[TUnitName("Elrevia.Vcl.HTTPApp")]
	public abstract class TAbstractWebPageModuleFactory : TAbstractWebModuleFactory, IDisposable
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class PageModuleFactoryClassInfo : TAbstractWebModuleFactory.ModuleFactoryClassInfo
		{
			public static TAbstractWebPageModuleFactory.PageModuleFactoryClassInfo Descriptor5;
			
			public PageModuleFactoryClassInfo() : base()
			{
				FInstanceTypeHandle = typeof(TAbstractWebPageModuleFactory).TypeHandle;
				// Linking to the base descriptor lets class-parent queries walk from page
				// factories to plain factories.
				FClassParent = TAbstractWebModuleFactory.ModuleFactoryClassInfo.Descriptor;
			}
			
			static PageModuleFactoryClassInfo()
			{
				Descriptor5 = new TAbstractWebPageModuleFactory.PageModuleFactoryClassInfo();
				RuntimeHelpers.RunClassConstructor(typeof(TAbstractWebPageModuleFactory).TypeHandle);
			}
			
			/// <summary>
			/// Activator selects the constructor that takes one page info argument.
			/// </summary>
			public virtual object CreateInstance(TAbstractWebPageInfo AWebPageInfo)
			{
				object Result = Activator.CreateInstance(typeof(TAbstractWebPageModuleFactory), AWebPageInfo);
				return Result;
			}
		}
		
		internal TAbstractWebPageInfo webPageInfo;
		
		protected internal bool Disposed_;
		
		protected internal override TAbstractWebPageInfo GetWebPageInfo()
		{
			TAbstractWebPageInfo Result = webPageInfo;
			return Result;
		}
		
		public TAbstractWebPageModuleFactory(TAbstractWebPageInfo AWebPageInfo) : base()
		{
			webPageInfo = AWebPageInfo;
			// AWebPageInfo must be non-null: the constructor dereferences it at once to set the
			// back-reference.
			webPageInfo.Factory = this;
		}
		
		public virtual void Dispose()
		{
			// The flag makes repeated Dispose calls free the page info only once.
			if (!Disposed_)
			{
				webPageInfo.Free();
				Disposed_ = true;
			}
		}
		
		static TAbstractWebPageModuleFactory()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.HTTPApp).TypeHandle);
		}
	}
}
