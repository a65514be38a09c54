/*
 * Exposes a native browser and HTML editor component to managed code as a COM class whose members
 * are all InternalCall externs, so the runtime forwards each call to the native object rather than
 * running a managed body. Creating the class makes the runtime instantiate the COM object
 * registered under the class GUID. Navigation members carry DispIds for late-bound callers and are
 * repeated as explicit implementations for IWebBrowser and IWebBrowserApp. The editor members
 * operate on the loaded document. Strings cross as BSTR and loose values as VARIANT. The class
 * declares no fields, so any state kept between calls lives in the native object.
 */
namespace MOZILLACONTROLLib
{
    using System;
    using System.ComponentModel;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The ComSourceInterfaces string lists event interface names separated by null characters and
    /// ends with a double null; the runtime uses it to connect handlers added through the two
    /// _Event interfaces to the COM object's connection points. ClassInterfaceType.None means no
    /// class interface is generated, so COM sees only the listed interfaces. DefaultMember names
    /// the Name property declared on IWebBrowserApp below.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), ComSourceInterfaces("MOZILLACONTROLLib.DWebBrowserEvents2\0MOZILLACONTROLLib.DWebBrowserEvents\0\0"), Guid("CD80DE42-A73B-400C-9654-89311B1A9B2E"), TypeLibType(TypeLibTypeFlags.FCanCreate), DefaultMember("Name"), ComImport]
    public class MozillaBrowserClass : IWebBrowser2, MozillaBrowser, DWebBrowserEvents2_Event, IWebBrowser, IWebBrowserApp, ITorrerixEditor, DWebBrowserEvents_Event
    {
        /// <summary>
        /// Late-bound IDispatch callers reach these members by DispId, not by name, so changing a
        /// number sends the call to a different native member. The ids run 100 (0x64), then 0x65 =
        /// 101 up to 0x6a = 106.
        /// </summary>
        [DispId(100), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GoBack();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x65)]
        public virtual extern void GoForward();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x66)]
        public virtual extern void GoHome();
        [DispId(0x67), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GoSearch();
        /// <summary>
        /// The URL crosses as a BSTR and the other four arguments as VARIANTs passed by reference.
        /// An omitted optional argument is passed as Type.Missing, which marshals as a VARIANT
        /// meaning no value was supplied.
        /// </summary>
        [DispId(0x68), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Navigate([In, MarshalAs(UnmanagedType.BStr)] string URL, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object Flags, [Optional, MarshalAs(UnmanagedType.Struct), In] ref object TargetFrameName, [Optional, MarshalAs(UnmanagedType.Struct), In] ref object PostData, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object Headers);
        /// <summary>
        /// Negative DispIds are reserved for standard dispatch members, and -550 is the OLE
        /// standard id for refresh, which lets generic dispatch code find this method without a
        /// type library.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(-550)]
        public virtual extern void Refresh();
        /// <summary>
        /// Level is an optional VARIANT. When it is left out, the native side receives a
        /// missing-value VARIANT instead of a number.
        /// </summary>
        [DispId(0x69), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Refresh2([In, Optional, MarshalAs(UnmanagedType.Struct)] ref object Level);
        [DispId(0x6a), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Stop();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(300)]
        public virtual extern void Quit();
        /// <summary>
        /// Both ints are In/Out. The native code reads the values the caller passes and writes its
        /// results back into the same variables, so callers must initialise both before the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x12d)]
        public virtual extern void ClientToWindow([In, Out] ref int pcx, [In, Out] ref int pcy);
        /// <summary>
        /// vtValue is marshalled to a VARIANT, so only types the interop marshaller can convert to
        /// a VARIANT may be passed.
        /// </summary>
        [DispId(0x12e), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PutProperty([In, MarshalAs(UnmanagedType.BStr)] string Property, [In, MarshalAs(UnmanagedType.Struct)] object vtValue);
        /// <summary>
        /// The VARIANT result comes back as object. A caller must check it or cast it to the type
        /// it expects.
        /// </summary>
        [DispId(0x12f), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetProperty([In, MarshalAs(UnmanagedType.BStr)] string Property);
        /// <summary>
        /// Navigate2 takes the same arguments as Navigate, but URL is a VARIANT passed by
        /// reference, so a non-string value can be supplied. Its DispId of 500 starts the run 0x1f5
        /// = 501 to 0x1f7 = 503 used by the next three methods.
        /// </summary>
        [DispId(500), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Navigate2([In, MarshalAs(UnmanagedType.Struct)] ref object URL, [MarshalAs(UnmanagedType.Struct), Optional, In] ref object Flags, [Optional, MarshalAs(UnmanagedType.Struct), In] ref object TargetFrameName, [MarshalAs(UnmanagedType.Struct), In, Optional] ref object PostData, [MarshalAs(UnmanagedType.Struct), Optional, In] ref object Headers);
        /// <summary>
        /// The OLECMDF result is a flag enum, so test individual bits rather than comparing with a
        /// single value.
        /// </summary>
        [DispId(0x1f5), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern OLECMDF QueryStatusWB([In] OLECMDID cmdID);
        /// <summary>
        /// pvaIn is sent only, while pvaOut is In/Out; any output the command produces is written
        /// back into the caller's variable.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1f6)]
        public virtual extern void ExecWB([In] OLECMDID cmdID, [In] OLECMDEXECOPT cmdexecopt, [Optional, In, MarshalAs(UnmanagedType.Struct)] ref object pvaIn, [In, Out, Optional, MarshalAs(UnmanagedType.Struct)] ref object pvaOut);
        /// <summary>
        /// pvaClsid is required; pvarShow and pvarSize are optional VARIANTs passed by reference.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1f7)]
        public virtual extern void ShowBrowserBar([In, MarshalAs(UnmanagedType.Struct)] ref object pvaClsid, [Optional, In, MarshalAs(UnmanagedType.Struct)] ref object pvarShow, [MarshalAs(UnmanagedType.Struct), Optional, In] ref object pvarSize);
        /// <summary>
        /// The explicit IWebBrowser implementations are reachable only through an IWebBrowser
        /// reference. The runtime routes such calls to that interface on the COM object, separately
        /// from the public virtual members with the same names above.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IWebBrowser.GoBack();
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IWebBrowser.GoForward();
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IWebBrowser.GoHome();
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IWebBrowser.GoSearch();
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IWebBrowser.Navigate([In, MarshalAs(UnmanagedType.BStr)] string URL, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object Flags, [Optional, In, MarshalAs(UnmanagedType.Struct)] ref object TargetFrameName, [MarshalAs(UnmanagedType.Struct), In, Optional] ref object PostData, [In, MarshalAs(UnmanagedType.Struct), Optional] ref object Headers);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IWebBrowser.Refresh();
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IWebBrowser.Refresh2([MarshalAs(UnmanagedType.Struct), Optional, In] ref object Level);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IWebBrowser.Stop();
        /// <summary>
        /// These properties are declared only on the interfaces, so a caller must cast to
        /// IWebBrowser or IWebBrowserApp to read them. IDispatch results arrive as object wrappers
        /// that are cast to a COM interface or used late-bound.
        /// </summary>
        extern object IWebBrowser.Application { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        extern object IWebBrowser.Parent { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        extern object IWebBrowser.Container { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        extern object IWebBrowser.Document { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        extern bool IWebBrowser.TopLevelContainer { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        extern string IWebBrowser.Type { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>
        /// Left, Top, Width and Height have both getters and setters. The order in which their
        /// accessors are declared has no effect.
        /// </summary>
        extern int IWebBrowser.Left { [param: In] [MethodImpl(MethodImplOptions.InternalCall)] set; [MethodImpl(MethodImplOptions.InternalCall)] get; }
        extern int IWebBrowser.Top { [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; [MethodImpl(MethodImplOptions.InternalCall)] get; }
        extern int IWebBrowser.Width { [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; [MethodImpl(MethodImplOptions.InternalCall)] get; }
        extern int IWebBrowser.Height { [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; [MethodImpl(MethodImplOptions.InternalCall)] get; }
        extern string IWebBrowser.LocationName { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        extern string IWebBrowser.LocationURL { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        extern bool IWebBrowser.Busy { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// The IWebBrowserApp implementations repeat the IWebBrowser members and add window-level
        /// ones from Quit onward. They follow the same rule: they are reached only through an
        /// IWebBrowserApp reference.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IWebBrowserApp.GoBack();
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IWebBrowserApp.GoForward();
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IWebBrowserApp.GoHome();
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IWebBrowserApp.GoSearch();
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IWebBrowserApp.Navigate([In, MarshalAs(UnmanagedType.BStr)] string URL, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object Flags, [Optional, In, MarshalAs(UnmanagedType.Struct)] ref object TargetFrameName, [Optional, In, MarshalAs(UnmanagedType.Struct)] ref object PostData, [MarshalAs(UnmanagedType.Struct), Optional, In] ref object Headers);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IWebBrowserApp.Refresh();
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IWebBrowserApp.Refresh2([Optional, In, MarshalAs(UnmanagedType.Struct)] ref object Level);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IWebBrowserApp.Stop();
        extern object IWebBrowserApp.Application { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        extern object IWebBrowserApp.Parent { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        extern object IWebBrowserApp.Container { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        extern object IWebBrowserApp.Document { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        extern bool IWebBrowserApp.TopLevelContainer { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        extern string IWebBrowserApp.Type { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        extern int IWebBrowserApp.Left { [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; [MethodImpl(MethodImplOptions.InternalCall)] get; }
        extern int IWebBrowserApp.Top { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        extern int IWebBrowserApp.Width { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        extern int IWebBrowserApp.Height { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        extern string IWebBrowserApp.LocationName { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        extern string IWebBrowserApp.LocationURL { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        extern bool IWebBrowserApp.Busy { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IWebBrowserApp.Quit();
        /// <summary>
        /// This is the same In/Out pair as the public ClientToWindow: both variables are read by
        /// the native code and then overwritten with its results.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IWebBrowserApp.ClientToWindow([In, Out] ref int pcx, [In, Out] ref int pcy);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IWebBrowserApp.PutProperty([In, MarshalAs(UnmanagedType.BStr)] string Property, [MarshalAs(UnmanagedType.Struct), In] object vtValue);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        extern object IWebBrowserApp.GetProperty([In, MarshalAs(UnmanagedType.BStr)] string Property);
        /// <summary>
        /// Name is the member picked by the class's DefaultMember attribute when the object is
        /// accessed through its default member.
        /// </summary>
        extern string IWebBrowserApp.Name { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>
        /// The window handle arrives as a plain int and must be converted to IntPtr before it can
        /// be handed to APIs that take handles.
        /// </summary>
        extern int IWebBrowserApp.HWND { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        extern string IWebBrowserApp.FullName { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        extern string IWebBrowserApp.Path { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>
        /// A bool without MarshalAs crosses COM interop as a VARIANT_BOOL. This applies to Visible,
        /// StatusBar, MenuBar and FullScreen, and to the bool parameters and results further down.
        /// </summary>
        extern bool IWebBrowserApp.Visible { [MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        extern bool IWebBrowserApp.StatusBar { [MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        extern string IWebBrowserApp.StatusText { [param: MarshalAs(UnmanagedType.BStr), In] [MethodImpl(MethodImplOptions.InternalCall)] set; [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>
        /// ToolBar is an int rather than a bool, so it can carry values other than on and off.
        /// </summary>
        extern int IWebBrowserApp.ToolBar { [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; [MethodImpl(MethodImplOptions.InternalCall)] get; }
        extern bool IWebBrowserApp.MenuBar { [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; [MethodImpl(MethodImplOptions.InternalCall)] get; }
        extern bool IWebBrowserApp.FullScreen { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        /// <summary>
        /// The editor members from here on carry no DispId attributes. GetSource and SetSource move
        /// the document source as a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetSource();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetSource([MarshalAs(UnmanagedType.BStr), In] string source);
        /// <summary>
        /// cmdName is handed to the native object unchanged. Which names it accepts is decided
        /// there, not in this class.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DoCommand([MarshalAs(UnmanagedType.BStr)] string cmdName);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DoCommandWithParam([MarshalAs(UnmanagedType.BStr)] string cmdName, [MarshalAs(UnmanagedType.BStr)] string state_attribute);
        /// <summary>
        /// This returns a single bool state for the command named by cmdName and the parameter
        /// named by paramName. The string-valued counterpart is GetCommandStateWithStringParam.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool GetCommandStateWithBoolParam([MarshalAs(UnmanagedType.BStr)] string cmdName, [MarshalAs(UnmanagedType.BStr)] string paramName);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void InsertHTML([MarshalAs(UnmanagedType.BStr)] string html);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetUpEditor();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool IsCommandEnabled([MarshalAs(UnmanagedType.BStr)] string cmdName);
        /// <summary>
        /// IsDirty reports the modified flag. ClearDirty and SetDirty below reset and raise it, and
        /// because the class holds no fields, the flag is stored in the native object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool IsDirty();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ClearDirty();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetDesignMode();
        /// <summary>
        /// The result is marshalled as IUnknown and arrives as an untyped object. A caller must
        /// cast it to a COM interface it knows, or test it for null, before using it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object GetSelectedElement([In, MarshalAs(UnmanagedType.BStr)] string tagName);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object GetSelectionContainer();
        /// <summary>
        /// This returns the command state as a BSTR, for parameters whose value is not a simple
        /// bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetCommandStateWithStringParam([MarshalAs(UnmanagedType.BStr)] string cmdName, [MarshalAs(UnmanagedType.BStr)] string paramName);
        /// <summary>
        /// Like GetSelectedElement, this returns an IUnknown as an object for the caller to cast.
        /// InsertHyperlink2 below takes more arguments and returns nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object InsertHyperlink([MarshalAs(UnmanagedType.BStr)] string href, [MarshalAs(UnmanagedType.BStr)] string Text);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetTextProperty([In, MarshalAs(UnmanagedType.BStr)] string Property, [In, MarshalAs(UnmanagedType.BStr)] string attribute, [MarshalAs(UnmanagedType.BStr), In] string Value);
        /// <summary>
        /// Three strings are passed in and the results come back only through the three out bools
        /// first, any and all. The method returns void, so the caller must declare three bool
        /// variables to receive them.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetTextProperty([In, MarshalAs(UnmanagedType.BStr)] string Property, [MarshalAs(UnmanagedType.BStr), In] string attribute, [MarshalAs(UnmanagedType.BStr), In] string Value, out bool first, out bool any, out bool all);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RemoveTextProperty([MarshalAs(UnmanagedType.BStr), In] string Property, [In, MarshalAs(UnmanagedType.BStr)] string attribute);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool IsInTableCell();
        /// <summary>
        /// num and after are passed unchanged to the native table code. The insert methods for
        /// rows, columns and cells share this signature.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void InsertTableRow([In] int num, [In] bool after);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void InsertTableColumn([In] int num, [In] bool after);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void InsertTableCell([In] int num, [In] bool after);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DeleteTableCell([In] int num);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DeleteTableColumn([In] int num);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DeleteTableRow([In] int num);
        /// <summary>
        /// mergeNonContiguousContents is the only table argument here without an In attribute; for
        /// a bool by value this does not change how it is marshalled.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void JoinTableCells(bool mergeNonContiguousContents);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SplitTableCell();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetTableCaption([MarshalAs(UnmanagedType.BStr), In] string caption);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ShowAllTags([In] bool on);
        /// <summary>
        /// The misspelled word at the selection is returned as a BSTR. It pairs with
        /// ReplaceMisseplledWordAtSelection, which takes the replacement word.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetMisspelledWordAtSelection();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ReplaceMisseplledWordAtSelection([MarshalAs(UnmanagedType.BStr), In] string newWord);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void InitInlineSpellChecker([In, MarshalAs(UnmanagedType.BStr)] string dictName);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void EnableRealTimeSpellChecking([In] bool on);
        /// <summary>
        /// index selects which suggestion for misspelledWord is returned. Its valid range, and what
        /// comes back beyond it, are decided by the native code.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetSpellingSuggestion([MarshalAs(UnmanagedType.BStr), In] string misspelledWord, [In] int index);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void InlineSpellCheckDocument();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddWordToDictionary([MarshalAs(UnmanagedType.BStr), In] string word);
        /// <summary>
        /// The three bools select case matching, wrap-around and direction. The bool result comes
        /// back as a VARIANT_BOOL converted to bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool FindNext([In, MarshalAs(UnmanagedType.BStr)] string searchString, [In] bool matchCase, [In] bool wrapFind, [In] bool findBackwards);
        /// <summary>
        /// This returns an int from the native code. Unlike FindNext, it has no wrap flag.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int ReplaceAll([MarshalAs(UnmanagedType.BStr), In] string searchString, [In, MarshalAs(UnmanagedType.BStr)] string replaceString, [In] bool caseSensitive, [In] bool findBackwards);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RemoveHyperlink();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetSelectionAsText();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetFocus();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetBaseURI([In, MarshalAs(UnmanagedType.BStr)] string uriBSTR);
        /// <summary>
        /// options is passed through as a raw int. This class does not define or check which values
        /// are meaningful.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetSourceAdvanced([In] int options);
        /// <summary>
        /// GetFirstCSSRule and GetNextCSSRule form a pair. Any position between calls is held by
        /// the native object, since this class stores nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetFirstCSSRule();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetNextCSSRule();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetStyleClass([MarshalAs(UnmanagedType.BStr), In] string className);
        /// <summary>
        /// All five arguments are BSTRs. They allow a target and one extra attribute name and value
        /// to be supplied along with the href and text.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void InsertHyperlink2([MarshalAs(UnmanagedType.BStr), In] string href, [MarshalAs(UnmanagedType.BStr), In] string Text, [MarshalAs(UnmanagedType.BStr), In] string target, [In, MarshalAs(UnmanagedType.BStr)] string extraAttrName, [MarshalAs(UnmanagedType.BStr), In] string extraAttrValue);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Test();
        /// <summary>
        /// This returns the document as plain text in a BSTR, in contrast to the markup returned by
        /// GetSource.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetSourceAsPlainText();
        /// <summary>
        /// SetDirty raises the modified flag that IsDirty reports and ClearDirty resets.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetDirty();
    }
}
