/*
 * Starts external programs and runs Windows shell verbs on files. Execute launches a program
 * directly. Open, Edit and Print pass a verb to ShellExecute, which lets the shell pick the
 * registered handler. CanOpen, CanEdit and CanPrint first check the registry to see whether the
 * file's extension maps to a program ID defining that verb.
 */
using System.Diagnostics;
using Microsoft.Win32;

namespace Torrerix.IntraWeb.Studio
{
    public class Shell
    {
        public static void Execute(string ACommand)
        {
            Process.Start(ACommand);
        }

        /// <summary>
        /// Executes the process
        /// </summary>
        /// <param name="ACommand">Command to execute</param>
        /// <param name="AParams">Parameter for the command</param>
        public static void Execute(string ACommand, string AParams)
        {
            Process process = new Process();
            process.StartInfo.FileName = ACommand;
            process.StartInfo.Arguments = AParams;
            // With shell execution off, ACommand must name an executable to run directly, and
            // documents and verbs are not resolved.
            process.StartInfo.UseShellExecute = false;
            process.StartInfo.RedirectStandardOutput = false;
            process.Start();
        }

        public static void ShellExecute(string AVerb, string AFilename)
        {
            Process process = new Process();
            process.StartInfo.FileName = AFilename;
            process.StartInfo.Arguments = "";
            process.StartInfo.Verb = AVerb;
            // Verb only takes effect with shell execution on, which lets the file's registered
            // handler carry out AVerb.
            process.StartInfo.UseShellExecute = true;
            process.StartInfo.RedirectStandardOutput = false;
            process.Start();
        }

        public static bool CanDoAction(string AFile, string AAction)
        {
            // The extension's key, such as .txt for notes.txt, holds in its default value the
            // program ID whose Shell subkey lists the supported verbs.
            RegistryKey rKey = Registry.ClassesRoot.OpenSubKey(System.IO.Path.GetExtension(AFile));
            if (rKey != null)
            {
                string progId = (string)rKey.GetValue("");
                if (progId != null)
                {
                    rKey = Registry.ClassesRoot.OpenSubKey(progId + @"\Shell\" + AAction);
                    return rKey != null;
                }
            }

            // An unregistered extension, or one with no default value, counts as not supporting
            // the action.
            return false;
        }

        public static void DoAction(string AFile, string AAction)
        {
            ShellExecute(AAction, AFile);
        }

        public static void Open(string AFile)
        {
            DoAction(AFile, "Open");
        }

        public static void Edit(string AFile)
        {
            DoAction(AFile, "Edit");
        }

        public static void Print(string AFile)
        {
            DoAction(AFile, "Print");
        }

        public static bool CanEdit(string AFile)
        {
            return CanDoAction(AFile, "Edit");
        }

        public static bool CanOpen(string AFile)
        {
            return CanDoAction(AFile, "Open");
        }

        public static bool CanPrint(string AFile)
        {
            return CanDoAction(AFile, "Print");
        }
    }
}
