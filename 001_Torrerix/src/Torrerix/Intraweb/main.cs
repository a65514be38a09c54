/*
 * Hosts a standalone web server in a desktop window: menu items, toolbar buttons and combo boxes
 * all lead into a small set of action methods that change settings on FStandaloneServer or on the
 * shared HTTPServer.GHTTPServer. MainLoad builds the toolbar image list, applies default control
 * values, enables only the browser items the server reports as usable, and then calls LoadConfig
 * so that profile values override those defaults. MainClosing calls SaveConfig, which writes the
 * control state back to an XML profile whose path is ParamStr(0) with ".profile" appended.
 * GetXMLSetting and PutXMLSetting read and write direct children of the root Intraweb element of
 * that profile. The speed table (indices 0 to 6 map to 0, 28800, 33600, 64000, 128000, 384000 and
 * 10000000, and index 7 is a custom value) is repeated in LoadConfig, SaveConfig and
 * SpeedSelectedIndexChanged, so all three must change together.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Elrevia.Vcl;
using Elrevia.Vcl.Units;

using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using System.Text;

using Torrerix.Intraweb.Units;

namespace Torrerix.Intraweb
{
	[TUnitName("Torrerix.Intraweb.NETMain")]
    public partial class Main : System.Windows.Forms.Form
    {
        #region Visual Controls

		// Visual Controls

        System.ComponentModel.IContainer components;
        System.Windows.Forms.MainMenu mainMenu;
        System.Windows.Forms.MenuItem fileMenu;
        System.Windows.Forms.MenuItem runMenu;
        System.Windows.Forms.MenuItem helpMenu;
        System.Windows.Forms.MenuItem aboutMenuItem;
        System.Windows.Forms.ToolBar toolBar;
        System.Windows.Forms.ToolBarButton executeButton;
        System.Windows.Forms.ToolBarButton copyUrlButton;
        System.Windows.Forms.ToolBarButton clearSessionsButton;
        System.Windows.Forms.ToolBarButton separatorButton1;
        System.Windows.Forms.ToolBarButton debugInfoButton;
        System.Windows.Forms.ToolBarButton sslButton;
        System.Windows.Forms.ToolBarButton separatorButton2;
        System.Windows.Forms.ToolBarButton aboutButton;
        System.Windows.Forms.StatusBar statusBar;
        System.Windows.Forms.Panel toolBarPanel;
        System.Windows.Forms.TextBox logTextBox;
        System.Windows.Forms.MenuItem executeMenuItem;
        System.Windows.Forms.MenuItem copyUrlMenuItem;
        System.Windows.Forms.MenuItem menuItem1;
        System.Windows.Forms.MenuItem menuItem2;
        System.Windows.Forms.MenuItem menuItem3;
        System.Windows.Forms.MenuItem menuItem4;
        System.Windows.Forms.MenuItem defaultBrowserMenuItem;
        System.Windows.Forms.MenuItem netscapeMenuItem;
        System.Windows.Forms.MenuItem mozillaMenuItem;
        System.Windows.Forms.MenuItem firefoxMenuItem;
        System.Windows.Forms.MenuItem operaMenuItem;
        System.Windows.Forms.MenuItem menuItem5;
        System.Windows.Forms.MenuItem debugInfoMenuItem;
        System.Windows.Forms.MenuItem menuItem6;
        System.Windows.Forms.MenuItem ieMenuItem;
        System.Windows.Forms.Label activeSessionsLabel;
        System.Windows.Forms.Label parametersLabel;
        System.Windows.Forms.Label speedLabel;
        System.Windows.Forms.Panel statusPanel;
        System.Windows.Forms.ComboBox speedComboBox;
        System.Windows.Forms.TextBox customSpeedTextBox;
        System.Windows.Forms.Label outputLabel;
        System.Windows.Forms.TextBox parametersTextBox;
        System.Windows.Forms.ComboBox outputComboBox;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool Disposing)
        {
            // Managed components are released only on an explicit Dispose; a finalizer call
            // (Disposing false) skips straight to the base class.
            if (Disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(Disposing);
        }

		#endregion

        /// <summary>
        /// Forces the static constructor of Torrerix.Intraweb.Units.NETMain to run before Main is
        /// first used, so that unit's initialization happens before any form is built.
        /// </summary>
        static Main()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.NETMain).TypeHandle);
        }

        /// <summary>
        /// Factory registered as a ClassReference; FInstanceTypeHandle records that it describes
        /// Main, and CreateInstance builds a new form on each call.
        /// </summary>
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class MainFactory : ClassReference
        {
            public static Torrerix.Intraweb.Main.MainFactory Instance;
            public MainFactory() : base()
            {
                FInstanceTypeHandle = typeof(Main).TypeHandle;
            }

            static MainFactory()
            {
                // The static constructor creates the single shared Instance and then forces Main's
                // own static constructor, which in turn runs NETMain's initialization.
                Instance = new Torrerix.Intraweb.Main.MainFactory();  // one instance of this
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Main).TypeHandle);
            }

            public virtual object CreateInstance()
            {
                // Each call returns a new, unshown Main form; the caller owns it and must show and
                // dispose it.
                object Result = new Torrerix.Intraweb.Main();

                return Result;
            }
        }


        /// <summary>
        /// The server that the form controls. It is not created in this class and must be assigned
        /// before the form loads, because MainLoad calls its TestFor* methods and most actions
        /// dereference it.
        /// </summary>
        protected internal StandAloneServer FStandaloneServer;
        /// <summary>
        /// Image list built in MainLoad; an entry's position is the ImageIndex used by the toolbar
        /// buttons, so imgaN ends up at index N-1.
        /// </summary>
        protected internal ImageList FImages;
        /// <summary>
        /// Current bandwidth limit. It is set from the speed combo or the custom text box and
        /// copied to HTTPServer.GHTTPServer.BitsPerSec; 0 is the value for the first speed choice
        /// and the fallback for empty or unparsable custom text.
        /// </summary>
        protected internal int FBitsPerSec;

        /// <summary>
        /// Server debug-log callback; it simply forwards the text to the log box.
        /// </summary>
        protected internal void OnDebugLog(object ASender, string ALog)
        {
            Log(ALog);
        }

        protected internal void SetActiveSessions()
        {
            // Label text is the resource prefix followed by the server's current count, for
            // example the prefix then "3".
            activeSessionsLabel.Text = ResourceStrings.RSLogActiveSessions +
              FStandaloneServer.ActiveSessions.ToString();
        }

        /// <summary>
        /// Makes AItem the one checked browser item and gives the Execute button that browser's
        /// picture. The indices point into FImages, so 8 is imga9, 10 is imga11, 15 is imga16 and
        /// so on. An item that matches none of the six leaves the image unchanged and unchecks all
        /// six.
        /// </summary>
        protected internal void UpdateBrowserSelectionAction(System.Windows.Forms.MenuItem AItem)
        {
            if (object.Equals(AItem, defaultBrowserMenuItem))
                executeButton.ImageIndex = 8;
            if (object.Equals(AItem, ieMenuItem))
                executeButton.ImageIndex = 10;
            if (object.Equals(AItem, mozillaMenuItem))
                executeButton.ImageIndex = 11;
            if (object.Equals(AItem, firefoxMenuItem))
            {
                executeButton.ImageIndex = 15;
            }
            if (object.Equals(AItem, netscapeMenuItem))
                executeButton.ImageIndex = 12;
            if (object.Equals(AItem, operaMenuItem))
                executeButton.ImageIndex = 13;
            // Every item is rewritten, not only the new one, so exactly one stays checked when
            // AItem is one of the six; SaveConfig relies on this to write a single RunIn value.
            defaultBrowserMenuItem.Checked = object.Equals(defaultBrowserMenuItem, AItem);
            ieMenuItem.Checked = object.Equals(ieMenuItem, AItem);
            mozillaMenuItem.Checked = object.Equals(mozillaMenuItem, AItem);
            firefoxMenuItem.Checked = object.Equals(firefoxMenuItem, AItem);
            netscapeMenuItem.Checked = object.Equals(netscapeMenuItem, AItem);
            operaMenuItem.Checked = object.Equals(operaMenuItem, AItem);
        }

        /// <summary>
        /// Selects the combo entry whose position in SpeedLimits.DefConnSpeeds holds AValue,
        /// searching only the first seven entries; for example, a value found at position 3 selects
        /// index 3. Any other value selects the custom entry 7 and puts the number in the text box.
        /// </summary>
        protected internal void SetConnectionSpeed(int AValue)
        {
            int LCount;

            // SpeedLimits.DefConnSpeeds must hold at least seven entries, and its order must match
            // the combo's items for the chosen index to mean the same speed.
            for (LCount = 0; LCount < 7; LCount++)
            {
                if (AValue == SpeedLimits.DefConnSpeeds[LCount])
                {
                    speedComboBox.SelectedIndex = LCount;
                    return;
                }
            }

            // No preset matched, so fall back to the custom entry and show the exact number.
            speedComboBox.SelectedIndex = 7;
            customSpeedTextBox.Text = AValue.ToString();
        }

        protected internal void ClearSessions()
        {
            FStandaloneServer.ClearSessions();
        }

        protected internal void CopyURLToClipboard()
        {
            FStandaloneServer.CopyStartURLToClipboard();
        }

        /// <summary>
        /// Close raises the closing event, so settings are saved and the server is released in
        /// MainClosing.
        /// </summary>
        protected internal void ExitProgram()
        {
            Close();
        }

        protected internal void Execute()
        {
            FStandaloneServer.Run();
        }

        /// <summary>
        /// Each Select* method sets the server's RunIn browser and then updates the check marks and
        /// the Execute button image to match.
        /// </summary>
        protected internal void SelectDefault()
        {
            FStandaloneServer.RunIn = WebBrowser.wbDefault;
            UpdateBrowserSelectionAction(defaultBrowserMenuItem);
        }

        protected internal void SelectIE()
        {
            FStandaloneServer.RunIn = WebBrowser.wbIE;
            UpdateBrowserSelectionAction(ieMenuItem);
        }

        protected internal void SelectNetscape()
        {
            FStandaloneServer.RunIn = WebBrowser.wbNS6;
            UpdateBrowserSelectionAction(netscapeMenuItem);
        }

        protected internal void SelectMozilla()
        {
            FStandaloneServer.RunIn = WebBrowser.wbMozilla;
            UpdateBrowserSelectionAction(mozillaMenuItem);
        }

        protected internal void SelectFirefox()
        {
            FStandaloneServer.RunIn = WebBrowser.wbFirefox;
            UpdateBrowserSelectionAction(firefoxMenuItem);
        }

        protected internal void SelectOpera()
        {
            FStandaloneServer.RunIn = WebBrowser.wbOpera;
            UpdateBrowserSelectionAction(operaMenuItem);
        }

        protected internal void UseSSL()
        {
            
        }

        /// <summary>
        /// Toggles the setting instead of setting it, then mirrors the new state on both the menu
        /// check and the toolbar button. Because of the toggle, calling it from LoadConfig turns
        /// debug logging on only when it was off before.
        /// </summary>
        protected internal void ShowDebugInfo()
        {
            FStandaloneServer.DebugLog = !FStandaloneServer.DebugLog;
            debugInfoMenuItem.Checked = FStandaloneServer.DebugLog;
            debugInfoButton.Pushed = FStandaloneServer.DebugLog;
        }

        /// <summary>
        /// Shows the about dialog modally; the call blocks until the dialog is closed.
        /// </summary>
        protected internal void AboutBox()
        {
            IWAbout LAbout = new IWAbout();
            LAbout.ShowDialog();
        }

        /// <summary>
        /// The session callbacks may come from a thread other than the UI thread; Control.Invoke
        /// runs the handler on the form's thread and blocks the caller until it finishes.
        /// </summary>
        protected internal void OnCreateSession(object ASender)
        {
            Invoke(new CompletionHandler(this.NOnCreateSession));
        }

        protected internal void OnDestroySession(object ASender)
        {
            Invoke(new CompletionHandler(this.NOnDestroySession));
        }

        /// <summary>
        /// Appends a newline and then the message, so each entry starts on a fresh line and the box
        /// begins with an empty first line. The caret is then moved to the end with no selection so
        /// the newest text stays in view.
        /// </summary>
        public void Log(string AMsg)
        {
            var tb1 = logTextBox;
            tb1.AppendText("\n");
            tb1.AppendText(AMsg);
            // Text is checked for null before Length is used; an empty box puts the caret at 0.
            tb1.SelectionStart = tb1.Text != null ? tb1.Text.Length : 0;
            tb1.SelectionLength = 0;
        }

        /// <summary>
        /// Applies saved settings from the profile file over the defaults set in MainLoad. Any
        /// exception, such as malformed XML or an unreadable file, is swallowed and leaves the
        /// controls as they were before the call.
        /// </summary>
        public void LoadConfig()
        {
                int LInt;
                string LValue;
                XmlDocumentState LConfig;

            LConfig.XmlDoc = new System.Xml.XmlDocument();
            // With no resolver, loading does not fetch external DTDs or entities referenced by the
            // profile.
            LConfig.XmlDoc.XmlResolver = null;
            try
            {
                // The loop runs only for index 0, the path from ParamStr(0), and the break at the
                // end stops it after the first profile that exists.
                for (LInt = 0; LInt < 1; LInt++)
                {
                    if (SysUtils.FileExists(Elrevia.Delphi.Units.System.ParamStr(LInt) + ".profile"))
                    {
                        LConfig.XmlDoc.Load(Elrevia.Delphi.Units.System.ParamStr(LInt) + ".profile");
                        // GetXMLSetting returns null for a missing element, so each comparison
                        // below is false and that setting keeps its current value.
                        if (GetXMLSetting(ref LConfig, "DebugInfo") == "Yes")
                            ShowDebugInfo();
                        if (GetXMLSetting(ref LConfig, "SSL") == "Yes")
                            UseSSL();
                        // The output format is spread over three keys that SaveConfig writes
                        // together; they are checked in order, so a later match overrides an
                        // earlier one. For example, a profile saved at index 2 holds HTML32=HTML,
                        // MAXCONNECTIONS=1000 and XHTML-MP=HTML, which selects index 2 here.
                        if (GetXMLSetting(ref LConfig, "HTML32") == "HTML32")
                            outputComboBox.SelectedIndex = 1;
                        if (GetXMLSetting(ref LConfig, "MAXCONNECTIONS") == "1000")
                            outputComboBox.SelectedIndex = 2;
                        if (GetXMLSetting(ref LConfig, "XHTML-MP") == "XHTML-MP")
                            outputComboBox.SelectedIndex = 3;
                        parametersTextBox.Text = GetXMLSetting(ref LConfig, "Parameters");

                        // RunIn holds 0 to 5 in the same order SaveConfig uses; a missing or
                        // non-numeric value becomes 0 and selects the default browser, and other
                        // numbers change nothing.
                        LValue = GetXMLSetting(ref LConfig, "RunIn");
                        switch (SysUtils.StrToIntDef(LValue, 0))
                        {
                            case 0:
                                SelectDefault();
                                break;
                            case 1:
                                SelectIE();
                                break;
                            case 2:
                                SelectNetscape();
                                break;
                            case 3:
                                SelectMozilla();
                                break;
                            case 4:
                                SelectFirefox();
                                break;
                            case 5:
                                SelectOpera();
                                break;
                        }

                        // The numbers must match SaveConfig and SpeedSelectedIndexChanged. For
                        // example, "64000" selects index 3; a missing value parses as 0 and
                        // selects index 0; an unlisted number such as "56000" selects the custom
                        // entry and copies the text as it is.
                        LValue = GetXMLSetting(ref LConfig, "SpeedLimit");
                        switch (SysUtils.StrToIntDef(LValue, 0))
                        {
                            case 0:
                                this.speedComboBox.SelectedIndex = 0;
                                break;
                            case 28800:
                                speedComboBox.SelectedIndex = 1;
                                break;
                            case 33600:
                                speedComboBox.SelectedIndex = 2;
                                break;
                            case 64000:
                                speedComboBox.SelectedIndex = 3;
                                break;
                            case 128000:
                                this.speedComboBox.SelectedIndex = 4;
                                break;
                            case 384000:
                                speedComboBox.SelectedIndex = 5;
                                break;
                            case 10000000:
                                speedComboBox.SelectedIndex = 6;
                                break;
                            default:
                                speedComboBox.SelectedIndex = 7;
                                customSpeedTextBox.Text = LValue;
                                break;
                        }

                        // Stops the loop once a profile has been applied.
                        break;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Writes the current control state to the profile, creating a file with an empty root
        /// first if none exists. Errors are swallowed, so a failed save is silent and leaves the
        /// earlier file in whatever state the failure left it.
        /// </summary>
        public void SaveConfig()
        {
                int LInt;
                XmlDocumentHolder LConfig;

            // A new file needs the Intraweb root, because PutXMLSetting does nothing when the root
            // is missing.
            if (!System.IO.File.Exists(Elrevia.Delphi.Units.System.ParamStr(0) + ".profile"))
                CreateXMLFile();
            LConfig.XmlDoc = new System.Xml.XmlDocument();
            LConfig.XmlDoc.XmlResolver = null;
            try
            {
                // Runs once, for index 0; the path loaded and the path saved are the same.
                for (LInt = 0; LInt < 1; LInt++)
                {
                    LConfig.XmlDoc.Load(Elrevia.Delphi.Units.System.ParamStr(LInt) + ".profile");
                    PutXMLSetting(ref LConfig, "Parameters", parametersTextBox.Text);
                    // Settings are stored as text; for example, a pushed debug button writes
                    // "Yes", which LoadConfig compares exactly, case included.
                    PutXMLSetting(ref LConfig, "SSL", SWSystem.iif(sslButton.Pushed, "Yes", "No"));
                    PutXMLSetting(ref LConfig, "DebugInfo", SWSystem.iif(debugInfoButton.Pushed, "Yes", "No"));
                    // The three keys together encode the output index so that LoadConfig can
                    // rebuild it: index 1 sets HTML32=HTML32, index 2 sets MAXCONNECTIONS=1000,
                    // index 3 sets XHTML-MP=XHTML-MP, and index 0 writes only the fallback values.
                    PutXMLSetting(ref LConfig, "HTML32", SWSystem.iif(outputComboBox.SelectedIndex == 1, "HTML32", "HTML"));
                    PutXMLSetting(ref LConfig, "MAXCONNECTIONS", SWSystem.iif(this.outputComboBox.SelectedIndex == 2, "1000", "66"));
                    PutXMLSetting(ref LConfig, "XHTML-MP", SWSystem.iif(outputComboBox.SelectedIndex == 3, "XHTML-MP", "HTML"));
                    // Each checked item overwrites RunIn, so if more than one were checked the
                    // last one in this order would win.
                    if (defaultBrowserMenuItem.Checked)
                        PutXMLSetting(ref LConfig, "RunIn", "0");
                    if (ieMenuItem.Checked)
                        PutXMLSetting(ref LConfig, "RunIn", "1");
                    if (netscapeMenuItem.Checked)
                        PutXMLSetting(ref LConfig, "RunIn", "2");
                    if (mozillaMenuItem.Checked)
                        PutXMLSetting(ref LConfig, "RunIn", "3");
                    if (firefoxMenuItem.Checked)
                        PutXMLSetting(ref LConfig, "RunIn", "4");
                    if (operaMenuItem.Checked)
                        PutXMLSetting(ref LConfig, "RunIn", "5");
                    // Index 7 saves the custom text as typed, so a non-numeric entry is stored as
                    // is and LoadConfig later treats it as 0. An index of -1 (no selection) writes
                    // nothing and keeps the previous value.
                    switch (speedComboBox.SelectedIndex)
                    {
                        case 0:
                            PutXMLSetting(ref LConfig, "SpeedLimit", "0");
                            break;
                        case 1:
                            PutXMLSetting(ref LConfig, "SpeedLimit", "28800");
                            break;
                        case 2:
                            PutXMLSetting(ref LConfig, "SpeedLimit", "33600");
                            break;
                        case 3:
                            PutXMLSetting(ref LConfig, "SpeedLimit", "64000");
                            break;
                        case 4:
                            PutXMLSetting(ref LConfig, "SpeedLimit", "128000");
                            break;
                        case 5:
                            PutXMLSetting(ref LConfig, "SpeedLimit", "384000");
                            break;
                        case 6:
                            PutXMLSetting(ref LConfig, "SpeedLimit", "10000000");
                            break;
                        case 7:
                            PutXMLSetting(ref LConfig, "SpeedLimit", customSpeedTextBox.Text);
                            break;
                    }

                    LConfig.XmlDoc.Save(Elrevia.Delphi.Units.System.ParamStr(0) + ".profile");
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Returns the inner text of the first Intraweb/AName element, or null when the document
        /// has no Intraweb root or no such child. AName becomes part of an XPath, so it must be a
        /// plain element name such as "RunIn".
        /// </summary>
        private static string GetXMLSetting(ref XmlDocumentState AConfig, string AName)
        {
            string LResult = null;
            string LPath = "Intraweb";
            System.Xml.XmlElement LRoot = AConfig.XmlDoc.SelectSingleNode(LPath) as System.Xml.XmlElement;
            if (LRoot != null)
            {
                LPath = LPath + "/" + AName;
                System.Xml.XmlNodeList LNodes = AConfig.XmlDoc.SelectNodes(LPath);
                // Duplicate elements are allowed; only the first one is read, which matches the
                // one PutXMLSetting updates.
                if (LNodes.Count > 0)
                {
                    System.Xml.XmlElement LNode = LNodes[0] as System.Xml.XmlElement;
                    LResult = LNode.InnerText;
                }
            }
            return LResult;
        }

        /// <summary>
        /// Creates the file empty, or truncates an existing one, and then writes a minimal UTF-16
        /// document with an empty Intraweb root. The writer is created with a path, so it replaces
        /// the empty file.
        /// </summary>
        private static void CreateXMLFile()
        {
            System.IO.FileStream LStream = new System.IO.FileStream(Elrevia.Delphi.Units.System.ParamStr(0) + ".profile", System.IO.FileMode.Create);
            LStream.Close();
            System.Xml.XmlTextWriter LWriter = new System.Xml.XmlTextWriter(Elrevia.Delphi.Units.System.ParamStr(0) + ".profile", Encoding.Unicode);
            LWriter.Formatting = System.Xml.Formatting.Indented;
            // WriteRaw emits the text exactly as given, so the Indented setting does not change
            // these lines.
            LWriter.WriteRaw("<?xml version=\"1.0\" ?>\r\n");
            LWriter.WriteRaw("<Intraweb>\r\n");
            LWriter.WriteRaw("</Intraweb>\r\n");
            LWriter.Flush();
            LWriter.Close();
        }

        /// <summary>
        /// Updates the first Intraweb/AName element or, when there is none, appends a new child to
        /// the root. It does nothing if the root is missing; SaveConfig prevents that by creating
        /// the file first.
        /// </summary>
        private static void PutXMLSetting(ref XmlDocumentHolder AConfig, string AName, string AValue)
        {
            System.Xml.XmlElement LNode;
            string LPath = "Intraweb";
            System.Xml.XmlElement LRoot = AConfig.XmlDoc.SelectSingleNode(LPath) as System.Xml.XmlElement;
            if (LRoot == null)
                return;
            LPath = LPath + "/" + AName;
            System.Xml.XmlNodeList LNodes = AConfig.XmlDoc.SelectNodes(LPath);
            if (LNodes.Count > 0)
            {
                LNode = LNodes[0] as System.Xml.XmlElement;
                LNode.InnerText = AValue;
            }
            else
            {
                LNode = AConfig.XmlDoc.CreateElement(AName);
                LNode.InnerText = AValue;
                LRoot.AppendChild(LNode);
            }
        }

        /// <summary>
        /// The click handlers below only forward to the matching action method, so menus and
        /// toolbar share one code path for each action.
        /// </summary>
        private void ClearSessionsClick(object sender, System.EventArgs e)
        {
		      ClearSessions();
        }

        private void ExitClick(object sender, System.EventArgs e)
        {
            ExitProgram();
        }

        private void SelectDefaultClick(object sender, System.EventArgs e)
        {
		      SelectDefault();
        }

        private void SelectIEClick(object sender, System.EventArgs e)
        {
            SelectIE();
        }

        private void SelectNetscapeClick(object sender, System.EventArgs e)
        {
            SelectNetscape();
        }

        private void SelectMozillaClick(object sender, System.EventArgs e)
        {
            SelectMozilla();
        }

        private void SelectFirefoxClick(object sender, System.EventArgs e)
        {
		      SelectFirefox();
        }

        private void SelectOperaClick(object sender, System.EventArgs e)
        {
		      SelectOpera();
        }

        private void ExecuteClick(object sender, System.EventArgs e)
        {
            Execute();
        }

        private void CopyURLClick(object sender, System.EventArgs e)
        {
            CopyURLToClipboard();
        }

        private void ShowDebugInfoClick(object sender, System.EventArgs e)
        {
            ShowDebugInfo();
        }

        private void AboutClick(object sender, System.EventArgs e)
        {
		      AboutBox();
        }

        /// <summary>
        /// The action is chosen only by the button's position in toolBar.Buttons. Positions 3 and 6
        /// have no case and do nothing, and reordering the buttons changes which action runs.
        /// </summary>
        private void ToolBarButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
        {
            System.Windows.Forms.ToolBar.ToolBarButtonCollection LToolButtons;

		      LToolButtons = toolBar.Buttons;
		      switch (LToolButtons.IndexOf(e.Button)) {
		        case 0:
                    Execute();
			        break;
		        case 1:
                    CopyURLToClipboard();
			        break;
		        case 2:
                    ClearSessions();
			        break;
		        case 4:
                    ShowDebugInfo();
			        break;
		        case 5:
                    UseSSL();
			        break;
		        case 7:
                    AboutBox();
			        break;
			  }
        }

        /// <summary>
        /// The order here matters: images before button indices, default control values before
        /// LoadConfig, so that values found in the profile override the defaults and a missing
        /// profile leaves them in place.
        /// </summary>
        private void MainLoad(object sender, System.EventArgs e)
        {
            int LSize;

            FImages = new System.Windows.Forms.ImageList();
            LSize = 16;
            // Every image is scaled to 16 by 16, and gray pixels are drawn transparent.
            FImages.ImageSize = new Size(LSize, LSize);
            FImages.TransparentColor = Color.Gray;
            var images = new System.Resources.ResourceManager("FInstanceTypeHandle.main.resources", System.Reflection.Assembly.GetExecutingAssembly());
            // Images are added in a fixed order so that imgaN lands at index N-1; the ImageIndex
            // values here and in UpdateBrowserSelectionAction depend on this order.
            FImages.Images.Add(images.GetObject("imga1") as Bitmap);
            FImages.Images.Add(images.GetObject("imga2") as Bitmap);
            FImages.Images.Add(images.GetObject("imga3") as Bitmap);
            FImages.Images.Add(images.GetObject("imga4") as Bitmap);
            FImages.Images.Add(images.GetObject("imga5") as Bitmap);
            FImages.Images.Add(images.GetObject("imga6") as Bitmap);
            FImages.Images.Add(images.GetObject("imga7") as Bitmap);
            FImages.Images.Add(images.GetObject("imga8") as Bitmap);
            FImages.Images.Add(images.GetObject("imga9") as Bitmap);
            FImages.Images.Add(images.GetObject("imga10") as Bitmap);
            FImages.Images.Add(images.GetObject("imga11") as Bitmap);
            FImages.Images.Add(images.GetObject("imga12") as Bitmap);
            FImages.Images.Add(images.GetObject("imga13") as Bitmap);
            FImages.Images.Add(images.GetObject("imga14") as Bitmap);
            FImages.Images.Add(images.GetObject("imga15") as Bitmap);
            FImages.Images.Add(images.GetObject("imga16") as Bitmap);
            toolBar.ImageList = FImages;
            aboutButton.ImageIndex = 4;
            clearSessionsButton.ImageIndex = 5;
            copyUrlButton.ImageIndex = 6;
            debugInfoButton.ImageIndex = 7;
            // Index 8 is the same image that UpdateBrowserSelectionAction gives the default
            // browser, matching defaultBrowserMenuItem being checked below.
            executeButton.ImageIndex = 8;
            sslButton.ImageIndex = 9;
            var resources = new System.Resources.ResourceManager("FInstanceTypeHandle.main.resources", System.Reflection.Assembly.GetExecutingAssembly());
            Icon = resources.GetObject("Formahhh1") as System.Drawing.Icon;
            executeMenuItem.Shortcut = System.Windows.Forms.Shortcut.CtrlK;
            copyUrlMenuItem.Shortcut = System.Windows.Forms.Shortcut.CtrlC;
            menuItem3.Shortcut = System.Windows.Forms.Shortcut.F5;
            ieMenuItem.Shortcut = System.Windows.Forms.Shortcut.CtrlE;
            mozillaMenuItem.Shortcut = System.Windows.Forms.Shortcut.CtrlM;
            firefoxMenuItem.Shortcut = System.Windows.Forms.Shortcut.CtrlF;
            netscapeMenuItem.Shortcut = System.Windows.Forms.Shortcut.CtrlN;
            operaMenuItem.Shortcut = System.Windows.Forms.Shortcut.CtrlO;
            menuItem5.Shortcut = System.Windows.Forms.Shortcut.CtrlF9;
            // Browser items are enabled only when the server's test reports that browser; a
            // disabled item can still be selected by LoadConfig through RunIn.
            ieMenuItem.Enabled = FStandaloneServer.TestForIE();
            mozillaMenuItem.Enabled = FStandaloneServer.TestForMozilla();
            firefoxMenuItem.Enabled = FStandaloneServer.TestForFirefox();
            netscapeMenuItem.Enabled = FStandaloneServer.TestForNS6();
            operaMenuItem.Enabled = FStandaloneServer.TestForOpera();
            // Defaults used when no profile exists or loading fails: no speed limit, empty
            // parameters, the first output format and the default browser.
            speedComboBox.SelectedIndex = 0;
            parametersTextBox.Text = "";
            outputComboBox.SelectedIndex = 0;
            defaultBrowserMenuItem.Checked = true;

            // The title uses the application's product name when one is set and a fixed title
            // otherwise.
            if (System.Windows.Forms.Application.ProductName != null && System.Windows.Forms.Application.ProductName.Length > 0)
                Text = System.Windows.Forms.Application.ProductName + " [for IntraWeb 8.0]";
            else
                Text = "IntraWeb 8.0 webserver";
            LoadConfig();
            logTextBox.Focus();
        }

        /// <summary>
        /// Hides the window first, saves settings while the controls can still be read, and then
        /// releases the server. The close is never cancelled.
        /// </summary>
        private void MainClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Hide();
            SaveConfig();
            FStandaloneServer.Free();
        }

        /// <summary>
        /// The custom text box is shown only for index 7. Every selection converts to a bit rate
        /// and pushes it to the shared HTTPServer.GHTTPServer at once; an empty custom box gives 0.
        /// </summary>
        private void SpeedSelectedIndexChanged(object sender, System.EventArgs e)
        {
            customSpeedTextBox.Visible = speedComboBox.SelectedIndex == 7;
            switch (speedComboBox.SelectedIndex) {
                case 0:
                    FBitsPerSec = 0;
                    break;
                case 1:
                    FBitsPerSec = 28800;
                    break;
                case 2:
                    FBitsPerSec = 33600;
                    break;
                case 3:
                    FBitsPerSec = 64000;
                    break;
                case 4:
                    FBitsPerSec = 128000;
                    break;
                case 5:
                    FBitsPerSec = 384000;
                    break;
                case 6:
                    FBitsPerSec = 10000000;
                    break;
                case 7:
                    if (customSpeedTextBox.Text != "")
                        FBitsPerSec = Convert.ToInt32(customSpeedTextBox.Text);
                    else
                        FBitsPerSec = 0;
                    break;
            }
            HTTPServer.GHTTPServer.BitsPerSec = FBitsPerSec;           
        }

        /// <summary>
        /// The parameters reach the server only when the box loses focus, not on every keystroke.
        /// </summary>
        private void ParametersLostFocus(object sender, System.EventArgs e)
        {
            FStandaloneServer.Params = parametersTextBox.Text;
        }

        /// <summary>
        /// Index 0 clears all three flags; indices 1 to 3 each set exactly one, so at most one
        /// output mode is active.
        /// </summary>
        private void OutputSelectedIndexChanged(object sender, System.EventArgs e)
        {
		      FStandaloneServer.HTML32 = outputComboBox.SelectedIndex == 1;
		      FStandaloneServer.WML = outputComboBox.SelectedIndex == 2;
		      FStandaloneServer.XHTMLMP = outputComboBox.SelectedIndex == 3;
        }

        /// <summary>
        /// Re-reads the custom speed when the box loses focus; text that does not parse as an
        /// integer gives 0, and the result is applied to the shared server at once.
        /// </summary>
        private void CustomSpeedLostFocus(object sender, System.EventArgs e)
        {
		      FBitsPerSec = SysUtils.StrToIntDef(customSpeedTextBox.Text, 0);
		      HTTPServer.GHTTPServer.BitsPerSec = FBitsPerSec;
        }
	}
}
