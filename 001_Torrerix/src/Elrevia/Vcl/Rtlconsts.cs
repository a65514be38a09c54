/*
 * Declares the shared callback delegate types, enumerations, flag sets, bounded-range types and
 * small holder structs used across the namespace; none of it contains executable logic. Plain
 * enums list choices in order, so each member's value is its position counting from 0. Each
 * [Flags] set names an element type through TSetElementType, and for most sets whose element enum
 * is shown here, each flag equals 1 shifted left by that element's ordinal. TypeKindSubset is the
 * exception: its bits are offset. Subrange types name their bounds as MinValue and MaxValue
 * members and repeat them in a TInt32Subrange or TUInt32Subrange attribute together with a storage
 * type.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Elrevia.Delphi;
using Elrevia.Vcl;
using System.Reflection;
using System.Web;
using System.Drawing.Imaging;
using System.IO;
using System.IO.Compression;
using System.Net.Sockets;

namespace Elrevia.Vcl
{
    /// <summary>
    /// The device context arrives as a plain uint tagged with the HDC attribute, and the two record
    /// structs are passed by ref, so the callee reads them in place instead of receiving copies.
    /// </summary>
    public delegate int TFNEnhMFEnumProc([HDC] uint DC, ref tagHANDLETABLE p2, ref tagENHMETARECORD p3, int p4, int p5);
    public delegate uint TFNExportFunc(IntPtr pbData, IntPtr pvCallbackContext, uint ulLength);
    public delegate IntPtr TFNFiberStartRoutine(IntPtr lpFiberParameter);
    /// <summary>
    /// This and the five font-enumeration delegates after it share one shape and differ only in
    /// their struct types, so a handler must match the exact struct pair of the variant it is
    /// assigned to.
    /// </summary>
    public delegate int TFNFontEnumExDVProc(ref tagENUMLOGFONTEXDV logfont, ref tagNEWTEXTMETRIC textmetric, uint FontType, int lParam);
    public delegate int TFNFontEnumExDVProcA(ref tagENUMLOGFONTEXDVA logfont, ref tagNEWTEXTMETRICA textmetric, uint FontType, int lParam);
    public delegate int TFNFontEnumExDVProcW(ref tagENUMLOGFONTEXDVW logfont, ref tagNEWTEXTMETRICW textmetric, uint FontType, int lParam);
    public delegate int TFNFontEnumExProc(ref tagENUMLOGFONTEX logfont, ref tagNEWTEXTMETRIC textmetric, uint FontType, int lParam);
    public delegate int TFNFontEnumExProcA(ref tagENUMLOGFONTEXA logfont, ref tagNEWTEXTMETRICA textmetric, uint FontType, int lParam);
    public delegate int TFNFontEnumExProcW(ref tagENUMLOGFONTEXW logfont, ref tagNEWTEXTMETRICW textmetric, uint FontType, int lParam);
    public delegate int TFNGObjEnumProc(IntPtr lpvoid, int lparam);
    public delegate uint TFNGetProfilePath(string pszUsername, StringBuilder pszBuffer, uint cbBuffer);
    public delegate LongBool TFNGrayStringProc([HDC] uint DC, int p2, int p3);
    public delegate LongBool TFNHandlerRoutine(uint CtrlType);
    public delegate int TFNHookProc(int code, int wparam, int lparam);
    public delegate int TFNICMEnumProc(string p1, int p2);
    public delegate uint TFNImportFunc(IntPtr pbData, IntPtr pvCallbackContext, uint ulLength);
    public delegate void TFNLineDDAProc(int p1, int p2, int lparam);
    public delegate int TFNLocaleEnumProc(IntPtr p1);
    public delegate int TFNMFEnumProc([HDC] uint DC, ref tagHANDLETABLE p2, ref tagMETARECORD p3, int p4, int p5);
    public delegate int TFNMsgHookProc(int code, int wparam, IntPtr lparam);
    public delegate LongBool TFNNameEnumProc(string p1, int p2);
    /// <summary>
    /// These older font-enumeration variants take LOGFONT and TEXTMETRIC structs rather than the
    /// extended ones, and they name their flag parameter dword.
    /// </summary>
    public delegate int TFNOldFontEnumProc(ref tagLOGFONT logfont, ref tagTEXTMETRIC textmetric, uint dword, int lparam);
    public delegate int TFNOldFontEnumProcA(ref tagLOGFONTA logfont, ref tagTEXTMETRICA textmetric, uint dword, int lparam);
    public delegate int TFNOldFontEnumProcW(ref tagLOGFONTW logfont, ref tagTEXTMETRICW textmetric, uint dword, int lparam);
    public delegate LongBool TFNProcessPolicies(string pszPath, string pszUsername, string pszComputerName, uint dwFlags);
    /// <summary>
    /// All four size and progress counts are long, so files larger than the 32-bit range fit, while
    /// the two file handles are typed as int.
    /// </summary>
    public delegate uint TFNProgressRoutine(long TotalFileSize, long TotalBytesTransferred, long StreamSize, long StreamBytesTransferred, uint dwStreamNumber, uint dwCallbackReason, int hSourceFile, int hDestinationFile, IntPtr lpData);
    public delegate LongBool TFNPropEnumProc([HWND] uint p1, string p2, int p3);
    public delegate LongBool TFNPropEnumProcEx([HWND] uint p1, string p2, int p3, uint p4);
    public delegate uint TFNQueryHandler(IntPtr keycontext, ref val_context val_list, uint num_vals, IntPtr outputbuffer, ref uint total_outlen, uint input_blen);
    public delegate uint TFNReconcileProfile(string pszCentralFile, string pszLocalFile, uint dwFlags);
    public delegate void TFNSendAsyncProc([HWND] uint p1, uint p2, uint p3, int p4);
    public delegate uint TFNThreadStartRoutine(IntPtr lpThreadParameter);
    public delegate int TFNTimeFmtEnumProc(IntPtr p1);
    public delegate void TFNTimerAPCRoutine(IntPtr lpArgToCompletionRoutine, uint dwTimerLowValue, uint dwTimerHighValue);
    public delegate void TFNTimerProc([HWND] uint p1, uint p2, uint p3, uint p4);
    public delegate int TFNTopLevelExceptionFilter(ref _EXCEPTION_POINTERS ExceptionInfo);
    /// <summary>
    /// The @ prefix is required because event is a C# keyword; the argument is still passed
    /// positionally like any other.
    /// </summary>
    public delegate void TFNWinEventProc(int hWinEventHook, uint @event, [HWND] uint hwnd, int idObject, int idChild, uint idEventThread, uint dwmsEventTime);
    public delegate LongBool TFNWndEnumProc([HWND] uint p1, int p2);
    public delegate int TFNWndProc([HWND] uint p1, uint p2, int p3, int p4);

    /// <summary>
    /// PercentDone is a byte, so it can carry 0 to 255; nothing in this type limits it to 100.
    /// </summary>
    public delegate void TProgressEvent(System.Object Sender, TProgressStage Stage, System.Byte PercentDone, System.Boolean RedrawNow, TRect R, System.String Msg);
    public delegate void TNotifyEvent(System.Object Sender);
    /// <summary>
    /// The stages are ordered, so psStarting &lt; psRunning &lt; psEnding holds when they are
    /// compared numerically.
    /// </summary>
    public enum TProgressStage : byte { psStarting, psRunning, psEnding };
    public enum TSeekOrigin : byte { soBeginning, soCurrent, soEnd };
    /// <summary>
    /// The bounds live only in the attribute and member names; C# does not check enum ranges, so
    /// any int can be cast to this type. The lower bound, -2147483647, is one above int.MinValue.
    /// </summary>
    [TSubrange]
    [TInt32Subrange(-2147483647, 2147483647, typeof(int))]
    public enum THelpContext : int { MinValue = -2147483647, MaxValue = 2147483647 };
    /// <summary>
    /// The sixteen modes take ordinals 0 to 15, so reordering members would change every stored
    /// value.
    /// </summary>
    public enum TPenMode : byte { pmBlack, pmWhite, pmNop, pmNot, pmCopy, pmNotCopy, pmMergePenNot, pmMaskPenNot, pmMergeNotPen, pmMaskNotPen, pmMerge, pmNotMerge, pmMask, pmNotMask, pmXor, pmNotXor };
    public enum TFontStyle : byte { fsBold, fsItalic, fsUnderline, fsStrikeOut };
    /// <summary>
    /// Each flag is 1 &lt;&lt; the ordinal of the matching TFontStyle member; for example, fsBold |
    /// fsUnderline = 1 | 4 = 5, and all four styles give 15.
    /// </summary>
    [Serializable]
    [Flags]
    [TSetElementType(typeof(TFontStyle))]
    public enum TFontStyles : byte { fsBold = 1, fsItalic = 2, fsUnderline = 4, fsStrikeOut = 8 };
    public enum TFillMode : byte { fmAlternate, fmWinding };
    public enum TPenStyle : byte { psSolid, psDash, psDot, psDashDot, psDashDotDot, psClear, psInsideFrame };
    /// <summary>
    /// Thirteen flags run up to 4096 (bit 12), which is past a byte, so the storage is ushort.
    /// </summary>
    [Serializable]
    [TSetElementType(typeof(DrawItemState))]
    [Flags]
    public enum TOwnerDrawState : ushort { odSelected = 1, odGrayed = 2, odDisabled = 4, odChecked = 8, odFocused = 16, odDefault = 32, odHotLight = 64, odInactive = 128, odNoAccel = 256, odNoFocusRect = 512, odReserved1 = 1024, odReserved2 = 2048, odComboBoxEdit = 4096 };
    public enum TFontPitch : byte { fpDefault, fpVariable, fpFixed };
    public enum TFillStyle : byte { fsSurface, fsBorder };
    public enum THelpType : byte { htKeyword, htContext };
    public enum TMaskCharType : byte { mcNone, mcLiteral, mcIntlLiteral, mcDirective, mcMask, mcMaskOpt, mcFieldSeparator, mcField };
    public enum TStreamOriginalFormat : byte { sofUnknown, sofBinary, sofText };

    public enum TFilerFlag : byte { ffInherited, ffChildPos, ffInline };
    /// <summary>
    /// Each value is 1 &lt;&lt; the TFilerFlag ordinal; for example, ffInherited | ffInline = 1 | 4
    /// = 5.
    /// </summary>
    [Serializable]
    [Flags]
    [TSetElementType(typeof(TFilerFlag))]
    public enum TFilerFlags : byte { ffInherited = 1, ffChildPos = 2, ffInline = 4 };
    /// <summary>
    /// Ancestor and RootAncestor are ref parameters, so the handler can replace the components the
    /// caller passed in.
    /// </summary>
    public delegate void TFindAncestorEvent(TWriter Writer, System.ComponentModel.Component Component, string Name, ref System.ComponentModel.Component Ancestor, ref System.ComponentModel.Component RootAncestor);
    /// <summary>
    /// ComponentClass is passed by ref, so the handler can supply or swap the class; the TAliasType
    /// attribute records its type as ClassReference.
    /// </summary>
    public delegate void TFindComponentClassEvent(TReader Reader, string ClassName, [TAliasType(typeof(ClassReference))] ref ClassReference ComponentClass);
    public delegate void TFindComponentInstanceEvent(TReader Reader, string Name, ref object Instance);
    public delegate System.ComponentModel.Component TFindGlobalComponent(string Name);
    /// <summary>
    /// The ref Error flag lets the handler report a failed lookup alongside, or instead of, filling
    /// in Address.
    /// </summary>
    public delegate void TFindMethodEvent(TReader Reader, string MethodName, ref MemberInfo Address, ref bool Error);
    public delegate void TFindMethodInstanceEvent(TReader Reader, string MethodName, ref TMethod Method, ref bool Error);
    public delegate void TFindMethodNameEvent(TWriter Writer, TMethod Method, ref string MethodName);
    public enum TFindPageOption : byte { fpPublished, fpLoginRequired };
    [Serializable]
    [Flags]
    [TSetElementType(typeof(TFindPageOption))]
    public enum TFindPageOptions : byte { fpPublished = 1, fpLoginRequired = 2 };
    public enum TFloatType : byte { ftSingle, ftDouble, ftExtended, ftComp, ftCurr };
    public delegate void TGetClass([TAliasType(typeof(ClassReference))] ClassReference AClass);
    public delegate void TGetLookupInfoEvent(ref MarshalByRefObject Ancestor, ref System.ComponentModel.Component Root, ref System.ComponentModel.Component LookupRoot, ref System.ComponentModel.Component RootAncestor);
    public delegate void TGetModuleProc(string FileName, string UnitName, string FormName, string DesignClass, TStrings CoClasses);
    public delegate void TGetStrProc(string S);
    public delegate TAbstractWebContext TGetWebContextProc();
    public delegate IWebEndUser TGetWebEndUserProc();
    /// <summary>
    /// Handled is ref, so the handler can write back whether it dealt with the request.
    /// </summary>
    public delegate void THTTPMethodEvent(object Sender, TWebRequest Request, TWebResponse Response, ref bool Handled);
    public delegate void THandleShutdownException(Exception E);
    public enum TIntfFlag : byte { ifHasGuid, ifDispInterface, ifDispatch };
    [Serializable]
    [TSetElementType(typeof(TIntfFlag))]
    [Flags]
    public enum TIntfFlags : byte { ifHasGuid = 1, ifDispInterface = 2, ifDispatch = 4 };
    /// <summary>
    /// This set has the same values and element type as TIntfFlags, but the two are distinct CLR
    /// types, so a value passes between them only through an explicit cast.
    /// </summary>
    [Serializable]
    [Flags]
    [TSetElementType(typeof(TIntfFlag))]
    public enum TIntfFlagsBase : byte { ifHasGuid = 1, ifDispInterface = 2, ifDispatch = 4 };
    public delegate bool TIsUniqueGlobalComponentName(string Name);
    public enum TListAssignOp : byte { laCopy, laAnd, laOr, laXor, laSrcUnique, laDestUnique };
    public enum TListNotification : byte { lnAdded, lnExtracted, lnDeleted };
    /// <summary>
    /// The comparer receives the two items themselves and returns an int; TStringListSortCompare
    /// instead receives the list and two indices.
    /// </summary>
    public delegate int TListSortCompare(object Item1, object Item2);
    public enum TMethodKind : byte { mkProcedure, mkFunction, mkConstructor, mkDestructor, mkClassProcedure, mkClassFunction, mkClassConstructor, mkOperatorOverload, mkSafeProcedure, mkSafeFunction };
    public enum TMethodType : byte { mtAny, mtGet, mtPut, mtPost, mtHead };
    public enum TNullCompareRule : byte { ncrError, ncrStrict, ncrLoose };
    public enum TOperation : byte { opInsert, opRemove };
    public delegate void TPRMsgBoxCallback(ref tagHELPINFO lpHelpInfo);
    public delegate void TPROverlappedCompletionRoutine(uint dwErrorCode, uint dwNumberOfBytesTransfered, _OVERLAPPED lpOverlapped);
    public enum TParamFlag : byte { pfVar, pfConst, pfArray, pfAddress, pfReference, pfOut };
    [Serializable]
    [TSetElementType(typeof(TParamFlag))]
    [Flags]
    public enum TParamFlags : byte { pfVar = 1, pfConst = 2, pfArray = 4, pfAddress = 8, pfReference = 16, pfOut = 32 };
    /// <summary>
    /// This set is identical in values to TParamFlags but is a separate type, so a cast is needed
    /// to move between them; for example, pfVar | pfOut = 1 | 32 = 33.
    /// </summary>
    [Serializable]
    [Flags]
    [TSetElementType(typeof(TParamFlag))]
    public enum TParamFlagsBase : byte { pfVar = 1, pfConst = 2, pfArray = 4, pfAddress = 8, pfReference = 16, pfOut = 32 };
    public enum TPaymentTime : byte { ptEndOfPeriod, ptStartOfPeriod };
    public enum TPixelFormat : byte { pfDevice, pf1bit, pf4bit, pf8bit, pf15bit, pf16bit, pf24bit, pf32bit, pfCustom };
    public delegate void TReadComponentsProc(System.ComponentModel.Component Component);
    public delegate void TReaderError(TReader Reader, string Message, ref bool Handled);
    public delegate void TReaderProc(TReader Reader);
    public delegate void TReferenceNameEvent(TReader Reader, ref string Name);
    public enum TRegDataType : byte { rdUnknown, rdString, rdExpandString, rdInteger, rdBinary };
    /// <summary>
    /// The range -37 to 37 is stored as sbyte, which holds -128 to 127, so both bounds fit.
    /// </summary>
    [TSubrange]
    [TInt32Subrange(-37, 37, typeof(sbyte))]
    public enum TRoundToRange : sbyte { MinValue = -37, MaxValue = 37 };
    public enum TSecurityImpersonationLevel : byte { SecurityAnonymous, SecurityIdentification, SecurityImpersonation, SecurityDelegation };
    public delegate void TSetNameEvent(TReader Reader, System.ComponentModel.Component Component, ref string Name);
    public delegate void TSetWebContextProc(TAbstractWebContext AWebContext);
    /// <summary>
    /// Seven flags fill a byte up to 64; for example, ssShift | ssCtrl = 1 | 4 = 5. The element
    /// type ShiftState appears only by name.
    /// </summary>
    [Serializable]
    [TSetElementType(typeof(ShiftState))]
    [Flags]
    public enum TShiftState : byte { ssShift = 1, ssAlt = 2, ssCtrl = 4, ssLeft = 8, ssRight = 16, ssMiddle = 32, ssDouble = 64 };
    public enum TSimpleType : byte { stErr, stEmp, stNul, stBoo, stI32, stU32, stI64, stU64, stDec, stDtm, stDbl, stStr, stObj };
    /// <summary>
    /// seDefault = 4 lies inside the 1-to-8 range, so it is a valid in-range value that has been
    /// given a name.
    /// </summary>
    [TUInt32Subrange(1u, 8u, typeof(byte))]
    [TSubrange]
    public enum TSoundexIntLength : byte { MinValue = 1, MaxValue = 8, seDefault = 4 };
    /// <summary>
    /// The upper bound, 2147483647, equals int.MaxValue, so every in-range value also fits a signed
    /// int even though the storage is uint.
    /// </summary>
    [TUInt32Subrange(1u, 2147483647u, typeof(uint))]
    [TSubrange]
    public enum TSoundexLength : uint { MinValue = 1u, MaxValue = 2147483647u, seFourCharMaxLength = 4u };
    public delegate void TStreamProc(TStream Stream);
    /// <summary>
    /// The comparer gets the list and two positions, so it must fetch the entries itself; it
    /// returns an int ordering.
    /// </summary>
    public delegate int TStringListSortCompare(TStringList List, int Index1, int Index2);
    /// <summary>
    /// The element enum TStringSeachOption gives soDown 0, soMatchCase 1 and soWholeWord 2, which
    /// map to bits 1, 2 and 4; for example, soDown | soWholeWord = 5.
    /// </summary>
    [Serializable]
    [Flags]
    [TSetElementType(typeof(TStringSeachOption))]
    public enum TStringSearchOptions : byte { soDown = 1, soMatchCase = 2, soWholeWord = 4 };
    [Serializable]
    [TSetElementType(typeof(StringSeparator))]
    [Flags]
    public enum TStringsDefined : byte { sdDelimiter = 1, sdQuoteChar = 2, sdNameValueSeparator = 4, sdLineBreak = 8 };
    /// <summary>
    /// The naming is reversed here: TTextFormat is the flag set and TTextFormats is its element
    /// enum. tfWordBreak has ordinal 17, so its bit is 2^17 = 131072, which is why the storage is
    /// uint.
    /// </summary>
    [Serializable]
    [Flags]
    [TSetElementType(typeof(TTextFormats))]
    public enum TTextFormat : uint { tfBottom = 1u, tfCalcRect = 2u, tfCenter = 4u, tfEditControl = 8u, tfEndEllipsis = 16u, tfPathEllipsis = 32u, tfExpandTabs = 64u, tfExternalLeading = 128u, tfLeft = 256u, tfModifyString = 512u, tfNoClip = 1024u, tfNoPrefix = 2048u, tfRight = 4096u, tfRtlReading = 8192u, tfSingleLine = 16384u, tfTop = 32768u, tfVerticalCenter = 65536u, tfWordBreak = 131072u };
    /// <summary>
    /// Eighteen members take ordinals 0 to 17, and each one's bit in TTextFormat is 1 &lt;&lt;
    /// ordinal.
    /// </summary>
    public enum TTextFormats : byte { tfBottom, tfCalcRect, tfCenter, tfEditControl, tfEndEllipsis, tfPathEllipsis, tfExpandTabs, tfExternalLeading, tfLeft, tfModifyString, tfNoClip, tfNoPrefix, tfRight, tfRtlReading, tfSingleLine, tfTop, tfVerticalCenter, tfWordBreak };
    public delegate void TThreadMethod();
    public enum TThreadPriority : byte { tpLowest, tpLower, tpNormal, tpHigher, tpHighest };
    /// <summary>
    /// This returns int while TFNThreadStartRoutine returns uint; delegate types are never
    /// interchangeable, so one cannot be assigned to the other without wrapping the target method
    /// in a new delegate.
    /// </summary>
    public delegate int TThreadStartRoutine(IntPtr lpThreadParameter);
    public enum TTokenInformationClass : byte { TokenICPad, TokenUser, TokenGroups, TokenPrivileges, TokenOwner, TokenPrimaryGroup, TokenDefaultDacl, TokenSource, TokenType, TokenImpersonationLevel, TokenStatistics };
    public enum TTokenType : byte { TokenTPad, TokenPrimary, TokenImpersonation };
    public enum TTypeKind : byte { tkUnknown, tkInteger, tkChar, tkEnumeration, tkFloat, tkString, tkSet, tkClass, tkMethod, tkWChar, tkLString, tkWString, tkVariant, tkArray, tkRecord, tkInterface, tkInt64, tkDynArray };
    /// <summary>
    /// Each bit is 1 &lt;&lt; the TTypeKind ordinal; tkDynArray is ordinal 17, giving 131072, so
    /// uint is needed. TypeKindBits holds the same values in a ulong.
    /// </summary>
    [Serializable]
    [Flags]
    [TSetElementType(typeof(TTypeKind))]
    public enum TTypeKinds : uint { tkUnknown = 1u, tkInteger = 2u, tkChar = 4u, tkEnumeration = 8u, tkFloat = 16u, tkString = 32u, tkSet = 64u, tkClass = 128u, tkMethod = 256u, tkWChar = 512u, tkLString = 1024u, tkWString = 2048u, tkVariant = 4096u, tkArray = 8192u, tkRecord = 16384u, tkInterface = 32768u, tkInt64 = 65536u, tkDynArray = 131072u };
    /// <summary>
    /// Only -1 and 1 are named; 0 is inside the range but has no member, so its ToString output is
    /// the number.
    /// </summary>
    [TSubrange]
    [TInt32Subrange(-1, 1, typeof(sbyte))]
    public enum TValueRelationship : sbyte { MinValue = -1, MaxValue = 1 };
    [TInt32Subrange(-1, 1, typeof(sbyte))]
    [TSubrange]
    public enum TValueSign : sbyte { MinValue = -1, MaxValue = 1 };
    /// <summary>
    /// Values are positions, 0 for vaNull through 21 for vaDouble, so inserting or reordering
    /// members changes the meaning of every stored value.
    /// </summary>
    public enum TValueType : byte { vaNull, vaList, vaInt8, vaInt16, vaInt32, vaExtended, vaString, vaIdent, vaFalse, vaTrue, vaBinary, vaSet, vaLString, vaNil, vaCollection, vaSingle, vaCurrency, vaDate, vaWString, vaInt64, vaUTF8String, vaDouble };
    public enum TVariantRelationship : byte { vrEqual, vrLessThan, vrGreaterThan, vrNotEqual };
    public enum TWaitResult : byte { wrSignaled, wrTimeout, wrAbandoned, wrError };
    public delegate void TWndMethod(ref TMessage Message);
    public enum _FINDEX_INFO_LEVELS : byte { FindExInfoStandard, FindExInfoMaxInfoLevel };
    public enum _FINDEX_SEARCH_OPS : byte { FindExSearchNameMatch, FindExSearchLimitToDirectories, FindExSearchLimitToDevices, FindExSearchMaxSearchOp };
    public enum _GET_FILEEX_INFO_LEVELS : byte { GetFileExInfoStandard, GetFileExMaxInfoLevel };
    public enum tagREGKIND : byte { REGKIND_DEFAULT, REGKIND_REGISTER, REGKIND_NONE };

    [Serializable]
    [Flags]
    [TSetElementType(typeof(ReplaceMode))]
    public enum TMaskDirectives : byte { mdReverseDir = 1, mdUpperCase = 2, mdLowerCase = 4, mdLiteralChar = 8 };
    public delegate void TGetChildProc(System.ComponentModel.Component Child);
    public delegate bool TIdentToInt(System.String Ident, ref System.Int32 Int);
    public delegate System.Boolean TIntToIdent(System.Int32 Int, ref System.String Ident);
    /// <summary>
    /// The range 0 to 1 is stored as byte and tagged with TAlignment as its base type.
    /// </summary>
    [TUInt32Subrange(0u, 1u, typeof(TAlignment))]
    [TSubrange]
    public enum TLeftRight : byte { taLeftJustify, taRightJustify };
    public delegate void TModuleAddedProc(System.ComponentModel.Component AWebModule);
    public enum TOrdType : byte { otSByte, otUByte, otSWord, otUWord, otSLong, otULong };

    public delegate void TParserErrorEvent(System.Object Sender, System.String Message, ref System.Boolean Handled);


    public enum TRequestNotification : byte { rnActivateModule, rnDeactivateModule, rnCreateModule, rnFreeModule, rnStartRequest, rnFinishRequest };
    public delegate void TServerExceptionEvent(System.Exception E, TWebResponse wr);



    public enum TStreamOwnership : byte { soReference, soOwned };


    public enum TStringSeachOption : byte { soDown, soMatchCase, soWholeWord };
    /// <summary>
    /// The members reuse the numbers of TVerticalAlignment's first two members, so a cast between
    /// the types keeps their meaning; TVerticalAlignment's taVerticalCenter, 2, lies outside this
    /// range.
    /// </summary>
    [TUInt32Subrange(0u, 1u, typeof(TVerticalAlignment))]
    [TSubrange]
    public enum TTopBottom : byte { taAlignTop = 0, taAlignBottom = 1 };
    public delegate void TWebExceptionEvent(System.Object Sender, System.Exception E, ref System.Boolean Handled);

    public enum TTransparentMode : byte { tmAuto, tmFixed };
    public delegate void TWriterProc(TWriter Writer);
    public enum TVerticalAlignment : byte { taAlignTop = 0, taAlignBottom = 1, taVerticalCenter = 2 };





    public enum TWebModuleCacheMode : byte { caCache, caDestroy };
    public enum TWebModuleCreateMode : byte { crOnDemand, crAlways };

    /// <summary>
    /// The values match TTypeKinds bit for bit, but the storage is ulong, so bits 18 and above are
    /// never named.
    /// </summary>
    [Serializable]
    [Flags]
    [TSetElementType(typeof(TTypeKind))]
    public enum TypeKindBits : ulong { tkUnknown = 1ul, tkInteger = 2ul, tkChar = 4ul, tkEnumeration = 8ul, tkFloat = 16ul, tkString = 32ul, tkSet = 64ul, tkClass = 128ul, tkMethod = 256ul, tkWChar = 512ul, tkLString = 1024ul, tkWString = 2048ul, tkVariant = 4096ul, tkArray = 8192ul, tkRecord = 16384ul, tkInterface = 32768ul, tkInt64 = 65536ul, tkDynArray = 131072ul };
    /// <summary>
    /// Bits are offset from TTypeKind: each bit is 1 &lt;&lt; (ordinal − 8), so tkMethod (ordinal
    /// 8) is 1 and tkInterface (ordinal 15) is 128, and these eight kinds fill exactly one byte.
    /// </summary>
    [Serializable]
    [Flags]
    [TSetElementType(typeof(TTypeKind))]
    public enum TypeKindSubset : byte { tkMethod = 1, tkWChar = 2, tkLString = 4, tkWString = 8, tkVariant = 16, tkArray = 32, tkRecord = 64, tkInterface = 128 };

    /// <summary>
    /// The procedure takes separate input and output streams, so a filter reads from one and writes
    /// to the other.
    /// </summary>
    internal delegate void StreamFilterProc(TStream Input, TStream Output);

    /// <summary>
    /// LayoutKind.Auto lets the runtime choose field order, so none of these structs has a fixed
    /// memory layout. As value types, they are copied on assignment, so writing to a copy does not
    /// change the original.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
    internal struct AncestorHolder
    {
        public TDataModule Ancestor;
    }

    /// <summary>
    /// The fields hold the month and the hour, minute and second values next to the TParser that
    /// produced them; there is no field for a day.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
    internal struct ParsedTime
    {
        public int Month;
        public TParser Parser;
        public int Hour;
        public int Minute;
        public int Sec;
    }

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
    internal struct FilerHolder2
    {
        public TFiler Filer;
    }

    /// <summary>
    /// The binding pairs a property's metadata and type with the target instance; AncestorValid is
    /// a separate bool flag.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
    internal struct PropertyBinding
    {
        public MemberInfo PropInfo;
        public Type PropType;
        public MarshalByRefObject Instance;
        public bool AncestorValid;
    }

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
    internal struct ParserWriterState
    {
        public TParser Parser;
        public TWriter Writer;
        public string TokenStr;
    }

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
    internal struct InterfaceValue
    {
        public object Intf;
        public System.ComponentModel.Component Value;
    }

    /// <summary>
    /// The lookup groups an assembly with a base name and a resource name.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
    internal struct ResourceLookup
    {
        public string BaseName;
        public Assembly ResourceAssembly;
        public string ResName;
    }

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
    internal struct WriterHolder
    {
        public TWriter Writer;
    }

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
    internal struct FilerWrapper
    {
        public TFiler Filer;
    }
}
