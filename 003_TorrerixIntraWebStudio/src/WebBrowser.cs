using System;
using System.Diagnostics;
using Microsoft.Win32;

namespace Torrerix.IntraWeb.Studio
{
    public class WebBrowser
    {
        internal static void OpenInDefault(String url)
        {
            string protocol = "http";

            RegistryKey localKey = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(protocol + "\\shell\\open\\command");
            String command = (String)localKey.GetValue("");

            // The handler command usually quotes the executable path, so everything up to the quote
            // closing that path is the program and the rest is kept as its arguments.
            int pos = command.StartsWith("\"") ? command.IndexOf('"', 1) : command.LastIndexOf('"');
            String file = command.Substring(0, pos + 1);
            String parameters = command.Substring(pos + 1);

            // Quotes inside the address become %22 so the argument stays one quoted token; a null
            // address passes as an empty quoted string.
            String escaped = (url ?? "").Replace("\"", "%22");
            parameters = parameters.Contains("%1") ? parameters.Replace("%1", escaped) : parameters + " \"" + escaped + "\"";

            Process browser = new Process();
            browser.StartInfo.FileName = file;
            browser.StartInfo.Arguments = parameters;
            browser.StartInfo.UseShellExecute = true;
            browser.Start();            
        }
    }
}
