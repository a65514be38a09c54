/*
 * Runs the static constructors of the units this one depends on before its own setup, and creates
 * a web application object on demand.
 */
using System.Runtime.CompilerServices;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl.Units
{
   internal sealed class UnitInitializer
   {
      static UnitInitializer()
      {
         // The dependent units are initialized in this order before Initialize runs, and the
         // runtime runs each static constructor at most once.
         RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
         RuntimeHelpers.RunClassConstructor(typeof(Win32Native).TypeHandle);
         RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle);
         Initialize();
      }

      internal static void Initialize()
      {
      }
   }
   public sealed class NETHandlerApp
   {
      public static HttpRequestFilter DispatchThread;
      public static TDotNETFactory GHandlerFactory;
      internal static TWebApplication LastApp;
      internal static void EnsureApplication()
      {
         // An application is created only when none is set, so repeated StartApplication calls
         // keep the existing one.
         if (WebBroker.Application == null)
         {
            WebBroker.Application = new TDotNETApplication(null);
         }
      }

      public static void StartApplication()
      {
         EnsureApplication();
      }
   }
   public sealed partial class NETHandlerHTTP
   {
      internal static string[] Paths;
      public static void Configure()
      {
      }
   }
}
