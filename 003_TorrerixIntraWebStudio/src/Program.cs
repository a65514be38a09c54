/*
 * Starts the desktop application: exceptions from the UI thread and from other threads go to
 * MainFormPlus handlers, the licence manager is set up in stand-alone mode with the data folder
 * from MainFormPlus, and then the main form runs. A helper checks whether WSE is installed by
 * probing registry keys.
 */
using System;
using System.Windows.Forms;
using System.IO.Compression;

using System.Web.Services;
using SystemWeb = System.Web;



namespace Torrerix.IntraWeb.Studio
{
  class Program
  {
    /// <summary>
    /// The main entry point for the application.
    /// </summary>
    [STAThread]
    static void Main()
    {
      // This must run before any window is created, because the call throws once a window exists.
      Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
      AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
      Application.EnableVisualStyles();
      Application.SetCompatibleTextRenderingDefault(false);
      Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(MainFormPlus.DefaultExceptionHandler);
      // Stand-alone ("personal") mode: the repository, settings and licence live in the user's data folder.
      Backend.LicenseManager.Initialise(new Backend.Configuration { StandAlone = true, DataDir = MainFormPlus.GetDataDir() });
      Application.Run(new MainFormPlus());
    }

    static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
    {
      // If ExceptionObject is not an Exception, the cast yields null and null is passed on.
      MainFormPlus.HandleException(e.ExceptionObject as Exception);
    }

    static bool CheckIsWSEInstalled()
    {
      Microsoft.Win32.RegistryKey key = null;
      try
      {
        // Checks two GUIDs under both Wow6432Node and the native path, and returns on the first
        // hit.
        key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Wow6432Node\Microsoft\WSE\{6F396FFB-CC3A-4335-BC0B-2AEF38F4492C}");
        if (key != null) return true;

        key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Wow6432Node\Microsoft\WSE\{F3CA9611-CD42-4562-ADAB-A554CF8E17F1}");
        if (key != null) return true;

        key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\WSE\{F3CA9611-CD42-4562-ADAB-A554CF8E17F1}");
        if (key != null) return true;

        key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\WSE\{6F396FFB-CC3A-4335-BC0B-2AEF38F4492C}");
        if (key != null) return true;

        return false;
      }
      finally
      {
        // A key is stored only when it is found, and that ends the probe, so at most one key is
        // open here.
        if (key != null) key.Close();
      }

    }
  }
}
