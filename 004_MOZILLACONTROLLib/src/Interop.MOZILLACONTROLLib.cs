/*
 * Declares managed views of three COM interfaces so .NET code can drive a native HTML editing
 * object and the browser object that hosts it. One interface derives only from IUnknown and hands
 * back a native pointer. The other two are dual interfaces covering editing, tables, spelling,
 * search and browser navigation. None of these types has a body: the runtime sends each call
 * through the native object's vtable in declaration order, while the DispId values serve
 * late-bound IDispatch callers. Because PreserveSig is not set, a failing HRESULT is thrown as a
 * COMException, and each non-void return value is taken from the native method's trailing
 * out-retval parameter.
 */
namespace MOZILLACONTROLLib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    /// <summary>
    /// InterfaceIsIUnknown means the vtable holds only the three IUnknown slots before
    /// GetWebBrowser, so this interface has no IDispatch members and cannot be called late-bound.
    /// The Guid must equal the native interface ID, or the QueryInterface the runtime performs when
    /// an object is cast to this type fails with InvalidCastException.
    /// </summary>
    [ComImport()]
    [Guid("D6131E69-4A89-4AB5-B916-5A581D66C84F")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IMozControlBridge
    {
        /// <summary>
        /// The result arrives as a plain IntPtr, so the runtime neither wraps nor releases it. A
        /// caller has to turn it into an object itself, for example with
        /// Marshal.GetObjectForIUnknown.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetWebBrowser(out IntPtr aBrowser);
    }

    /// <summary>
    /// With no InterfaceType attribute the interface is dual, and the TypeLibType flags mark it
    /// dual, dispatchable and non-extensible. Early-bound calls use the vtable slots after
    /// IDispatch in exactly the order below. Inserting, removing or reordering members shifts every
    /// later slot and calls the wrong native method, whatever the DispIds say.
    /// </summary>
    [ComImport()]
    [Guid("AEF56C88-CE98-4C83-AD3D-B7ED3A033821")]
    [TypeLibType((short)0x10C0)]
    public interface ITorrerixEditor {
        /// <summary>
        /// The BSTR return is copied into a managed string and then freed by the marshaler, so
        /// callers never handle native string memory.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(1)]
        string GetSource();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void SetSource([In] [MarshalAs(UnmanagedType.BStr)] string source);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void DoCommand([MarshalAs(UnmanagedType.BStr)] string cmdName);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void DoCommandWithParam([MarshalAs(UnmanagedType.BStr)] string cmdName, [MarshalAs(UnmanagedType.BStr)] string state_attribute);
        /// <summary>
        /// In a COM interface a bool is marshaled as VARIANT_BOOL by default, where -1 means true
        /// and 0 means false. The same applies to every bool parameter and return in this file.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        bool GetCommandStateWithBoolParam([MarshalAs(UnmanagedType.BStr)] string cmdName, [MarshalAs(UnmanagedType.BStr)] string paramName);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        void InsertHTML([MarshalAs(UnmanagedType.BStr)] string html);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        void SetUpEditor();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        bool IsCommandEnabled([MarshalAs(UnmanagedType.BStr)] string cmdName);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        bool IsDirty();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        void ClearDirty();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(12)]
        void SetDesignMode();
        /// <summary>
        /// An IUnknown return is wrapped in a runtime callable wrapper. A null native pointer comes
        /// back as null, so callers must check for it before casting the object to a more specific
        /// COM interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object GetSelectedElement([In] [MarshalAs(UnmanagedType.BStr)] string tagName);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(14)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object GetSelectionContainer();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(15)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetCommandStateWithStringParam([MarshalAs(UnmanagedType.BStr)] string cmdName, [MarshalAs(UnmanagedType.BStr)] string paramName);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object InsertHyperlink([MarshalAs(UnmanagedType.BStr)] string href, [MarshalAs(UnmanagedType.BStr)] string Text);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(17)]
        void SetTextProperty([In] [MarshalAs(UnmanagedType.BStr)] string Property, [In] [MarshalAs(UnmanagedType.BStr)] string attribute, [In] [MarshalAs(UnmanagedType.BStr)] string Value);
        /// <summary>
        /// This method has three results but no retval parameter, so it returns void and delivers
        /// each flag through an out parameter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(18)]
        void GetTextProperty([In] [MarshalAs(UnmanagedType.BStr)] string Property, [In] [MarshalAs(UnmanagedType.BStr)] string attribute, [In] [MarshalAs(UnmanagedType.BStr)] string Value, out bool first, out bool any, out bool all);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(19)]
        void RemoveTextProperty([In] [MarshalAs(UnmanagedType.BStr)] string Property, [In] [MarshalAs(UnmanagedType.BStr)] string attribute);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(20)]
        bool IsInTableCell();
        /// <summary>
        /// Both arguments are passed by value with no managed-side range check. Any limit on num,
        /// including zero or negative values, is enforced only by the native implementation and
        /// reported back as an HRESULT exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(21)]
        void InsertTableRow([In] int num, [In] bool after);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(22)]
        void InsertTableColumn([In] int num, [In] bool after);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(23)]
        void InsertTableCell([In] int num, [In] bool after);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(24)]
        void DeleteTableCell([In] int num);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(25)]
        void DeleteTableColumn([In] int num);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(26)]
        void DeleteTableRow([In] int num);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(27)]
        void JoinTableCells(bool mergeNonContiguousContents);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(28)]
        void SplitTableCell();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(29)]
        void SetTableCaption([In] [MarshalAs(UnmanagedType.BStr)] string caption);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(30)]
        void ShowAllTags([In] bool on);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(31)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetMisspelledWordAtSelection();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(32)]
        void ReplaceMisseplledWordAtSelection([In] [MarshalAs(UnmanagedType.BStr)] string newWord);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(33)]
        void InitInlineSpellChecker([In] [MarshalAs(UnmanagedType.BStr)] string dictName);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(34)]
        void EnableRealTimeSpellChecking([In] bool on);
        /// <summary>
        /// This interface has no method that reports how many suggestions exist. A caller stepping
        /// index through 0, 1, 2 and so on therefore has to stop based on what the native side
        /// returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(35)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetSpellingSuggestion([In] [MarshalAs(UnmanagedType.BStr)] string misspelledWord, [In] int index);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(36)]
        void InlineSpellCheckDocument();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(37)]
        void AddWordToDictionary([In] [MarshalAs(UnmanagedType.BStr)] string word);
        /// <summary>
        /// The result says whether a match was found. ReplaceAll below instead returns an int count
        /// computed natively.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(38)]
        bool FindNext([In] [MarshalAs(UnmanagedType.BStr)] string searchString, [In] bool matchCase, [In] bool wrapFind, [In] bool findBackwards);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(39)]
        int ReplaceAll([In] [MarshalAs(UnmanagedType.BStr)] string searchString, [In] [MarshalAs(UnmanagedType.BStr)] string replaceString, [In] bool caseSensitive, [In] bool findBackwards);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(40)]
        void RemoveHyperlink();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(41)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetSelectionAsText();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(42)]
        void SetFocus();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(43)]
        void SetBaseURI([In] [MarshalAs(UnmanagedType.BStr)] string uriBSTR);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(44)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetSourceAdvanced([In] int options);
        /// <summary>
        /// Neither this method nor GetNextCSSRule takes a position argument, so the iteration state
        /// lives inside the native object. Interleaved walks on the same instance would therefore
        /// share one cursor.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(45)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetFirstCSSRule();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(46)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetNextCSSRule();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(47)]
        void SetStyleClass([In] [MarshalAs(UnmanagedType.BStr)] string className);
        /// <summary>
        /// Unlike InsertHyperlink, this variant returns void, so the inserted element is not handed
        /// back to the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(48)]
        void InsertHyperlink2([In] [MarshalAs(UnmanagedType.BStr)] string href, [In] [MarshalAs(UnmanagedType.BStr)] string Text, [In] [MarshalAs(UnmanagedType.BStr)] string target, [In] [MarshalAs(UnmanagedType.BStr)] string extraAttrName, [In] [MarshalAs(UnmanagedType.BStr)] string extraAttrValue);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(49)]
        void Test();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(50)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetSourceAsPlainText();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(51)]
        void SetDirty();
    }

    /// <summary>
    /// The TypeLibType flags mark this interface dual, dispatchable and hidden. The vtable order
    /// below must match the native layout, with methods first and then the property accessors.
    /// Methods use DispIds 100 to 106 and properties use 200 to 212 for late-bound access.
    /// </summary>
    [ComImport()]
    [Guid("EAB22AC1-30C1-11CF-A7EB-0000C05BAE0B")]
    [TypeLibType((short)0x1050)]
    public interface IWebBrowser {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(100)]
        void GoBack();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(101)]
        void GoForward();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(102)]
        void GoHome();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(103)]
        void GoSearch();
        /// <summary>
        /// Each optional argument is a VARIANT passed by reference. A variable holding Type.Missing
        /// marshals as a parameter that was not supplied, and a populated value is passed through
        /// as is.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(104)]
        void Navigate([In] [MarshalAs(UnmanagedType.BStr)] string URL, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] ref object Flags, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] ref object TargetFrameName, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] ref object PostData, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] ref object Headers);
        /// <summary>
        /// -550 is the standard dispatch ID for refresh. The vtable slot is still fixed by the
        /// member's position, just before Refresh2.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-550)]
        void Refresh();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(105)]
        void Refresh2([In] [Optional] [MarshalAs(UnmanagedType.Struct)] ref object Level);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(106)]
        void Stop();
        /// <summary>
        /// This property exposes only a getter and returns an IDispatch pointer wrapped as object,
        /// so it can be read late-bound but never assigned from managed code. Parent, Container and
        /// Document follow the same pattern.
        /// </summary>
        [DispId(200)]
        object Application {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(200)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        [DispId(201)]
        object Parent {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(201)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        [DispId(202)]
        object Container {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(202)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        [DispId(203)]
        object Document {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(203)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        [DispId(204)]
        bool TopLevelContainer {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(204)]
            get;
        }
        [DispId(205)]
        string Type {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(205)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        /// <summary>
        /// Each accessor repeats the DispId because getter and setter occupy separate vtable slots,
        /// getter first. Swapping their order would call the wrong native slot. Top, Width and
        /// Height are laid out the same way.
        /// </summary>
        [DispId(206)]
        int Left {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(206)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(206)]
            [param: In]
            set;
        }
        [DispId(207)]
        int Top {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(207)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(207)]
            [param: In]
            set;
        }
        [DispId(208)]
        int Width {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(208)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(208)]
            [param: In]
            set;
        }
        [DispId(209)]
        int Height {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(209)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(209)]
            [param: In]
            set;
        }
        [DispId(210)]
        string LocationName {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(210)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        [DispId(211)]
        string LocationURL {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(211)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        /// <summary>
        /// Busy is read-only and is answered by the native object at the moment of the call, so a
        /// caller waiting for a load to finish has to query it again each time.
        /// </summary>
        [DispId(212)]
        bool Busy {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(212)]
            get;
        }
    }
}
