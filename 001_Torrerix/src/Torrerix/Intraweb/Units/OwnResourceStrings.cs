/*
 * Loads the text of each RS static string from the resources found through the ResourceStrings
 * type, with one LoadResString call per string in a fixed order. Each call passes
 * typeof(ResourceStrings), which points the lookup at that type's resources, together with a key
 * member. In most pairs the key member has the field's name without its RS prefix. The calls have
 * no other side effects, so the order of the lines matters only for deciding which strings are set
 * when loading stops partway.
 */
using Elrevia.Delphi;

namespace Torrerix.Intraweb.Units
{
	public sealed partial class ResourceStrings
	{
		/// <summary>
		/// Unit initialization: each RS string is loaded from the resources under its key. When the
		/// resources are not in the assembly the strings stay unset, so that no exception leaves the
		/// class constructor.
		/// </summary>
		private static void fle()
		{
			// Only MissingManifestResourceException is caught, and the catch encloses every call.
			// One throw therefore ends the whole sequence instead of skipping just the failing
			// string: fields assigned before it keep their new text, and every field after it
			// keeps the value it held before fle ran. Any other exception type is not caught and
			// leaves fle.
			try
			{
				// RSOK reads the key Ok, and RSPermissionDEnied reads PermissionDenied; field and
				// key differ in letter case, so search for both spellings when tracing where a
				// text comes from.
				RSOK = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), Ok);
				RSPermissionDEnied = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), PermissionDenied);
				RSShowMessageNotSupported = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), ShowMessageNotSupported);
				// The secure-mode and non-secure-mode messages are two separate fields with two
				// keys, loaded back to back.
				RSSecureModeRequired = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), SecureModeRequired);
				RSNonSecureModeRequired = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), NonSecureModeRequired);
				RSAppStartedAndListening = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), AppStartedAndListening);
				RSNotSupportedDuringPartialUpdate = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), NotSupportedDuringPartialUpdate);
				RSWebApplicationRequiered = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), WebApplicationRequiered);
				// The device-simulation captions load in the order HTML32, WML, XHTMLMP, but the
				// hints that follow load in the order WML, XHTMLMP, HTML32. If loading stops
				// partway, RSWMLHint can be set while RSHTML32Hint is not.
				RSOptionsMenuCaption = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), OptionsMenuCaption);
				RSDeviceSimulationMenuCaption = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), DeviceSimulationMenuCaption);
				RSHTML32Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), HTML32Caption);
				RSWMLCaption = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), WMLCaption);
				RSXHTMLMPCaption = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), XHTMLMPCaption);
				RSWMLHint = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), WMLHint);
				RSXHTMLMPHint = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), XHTMLMPHint);
				RSHTML32Hint = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), HTML32Hint);
				// RSUnknownClientType here, RSUnknownBrowserType, RSInvalidBrowser and
				// RSUnknowBrowser are four distinct fields, each read from its own key.
				RSUnknownClientType = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), UnknownClientType);
				RSCannotShowNonAppForms = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), CannotShowNonAppForms);
				RSCannotHideNonAppForms = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), CannotHideNonAppForms);
				RSCannotReleaseNonAppForms = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), CannotReleaseNonAppForms);
				RSUnknownBrowserType = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), UnknownBrowserType);
				RSMustBeAppForm = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), MustBeAppForm);
				// The IP, browser and subnet session messages are loaded in that order, as three
				// separate strings.
				RSWrongIPForSession = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), WrongIPForSession);
				RSWrongBrowserForSession = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), WrongBrowserForSession);
				RSWrongSubnetForSession = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), WrongSubnetForSession);
				RSValidationRequeredField = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), ValidationRequeredField);
				RSInvalidComponentName = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), InvalidComponentName);
				RSDroppedConnection = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), DroppedConnection);
				RSNotFound = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), NotFound);
				RSNoSubmitComponent = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), NoSubmitComponent);
				RSNoSubmitHandler = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), NoSubmitHandler);
				RSInvalidFunction = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), InvalidFunction);
				// Height, width and index-range messages are independent fields; a missing key for
				// one stops the loading of the others that follow.
				RSInvalidHeight = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), InvalidHeight);
				RSInvalidWidth = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), InvalidWidth);
				RSIndexOutOfBounds = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), IndexOutOfBounds);
				RSNoServerController = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), NoServerController);
				RSSessionNotFound = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), SessionNotFound);
				RSNotForThisProcess = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), NotForThisProcess);
				RSRefreshWarning = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), RefreshWarning);
				RSResourceNotFound = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), ResourceNotFound);
				RSNoMainForm = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), NoMainForm);
				RSDeviceNotSupported = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), DeviceNotSupported);
				RSNoServerControllerClass = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), NoServerControllerClass);
				RSUnknownSessionMethod = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), UnknownSessionMethod);
				RSInvalidBrowser = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), InvalidBrowser);
				RSMessageDialog = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), MessageDialog);
				// Five colour names, from red through brown, loaded consecutively.
				RSColorRed = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), ColorRed);
				RSColorBlue = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), ColorBlue);
				RSColorGreen = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), ColorGreen);
				RSColorYellow = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), ColorYellow);
				RSColorBrown = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), ColorBrown);
				RSTextError = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), TextError);
				RSCannotReceiveFocus = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), CannotReceiveFocus);
				RSErrorCreatingSession = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), ErrorCreatingSession);
				RSUnknowBrowser = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), UnknowBrowser);
				// Browser display names; RSNS6Gecko and RSNS7Gecko are separate fields with
				// separate keys, and RSNS4 comes later, after RSSafari.
				RSIE = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), IE);
				RSNS6Gecko = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), NS6Gecko);
				RSNS7Gecko = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), NS7Gecko);
				RSOpera = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), Opera);
				RSUnrecognizable = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), Unrecognizable);
				RSSafari = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), Safari);
				RSNS4 = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), NS4);
				RSWAP = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), WAP);
				RSOther = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), Other);
				// The Test strings follow the HTML32, WML, XHTMLMP order of the captions above,
				// not the order of the hints.
				RSHTML32Test = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), HTML32Test);
				RSWMLTest = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), WMLTest);
				RSXHTMLMPTest = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), XHTMLMPTest);
				RSNoCookieSupport = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), NoCookieSupport);
				RSNoJSSupport = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), NoJSSupport);
				RSCantFindInternalFile = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), CantFindInternalFile);
				RSExecuteError = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), ExecuteError);
				// RSIWVersion comes from the resources like every other string here, so it is not
				// set when loading stops before this line.
				RSIWVersion = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), IWVersion);
				// The HTTP and HTTPS port texts are loaded as strings; any numeric use needs a
				// conversion wherever they are read.
				RSHTTPPort = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), HTTPPort);
				RSHTTPSPort = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), HTTPSPort);
				RSBindError = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), BindError);
				RSLicenseNumber = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), LicenseNumber);
				// Ten navigator button names, in the order First, Prior, Next, Last, Insert,
				// Delete, Edit, Post, Cancel, Refresh; RSbtnNameNext is separate from RSNext
				// further down.
				RSbtnNameFirst = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), btnNameFirst);
				RSbtnNamePrior = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), btnNamePrior);
				RSbtnNameNext = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), btnNameNext);
				RSbtnNameLast = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), btnNameLast);
				RSbtnNameInsert = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), btnNameInsert);
				RSbtnNameDelete = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), btnNameDelete);
				RSbtnNameEdit = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), btnNameEdit);
				RSbtnNamePost = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), btnNamePost);
				RSbtnNameCancel = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), btnNameCancel);
				RSbtnNameRefresh = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), btnNameRefresh);
				RSUnsupportedFieldType = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), UnsupportedFieldType);
				RSNoRefereshWhileInEdit = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), NoRefereshWhileInEdit);
				RSInvalidResponse = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), InvalidResponse);
				// The delete, update and cancel messages are three separate strings, loaded one
				// after another.
				RSDeleteMessage = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), DeleteMessage);
				RSUpdateMessage = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), UpdateMessage);
				RSCancelMessage = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), CancelMessage);
				RSInvalidSessionTimeout = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), InvalidSessionTimeout);
				RSEmptyWorkAreaPath = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), EmptyWorkAreaPath);
				RSFormPreviewError = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), FormPreviewError);
				RSHTMLEditorError = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), HTMLEditorError);
				RSIE55OrLater = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), IE55OrLater);
				RSScriptEditorCaption = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), ScriptEditorCaption);
				RSScriptEditorEvent = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), ScriptEditorEvent);
				RSScriptEditorCode = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), ScriptEditorCode);
				// RSOKButton is a different field with a different key from RSOK on the first line
				// of the block.
				RSOKButton = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), OKButton);
				RSCancelButton = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), CancelButton);
				RSApplyButton = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), ApplyButton);
				// Tree-editor texts: new root, new item, delete item, edit caption, then the
				// confirmation message for deleting.
				RSNewRoot = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), NewRoot);
				RSNewItem = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), NewItem);
				RSDeleteItem = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), DeleteItem);
				RSEditCaption = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), EditCaption);
				RSMsgDeleteItem = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), MsgDeleteItem);
				// Separate error texts for the Apache DSO, ISAPI and standalone cases.
				RSApacheDSOError = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), ApacheDSOError);
				RSISAPIError = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), ISAPIError);
				RSStandaloneError = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), StandaloneError);
				RSAuthFailed = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), AuthFailed);
				RSToolBarError = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), ToolBarError);
				RSRedirecting = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), Redirecting);
				RSCanUseIWControlOnVCLForm = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), CanUseIWControlOnVCLForm);
				RSDublicateEventHandler = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), DublicateEventHandler);
				RSMetaFileNotSupported = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), MetaFileNotSupported);
				RSLoadImageError = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), LoadImageError);
				RSUnrecognizedCommand = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), UnrecognizedCommand);
				RSLayoutMgrNeeded32 = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), LayoutMgrNeeded32);
				// Twelve Log strings are loaded in a row here; RSLogCSSRequest is not among them
				// and is loaded near the end, so it is among the last fields to be set.
				RSLogExecute = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), LogExecute);
				RSLogCacheFile = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), LogCacheFile);
				RSLogInternalGraphic = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), LogInternalGraphic);
				RSLogJavaScript = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), LogJavaScript);
				RSLogNewSession = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), LogNewSession);
				RSLogExternalFile = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), LogExternalFile);
				RSLogExplicitStop = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), LogExplicitStop);
				RSLogUnrecognizedCommand = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), LogUnrecognizedCommand);
				RSLogActiveSessions = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), LogActiveSessions);
				RSLogTotalBytes = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), LogTotalBytes);
				RSLogResizeCommand = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), LogResizeCommand);
				RSLogUpdateCommand = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), LogUpdateCommand);
				// From here through RSAboutHint, each Caption is loaded directly before its Hint.
				// If loading stops between the two lines of a pair, the caption is set and its
				// hint is not.
				RSClearSessionsCaption = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), ClearSessionsCaption);
				RSClearSessionsHint = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), ClearSessionsHint);
				RSCopyClipboardCaption = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), CopyClipboardCaption);
				RSCopyClipboardHint = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), CopyClipboardHint);
				RSShowDebugInfoCaption = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), ShowDebugInfoCaption);
				RSShowDebugInfoHint = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), ShowDebugInfoHint);
				RSExitCaption = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), ExitCaption);
				RSExitHint = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), ExitHint);
				// The Execute pairs cover the default entry, then IE, Mozilla, Firefox, NS6 and
				// Opera, each as its own caption and hint.
				RSExecuteCaption = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), ExecuteCaption);
				RSExecuteHint = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), ExecuteHint);
				RSExecuteDefaultCaption = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), ExecuteDefaultCaption);
				RSExecuteDefaultHint = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), ExecuteDefaultHint);
				RSExecuteIECaption = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), ExecuteIECaption);
				RSExecuteIEHint = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), ExecuteIEHint);
				RSExecuteMozillaCaption = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), ExecuteMozillaCaption);
				RSExecuteMozillaHint = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), ExecuteMozillaHint);
				RSExecuteFirefoxCaption = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), ExecuteFirefoxCaption);
				RSExecuteFirefoxHint = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), ExecuteFirefoxHint);
				RSExecuteNS6Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), ExecuteNS6Caption);
				RSExecuteNS6Hint = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), ExecuteNS6Hint);
				RSExecuteOperaCaption = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), ExecuteOperaCaption);
				RSExecuteOperaHint = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), ExecuteOperaHint);
				RSUseSSLCaption = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), UseSSLCaption);
				RSUseSSLHint = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), UseSSLHint);
				RSParamCaption = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), ParamCaption);
				RSParamHint = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), ParamHint);
				RSAboutCaption = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), AboutCaption);
				RSAboutHint = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), AboutHint);
				// These menu and toolbar captions have no matching hint fields.
				RSFileMenuCaption = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), FileMenuCaption);
				RSRunMenuCaption = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), RunMenuCaption);
				RSSelectBrowserCaption = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), SelectBrowserCaption);
				RSHelpCaption = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), HelpCaption);
				RSToolBarCaption = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), ToolBarCaption);
				// The title and prompt of the parameter query are loaded as two strings.
				RSUseParamQueryTitle = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), UseParamQueryTitle);
				RSUseParamQueryPrompt = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), UseParamQueryPrompt);
				RSCanSetControlToSelf = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), CanSetControlToSelf);
				RSSelectionRequired = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), SelectionRequired);
				// The connection-speed caption, the incorrect-speed message, RSSimulSpeed and
				// RSConnectionSpeed are four separate fields.
				RSConnectionSpeedCaption = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), ConnectionSpeedCaption);
				RSIncorrectSpeed = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), IncorrectSpeed);
				RSSimulSpeed = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), SimulSpeed);
				RSConnectionSpeed = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), ConnectionSpeed);
				// The two zlib messages are loaded back to back.
				RSZLibNotFound = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), ZLibNotFound);
				RSWrongZLibVer = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), WrongZLibVer);
				// The calendar labels Today, Previous and Next; RSNext is distinct from
				// RSbtnNameNext above.
				RSToday = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), Today);
				RSPrevious = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), Previous);
				RSNext = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), Next);
				RSInvalidTimeEditFormat = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), InvalidTimeEditFormat);
				RSMissingContainerOnFrame = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), MissingContainerOnFrame);
				// RSLogCSSRequest is loaded here, apart from the other Log strings, so a failure
				// anywhere earlier leaves it unset.
				RSLogCSSRequest = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), LogCSSRequest);
				// The exception texts come last, so a missing resource at any earlier line leaves
				// all three with their prior values.
				RSExceptionSessionExpired = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), ExceptionSessionExpired);
				RSExceptionOther = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), ExceptionOther);
				RSTrappedException = Elrevia.Delphi.Units.System.LoadResString(typeof(ResourceStrings), TrappedException);
			}
			catch (System.Resources.MissingManifestResourceException)
			{
			}
		}
	}
}
