/*
 * Declares the COM interfaces, the coclass interface and the command enums through which managed
 * code drives the browser control. Calls go through vtable slots that follow each interface's
 * declaration order, so inserting, removing or reordering a member shifts every later slot and
 * calls the wrong native method. Because MozillaBrowser carries CoClass, new MozillaBrowser() in
 * C# creates a MozillaBrowserClass and returns it through that interface, whose Guid matches
 * IWebBrowser2's. The enums go out as plain integers to QueryStatusWB and ExecWB.
 */
namespace MOZILLACONTROLLib
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The browser automation interfaces of the control's type library that MozillaBrowserClass
    /// implements. Each declares exactly the members the class implements for it, in the class's
    /// order, so the vtable slots stay as the class lays them out.
    /// </summary>
    [ComImport()]
    [Guid("0002DF05-0000-0000-C000-000000000046")]
    [TypeLibType((short)0x1050)]
    public interface IWebBrowserApp {
        void GoBack();
        void GoForward();
        void GoHome();
        void GoSearch();
        /// <summary>
        /// The optional parameters are by-ref VARIANTs, so a caller with no value for one passes a
        /// variable holding Type.Missing. URL travels as a BSTR.
        /// </summary>
        void Navigate([In, MarshalAs(UnmanagedType.BStr)] string URL, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object Flags, [Optional, In, MarshalAs(UnmanagedType.Struct)] ref object TargetFrameName, [Optional, In, MarshalAs(UnmanagedType.Struct)] ref object PostData, [MarshalAs(UnmanagedType.Struct), Optional, In] ref object Headers);
        void Refresh();
        void Refresh2([Optional, In, MarshalAs(UnmanagedType.Struct)] ref object Level);
        void Stop();
        /// <summary>
        /// Returned as the object's IDispatch, so the result is used through late binding or a cast
        /// to another imported interface.
        /// </summary>
        object Application { [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        object Parent { [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        object Container { [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        object Document { [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        bool TopLevelContainer { get; }
        string Type { [return: MarshalAs(UnmanagedType.BStr)] get; }
        int Left { [param: In] set; get; }
        int Top { get; [param: In] set; }
        int Width { get; [param: In] set; }
        int Height { get; [param: In] set; }
        string LocationName { [return: MarshalAs(UnmanagedType.BStr)] get; }
        string LocationURL { [return: MarshalAs(UnmanagedType.BStr)] get; }
        bool Busy { get; }
        void Quit();
        /// <summary>
        /// Both values go in and come back through the same variables.
        /// </summary>
        void ClientToWindow([In, Out] ref int pcx, [In, Out] ref int pcy);
        /// <summary>
        /// The value is marshaled as a VARIANT, so any type that maps to one can be stored, and
        /// GetProperty hands it back as object.
        /// </summary>
        void PutProperty([In, MarshalAs(UnmanagedType.BStr)] string Property, [MarshalAs(UnmanagedType.Struct), In] object vtValue);
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetProperty([In, MarshalAs(UnmanagedType.BStr)] string Property);
        string Name { [return: MarshalAs(UnmanagedType.BStr)] get; }
        int HWND { get; }
        string FullName { [return: MarshalAs(UnmanagedType.BStr)] get; }
        string Path { [return: MarshalAs(UnmanagedType.BStr)] get; }
        bool Visible { get; [param: In] set; }
        bool StatusBar { get; [param: In] set; }
        string StatusText { [param: MarshalAs(UnmanagedType.BStr), In] set; [return: MarshalAs(UnmanagedType.BStr)] get; }
        int ToolBar { [param: In] set; get; }
        bool MenuBar { [param: In] set; get; }
        bool FullScreen { get; [param: In] set; }
    }

    /// <summary>
    /// Not derived from IWebBrowserApp. The shared methods are declared again and the properties
    /// are left out, so Quit and every later member sit at positions of their own, and a member
    /// must not be moved from one interface to the other.
    /// </summary>
    [ComImport()]
    [Guid("D30C1661-CDAF-11D0-8A3E-00C04FC9E26E")]
    [TypeLibType((short)0x1050)]
    public interface IWebBrowser2 {
        void GoBack();
        void GoForward();
        void GoHome();
        void GoSearch();
        void Navigate([In, MarshalAs(UnmanagedType.BStr)] string URL, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object Flags, [Optional, In, MarshalAs(UnmanagedType.Struct)] ref object TargetFrameName, [Optional, In, MarshalAs(UnmanagedType.Struct)] ref object PostData, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object Headers);
        void Refresh();
        void Refresh2([In, Optional, MarshalAs(UnmanagedType.Struct)] ref object Level);
        void Stop();
        void Quit();
        void ClientToWindow([In, Out] ref int pcx, [In, Out] ref int pcy);
        void PutProperty([In, MarshalAs(UnmanagedType.BStr)] string Property, [In, MarshalAs(UnmanagedType.Struct)] object vtValue);
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetProperty([In, MarshalAs(UnmanagedType.BStr)] string Property);
        /// <summary>
        /// Unlike Navigate, the target is a VARIANT passed by reference, so it can carry forms
        /// other than a string.
        /// </summary>
        void Navigate2([In, MarshalAs(UnmanagedType.Struct)] ref object URL, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object Flags, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object TargetFrameName, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object PostData, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object Headers);
        /// <summary>
        /// Returns a combination of OLECMDF bits for the command, for example 3 for one that is
        /// supported and enabled.
        /// </summary>
        OLECMDF QueryStatusWB([In] OLECMDID cmdID);
        /// <summary>
        /// pvaOut is both in and out, so a command's result comes back in the caller's variable.
        /// </summary>
        void ExecWB([In] OLECMDID cmdID, [In] OLECMDEXECOPT cmdexecopt, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object pvaIn, [In, Out, Optional, MarshalAs(UnmanagedType.Struct)] ref object pvaOut);
        void ShowBrowserBar([In, MarshalAs(UnmanagedType.Struct)] ref object pvaClsid, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object pvarShow, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object pvarSize);
    }

    /// <summary>
    /// The event-source interfaces: the class declares no events, so they hold none.
    /// </summary>
    [ComVisible(false)]
    public interface DWebBrowserEvents2_Event {
    }

    /// <summary>
    /// ComVisible(false) keeps this managed-only interface out of what COM clients see.
    /// </summary>
    [ComVisible(false)]
    public interface DWebBrowserEvents_Event {
    }

    /// <summary>
    /// The coclass interface: the default interface and the default event source together.
    /// </summary>
    [ComImport()]
    [Guid("D30C1661-CDAF-11D0-8A3E-00C04FC9E26E")]
    [CoClass(typeof(MozillaBrowserClass))]
    public interface MozillaBrowser : IWebBrowser2, DWebBrowserEvents2_Event {
    }

    /// <summary>
    /// The values are sent unchanged to QueryStatusWB and ExecWB, so they must not be renumbered.
    /// </summary>
    public enum OLECMDID {
        OLECMDID_OPEN = 1, OLECMDID_NEW = 2, OLECMDID_SAVE = 3, OLECMDID_SAVEAS = 4, OLECMDID_SAVECOPYAS = 5,
        OLECMDID_PRINT = 6, OLECMDID_PRINTPREVIEW = 7, OLECMDID_PAGESETUP = 8, OLECMDID_SPELL = 9,
        OLECMDID_PROPERTIES = 10, OLECMDID_CUT = 11, OLECMDID_COPY = 12, OLECMDID_PASTE = 13,
        OLECMDID_PASTESPECIAL = 14, OLECMDID_UNDO = 15, OLECMDID_REDO = 16, OLECMDID_SELECTALL = 17,
        OLECMDID_CLEARSELECTION = 18, OLECMDID_ZOOM = 19, OLECMDID_GETZOOMRANGE = 20,
        OLECMDID_UPDATECOMMANDS = 21, OLECMDID_REFRESH = 22, OLECMDID_STOP = 23
    }

    /// <summary>
    /// The values combine bitwise and are tested with &amp;.
    /// </summary>
    [Flags]
    public enum OLECMDF {
        OLECMDF_SUPPORTED = 1, OLECMDF_ENABLED = 2, OLECMDF_LATCHED = 4, OLECMDF_NINCHED = 8
    }

    /// <summary>
    /// Passed as is to ExecWB to say whether the command may prompt the user.
    /// </summary>
    public enum OLECMDEXECOPT {
        OLECMDEXECOPT_DODEFAULT = 0, OLECMDEXECOPT_PROMPTUSER = 1, OLECMDEXECOPT_DONTPROMPTUSER = 2,
        OLECMDEXECOPT_SHOWHELP = 3
    }
}
