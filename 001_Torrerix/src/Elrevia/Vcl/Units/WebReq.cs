/*
 * Keeps per-thread web request state, namely the current web context and module list, alongside a
 * process-wide factory delegate that supplies the request handler. WebRequestHandler returns null
 * until WebRequestHandlerProc is assigned, and FindOrAddModule works only on the calling thread's
 * module list.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Cryptography;
using System.Xml.Serialization;
using System.Windows.Forms;
using Elrevia.Vcl;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using System.Runtime.CompilerServices;

namespace Elrevia.Vcl.Units
{
	public sealed class WebReq
	{
		public static WebRequestHandlerFactory WebRequestHandlerProc;
		/// <summary>
		/// ThreadStatic fields start null on every thread, so each request thread must set its own
		/// context and module list.
		/// </summary>
		[ThreadStatic]
		internal static TAbstractWebContext CurrentWebContext;
		[ThreadStatic]
		internal static TWebModuleList CurrentModuleList;

		internal static TAbstractWebContext GetCurrentWebContext()
		{
			TAbstractWebContext result = CurrentWebContext;
			return result;
		}
		internal static void SetCurrentWebContext(TAbstractWebContext context)
		{
			CurrentWebContext = context;
		}
		public static TWebRequestHandler WebRequestHandler()
		{
			TWebRequestHandler result;
			if (WebRequestHandlerProc != null)
			{
				result = WebRequestHandlerProc();
			}
			else
			{
				result = null;
			}
			return result;
		}
		internal static Component FindOrAddModule([In]string moduleName)
		{
			Component result;
			// Returns null both when this thread has no module list and when the name is not
			// found; in the second case the name is registered first.
			if (CurrentModuleList != null)
			{
				result = CurrentModuleList.FindModuleName(moduleName);
				if (result == null)
				{
					CurrentModuleList.RegisterModuleName(moduleName);
				}
			}
			else
			{
				result = null;
			}
			return result;
		}
		internal static bool IsModuleNameValid([In]string moduleName)
		{
			bool result = true;
			return result;
		}
		internal static string GetDefaultName()
		{
			string result = default(string);
			return result;
		}
	}
}
