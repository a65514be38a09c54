/*
 * Routes a web request through a chain of handlers and records the current request and response
 * for the rest of the dispatcher to read. HandleRequest stores the pair and calls DispatchAction.
 * DispatchAction tries, in order, the before-dispatch callback, each action item, each registered
 * module that supports IWebDispatch, the default action item, and the overridable DoDefaultAction,
 * and stops as soon as one reports the request handled. It then runs the after-dispatch callback
 * unless the response has already been sent. The explicit interface members forward to protected
 * methods. HandleException produces a 500 error page when no exception callback handles the error.
 */
using System;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Windows.Forms;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
	[TUnitNameAttribute("Elrevia.Vcl.HTTPApp")][ToolboxItemAttribute(false)]public class TCustomWebDispatcher : TDataModule, IWebRequestHandler, IWebDispatchActions, IWebDispatcherAccess, IMultiModuleSupport, IWebExceptionHandler
	{
		/// <summary>
		/// Set by HandleRequest, InitContext and DispatchAction; read back through the Request and
		/// Response properties, which HandleException uses.
		/// </summary>
		internal TWebRequest currentRequest;
		internal TWebResponse currentResponse;
		/// <summary>
		/// Owned by the dispatcher and freed in Dispose; SetActions copies into it rather than
		/// replacing it.
		/// </summary>
		internal TWebActionItems actionItems;
		internal THTTPMethodEvent beforeDispatchHandler;
		internal THTTPMethodEvent afterDispatchHandler;
		/// <summary>
		/// Searched in DispatchAction after the action items; emptied by InitContext and freed in
		/// Dispose.
		/// </summary>
		internal TComponentList moduleList;
		internal TWebExceptionEvent exceptionHandler;
		internal TWebActionItem GetActionItemAt(int Index)
		{
			TWebActionItem Result = actionItems[Index];
			return Result;
		}
		
		/// <summary>
		/// Assign copies the contents of Value, so the dispatcher keeps its own collection instance
		/// and does not take ownership of Value.
		/// </summary>
		internal void SetActions(TWebActionItems Value)
		{
			actionItems.Assign(Value);
		}
		
		internal TWebRequest GetRequest()
		{
			TWebRequest Result = currentRequest;
			return Result;
		}
		
		internal TWebResponse GetResponse()
		{
			TWebResponse Result = currentResponse;
			return Result;
		}
		
		protected internal bool HandleRequest(TWebRequest Request, TWebResponse Response)
		{
			currentRequest = Request;
			currentResponse = Response;
			bool Result = DispatchAction(Request, Response);
			return Result;
		}
		
		bool IWebRequestHandler.HandleRequest(TWebRequest Request, TWebResponse Response) { return this.HandleRequest(Request, Response); }
		/// <summary>
		/// Clearing the module list gives each new context an empty set of modules for
		/// DispatchAction to search.
		/// </summary>
		protected internal void InitContext(TWebRequest Request, TWebResponse Response)
		{
			currentRequest = Request;
			currentResponse = Response;
			moduleList.Clear();
		}
		
		void IMultiModuleSupport.InitContext(TWebRequest Request, TWebResponse Response) { this.InitContext(Request, Response); }
		protected internal void FinishContext()
		{}
		
		void IMultiModuleSupport.FinishContext() { this.FinishContext(); }
		protected internal TWebRequest Access_Request()
		{
			TWebRequest Result = GetRequest();
			return Result;
		}
		
		TWebRequest IWebDispatcherAccess.Request() { return this.Access_Request(); }
		protected internal TWebResponse Access_Response()
		{
			TWebResponse Result = GetResponse();
			return Result;
		}
		
		TWebResponse IWebDispatcherAccess.Response() { return this.Access_Response(); }
		/// <summary>
		/// If there is no callback, or the callback sets Handled back to false, and a response
		/// exists, the fallback error page is written. Handled comes back true whenever either path
		/// deals with the error.
		/// </summary>
		protected internal void HandleException(System.Exception E, ref bool Handled)
		{
			string DefaultMessage;
			// Format string for the fallback page, obtained through dxj; it is later filled with
			// two arguments.
			DefaultMessage = Elrevia.Delphi.Units.System.dxj(typeof(Elrevia.Vcl.Units.WebConst), string.Intern(StringDecryptor.DecryptString("痖紀萀諷釩飳鿦ꚭ귒드믢슡짇탒ퟌ\uDEAA\uE5D3\uECCF\uF3D1𢡊ƒࣈྛᚽ᷀⒮⮸㊱㦡䂩䝻产喤岝掗檎熉碙羋蚎越鑞鮈ꊅ\uA97F끿", 255686036)));
			Handled = false;
			if (exceptionHandler != null)
			{
				// Handled is preset to true and the status to 500 before the callback runs, so a
				// callback that does nothing counts as handled and its response is sent with
				// status 500.
				Handled = true;
				if (Response != null) Response.StatusCode = 500;
				exceptionHandler(this, E, ref Handled);
				if (Handled && Response != null) Response.SendResponse();
			}
			if (!(Handled || Response == null))
			{
				// Both values are HTML-encoded before being placed in the page, so markup in the
				// exception message or path is shown as text.
				Response.Content = Elrevia.Vcl.Units.SysUtils.Format(DefaultMessage, new object[] {System.Web.HttpUtility.HtmlEncode(E.Message), System.Web.HttpUtility.HtmlEncode(Request.PathInfo)});
				// Status and sending are skipped if the response already went out, but the error
				// still counts as handled.
				if (!Response.Sent())
				{
					Response.StatusCode = 500;
					Response.SendResponse();
				}
				Handled = true;
			}
		}
		
		void IWebExceptionHandler.HandleException(System.Exception E, ref bool Handled) { this.HandleException(E, ref Handled); }
		protected internal bool DispatchAction(TWebRequest Request, TWebResponse Response)
		{
			currentRequest = Request;
			currentResponse = Response;
			int I = 0;
			TWebActionItem LDefActionItem = null;
			// A response that has already been sent counts as handled, and nothing else runs,
			// including the after-dispatch callback.
			if (Response.Sent())
			{
				return true;
			}
			// The before-dispatch callback can claim the request either by returning true or by
			// sending the response itself.
			bool Result = DoBeforeDispatch(Request, Response) || Response.Sent();
			while (!Result && I < actionItems.Count)
			{
				TWebActionItem LItem = actionItems[I];
				Result = LItem.HandleRequest(Request, Response, false);
				// Because the loop stops at the first item that handles the request, the default
				// item is only needed when nothing handles it. In that case every item is scanned,
				// so the last item marked Default is the one remembered. It is asked first with
				// false and later with true.
				if (LItem.Default)
				{
					LDefActionItem = LItem;
				}
				I++;
			}
			I = 0;
			// Modules are tried only when no action item handled the request, and only those for
			// which Supports finds IWebDispatch.
			while (!Result && I < moduleList.Count)
			{
				System.ComponentModel.Component LComponent = moduleList[I];
				object LDispatch;
				if (Elrevia.Vcl.Units.SysUtils.Supports(LComponent, typeof(IWebDispatch).TypeHandle, out LDispatch))
				{
					Result = Elrevia.Vcl.Units.HTTPApp.TryDispatch(this, LDispatch as IWebDispatch, Request, Response, false);
				}
				I++;
			}
			// The default item gets a second chance with true as its third argument, after all
			// modules have declined.
			if (!Result && LDefActionItem != null)
			{
				Result = LDefActionItem.HandleRequest(Request, Response, true);
			}
			if (!Result)
			{
				this.DoDefaultAction(this, Request, Response, ref Result);
			}
			// The after-dispatch result replaces Result, so the callback can turn a handled
			// request into false. For example, an action returns true without sending;
			// DoAfterDispatch starts at true and returns whatever the callback leaves.
			if (Result && !Response.Sent())
			{
				Result = this.DoAfterDispatch(Request, Response);
			}
			return Result;
		}
		
		protected internal bool DoAfterDispatch(TWebRequest Request, TWebResponse Response)
		{
			// Defaults to true, so with no callback a handled request stays handled.
			bool Result = true;
			if (afterDispatchHandler != null)
			{
				afterDispatchHandler(this, Request, Response, ref Result);
			}
			return Result;
		}
		
		protected internal bool DoBeforeDispatch(TWebRequest Request, TWebResponse Response)
		{
			// Defaults to false, so with no callback dispatch goes on to the action items.
			bool Result = false;
			if (beforeDispatchHandler != null)
			{
				beforeDispatchHandler(this, Request, Response, ref Result);
			}
			return Result;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal THTTPMethodEvent get_BeforeDispatch()
		{
			THTTPMethodEvent Result = beforeDispatchHandler;
			return Result;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_BeforeDispatch([In] THTTPMethodEvent Value)
		{
			beforeDispatchHandler = Value;
		}
		
		/// <summary>
		/// Holds one handler, not a multicast list: add replaces the current handler, and remove
		/// clears it only when the same delegate is passed. The same pattern applies to
		/// AfterDispatch and OnException.
		/// </summary>
		[BrowsableAttribute(false)]
		protected internal event THTTPMethodEvent BeforeDispatch
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add	{ set_BeforeDispatch(value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove	{ if (get_BeforeDispatch() == value) set_BeforeDispatch(null); }
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal THTTPMethodEvent get_AfterDispatch()
		{
			THTTPMethodEvent Result = afterDispatchHandler;
			return Result;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_AfterDispatch([In] THTTPMethodEvent Value)
		{
			afterDispatchHandler = Value;
		}
		
		[BrowsableAttribute(false)]
		protected internal event THTTPMethodEvent AfterDispatch
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add	{ set_AfterDispatch(value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove	{ if (get_AfterDispatch() == value) set_AfterDispatch(null); }
		}
		
		/// <summary>
		/// The base version reports the request as not handled; a subclass overrides this to supply
		/// a last fallback response.
		/// </summary>
		protected internal virtual void DoDefaultAction(object Sender, TWebRequest Request, TWebResponse Response, ref bool Handled)
		{
			Handled = false;
		}
		
		public override void Dispose()
		{
			// The Disposed_ flag makes repeat calls do nothing; the base is disposed first, then
			// the owned action and module lists are freed.
			if (!Disposed_)
			{
				base.Dispose();
				actionItems.Free();
				moduleList.Free();
				Disposed_ = true;
			}
		}

		/// <summary>
		/// Linear search that compares names with WideCompareText, so case is ignored; returns the
		/// first match, or null when no item matches or the list is empty.
		/// </summary>
		public TWebActionItem ActionByName([In] String AName)
		{
			int I = 0;
			for (; I < actionItems.Count; I++)
			{
				TWebActionItem LItem = actionItems[I];
				if (Elrevia.Vcl.Units.SysUtils.WideCompareText(AName, LItem.Name) == 0)
				{
					return LItem;
				}
			}
			return null;
		}

		[BrowsableAttribute(false)]
		public TWebActionItems Actions
		{
			get	{ TWebActionItems Result = actionItems; return Result; }
			set	{ SetActions(value); }
		}

		[System.Runtime.CompilerServices.IndexerName("Action")]
		[BrowsableAttribute(false)]
		public TWebActionItem this[int Index]
		{
			get	{ TWebActionItem Result = GetActionItemAt(Index); return Result; }
		}

		[BrowsableAttribute(false)]
		public TWebRequest Request
		{
			get	{ TWebRequest Result = GetRequest(); return Result; }
		}

		[BrowsableAttribute(false)]
		public TWebResponse Response
		{
			get	{ TWebResponse Result = GetResponse(); return Result; }
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TWebExceptionEvent get_OnException()
		{
			TWebExceptionEvent Result = exceptionHandler;
			return Result;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnException([In] TWebExceptionEvent Value)
		{
			exceptionHandler = Value;
		}
		
		[BrowsableAttribute(false)]
		public event TWebExceptionEvent OnException
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add	{ set_OnException(value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove	{ if (get_OnException() == value) set_OnException(null); }
		}
		
		static TCustomWebDispatcher() { RuntimeHelpers.RunClassConstructor(typeof(Units.HTTPApp).TypeHandle); }
		/// <summary>
		/// CreateNew-style constructor that passes everything straight to TDataModule; Dummy and
		/// Reserved default when omitted.
		/// </summary>
		[Elrevia.Delphi.TIdentifierAttribute("CreateNew")]
		public TCustomWebDispatcher(System.ComponentModel.Component AOwner, [Optional][DefaultParameterValue(0)] int Dummy, [In][Optional][DefaultParameterValue(default(ReservedFlagD))] ReservedFlagD Reserved) : base(AOwner, Dummy, Reserved) {}
		[CLSCompliantAttribute(false)][ComVisibleAttribute(false)]
		public new class CustomWebDispatcherMetaclass : TDataModule.DataModuleClass
		{
			public static TCustomWebDispatcher.CustomWebDispatcherMetaclass Instance88 = new TCustomWebDispatcher.CustomWebDispatcherMetaclass();
			static CustomWebDispatcherMetaclass() { RuntimeHelpers.RunClassConstructor(typeof(TCustomWebDispatcher).TypeHandle); }
			/// <summary>
			/// Sets the described type and the parent metaclass. The one-argument CreateInstance
			/// relies on the constructor's defaults for Dummy and Reserved.
			/// </summary>
			public CustomWebDispatcherMetaclass() { FInstanceTypeHandle = typeof(TCustomWebDispatcher).TypeHandle; FClassParent = TDataModule.DataModuleClass.Instance; }
			public override object CreateInstance(System.ComponentModel.Component AOwner)
			{
				object Result = new TCustomWebDispatcher(AOwner);
				return Result;
			}
			
			public override object CreateInstance(System.ComponentModel.Component AOwner, [Optional][DefaultParameterValue(0)] int Dummy, [In][Optional][DefaultParameterValue(default(ReservedFlagD))] ReservedFlagD Reserved)
			{
				object Result = new TCustomWebDispatcher(AOwner, Dummy, Reserved);
				return Result;
			}
		}
	}
}
