/*
 * Gathers server helpers: a time-zone bias as a TDateTime, the If-Modified-Since date read
 * according to Global.GAppType, and a redirect that is built by hand for ISAPI and delegated to
 * SendRedirect for other hosts. RegisterInternalFiles and Finalization add and free the shared
 * factory's internal files as a pair. IWRun starts the web application, creates the dispatcher
 * module into a static field and then configures the server controller. The last class forces a
 * long list of units to initialize before an empty hook.
 */
using System;

using Elrevia.Delphi;
using Elrevia.Vcl;


using Elrevia.Delphi.Units;
using Elrevia.Vcl.Units;

namespace Torrerix.Intraweb.Units
{
	public sealed partial class Server
	{
		public static IWServer GIWServer = null;
		public static TStringList GInternalFiles = null;
		internal static System.String[] ReservedHeaderNames;
		internal static System.String[] ReservedParamNames;

		internal static TDateTime GetTimeZoneBias()
		{
			System.TimeZone l_zone = System.TimeZone.CurrentTimeZone;
			System.DateTime l_dt = System.DateTime.Now;
			// GetUtcOffset is positive east of UTC, so after the sign flip l_minutes counts the
			// minutes from local time to UTC, rounded to a whole number.
			Int32 l_minutes = Convert.ToInt32(l_zone.GetUtcOffset(l_dt).TotalMinutes) * -1;
			// Example: at UTC+2, l_minutes is -120, EncodeTime(2,0,0,0) gives 2/24 of a day, and
			// the value stays positive. At UTC-5, l_minutes is 300, EncodeTime gives 5 hours, and
			// the branch below negates it. The result is therefore local time minus UTC.
			TDateTime l_offset = SysUtils.EncodeTime(Convert.ToUInt16(System.Math.Abs(l_minutes) / 60), Convert.ToUInt16(System.Math.Abs(l_minutes) % 60), Convert.ToUInt16(0), Convert.ToUInt16(0));
			if (l_minutes > 0)
			{
				l_offset = (TDateTime) ((TDateTime) 0 - l_offset);
			}
			return l_offset;
		}
		internal static TDateTime ReadRequestDate(TWebRequest request)
		{
			System.String l_sIfNewVal = null;
			// ISAPI exposes the header under its server variable name, while WebBroker and Apache
			// use the header name; any other application type reads nothing.
			if (Global.GAppType == AppType.atWebBroker)
			{
				l_sIfNewVal = request.GetFieldByName("If-Modified-Since");
			}
			else if (Global.GAppType == AppType.atISAPI)
			{
				l_sIfNewVal = request.GetFieldByName("HTTP_IF_MODIFIED_SINCE");
			}
			else if (Global.GAppType == AppType.atApache)
			{
				l_sIfNewVal = request.GetFieldByName("If-Modified-Since");
			}

			// The result stays -1 when the value read compares equal to the empty string;
			// otherwise the GMT header text is converted to local time.
			TDateTime Result = (TDateTime) (-1);
			if (Elrevia.Delphi.Units.System.CompareStrings(l_sIfNewVal, System.String.Empty) != 0)
			{
				Result = InGlobalProtocols.GMTToLocalDateTime(l_sIfNewVal);
			}
			return Result;
		}
		internal static void RedirectResponse(System.String url, TWebResponse response)
		{
			// For ISAPI the redirect is written by hand: the URL goes into a custom header whose
			// name comes from StringDecryptor, with status 302 and its reason text. Every other
			// host delegates to SendRedirect.
			if (Global.GAppType == AppType.atISAPI)
			{
				response.CustomHeaders.set_Values(System.String.Intern(StringDecryptor.DecryptString("", 1128425663)), url);
				response.StatusCode = 302;
				response.ReasonString = "Object moved";
			}
			else
			{
				response.SendRedirect(url);
			}
		}

		public static void Finalization()
		{
			// Frees the internal files that RegisterInternalFiles added to the same shared factory
			// instance.
			IWServer.FreeInternalFiles(IWServer.IWServerFactory.Shared);
		}

		public static void RegisterInternalFiles()
		{
			IWServer.AddInternalFiles(IWServer.IWServerFactory.Shared);
		}
	}

	public sealed class NETPageModeInit
	{
		/// <summary>
		/// Order matters: the application is initialized, the dispatcher module is created and Run
		/// is called before a ServerControllerBase is constructed and configured.
		/// </summary>
		public static void IWRun()
		{
			WebBroker.Application.Initialize();
			// CreateForm takes the module by object reference, so the static field passes through
			// a local and is cast back; a result of another type leaves the field null.
			object l_module = NETPageModeWebDispatcherModule.GPageModeWebDispatcherModule;
			WebBroker.Application.CreateForm(PageModeWebDispatcherModule.PageModeWebDispatcherModuleClassInfo.Instance107, ref l_module);
			NETPageModeWebDispatcherModule.GPageModeWebDispatcherModule = l_module as PageModeWebDispatcherModule;
			WebBroker.Application.Run();
			new ServerControllerBase();

			// This line and the next dereference Global.GServerController, so it must be set by
			// the time they run; the instance constructed above is not kept here.
			Global.GServerController.HistoryEnabled = true;
			// Templates are looked up in the html folder under the application path, joined with a
			// backslash.
			Global.GServerController.TemplateDir = SWSystem.GAppPathname + "\\html";
			// The pool is created only when it is absent, so a repeated call keeps the existing
			// list.
			if (Global.GIWApplicationPool == null)
			{
				Global.GIWApplicationPool = new TThreadList();
			}
		}

		public static void ResetState()
		{
		}
	}

	public sealed class NETPageModeWebDispatcherModule
	{
		public static PageModeWebDispatcherModule GPageModeWebDispatcherModule = null;
		public static System.ComponentModel.Design.IReferenceService GReferenceService = null;

		/// <summary>
		/// On first use of the class, runs the static constructors of the listed units in this
		/// exact order, each at most once, before the empty InitializeModules call.
		/// </summary>
		static NETPageModeWebDispatcherModule()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Init).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(NETHandlerApp).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(HTTPApp).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(BaseHTMLFormUnit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Klooch).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Global).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ResourceStrings).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Application).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Streams).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Server).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SWStrings).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Utils).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SWSystem).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(NETPageForms).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(NETHandlerHTTP).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ServerControllerBaseUnit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(BaseFormUnit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(FormUnit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Form32Unit).TypeHandle);
			InitializeModules();
		}
		public static void InitializeModules()
		{
		}
	}
}
