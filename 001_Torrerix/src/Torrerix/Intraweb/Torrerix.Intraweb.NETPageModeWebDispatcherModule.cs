/*
 * Serves a page request by building a form object and returning its rendered output or response
 * content. GenerateForm first checks the license, the request host and the server controller. It
 * then takes a pooled application object or creates one, binds it to the current thread and builds
 * the form from a type or a named reference. Every path returns the application to the pool and
 * clears the thread binding, whether or not a form was built or rendering failed. The constructor
 * records the module in a global, and the nested metaclass maps CreateInstance to both
 * constructors.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Torrerix.Intraweb;
using Torrerix.Intraweb.Units;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
namespace Torrerix.Intraweb
{
	[TUnitName("Torrerix.Intraweb.NETPageModeWebDispatcherModule")]
	public class PageModeWebDispatcherModule : TCustomWebDispatcher
	{
		/// <summary>
		/// Returns null when no form is obtained, or when the form is neither PageForm nor
		/// PageForm32.
		/// </summary>
		protected internal string GenerateForm(Type AFormType, TWebRequest Request, TWebResponse Response, string AFormName)
		{
			string result = default(string);
			
			BaseHTMLForm form = default(BaseHTMLForm);
			License aSLicense = Klooch.GLicense;
			
			if (!aSLicense.CanIDoThis(TLicenseAbility.laCore))
			{
				throw new Exception(StringDecryptor.DecryptString("", 1897609534));
			}
			
			// Regular licenses serve only requests whose host matches one of two names, compared
			// without case.
			if (Klooch.GLicense.LicenseVal == TLicenseType.lt1Regular && SysUtils.WideCompareText("localhost", Request.Host) != 0 && SysUtils.WideCompareText("developer.intraweb.com", Request.Host) != 0)
			{
				throw new Exception(SysUtils.Format(StringDecryptor.DecryptString("", 710883501), new object[] {Request.Host, Torrerix.Intraweb.Units.Klooch.GLicense.ThirdPartyHTMLTextVal}));
			}
			
			if (Global.GServerController == null)
			{
				throw new Exception(ResourceStrings.RSNoServerController);
			}
			
			TStrings aParams;
			TMethodType aMethod = Request.MethodType;
			
			// GET requests take their parameters from the query string; every other method uses
			// the posted content fields.
			if (aMethod == TMethodType.mtGet)
				aParams = Request.QueryFields;
			else
				aParams = Request.ContentFields;
			
			IWApplication aApplication;
			{
				// The pool is locked while an application is taken from its front or a new one is
				// made, so two requests cannot take the same entry.
				TList List = Global.GIWApplicationPool.LockList();
				try
				{
					if (List.Count == 0)
					{
						aApplication = new IWApplication(IWServer.DetermineBrowser(IWServer.IWServerFactory.Shared, Request.UserAgent), Request.UserAgent, Request.RemoteAddr, "", "", Request.Referer, aParams, Request.InternalScriptName);
					}
					else
					{
						// A reused entry is removed from the list and then reinitialized with this
						// request's data.
						aApplication = List[0] as IWApplication;
						List.Delete(0);
						aApplication.InitApplication(IWServer.DetermineBrowser(IWServer.IWServerFactory.Shared, Request.UserAgent), Request.UserAgent, Request.RemoteAddr, "", "", Request.Referer, aParams, Request.InternalScriptName);
					}
				}
				finally
				{
					Global.GIWApplicationPool.UnlockList();
				}
			}
			
			// Binds the application to this thread until the finally blocks below clear it.
			Application.GSetWebApplicationThreadVar(aApplication);
			
			ConstructorInfo aCI;
			try
			{
				if (AFormType != null)
				{
					// Needs a public parameterless constructor; if there is none, aCI is null, the
					// call throws, and the finally below still returns the application to the
					// pool.
					aCI = AFormType.GetConstructor(Type.EmptyTypes);
					form = (BaseHTMLForm)aCI.Invoke(null);
				}
				else
					if (NETPageModeWebDispatcherModule.GReferenceService != null)
					{
						// A reference that is not a BaseHTMLForm leaves form null.
						BaseHTMLForm aForm = NETPageModeWebDispatcherModule.GReferenceService.GetReference(AFormName) as BaseHTMLForm;
						if (aForm != null) form = aForm;
					}
			}
			finally
			{
				// Without a form, the application goes straight back to the pool, even when the
				// lookup threw.
				if (form == null)
				{
					Global.GIWApplicationPool.Add(aApplication);
					Application.GSetWebApplicationThreadVar(null);
				}
			}
			
			if (form != null)
			{
				try
				{
					aApplication.Initialize(Request, Response);
					
					PageForm32 aPageForm32;
					PageForm aPageForm;
					
					RenderStream aRStream = new RenderStream();
					try
					{
						if (form != null)
            {
              // The form gets the same parameter list that was chosen by request method above.
              form.Params.Assign(aParams);
              
              if (form is PageForm)
              {
              	aPageForm = form as PageForm;
                // The cast needs Request to be a TDotNETRequest; any other request type throws
                // InvalidCastException.
                aPageForm.Context = ((TDotNETRequest)Request).Context;
                
                if (aPageForm.AutoProcess)
                  aPageForm.ExecuteForm();
                
                // Forms that do not produce their own output return whatever was already written
                // to Response.Content.
                if (!aPageForm.ProduceResponse)
                  result = Response.Content;
                else
                {
                  ((Form)aPageForm).GenerateForm(aRStream);
                  result = aRStream.Extract();
                }
              }
              
              // Checked separately from PageForm, so a form of either kind goes through the same
              // steps.
              if (form is PageForm32)
              {
                aPageForm32 = form as PageForm32;
                aPageForm32.Context = ((TDotNETRequest)Request).Context;
                
                if (aPageForm32.AutoProcess)
                  aPageForm32.ExecuteForm();
                
                if (!aPageForm32.ProduceResponse)
                  result = Response.Content;
                else
                {
                  ((Form32)aPageForm32).GenerateForm(aRStream);
                  result = aRStream.Extract();
                }
              }
            }
					}
					finally
					{
						// Releases the render stream even when form processing throws.
						object TempObject = aRStream;SysUtils.FreeAndNil(ref TempObject);aRStream = TempObject as RenderStream;
					}
				}
				finally
				{
          // Runs after any rendering outcome: the form is disposed, the application rejoins the
          // pool and the thread binding is cleared.
          form.Dispose();
					Global.GIWApplicationPool.Add(aApplication);
					Application.GSetWebApplicationThreadVar(null);
				}
			}
			
			return result;
		}
		
		public PageModeWebDispatcherModule(System.ComponentModel.Component AOwner)
			: base(AOwner)
		{
			// Stores this module in a global, so the most recently constructed module replaces any
			// earlier one.
			Torrerix.Intraweb.Units.NETPageModeWebDispatcherModule.GPageModeWebDispatcherModule = this;
		}
		
		/// <summary>
		/// Runs the module unit's static constructor, which sets up globals such as
		/// GReferenceService, before this type is used.
		/// </summary>
		static PageModeWebDispatcherModule()
		{
			RuntimeHelpers.RunClassConstructor(typeof(NETPageModeWebDispatcherModule).TypeHandle);
		}
		
		/// <summary>
		/// Passes its arguments to the base class and, unlike the other constructor, does not store
		/// the module in the global.
		/// </summary>
		[TIdentifier("CreateNew")]
		public PageModeWebDispatcherModule(System.ComponentModel.Component AOwner, [DefaultParameterValue(0)] int Dummy, [In] [DefaultParameterValue(default(ReservedFlagD))] ReservedFlagD c)
			: base(AOwner, Dummy, c)
		{
		}
		
		#pragma warning disable 219

		/// <summary>
		/// Metaclass whose parent is the base dispatcher metaclass; each CreateInstance overload
		/// calls the matching constructor.
		/// </summary>
		[CLSCompliant(false)]
		[ComVisible(false)]
		public class PageModeWebDispatcherModuleClassInfo : TCustomWebDispatcher.CustomWebDispatcherMetaclass
		{
			public static PageModeWebDispatcherModuleClassInfo Instance107 = new PageModeWebDispatcherModuleClassInfo();

			public PageModeWebDispatcherModuleClassInfo()
			{
				FInstanceTypeHandle = typeof(PageModeWebDispatcherModule).TypeHandle;
				FClassParent = TCustomWebDispatcher.CustomWebDispatcherMetaclass.Instance88;
			}
			
			static PageModeWebDispatcherModuleClassInfo()
			{
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.PageModeWebDispatcherModule).TypeHandle);
			}
			
			public override object CreateInstance(System.ComponentModel.Component AOwner)
			{
				object result = new PageModeWebDispatcherModule(AOwner);
				return result;
			}
			
			public override object CreateInstance(System.ComponentModel.Component AOwner, [DefaultParameterValue(0)] int Dummy, [In] [DefaultParameterValue(default(ReservedFlagD))] ReservedFlagD c)
			{
				object result = new PageModeWebDispatcherModule(AOwner, Dummy, c);
				return result;
			}
		}
		
		#pragma warning restore 219
	}
}
