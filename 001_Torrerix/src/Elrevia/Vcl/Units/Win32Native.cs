/*
 * Declares P/Invoke bindings to Win32 functions in advapi32, kernel32, mpr, version, gdi32 and
 * user32, plus two small helpers and a static constructor. Every extern uses StdCall with
 * SetLastError set, so after a call that reports failure through the thread's last error,
 * Marshal.GetLastWin32Error returns that code. Where CharSet is Auto the runtime binds the A or W
 * entry point and marshals strings to match. With ExactSpelling false, an Ansi declaration is
 * matched by its plain name or its A form. Overloads of one function differ only in how one
 * parameter is marshaled, such as an IntPtr the caller sets to IntPtr.Zero for a native null, or a
 * StringBuilder or byte array that receives output. Handles cross the boundary as plain int or
 * uint values, so the caller must pair each acquiring call with its matching release call.
 */
using System;
using System.Text;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using Elrevia.Delphi;

/*<summary>Raw bindings in C#</summary>*/
namespace Elrevia.Vcl.Units
{
  internal sealed partial class Win32Native
  {
    #region advapi32
    /// <summary>
    /// Releases a key handle from the open, create or connect calls below. Like every registry
    /// function here, it returns a Win32 error code directly, zero on success, rather than setting
    /// the last error.
    /// </summary>
    [DllImport("advapi32.dll",
      SetLastError=true, CharSet = CharSet.Ansi, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int
      RegCloseKey(
      [HKEY] uint hKey);
    
    /// <summary>
    /// A null lpMachineName connects to the local machine. The key written to phkResult is a
    /// separate handle that must be passed to RegCloseKey.
    /// </summary>
    [DllImport("advapi32.dll",
      SetLastError=true, CharSet = CharSet.Auto, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int
      RegConnectRegistry(
      string lpMachineName,
      [HKEY] uint hKey,
      [HKEY] out uint phkResult);

    /// <summary>
    /// Opens the subkey if it already exists and creates it otherwise. lpdwDisposition reports
    /// which of the two happened, and phkResult must later be closed with RegCloseKey.
    /// </summary>
    [DllImport("advapi32.dll",
      SetLastError=true, CharSet = CharSet.Auto, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int
      RegCreateKeyEx(
      [HKEY] uint hKey,
      string lpSubKey,
      uint Reserved,
      string lpClass,
      uint dwOptions,
      uint samDesired,
      IntPtr lpSecurityAttributes,
      [HKEY] out uint phkResult,
      out uint lpdwDisposition);

    /// <summary>
    /// Same call as the overload above, but lpClass is an IntPtr so the caller can pass IntPtr.Zero
    /// when no class string is wanted.
    /// </summary>
    [DllImport("advapi32.dll",
      SetLastError=true, CharSet = CharSet.Auto, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int
      RegCreateKeyEx(
      [HKEY] uint hKey,
      string lpSubKey,
      uint Reserved,
      IntPtr lpClass,
      uint dwOptions,
      uint samDesired,
      IntPtr lpSecurityAttributes,
      [HKEY] out uint phkResult,
      out uint lpdwDisposition);

    /// <summary>
    /// Removes a named subkey of hKey. The Win32 call fails when that subkey still has subkeys of
    /// its own, so a tree has to be deleted from the leaves upward.
    /// </summary>
    [DllImport("advapi32.dll",
      SetLastError=true, CharSet = CharSet.Auto, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int
      RegDeleteKey(
      [HKEY] uint hKey,
      string lpSubKey);

    /// <summary>
    /// Removes one value from an open key. An empty name refers to the key's default value.
    /// </summary>
    [DllImport("advapi32.dll",
      SetLastError=true, CharSet = CharSet.Auto, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int
      RegDeleteValue(
      [HKEY] uint hKey,
      string lpValueName);

    /// <summary>
    /// Call with dwIndex 0, 1, 2 and so on until the result is ERROR_NO_MORE_ITEMS. lpcbName goes
    /// in as the capacity of lpName in characters and comes back as the length written, without the
    /// terminating null. Reset it before every call, because it shrinks to each name's length.
    /// </summary>
    [DllImport("advapi32.dll",
      SetLastError=true, CharSet = CharSet.Auto, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int
      RegEnumKeyEx(
      [HKEY] uint hKey,
      uint dwIndex,
      StringBuilder lpName,
      ref uint lpcbName,
      IntPtr lpReserved,
      StringBuilder lpClass,
      IntPtr lpcbClass,
      IntPtr lpftLastWriteTime);

    /// <summary>
    /// Enumerates value names the same way RegEnumKeyEx enumerates subkeys, with lpcbValueName in
    /// characters and reset before each index. Type, data and data size are IntPtr so the caller
    /// can pass IntPtr.Zero and fetch names only.
    /// </summary>
    [DllImport("advapi32.dll",
      SetLastError=true, CharSet = CharSet.Auto, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int
      RegEnumValue(
      [HKEY] uint hKey,
      uint dwIndex,
      StringBuilder lpValueName,
      ref uint lpcbValueName,
      IntPtr lpReserved,
      IntPtr lpType,
      IntPtr lpData,
      IntPtr lpcbData);

    /// <summary>
    /// Blocks until changes made under the key have been written to disk.
    /// </summary>
    [DllImport("advapi32.dll",
      SetLastError=true, CharSet = CharSet.Ansi, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int
      RegFlushKey(
      [HKEY] uint hKey);

    /// <summary>
    /// Mounts a hive file as subkey lpSubKey under hKey, which must be one of the root keys the
    /// Win32 call accepts. It needs the matching privilege held by the process, and RegUnLoadKey
    /// reverses it.
    /// </summary>
    [DllImport("advapi32.dll",
      SetLastError=true, CharSet = CharSet.Auto, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int
      RegLoadKey(
      [HKEY] uint hKey,
      string lpSubKey,
      string lpFile);

    /// <summary>
    /// Older form without an access mask. The key is opened with default access and must be closed
    /// with RegCloseKey.
    /// </summary>
    [DllImport("advapi32.dll",
      SetLastError=true, CharSet = CharSet.Auto, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int
      RegOpenKey(
      [HKEY] uint hKey,
      string lpSubKey,
      [HKEY] out uint phkResult);

    /// <summary>
    /// ulOptions is normally zero and samDesired is the access mask asked for. A nonzero result
    /// leaves phkResult without a usable handle.
    /// </summary>
    [DllImport("advapi32.dll",
      SetLastError=true, CharSet = CharSet.Auto, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int
      RegOpenKeyEx(
      [HKEY] uint hKey,
      string lpSubKey,
      uint ulOptions,
      uint samDesired,
      [HKEY] out uint phkResult);

    /// <summary>
    /// Fills counts and maximum lengths for a key. The maximum name lengths exclude the terminating
    /// null, so buffers sized from them for RegEnumKeyEx or RegEnumValue need one more character.
    /// The parameters the caller does not want are IntPtr and take IntPtr.Zero.
    /// </summary>
    [DllImport("advapi32.dll",
      SetLastError=true, CharSet = CharSet.Auto, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int
      RegQueryInfoKey(
      [HKEY] uint hKey,
      IntPtr lpClass,
      IntPtr lpcbClass,
      IntPtr lpReserved,
      ref uint lpcSubKeys,
      ref uint lpcbMaxSubKeyLen,
      IntPtr lpcbMaxClassLen,
      out uint lpcValues,
      out uint lpcbMaxValueNameLen,
      out uint lpcbMaxValueLen,
      IntPtr lpcbSecurityDescriptor,
      out _FILETIME lpftLastWriteTime);

    /// <summary>
    /// Reads a value into a byte array. lpcbData goes in as the array length in bytes and comes
    /// back as the byte count stored. If the array is too small, the call fails with
    /// ERROR_MORE_DATA and lpcbData holds the size needed.
    /// </summary>
    [DllImport("advapi32.dll",
      SetLastError=true, CharSet = CharSet.Auto, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int
      RegQueryValueEx(
      [HKEY] uint hKey,
      string lpValueName,
      IntPtr lpReserved,
      out uint lpType,
      [In, Out] byte[] lpData,
      ref uint lpcbData);

    /// <summary>
    /// IntPtr form of the value read. Passing IntPtr.Zero as lpData returns the type and the
    /// required byte size in lpcbData without copying data, which is the usual first step before
    /// allocating a buffer.
    /// </summary>
    [DllImport("advapi32.dll",
      SetLastError=true, CharSet = CharSet.Auto, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int
      RegQueryValueEx(
      [HKEY] uint hKey,
      string lpValueName,
      IntPtr lpReserved,
      out uint lpType,
      IntPtr lpData,
      ref uint lpcbData);

    /// <summary>
    /// Reads a string value straight into a StringBuilder. lpcbData still counts bytes, not
    /// characters, so under the wide entry point a builder of 100 characters corresponds to a size
    /// of 200.
    /// </summary>
    [DllImport("advapi32.dll",
      SetLastError=true, CharSet = CharSet.Auto, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int
      RegQueryValueEx(
      [HKEY] uint hKey,
      string lpValueName,
      IntPtr lpReserved,
      IntPtr lpType,
      [In, Out] StringBuilder lpData,
      ref int lpcbData);

    /// <summary>
    /// Registers lpNewFile to replace the hive behind the key, keeping the current data in
    /// lpOldFile. The swap takes effect at the next restart, not during this call.
    /// </summary>
    [DllImport("advapi32.dll",
      SetLastError=true, CharSet = CharSet.Auto, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int
      RegReplaceKey(
      [HKEY] uint hKey,
      string lpSubKey,
      string lpNewFile,
      string lpOldFile);

    /// <summary>
    /// Overwrites the key and its subtree with the contents of a file written by RegSaveKey.
    /// dwFlags selects the restore mode.
    /// </summary>
    [DllImport("advapi32.dll",
      SetLastError=true, CharSet = CharSet.Auto, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int
      RegRestoreKey(
      [HKEY] uint hKey,
      string lpFile,
      uint dwFlags);

    /// <summary>
    /// Writes the key and its subtree to lpFile. The Win32 call fails if the file already exists,
    /// so the caller must remove an old file first.
    /// </summary>
    [DllImport("advapi32.dll",
      SetLastError=true, CharSet = CharSet.Auto, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int
      RegSaveKey(
      [HKEY] uint hKey,
      string lpFile,
      IntPtr lpSecurityAttributes);

    /// <summary>
    /// cbData is the byte count of lpData to store. For string types it must include the
    /// terminating null, for example 12 bytes for five UTF-16 characters plus the null.
    /// </summary>
    [DllImport("advapi32.dll",
      SetLastError=true, CharSet = CharSet.Auto, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int
      RegSetValueEx(
      [HKEY] uint hKey,
      string lpValueName,
      uint Reserved,
      uint dwType,
      [In] byte[] lpData,
      uint cbData);

    /// <summary>
    /// Detaches a hive previously mounted with RegLoadKey under the same key and subkey name.
    /// </summary>
    [DllImport("advapi32.dll",
      SetLastError=true, CharSet = CharSet.Auto, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int
      RegUnLoadKey(
      [HKEY] uint hKey,
      string lpSubKey);

    #endregion advapi32

    #region kernel32
    /// <summary>
    /// Closes kernel object handles such as events and mutexes from this class. It does not end a
    /// FindFirstFile search, which must be closed with FindClose.
    /// </summary>
    [DllImport("kernel32.dll",
      SetLastError=true, CharSet = CharSet.Ansi, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern LongBool
      CloseHandle(
      int hObject);

    /// <summary>
    /// Creates or opens a named event with explicit security attributes. A zero return means
    /// failure. A manual-reset event stays signaled until ResetEvent, while an auto-reset one
    /// clears itself when it releases one waiter.
    /// </summary>
    [DllImport("kernel32.dll",
      SetLastError=true, CharSet = CharSet.Auto, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int
      CreateEvent(
      [In] ref _SECURITY_ATTRIBUTES lpEventAttributes,
      LongBool bManualReset,
      LongBool bInitialState,
      string lpName);

    /// <summary>
    /// Same as above with the security attributes passed as an IntPtr, so IntPtr.Zero gives default
    /// security and a handle that is not inherited.
    /// </summary>
    [DllImport("kernel32.dll",
      SetLastError=true, CharSet = CharSet.Auto, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int
      CreateEvent(
      IntPtr lpEventAttributes,
      LongBool bManualReset,
      LongBool bInitialState,
      string lpName);

    /// <summary>
    /// Bound through EntryPoint to CreateMutex, so the runtime resolves CreateMutexA or
    /// CreateMutexW for it. The managed name is reached through CreateNamedMutex below, which
    /// passes the initial owner flag as a plain int.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "CreateMutex",
      SetLastError=true, CharSet = CharSet.Auto, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int
      _CreateMutex(
      [In] ref _SECURITY_ATTRIBUTES lpMutexAttributes,
      int bInitialOwner,
      string lpName);

    /// <summary>
    /// IntPtr variant of the renamed CreateMutex binding, used when no security attributes are
    /// given.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "CreateMutex",
      SetLastError=true, CharSet = CharSet.Auto, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int
      _CreateMutex(
      IntPtr lpMutexAttributes,
      int bInitialOwner,
      string lpName);

    /// <summary>
    /// Last step in the critical section lifetime. After it, the structure must not be entered
    /// again until it is reinitialised.
    /// </summary>
    [DllImport("kernel32.dll",
      SetLastError=true, CharSet = CharSet.Ansi, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void
      DeleteCriticalSection(
      ref _RTL_CRITICAL_SECTION lpCriticalSection);

    /// <summary>
    /// Blocks until the calling thread owns the section. The same thread may enter repeatedly and
    /// must call LeaveCriticalSection once for each entry.
    /// </summary>
    [DllImport("kernel32.dll",
      SetLastError=true, CharSet = CharSet.Ansi, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void
      EnterCriticalSection(
      ref _RTL_CRITICAL_SECTION lpCriticalSection);

    /// <summary>
    /// The delegate is called once per locale before this call returns and may stop the enumeration
    /// by returning false. It has to stay alive for the whole call.
    /// </summary>
    [DllImport("kernel32.dll",
      SetLastError=true, CharSet = CharSet.Auto, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern LongBool
      EnumSystemLocales(
      TFNLocaleEnumProc lpLocaleEnumProc,
      uint dwFlags);

    /// <summary>
    /// Converts a FILETIME into the packed 16-bit date and time fields of the FAT format. This
    /// fails for dates outside the range FAT can hold.
    /// </summary>
    [DllImport("kernel32.dll",
      SetLastError=true, CharSet = CharSet.Ansi, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern LongBool
      FileTimeToDosDateTime(
      [In] ref _FILETIME lpFileTime,
      out ushort lpFatDate,
      out ushort lpFatTime);

    /// <summary>
    /// Shifts a UTC file time into local time using the current time zone settings. Apply it before
    /// FileTimeToDosDateTime when local DOS stamps are wanted.
    /// </summary>
    [DllImport("kernel32.dll",
      SetLastError=true, CharSet = CharSet.Ansi, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern LongBool
      FileTimeToLocalFileTime(
      [In] ref _FILETIME lpFileTime,
      out _FILETIME lpLocalFileTime);

    /// <summary>
    /// Ends a search started by FindFirstFile. It is the only correct way to release that handle.
    /// </summary>
    [DllImport("kernel32.dll",
      SetLastError=true, CharSet = CharSet.Ansi, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern LongBool
      FindClose(
      int hFindFile);

    /// <summary>
    /// On failure this returns INVALID_HANDLE_VALUE, which is -1 as an int, not zero. On success
    /// the first match is already in lpFindFileData.
    /// </summary>
    [DllImport("kernel32.dll",
      SetLastError=true, CharSet = CharSet.Auto, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int
      FindFirstFile(
      string lpFileName,
      out _WIN32_FIND_DATA lpFindFileData);

    /// <summary>
    /// Advances the search to the next match. It returns false with the last error
    /// ERROR_NO_MORE_FILES once the matches run out, and FindClose must follow either way.
    /// </summary>
    [DllImport("kernel32.dll",
      SetLastError=true, CharSet = CharSet.Auto, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern LongBool
      FindNextFile(
      int hFindFile,
      out _WIN32_FIND_DATA lpFindFileData);

    /// <summary>
    /// Locates a resource by string name and string type. Returns zero when not found, and the
    /// nonzero result feeds LoadResource and SizeofResource.
    /// </summary>
    [DllImport("kernel32.dll",
      SetLastError=true, CharSet = CharSet.Auto, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [return: HRSRC]
    internal static extern int
      FindResource(
      [HMODULE] int hModule,
      string lpName,
      string lpType);

    /// <summary>
    /// Overload taking the resource type as an integer identifier instead of a string. This matches
    /// how predefined resource types are passed.
    /// </summary>
    [DllImport("kernel32.dll",
      SetLastError=true, CharSet = CharSet.Auto, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [return: HRSRC]
    internal static extern int
      FindResource(
      [HMODULE] int hModule,
      string lpName,
      int lpType);

    /// <summary>
    /// Overload for resources whose name and type are both integer identifiers.
    /// </summary>
    [DllImport("kernel32.dll",
      SetLastError=true, CharSet = CharSet.Auto, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [return: HRSRC]
    internal static extern int
      FindResource(
      [HMODULE] int hModule,
      int lpName,
      int lpType);

    /// <summary>
    /// Overload with an integer name and a string type, completing the four name/type combinations.
    /// </summary>
    [DllImport("kernel32.dll",
      SetLastError=true, CharSet = CharSet.Auto, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [return: HRSRC]
    internal static extern int
      FindResource(
      [HMODULE] int hModule,
      int lpName,
      string lpType);

    /// <summary>
    /// Formats a message into lpBuffer, whose capacity nSize counts characters. The return is the
    /// number of characters stored, with zero meaning failure. Arguments is an IntPtr so the caller
    /// can pass IntPtr.Zero when the flags ignore inserts.
    /// </summary>
    [DllImport("kernel32.dll",
      SetLastError=true, CharSet = CharSet.Auto, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern uint
      FormatMessage(
      uint dwFlags,
      IntPtr lpSource,
      uint dwMessageId,
      uint dwLanguageId,
      StringBuilder lpBuffer,
      uint nSize,
      IntPtr Arguments);

    /// <summary>
    /// Releases a handle from LoadResource. On modern Windows the call has no effect and returns
    /// false.
    /// </summary>
    [DllImport("kernel32.dll",
      SetLastError=true, CharSet = CharSet.Ansi, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern LongBool
      FreeResource(
      int hResData);
    
    /// <summary>
    /// Returns the identifier of the system's current ANSI code page.
    /// </summary>
    [DllImport("kernel32.dll",
      SetLastError=true, CharSet = CharSet.Ansi, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern uint
      GetACP();

    /// <summary>
    /// Fills _cpinfo for the given code page, such as one from GetACP. Returns false for an unknown
    /// or unavailable code page.
    /// </summary>
    [DllImport("kernel32.dll",
      SetLastError=true, CharSet = CharSet.Ansi, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern LongBool
      GetCPInfo(
      uint CodePage,
      out _cpinfo lpCPInfo);

    /// <summary>
    /// nSize goes in as the builder's capacity in characters and comes back as the length without
    /// the null. If the buffer is too small, the call fails and nSize holds the size needed.
    /// </summary>
    [DllImport("kernel32.dll",
      SetLastError=true, CharSet = CharSet.Auto, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern LongBool
      GetComputerName(
      StringBuilder lpBuffer,
      ref uint nSize);

    /// <summary>
    /// Returns the length written without the null. If nBufferLength is too small, it returns the
    /// size needed including the null, so a result larger than the buffer means the call must be
    /// retried.
    /// </summary>
    [DllImport("kernel32.dll",
      SetLastError=true, CharSet = CharSet.Auto, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern uint
      GetCurrentDirectory(
      uint nBufferLength,
      StringBuilder lpBuffer);

    /// <summary>
    /// Returns the native thread identifier, which differs from managed thread ids.
    /// </summary>
    [DllImport("kernel32.dll",
      SetLastError=true, CharSet = CharSet.Ansi, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern uint
      GetCurrentThreadId();

    /// <summary>
    /// The last argument is an IntPtr so callers can pass IntPtr.Zero to skip the total free byte
    /// count. The free bytes available to the caller may be less than the total free bytes when
    /// quotas apply.
    /// </summary>
    [DllImport("kernel32.dll",
      SetLastError=true, CharSet = CharSet.Auto, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern LongBool
      GetDiskFreeSpaceEx(
      string lpDirectoryName,
      out long lpFreeBytesAvailableToCaller,
      out long lpTotalNumberOfBytes,
      IntPtr lpTotalNumberOfFreeBytes);

    /// <summary>
    /// Same as above with the directory as an IntPtr, so IntPtr.Zero asks about the disk that holds
    /// the current directory.
    /// </summary>
    [DllImport("kernel32.dll",
      SetLastError=true, CharSet = CharSet.Auto, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern LongBool
      GetDiskFreeSpaceEx(
      IntPtr lpDirectoryName,
      out long lpFreeBytesAvailableToCaller,
      out long lpTotalNumberOfBytes,
      IntPtr lpTotalNumberOfFreeBytes);

    /// <summary>
    /// cchData counts characters. Passing 0 returns the number of characters needed, including the
    /// null, without writing lpLCData.
    /// </summary>
    [DllImport("kernel32.dll",
      SetLastError=true, CharSet = CharSet.Auto, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int
      GetLocaleInfo(
      uint Locale,
      uint LCType,
      StringBuilder lpLCData,
      int cchData);

    /// <summary>
    /// Returns the handle of an already loaded module without adding a reference, so it must not be
    /// passed to a free call. A null name yields the handle of the process executable.
    /// </summary>
    [DllImport("kernel32.dll",
      SetLastError=true, CharSet = CharSet.Auto, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [return: HMODULE]
    internal static extern int
      GetModuleHandle(
      string lpModuleName);

    /// <summary>
    /// Reads one key. If it is missing, lpDefault is copied instead, and the return is the number
    /// of characters stored without the null. nSize counts characters.
    /// </summary>
    [DllImport("kernel32.dll",
      SetLastError=true, CharSet = CharSet.Auto, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern uint
      GetPrivateProfileString(
      string lpAppName,
      string lpKeyName,
      string lpDefault,
      StringBuilder lpReturnedString,
      uint nSize,
      string lpFileName);

    /// <summary>
    /// With lpKeyName as IntPtr.Zero, the buffer receives every key name in the section. Each name
    /// is null-terminated and the list ends with an extra null. nSize counts characters, so under
    /// the wide entry point a byte array holds half its length in characters.
    /// </summary>
    [DllImport("kernel32.dll",
      SetLastError=true, CharSet = CharSet.Auto, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern uint
      GetPrivateProfileString(
      string lpAppName,
      IntPtr lpKeyName,
      IntPtr lpDefault,
      [Out] byte[] lpReturnedString,
      uint nSize,
      string lpFileName);

    /// <summary>
    /// With lpAppName also IntPtr.Zero, the buffer receives the names of all sections in the file,
    /// in the same double-null-terminated list format as the overload above.
    /// </summary>
    [DllImport("kernel32.dll",
      SetLastError=true, CharSet = CharSet.Auto, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern uint
      GetPrivateProfileString(
      IntPtr lpAppName,
      IntPtr lpKeyName,
      IntPtr lpDefault,
      [Out] byte[] lpReturnedString,
      uint nSize,
      string lpFileName);

    /// <summary>
    /// Ansi on purpose: Win32 exposes GetProcAddress only with an ANSI procedure name, so the plain
    /// export is bound. Returns IntPtr.Zero when the export is absent.
    /// </summary>
    [DllImport("kernel32.dll",
      SetLastError=true, CharSet = CharSet.Ansi, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern IntPtr
      GetProcAddress(
      [HMODULE] int hModule,
      string lpProcName);

    /// <summary>
    /// cchBuffer counts characters. A return greater than cchBuffer is the size needed, and zero
    /// means failure, for example when the path does not exist.
    /// </summary>
    [DllImport("kernel32.dll",
      SetLastError=true, CharSet = CharSet.Auto, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern uint
      GetShortPathName(
      string lpszLongPath,
      StringBuilder lpszShortPath,
      uint cchBuffer);

    /// <summary>
    /// Fills the startup parameters given to this process. It returns nothing, so there is no
    /// failure code to check.
    /// </summary>
    [DllImport("kernel32.dll",
      SetLastError=true, CharSet = CharSet.Auto, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void
      GetStartupInfo(
      out _STARTUPINFO lpStartupInfo);

    /// <summary>
    /// When uUnique is 0 the call creates an empty file with a generated name. Otherwise it only
    /// builds a name from uUnique and creates nothing. lpTempFileName should have room for MAX_PATH
    /// characters.
    /// </summary>
    [DllImport("kernel32.dll",
      SetLastError=true, CharSet = CharSet.Auto, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern uint
      GetTempFileName(
      string lpPathName,
      string lpPrefixString,
      uint uUnique,
      StringBuilder lpTempFileName);

    /// <summary>
    /// The return identifies whether daylight or standard time is in effect, or that it is unknown,
    /// and the structure receives both rule sets.
    /// </summary>
    [DllImport("kernel32.dll",
      SetLastError=true, CharSet = CharSet.Ansi, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern uint
      GetTimeZoneInformation(
      out _TIME_ZONE_INFORMATION lpTimeZoneInformation);

    /// <summary>
    /// The structure's size member must be set to its marshaled size before the call, or the Win32
    /// function rejects it.
    /// </summary>
    [DllImport("kernel32.dll",
      SetLastError=true, CharSet = CharSet.Auto, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern LongBool
      GetVersionEx(
      ref _OSVERSIONINFO lpVersionInformation);

    /// <summary>
    /// First step of the lifetime that EnterCriticalSection, TryEnterCriticalSection,
    /// LeaveCriticalSection and DeleteCriticalSection continue. Those calls must all receive the
    /// structure this one filled.
    /// </summary>
    [DllImport("kernel32.dll",
      SetLastError=true, CharSet = CharSet.Ansi, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void
      InitializeCriticalSection(
      out _RTL_CRITICAL_SECTION lpCriticalSection);

    /// <summary>
    /// Checks a locale identifier against installed or supported locales, depending on dwFlags.
    /// </summary>
    [DllImport("kernel32.dll",
      SetLastError=true, CharSet = CharSet.Ansi, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern LongBool
      IsValidLocale(
      uint Locale,
      uint dwFlags);

    /// <summary>
    /// Must be called by the owning thread once for each successful enter. Leaving a section the
    /// thread does not own leads to undefined behaviour in Win32.
    /// </summary>
    [DllImport("kernel32.dll",
      SetLastError=true, CharSet = CharSet.Ansi, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void
      LeaveCriticalSection(
      ref _RTL_CRITICAL_SECTION lpCriticalSection);

    /// <summary>
    /// Loads the module or adds a reference if it is already loaded. It returns 0 on failure, and
    /// each successful call needs a matching free call to drop the reference.
    /// </summary>
    [DllImport("kernel32.dll",
      SetLastError=true, CharSet = CharSet.Auto, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [return: HMODULE]
    internal static extern int
      LoadLibrary(
      string lpLibFileName);

    /// <summary>
    /// Second step after FindResource. hResInfo must come from a FindResource call on the same
    /// hModule.
    /// </summary>
    [DllImport("kernel32.dll",
      SetLastError=true, CharSet = CharSet.Ansi, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int
      LoadResource(
      [HINST] int hModule,
      [HRSRC] int hResInfo);

    /// <summary>
    /// Turns the LoadResource handle into a pointer to the resource bytes, whose length comes from
    /// SizeofResource. There is no matching unlock call to make.
    /// </summary>
    [DllImport("kernel32.dll",
      SetLastError=true, CharSet = CharSet.Ansi, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern IntPtr
      LockResource(
      int hResData);
    
    /// <summary>
    /// Computes nNumber times nNumerator divided by nDenominator through a 64-bit intermediate,
    /// rounded to the nearest integer. For example, MulDiv(10, 96, 72) gives 960 / 72 = 13.33, so
    /// 13. It returns -1 when the result overflows an int or the denominator is zero.
    /// </summary>
    [DllImport("kernel32.dll",
      SetLastError=true, CharSet = CharSet.Ansi, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int
      MulDiv(
      int nNumber,
      int nNumerator,
      int nDenominator);

    /// <summary>
    /// Opens an existing named mutex and returns 0 if none by that name exists, unlike CreateMutex
    /// which would create it.
    /// </summary>
    [DllImport("kernel32.dll",
      SetLastError=true, CharSet = CharSet.Auto, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int
      OpenMutex(
      uint dwDesiredAccess,
      LongBool bInheritHandle,
      string lpName);

    /// <summary>
    /// Only the owning thread can release. A thread that acquired the mutex several times must
    /// release it as many times.
    /// </summary>
    [DllImport("kernel32.dll",
      SetLastError=true, CharSet = CharSet.Ansi, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern LongBool
      ReleaseMutex(
      int hMutex);
    
    /// <summary>
    /// Puts an event into the nonsignaled state. This is needed for manual-reset events created by
    /// CreateEvent.
    /// </summary>
    [DllImport("kernel32.dll",
      SetLastError=true, CharSet = CharSet.Ansi, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern LongBool
      ResetEvent(
      int hEvent);

    /// <summary>
    /// Returns the previous error mode, so callers can save it and restore it after the protected
    /// section.
    /// </summary>
    [DllImport("kernel32.dll",
      SetLastError=true, CharSet = CharSet.Ansi, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern uint
      SetErrorMode(
      uint uMode);

    /// <summary>
    /// Signals an event, waking waiters according to its reset mode.
    /// </summary>
    [DllImport("kernel32.dll",
      SetLastError=true, CharSet = CharSet.Ansi, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern LongBool
      SetEvent(
      int hEvent);
    
    /// <summary>
    /// Returns the resource size in bytes, or 0 on failure. Use it to bound reads through the
    /// LockResource pointer.
    /// </summary>
    [DllImport("kernel32.dll",
      SetLastError=true, CharSet = CharSet.Ansi, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern uint
      SizeofResource(
      [HINST] int hModule,
      [HRSRC] int hResInfo);

    /// <summary>
    /// Returns true and takes ownership if the section is free or already owned by this thread.
    /// Otherwise it returns false at once without blocking, and only a true result must be paired
    /// with LeaveCriticalSection.
    /// </summary>
    [DllImport("kernel32.dll",
      SetLastError=true, CharSet = CharSet.Ansi, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern LongBool
      TryEnterCriticalSection(
      ref _RTL_CRITICAL_SECTION lpCriticalSection);

    /// <summary>
    /// nCount is how many leading handles of lpHandles are waited on, at most MAXIMUM_WAIT_OBJECTS.
    /// The result is WAIT_OBJECT_0 plus the index of the signaled handle, or a timeout, abandoned
    /// or io-completion code.
    /// </summary>
    [DllImport("kernel32.dll",
      SetLastError=true, CharSet = CharSet.Ansi, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern uint
      WaitForMultipleObjectsEx(
      uint nCount,
      [In] int[] lpHandles,
      LongBool bWaitAll,
      uint dwMilliseconds,
      LongBool bAlertable);

    /// <summary>
    /// Waits on one handle for dwMilliseconds, where INFINITE blocks with no limit. The result
    /// tells a signaled handle from a timeout or an abandoned mutex.
    /// </summary>
    [DllImport("kernel32.dll",
      SetLastError=true, CharSet = CharSet.Ansi, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern uint
      WaitForSingleObject(
      int hHandle,
      uint dwMilliseconds);

    /// <summary>
    /// Writes or replaces one key in a section, creating the file or section if needed.
    /// </summary>
    [DllImport("kernel32.dll",
      SetLastError=true, CharSet = CharSet.Auto, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern LongBool
      WritePrivateProfileString(
      string lpAppName,
      string lpKeyName,
      string lpString,
      string lpFileName);

    /// <summary>
    /// With lpString as IntPtr.Zero this deletes the key instead of writing it.
    /// </summary>
    [DllImport("kernel32.dll",
      SetLastError=true, CharSet = CharSet.Auto, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern LongBool
      WritePrivateProfileString(
      string lpAppName,
      string lpKeyName,
      IntPtr lpString,
      string lpFileName);

    /// <summary>
    /// With lpKeyName as IntPtr.Zero this deletes the whole section named by lpAppName.
    /// </summary>
    [DllImport("kernel32.dll",
      SetLastError=true, CharSet = CharSet.Auto, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern LongBool
      WritePrivateProfileString(
      string lpAppName,
      IntPtr lpKeyName,
      IntPtr lpString,
      string lpFileName);

    /// <summary>
    /// With every string pointer as IntPtr.Zero the call flushes the cached contents of lpFileName
    /// to disk.
    /// </summary>
    [DllImport("kernel32.dll",
      SetLastError=true, CharSet = CharSet.Auto, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern LongBool
      WritePrivateProfileString(
      IntPtr lpAppName,
      IntPtr lpKeyName,
      IntPtr lpString,
      string lpFileName);

    #endregion kernel32

    #region mpr
    /// <summary>
    /// Returns a Win32 error code directly. If lpBuffer is too small, the result is ERROR_MORE_DATA
    /// and lpBufferSize receives the bytes needed, so the usual pattern is to call, allocate that
    /// many bytes, then call again.
    /// </summary>
    [DllImport("mpr.dll",
      SetLastError=true, CharSet = CharSet.Auto, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern uint
      WNetGetUniversalName(
      string lpLocalPath,
      uint dwInfoLevel,
      IntPtr lpBuffer,
      ref uint lpBufferSize);

    #endregion mpr

    #region version
    /// <summary>
    /// Second step of reading version data. dwLen is the size from GetFileVersionInfoSize, and
    /// lpData must be at least that many bytes.
    /// </summary>
    [DllImport("version.dll",
      SetLastError=true, CharSet = CharSet.Auto, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern LongBool
      GetFileVersionInfo(
      string lptstrFilename,
      uint dwHandle,
      uint dwLen,
      [Out] byte[] lpData);

    /// <summary>
    /// First step of reading version data. Returns the byte size to allocate, with 0 meaning the
    /// file has no version resource.
    /// </summary>
    [DllImport("version.dll",
      SetLastError=true, CharSet = CharSet.Auto, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern uint
      GetFileVersionInfoSize(
      string lptstrFilename,
      out uint lpdwHandle);
    
    /// <summary>
    /// Third step, run on the block filled by GetFileVersionInfo. lpSubBlock is a query path into
    /// that block, and lplpBuffer receives a pointer to the matched data with puLen giving its
    /// length.
    /// </summary>
    [DllImport("version.dll",
      SetLastError=true, CharSet = CharSet.Auto, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern LongBool
      VerQueryValue(
      [In] byte[] pBlock,
      string lpSubBlock,
      out IntPtr lplpBuffer,
      out uint puLen);

    #endregion version

    #region gdi32
    /// <summary>
    /// Draws an elliptical arc inside the bounding box, running counterclockwise by default from
    /// the radial through the start point to the radial through the end point.
    /// </summary>
    [DllImport("gdi32.dll",
      SetLastError=true, CharSet = CharSet.Ansi, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern LongBool
      Arc(
      [HDC] uint hDC,
      int left,
      int top,
      int right,
      int bottom,
      int startX,
      int startY,
      int endX,
      int endY);

    /// <summary>
    /// Copies a Width by Height block from SrcDC to DestDC, combining source and destination pixels
    /// according to the raster operation code Rop.
    /// </summary>
    [DllImport("gdi32.dll",
      SetLastError=true, CharSet = CharSet.Ansi, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern LongBool
      BitBlt(
      [HDC] uint DestDC,
      int X,
      int Y,
      int Width,
      int Height,
      [HDC] uint SrcDC,
      int XSrc,
      int YSrc,
      uint Rop);

    /// <summary>
    /// Draws a chord: the arc of the bounding ellipse cut by the line from the third to the fourth
    /// point, outlined with the current pen and filled with the current brush.
    /// </summary>
    [DllImport("gdi32.dll",
      SetLastError=true, CharSet = CharSet.Ansi, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern LongBool
      Chord(
      [HDC] uint DC,
      int X1,
      int Y1,
      int X2,
      int Y2,
      int X3,
      int Y3,
      int X4,
      int Y4);

    /// <summary>
    /// Ends recording on a metafile DC from CreateEnhMetaFile and returns the metafile handle. The
    /// DC is no longer usable afterwards.
    /// </summary>
    [DllImport("gdi32.dll",
      SetLastError=true, CharSet = CharSet.Ansi, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [return: HENHMETAFILE]
    internal static extern uint
      CloseEnhMetaFile(
      [HDC] uint DC);

    /// <summary>
    /// Copies a metafile. With p2 as IntPtr.Zero the copy lives in memory, and the returned handle
    /// needs its own DeleteEnhMetaFile.
    /// </summary>
    [DllImport("gdi32.dll",
      SetLastError=true, CharSet = CharSet.Auto, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [return: HENHMETAFILE]
    internal static extern uint
      CopyEnhMetaFile(
      [HENHMETAFILE] uint Handle,
      IntPtr p2);

    /// <summary>
    /// Creates a device-dependent bitmap. Bits may be IntPtr.Zero to leave the pixels
    /// uninitialised, and the result is released with DeleteObject.
    /// </summary>
    [DllImport("gdi32.dll",
      SetLastError=true, CharSet = CharSet.Ansi, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [return: HBITMAP]
    internal static extern uint
      CreateBitmap(
      int Width,
      int Height,
      int Planes,
      int BitCount,
      IntPtr Bits);

    /// <summary>
    /// Creates a brush from a LOGBRUSH description, returning 0 on failure. The brush must be
    /// deleted once it is no longer selected into any DC.
    /// </summary>
    [DllImport("gdi32.dll",
      SetLastError=true, CharSet = CharSet.Ansi, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [return: HBRUSH]
    internal static extern uint
      CreateBrushIndirect(
      [In] ref tagLOGBRUSH p1);

    /// <summary>
    /// Creates a bitmap whose format matches DC. Use the window's DC and not a fresh memory DC,
    /// whose default bitmap is monochrome.
    /// </summary>
    [DllImport("gdi32.dll",
      SetLastError=true, CharSet = CharSet.Ansi, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [return: HBITMAP]
    internal static extern uint
      CreateCompatibleBitmap(
      [HDC] uint DC,
      int Width,
      int Height);

    /// <summary>
    /// Creates a memory DC like DC. The usual order is select a bitmap with SelectObject, draw,
    /// select the old bitmap back, then DeleteDC.
    /// </summary>
    [DllImport("gdi32.dll",
      SetLastError=true, CharSet = CharSet.Ansi, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [return: HDC]
    internal static extern uint
      CreateCompatibleDC(
      [HDC] uint DC);

    /// <summary>
    /// Creates a DIB section, and p4 receives a pointer to its pixel memory. The bitmap is freed
    /// with DeleteObject, which also invalidates that pointer.
    /// </summary>
    [DllImport("gdi32.dll",
      SetLastError=true, CharSet = CharSet.Ansi, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [return: HBITMAP]
    internal static extern uint
      CreateDIBSection(
      [HDC] uint DC,
      [In] ref tagBITMAPINFO p2,
      uint p3,
      out IntPtr p4,
      int p5,
      uint p6);

    /// <summary>
    /// Starts recording into a metafile DC. With FileName as IntPtr.Zero the metafile is kept in
    /// memory. Rect gives the picture frame, and Desc is passed as a StringBuilder so it can hold
    /// the embedded nulls the description format uses.
    /// </summary>
    [DllImport("gdi32.dll",
      SetLastError=true, CharSet = CharSet.Auto, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [return: HDC]
    internal static extern uint
      CreateEnhMetaFile(
      [HDC] uint DC,
      IntPtr FileName,
      [In] ref TRect Rect,
      StringBuilder Desc);
      
    /// <summary>
    /// Creates a font from a LOGFONT. It returns 0 on failure and is released with DeleteObject
    /// after it is deselected.
    /// </summary>
    [DllImport("gdi32.dll",
      SetLastError=true, CharSet = CharSet.Auto, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [return: HFONT]
    internal static extern uint
      CreateFontIndirect(
      [In] ref tagLOGFONT p1);

    /// <summary>
    /// Creates a halftone palette for DC, which is used with halftone stretch mode.
    /// </summary>
    [DllImport("gdi32.dll",
      SetLastError=true, CharSet = CharSet.Ansi, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [return: HPALETTE]
    internal static extern uint
      CreateHalftonePalette(
      [HDC] uint DC);

    /// <summary>
    /// Builds a logical palette from the TMaxLogPalette structure. The structure's entry count
    /// decides how many of its entries are used.
    /// </summary>
    [DllImport("gdi32.dll",
      SetLastError=true, CharSet = CharSet.Ansi, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [return: HPALETTE]
    internal static extern uint
      CreatePalette(
      [In] ref TMaxLogPalette LogPalette);

    /// <summary>
    /// Creates a pen from a LOGPEN description, and it follows the same delete rules as other GDI
    /// objects.
    /// </summary>
    [DllImport("gdi32.dll",
      SetLastError=true, CharSet = CharSet.Ansi, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [return: HPEN]
    internal static extern uint
      CreatePenIndirect(
      [In] ref tagLOGPEN LogPen);

    /// <summary>
    /// Deletes a DC made by CreateCompatibleDC or CreateDC. A DC from GetDC must go back through
    /// ReleaseDC instead.
    /// </summary>
    [DllImport("gdi32.dll",
      SetLastError=true, CharSet = CharSet.Ansi, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern LongBool
      DeleteDC(
      [HDC] uint DC);

    /// <summary>
    /// Frees a metafile handle from CloseEnhMetaFile, CopyEnhMetaFile or the SetEnhMetaFileBits and
    /// SetWinMetaFileBits calls.
    /// </summary>
    [DllImport("gdi32.dll",
      SetLastError=true, CharSet = CharSet.Ansi, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern LongBool
      DeleteEnhMetaFile(
      [HENHMETAFILE] uint Handle);

    /// <summary>
    /// Deletes a pen, brush, font, bitmap, region or palette. It fails for an object still selected
    /// into a DC, so restore the previous object with SelectObject first.
    /// </summary>
    [DllImport("gdi32.dll",
      SetLastError=true, CharSet = CharSet.Ansi, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern LongBool
      DeleteObject(
      [HGDIOBJ] uint p1);

    /// <summary>
    /// Draws an ellipse inside the bounding rectangle, outlined with the current pen and filled
    /// with the current brush.
    /// </summary>
    [DllImport("gdi32.dll",
      SetLastError=true, CharSet = CharSet.Ansi, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern LongBool
      Ellipse(
      [HDC] uint DC,
      int X1,
      int Y1,
      int X2,
      int Y2);

    /// <summary>
    /// Flood-fills from (X, Y) with the current brush. FillType decides whether Color is the border
    /// that stops the fill or the surface colour to replace.
    /// </summary>
    [DllImport("gdi32.dll",
      SetLastError=true, CharSet = CharSet.Ansi, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern LongBool
      ExtFloodFill(
      [HDC] uint DC,
      int X,
      int Y,
      uint Color,
      uint FillType);

    /// <summary>
    /// Draws Count characters of Str at (X, Y), optionally clipped or filled to Rect depending on
    /// Options. Dx may be null. If given, it holds one advance width per character.
    /// </summary>
    [DllImport("gdi32.dll",
      SetLastError=true, CharSet = CharSet.Auto, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern LongBool
      ExtTextOut(
      [HDC] uint DC,
      int X,
      int Y,
      int Options,
      [In] ref TRect Rect,
      [In] string Str,
      int Count,
      [In] int[] Dx);

    /// <summary>
    /// Same as above with Rect as an IntPtr, so IntPtr.Zero can be passed when Options uses no
    /// rectangle.
    /// </summary>
    [DllImport("gdi32.dll",
      SetLastError=true, CharSet = CharSet.Auto, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern LongBool
      ExtTextOut(
      [HDC] uint DC,
      int X,
      int Y,
      int Options,
      IntPtr Rect,
      [In] string Str,
      int Count,
      [In] int[] Dx);

    /// <summary>
    /// Forces the calling thread's batched GDI calls to run now, for example before reading DIB
    /// section memory directly.
    /// </summary>
    [DllImport("gdi32.dll",
      SetLastError=true, CharSet = CharSet.Ansi, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern LongBool
      GdiFlush();

    /// <summary>
    /// Reads the DC's brush origin, the point used to align pattern brushes.
    /// </summary>
    [DllImport("gdi32.dll",
      SetLastError=true, CharSet = CharSet.Ansi, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern LongBool
      GetBrushOrgEx(
      [HDC] uint DC,
      out TPoint lppt);

    /// <summary>
    /// Fills Rect with the tightest bounding rectangle of the visible area. The result is a
    /// region-type code such as NULLREGION or SIMPLEREGION, or an error value.
    /// </summary>
    [DllImport("gdi32.dll",
      SetLastError=true, CharSet = CharSet.Ansi, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int
      GetClipBox(
      [HDC] uint DC,
      out TRect Rect);

    /// <summary>
    /// Reads the current position set by MoveToEx and advanced by LineTo or PolyBezierTo.
    /// </summary>
    [DllImport("gdi32.dll",
      SetLastError=true, CharSet = CharSet.Ansi, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern LongBool
      GetCurrentPositionEx(
      [HDC] uint DC,
      out TPoint Point);

    /// <summary>
    /// Reads p3 colour-table entries starting at index p2 from the DIB section selected into DC.
    /// Each uint holds one RGBQUAD, and the return is the number of entries read.
    /// </summary>
    [DllImport("gdi32.dll",
      SetLastError=true, CharSet = CharSet.Ansi, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern uint
      GetDIBColorTable(
      [HDC] uint DC,
      uint p2,
      uint p3,
      [Out] params uint[] RGBQuadStructs);

    /// <summary>
    /// Reads scan lines of Bitmap into Bits in the format described by BitInfo, which is an IntPtr
    /// here. Bitmap must not be selected into a DC during the call.
    /// </summary>
    [DllImport("gdi32.dll",
      SetLastError=true, CharSet = CharSet.Ansi, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int
      GetDIBits(
      [HDC] uint DC,
      [HBITMAP] uint Bitmap,
      uint StartScan,
      uint NumScans,
      [Out] byte[] Bits,
      IntPtr BitInfo,
      uint Usage);

    /// <summary>
    /// Same call with BITMAPINFO passed by reference. With Bits as IntPtr.Zero it fills in the
    /// header fields without copying pixels, which is the usual way to learn the buffer size first.
    /// </summary>
    [DllImport("gdi32.dll",
      SetLastError=true, CharSet = CharSet.Ansi, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int
      GetDIBits(
      [HDC] uint DC,
      [HBITMAP] uint Bitmap,
      uint StartScan,
      uint NumScans,
      IntPtr Bits,
      ref tagBITMAPINFO BitInfo,
      uint Usage);

    /// <summary>
    /// Returns one device capability selected by Index, such as pixels per inch or colour depth.
    /// </summary>
    [DllImport("gdi32.dll",
      SetLastError=true, CharSet = CharSet.Ansi, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int
      GetDeviceCaps(
      [HDC] uint DC,
      int Index);

    /// <summary>
    /// Copies the raw metafile bytes into p3. Size must not exceed the array length, and the return
    /// is the byte count.
    /// </summary>
    [DllImport("gdi32.dll",
      SetLastError=true, CharSet = CharSet.Ansi, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern uint
      GetEnhMetaFileBits(
      [HENHMETAFILE] uint Handle,
      uint Size,
      [Out] params byte[] p3);

    /// <summary>
    /// IntPtr form. Passing IntPtr.Zero returns the byte size without copying, ahead of the
    /// byte-array overload.
    /// </summary>
    [DllImport("gdi32.dll",
      SetLastError=true, CharSet = CharSet.Ansi, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern uint
      GetEnhMetaFileBits(
      [HENHMETAFILE] uint Handle,
      uint Size,
      IntPtr p3);

    /// <summary>
    /// Copies the metafile description into a raw byte buffer. Size counts characters, not bytes.
    /// </summary>
    [DllImport("gdi32.dll",
      SetLastError=true, CharSet = CharSet.Auto, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern uint
      GetEnhMetaFileDescription(
      [HENHMETAFILE] uint Handle,
      uint Size,
      [Out] byte[] p3);

    /// <summary>
    /// StringBuilder form of the description read. Size counts characters here too.
    /// </summary>
    [DllImport("gdi32.dll",
      SetLastError=true, CharSet = CharSet.Auto, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern uint
      GetEnhMetaFileDescription(
      [HENHMETAFILE] uint Handle,
      uint Size,
      StringBuilder p3);

    /// <summary>
    /// Fills the metafile header, and Size must be the marshaled size of tagENHMETAHEADER.
    /// </summary>
    [DllImport("gdi32.dll",
      SetLastError=true, CharSet = CharSet.Ansi, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern uint
      GetEnhMetaFileHeader(
      [HENHMETAFILE] uint Handle,
      uint Size,
      out tagENHMETAHEADER p3);

    /// <summary>
    /// Reads up to Size palette entries of the metafile into p3, one uint per entry.
    /// </summary>
    [DllImport("gdi32.dll",
      SetLastError=true, CharSet = CharSet.Ansi, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern uint
      GetEnhMetaFilePaletteEntries(
      [HENHMETAFILE] uint Handle,
      uint Size,
      [Out] params uint[] p3);

    /// <summary>
    /// IntPtr form. With IntPtr.Zero it returns the number of palette entries, which is 0 when the
    /// metafile has no palette.
    /// </summary>
    [DllImport("gdi32.dll",
      SetLastError=true, CharSet = CharSet.Ansi, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern uint
      GetEnhMetaFilePaletteEntries(
      [HENHMETAFILE] uint Handle,
      uint Size,
      IntPtr p3);

    /// <summary>
    /// Reads the LOGFONT of a font handle. cbBuffer must equal the marshaled structure size, and
    /// the return is the byte count written.
    /// </summary>
    [DllImport("gdi32.dll",
      SetLastError=true, CharSet = CharSet.Auto, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int
      GetObject(
      [HGDIOBJ] uint Handle,
      int cbBuffer,
      out tagLOGFONT lpvObject);

    /// <summary>
    /// Reads the DIBSECTION description of a DIB section bitmap, including its pixel pointer. For
    /// an ordinary bitmap the call returns less than the full structure size.
    /// </summary>
    [DllImport("gdi32.dll",
      SetLastError=true, CharSet = CharSet.Auto, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int
      GetObject(
      [HGDIOBJ] uint Handle,
      int cbBuffer,
      out tagDIBSECTION lpvObject);

    /// <summary>
    /// Reads only four bytes of the object, so cbBuffer must not exceed 4.
    /// </summary>
    [DllImport("gdi32.dll",
      SetLastError=true, CharSet = CharSet.Auto, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int
      GetObject(
      [HGDIOBJ] uint Handle,
      int cbBuffer,
      out int lpvObject);

    /// <summary>
    /// Reads the LOGPEN of a pen handle, with cbBuffer equal to the marshaled size.
    /// </summary>
    [DllImport("gdi32.dll",
      SetLastError=true, CharSet = CharSet.Auto, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int
      GetObject(
      [HGDIOBJ] uint Handle,
      int cbBuffer,
      out tagLOGPEN lpvObject);

    /// <summary>
    /// Reads the LOGBRUSH of a brush handle, with cbBuffer equal to the marshaled size.
    /// </summary>
    [DllImport("gdi32.dll",
      SetLastError=true, CharSet = CharSet.Auto, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int
      GetObject(
      [HGDIOBJ] uint Handle,
      int cbBuffer,
      out tagLOGBRUSH lpvObject);

    /// <summary>
    /// Copies NumEntries palette entries from StartIndex into the array, one uint per entry, and
    /// returns how many were copied.
    /// </summary>
    [DllImport("gdi32.dll",
      SetLastError=true, CharSet = CharSet.Ansi, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern uint
      GetPaletteEntries(
      [HPALETTE] uint Palette,
      uint StartIndex,
      uint NumEntries,
      [Out] params uint[] PaletteEntries);

    /// <summary>
    /// Returns the pixel colour at (X, Y) in the same layout PackRgb builds. It returns CLR_INVALID
    /// when the point lies outside the clipping region.
    /// </summary>
    [DllImport("gdi32.dll",
      SetLastError=true, CharSet = CharSet.Ansi, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern uint
      GetPixel(
      [HDC] uint DC,
      int X,
      int Y);

    /// <summary>
    /// Returns a predefined pen, brush, font or palette. Stock objects are shared and need no
    /// DeleteObject.
    /// </summary>
    [DllImport("gdi32.dll",
      SetLastError=true, CharSet = CharSet.Ansi, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [return: HGDIOBJ]
    internal static extern uint
      GetStockObject(
      int Index);

    /// <summary>
    /// Reads entries of the system palette. This is only meaningful on palette-based display modes.
    /// </summary>
    [DllImport("gdi32.dll",
      SetLastError=true, CharSet = CharSet.Ansi, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern uint
      GetSystemPaletteEntries(
      [HDC] uint DC,
      uint StartIndex,
      uint NumEntries,
      [Out] params uint[] PaletteEntries);

    /// <summary>
    /// Measures the first Count characters of Str in the DC's selected font and writes width and
    /// height in logical units to Size.
    /// </summary>
    [DllImport("gdi32.dll",
      SetLastError=true, CharSet = CharSet.Auto, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern LongBool
      GetTextExtentPoint32(
      [HDC] uint DC,
      [In] string Str,
      int Count,
      out TSize Size);

    /// <summary>
    /// Fills TM with the metrics of the font selected into DC, so select the font first.
    /// </summary>
    [DllImport("gdi32.dll",
      SetLastError=true, CharSet = CharSet.Auto, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern LongBool
      GetTextMetrics(
      [HDC] uint DC,
      out tagTEXTMETRIC TM);

    /// <summary>
    /// Converts an enhanced metafile into old-format bytes using mapping mode p4 and reference DC
    /// p5. Size must not exceed the array length.
    /// </summary>
    [DllImport("gdi32.dll",
      SetLastError=true, CharSet = CharSet.Ansi, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern uint
      GetWinMetaFileBits(
      [HENHMETAFILE] uint Handle,
      uint Size,
      [Out] byte[] p3,
      int p4,
      [HDC] uint p5);

    /// <summary>
    /// IntPtr form. With IntPtr.Zero it returns the byte size needed before the byte-array call.
    /// </summary>
    [DllImport("gdi32.dll",
      SetLastError=true, CharSet = CharSet.Ansi, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern uint
      GetWinMetaFileBits(
      [HENHMETAFILE] uint Handle,
      uint Size,
      IntPtr p3,
      int p4,
      [HDC] uint p5);

    /// <summary>
    /// Reads the window origin of the DC's mapping.
    /// </summary>
    [DllImport("gdi32.dll",
      SetLastError=true, CharSet = CharSet.Ansi, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern LongBool
      GetWindowOrgEx(
      [HDC] uint DC,
      out TPoint Point);

    /// <summary>
    /// Draws from the current position to (X, Y) with the current pen, excluding the end pixel, and
    /// then makes (X, Y) the current position.
    /// </summary>
    [DllImport("gdi32.dll",
      SetLastError=true, CharSet = CharSet.Ansi, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern LongBool
      LineTo(
      [HDC] uint DC,
      int X,
      int Y);

    /// <summary>
    /// Like BitBlt but uses the monochrome Mask bitmap to pick between foreground and background
    /// raster operations packed into Rop, pixel by pixel.
    /// </summary>
    [DllImport("gdi32.dll",
      SetLastError=true, CharSet = CharSet.Ansi, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern LongBool
      MaskBlt(
      [HDC] uint DestDC,
      int XDest,
      int YDest,
      int Width,
      int Height,
      [HDC] uint SrcDC,
      int XScr,
      int YScr,
      [HBITMAP] uint Mask,
      int xMask,
      int yMask,
      uint Rop);

    /// <summary>
    /// Sets the current position without drawing. lpPoint is an IntPtr so IntPtr.Zero skips reading
    /// the old position.
    /// </summary>
    [DllImport("gdi32.dll",
      SetLastError=true, CharSet = CharSet.Ansi, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern LongBool
      MoveToEx(
      [HDC] uint DC,
      int X,
      int Y,
      IntPtr lpPoint);

    /// <summary>
    /// Paints a rectangle using only the current brush and the destination, so Rop must not involve
    /// a source.
    /// </summary>
    [DllImport("gdi32.dll",
      SetLastError=true, CharSet = CharSet.Ansi, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern LongBool
      PatBlt(
      [HDC] uint DC,
      int X,
      int Y,
      int Width,
      int Height,
      uint Rop);

    /// <summary>
    /// Draws a pie wedge bounded by the ellipse in the first rectangle and the radials through the
    /// third and fourth points.
    /// </summary>
    [DllImport("gdi32.dll",
      SetLastError=true, CharSet = CharSet.Ansi, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern LongBool
      Pie(
      [HDC] uint DC,
      int X1,
      int Y1,
      int X2,
      int Y2,
      int X3,
      int Y3,
      int X4,
      int Y4);

    [DllImport("gdi32.dll",
      SetLastError=true, CharSet = CharSet.Ansi, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern LongBool
      PlayEnhMetaFile(
      [HDC] uint DC,
      [HENHMETAFILE] uint p2,
      [In] ref TRect p3);

    /// <summary>
    /// Count must be 3n + 1. For example, 4 points draw one curve and 7 points draw two, each curve
    /// sharing its end point with the next.
    /// </summary>
    [DllImport("gdi32.dll",
      SetLastError=true, CharSet = CharSet.Ansi, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern LongBool
      PolyBezier(
      [HDC] uint DC,
      [In] TPoint[] Points,
      uint Count);

    /// <summary>
    /// Starts at the current position, so Count is 3n. It moves the current position to the last
    /// point.
    /// </summary>
    [DllImport("gdi32.dll",
      SetLastError=true, CharSet = CharSet.Ansi, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern LongBool
      PolyBezierTo(
      [HDC] uint DC,
      [In] TPoint[] Points,
      uint Count);

    /// <summary>
    /// Draws a closed polygon through the first Count points, joining the last point back to the
    /// first and filling with the current brush.
    /// </summary>
    [DllImport("gdi32.dll",
      SetLastError=true, CharSet = CharSet.Ansi, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern LongBool
      Polygon(
      [HDC] uint DC,
      [In] TPoint[] Points,
      int Count);

    /// <summary>
    /// Draws connected segments through the first Count points, without closing the figure. Unlike
    /// LineTo, it neither uses nor updates the current position.
    /// </summary>
    [DllImport("gdi32.dll",
      SetLastError=true, CharSet = CharSet.Ansi, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern LongBool
      Polyline(
      [HDC] uint DC,
      [In] TPoint[] Points,
      int Count);

    /// <summary>
    /// Maps the palette selected into DC onto the system palette, and returns how many entries
    /// changed.
    /// </summary>
    [DllImport("gdi32.dll",
      SetLastError=true, CharSet = CharSet.Ansi, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern uint
      RealizePalette(
      [HDC] uint DC);

    /// <summary>
    /// The right and bottom edges are excluded. For example, (0, 0, 10, 5) covers pixels 0 to 9
    /// across and 0 to 4 down.
    /// </summary>
    [DllImport("gdi32.dll",
      SetLastError=true, CharSet = CharSet.Ansi, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern LongBool
      Rectangle(
      [HDC] uint DC,
      int X1,
      int Y1,
      int X2,
      int Y2);

    /// <summary>
    /// X3 and Y3 are the width and height of the ellipse used to round each corner.
    /// </summary>
    [DllImport("gdi32.dll",
      SetLastError=true, CharSet = CharSet.Ansi, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern LongBool
      RoundRect(
      [HDC] uint DC,
      int X1,
      int Y1,
      int X2,
      int Y2,
      int X3,
      int Y3);

    /// <summary>
    /// Returns the object previously selected for that type. The caller should keep it and select
    /// it back before deleting the new object or the DC.
    /// </summary>
    [DllImport("gdi32.dll",
      SetLastError=true, CharSet = CharSet.Ansi, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [return: HGDIOBJ]
    internal static extern uint
      SelectObject(
      [HDC] uint DC,
      [HGDIOBJ] uint p2);

    /// <summary>
    /// Palettes are selected here rather than through SelectObject. ForceBackground true keeps the
    /// palette from taking over foreground colours, and the old palette is returned for restoring.
    /// </summary>
    [DllImport("gdi32.dll",
      SetLastError=true, CharSet = CharSet.Ansi, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [return: HPALETTE]
    internal static extern uint
      SelectPalette(
      [HDC] uint DC,
      [HPALETTE] uint Palette,
      LongBool ForceBackground);

    /// <summary>
    /// Sets the background colour used for opaque text, hatched brushes and styled pens, and
    /// returns the previous colour.
    /// </summary>
    [DllImport("gdi32.dll",
      SetLastError=true, CharSet = CharSet.Ansi, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern uint
      SetBkColor(
      [HDC] uint DC,
      uint Color);

    /// <summary>
    /// Selects OPAQUE or TRANSPARENT background filling and returns the previous mode.
    /// </summary>
    [DllImport("gdi32.dll",
      SetLastError=true, CharSet = CharSet.Ansi, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int
      SetBkMode(
      [HDC] uint DC,
      int BkMode);

    /// <summary>
    /// Moves the brush origin and writes the previous origin to PrevPt. Call UnrealizeObject on the
    /// brush first where the selected brush requires it.
    /// </summary>
    [DllImport("gdi32.dll",
      SetLastError=true, CharSet = CharSet.Ansi, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern LongBool
      SetBrushOrgEx(
      [HDC] uint DC,
      int X,
      int Y,
      out TPoint PrevPt);

    /// <summary>
    /// Writes p3 colour-table entries starting at index p2 into the DIB section selected into DC,
    /// one RGBQUAD per uint.
    /// </summary>
    [DllImport("gdi32.dll",
      SetLastError=true, CharSet = CharSet.Ansi, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern uint
      SetDIBColorTable(
      [HDC] uint DC,
      uint p2,
      uint p3,
      [In] params uint[] RGBQuadStructs);

    /// <summary>
    /// Builds an in-memory metafile from p1 bytes of p2. The handle must be freed with
    /// DeleteEnhMetaFile.
    /// </summary>
    [DllImport("gdi32.dll",
      SetLastError=true, CharSet = CharSet.Ansi, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [return: HENHMETAFILE]
    internal static extern uint
      SetEnhMetaFileBits(
      uint p1,
      [In] byte[] p2);

    /// <summary>
    /// Sets one pixel and returns the colour actually used, which may be the closest match the
    /// device supports.
    /// </summary>
    [DllImport("gdi32.dll",
      SetLastError=true, CharSet = CharSet.Ansi, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern uint
      SetPixel(
      [HDC] uint DC,
      int X,
      int Y,
      uint Color);

    /// <summary>
    /// Sets the mix mode for pens and fills and returns the previous mode.
    /// </summary>
    [DllImport("gdi32.dll",
      SetLastError=true, CharSet = CharSet.Ansi, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int
      SetROP2(
      [HDC] uint DC,
      int p2);

    /// <summary>
    /// Sets how StretchBlt removes or blends pixels when shrinking, and returns the previous mode.
    /// </summary>
    [DllImport("gdi32.dll",
      SetLastError=true, CharSet = CharSet.Ansi, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int
      SetStretchBltMode(
      [HDC] uint DC,
      int StretchMode);

    /// <summary>
    /// Sets the text foreground colour and returns the previous one.
    /// </summary>
    [DllImport("gdi32.dll",
      SetLastError=true, CharSet = CharSet.Ansi, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern uint
      SetTextColor(
      [HDC] uint DC,
      uint Color);

    /// <summary>
    /// Converts p1 old-format bytes to an enhanced metafile, with p4 giving size and mapping mode
    /// and p3 as an optional reference DC.
    /// </summary>
    [DllImport("gdi32.dll",
      SetLastError=true, CharSet = CharSet.Ansi, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [return: HENHMETAFILE]
    internal static extern uint
      SetWinMetaFileBits(
      uint p1,
      [In] byte[] p2,
      [HDC] uint p3,
      [In] ref tagMETAFILEPICT p4);

    /// <summary>
    /// Like BitBlt but scales the SrcWidth by SrcHeight source to Width by Height, using the DC's
    /// stretch mode. Negative sizes mirror the image.
    /// </summary>
    [DllImport("gdi32.dll",
      SetLastError=true, CharSet = CharSet.Ansi, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern LongBool
      StretchBlt(
      [HDC] uint DestDC,
      int X,
      int Y,
      int Width,
      int Height,
      [HDC] uint SrcDC,
      int XSrc,
      int YSrc,
      int SrcWidth,
      int SrcHeight,
      uint Rop);

    /// <summary>
    /// For a brush it makes the next selection honour a changed brush origin. For a palette it
    /// forces a full remap at the next RealizePalette.
    /// </summary>
    [DllImport("gdi32.dll",
      SetLastError=true, CharSet = CharSet.Ansi, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern LongBool
      UnrealizeObject(
      [HGDIOBJ] uint hGDIObj);

    #endregion gdi32

    #region user32
    /// <summary>
    /// Returns a pointer to the next ANSI character, stepping over both bytes of a double-byte
    /// character and never moving past the terminating null.
    /// </summary>
    [DllImport("user32.dll",
      SetLastError=true, CharSet = CharSet.Ansi, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern IntPtr
      CharNextA(
      IntPtr lpsz);

    /// <summary>
    /// Duplicates an icon. The copy is independent and needs its own destroy call.
    /// </summary>
    [DllImport("user32.dll",
      SetLastError=true, CharSet = CharSet.Ansi, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [return: HICON]
    internal static extern uint
      CopyIcon(
      [HICON] uint hIcon);

    /// <summary>
    /// Returns the new window handle, or 0 on failure. lpClassName must name a class registered
    /// with RegisterClass, or a system class.
    /// </summary>
    [DllImport("user32.dll",
      SetLastError=true, CharSet = CharSet.Auto, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [return: HWND]
    internal static extern uint
      CreateWindowEx(
      uint dwExStyle,
      string lpClassName,
      string lpWindowName,
      uint dwStyle,
      int X,
      int Y,
      int nWidth,
      int nHeight,
      [HWND] uint hWndParent,
      [HMENU] uint hMenu,
      [HINST] int hInstance,
      IntPtr lpParam);

    /// <summary>
    /// Default processing for any message a window procedure does not handle itself.
    /// </summary>
    [DllImport("user32.dll",
      SetLastError=true, CharSet = CharSet.Auto, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int
      DefWindowProc(
      [HWND] uint hWnd,
      uint Msg,
      int wParam,
      int lParam);
      
    /// <summary>
    /// Destroys the window and its children. It must be called from the thread that created the
    /// window.
    /// </summary>
    [DllImport("user32.dll",
      SetLastError=true, CharSet = CharSet.Ansi, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern LongBool
      DestroyWindow(
      [HWND] uint hWnd);

    /// <summary>
    /// Sends a message fetched by PeekMessage to its window procedure. Together with
    /// TranslateMessage it forms the dispatch step of a message loop.
    /// </summary>
    [DllImport("user32.dll",
      SetLastError=true, CharSet = CharSet.Auto, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int
      DispatchMessage(
      [In] ref tagMSG lpMsg);

    /// <summary>
    /// Draws 3D edges on qrc. With the adjust flag the rectangle is shrunk to the interior, which
    /// is why it is passed by ref.
    /// </summary>
    [DllImport("user32.dll",
      SetLastError=true, CharSet = CharSet.Ansi, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern LongBool
      DrawEdge(
      [HDC] uint hdc,
      ref TRect qrc,
      uint edge,
      uint grfFlags);

    /// <summary>
    /// Draws with XOR, so drawing the same rectangle a second time erases it.
    /// </summary>
    [DllImport("user32.dll",
      SetLastError=true, CharSet = CharSet.Ansi, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern LongBool
      DrawFocusRect(
      [HDC] uint hDC,
      [In] ref TRect lprc);

    /// <summary>
    /// Draws an icon scaled to cxWidth by cyWidth. A zero size uses the icon's own size, and
    /// hbrFlickerFreeDraw may be 0 to draw straight onto hdc.
    /// </summary>
    [DllImport("user32.dll",
      SetLastError=true, CharSet = CharSet.Ansi, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern LongBool
      DrawIconEx(
      [HDC] uint hdc,
      int xLeft,
      int yTop,
      [HICON] uint hIcon,
      int cxWidth,
      int cyWidth,
      uint istepIfAniCur,
      [HBRUSH] uint hbrFlickerFreeDraw,
      uint diFlags);

    /// <summary>
    /// cchText of -1 treats the string as null-terminated. With DT_CALCRECT nothing is drawn and p4
    /// is resized to fit the text, which is why it is a ref.
    /// </summary>
    [DllImport("user32.dll",
      SetLastError=true, CharSet = CharSet.Auto, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int
      DrawTextEx(
      [HDC] uint DC,
      [In] string lpchText,
      int cchText,
      ref TRect p4,
      uint dwDTFormat,
      IntPtr DTParams);

    /// <summary>
    /// StringBuilder form for format flags that let Windows rewrite the text, such as ellipsis
    /// insertion. The builder needs spare capacity for the added characters.
    /// </summary>
    [DllImport("user32.dll",
      SetLastError=true, CharSet = CharSet.Auto, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int
      DrawTextEx(
      [HDC] uint DC,
      [In, Out] StringBuilder lpchText,
      int cchText,
      ref TRect p4,
      uint dwDTFormat,
      [In] IntPtr DTParams);

    /// <summary>
    /// Fills the rectangle with hbr, excluding its right and bottom edges.
    /// </summary>
    [DllImport("user32.dll",
      SetLastError=true, CharSet = CharSet.Ansi, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int
      FillRect(
      [HDC] uint hDC,
      [In] ref TRect lprc,
      [HBRUSH] uint hbr);

    /// <summary>
    /// Searches the children of Parent after Child for class ClassName. WindowName is an IntPtr so
    /// IntPtr.Zero matches any title, and the result is 0 when nothing matches.
    /// </summary>
    [DllImport("user32.dll",
      SetLastError=true, CharSet = CharSet.Auto, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [return: HWND]
    internal static extern uint
      FindWindowEx(
      [HWND] uint Parent,
      [HWND] uint Child,
      string ClassName,
      IntPtr WindowName);

    /// <summary>
    /// Draws a one-unit border around the rectangle with hbr.
    /// </summary>
    [DllImport("user32.dll",
      SetLastError=true, CharSet = CharSet.Ansi, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int
      FrameRect(
      [HDC] uint hDC,
      [In] ref TRect lprc,
      [HBRUSH] uint hbr);

    /// <summary>
    /// Returns false when the class is not registered for hInstance. This is how a caller can avoid
    /// registering a class twice before RegisterClass.
    /// </summary>
    [DllImport("user32.dll",
      SetLastError=true, CharSet = CharSet.Auto, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern LongBool
      GetClassInfo(
      [HINST] int hInstance,
      string lpClassName,
      out TWndClassInfo lpWndClass);

    /// <summary>
    /// Returns a handle to clipboard data in the given format, or 0. The clipboard must already be
    /// open and it keeps ownership of the handle.
    /// </summary>
    [DllImport("user32.dll",
      SetLastError=true, CharSet = CharSet.Ansi, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int
      GetClipboardData(
      uint uFormat);

    /// <summary>
    /// Retrieves a DC for the window's client area, or the screen for 0. Every successful call must
    /// be paired with ReleaseDC on the same window.
    /// </summary>
    [DllImport("user32.dll",
      SetLastError=true, CharSet = CharSet.Ansi, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [return: HDC]
    internal static extern uint
      GetDC(
      [HWND] uint hWnd);

    /// <summary>
    /// Returns a system colour in the same layout PackRgb builds.
    /// </summary>
    [DllImport("user32.dll",
      SetLastError=true, CharSet = CharSet.Ansi, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern uint
      GetSysColor(
      int nIndex);

    /// <summary>
    /// Returns one system measurement or setting selected by nIndex.
    /// </summary>
    [DllImport("user32.dll",
      SetLastError=true, CharSet = CharSet.Ansi, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int
      GetSystemMetrics(
      int nIndex);

    /// <summary>
    /// Returns the id of the thread that created the window. lpdwProcessId is an IntPtr so
    /// IntPtr.Zero skips the process id.
    /// </summary>
    [DllImport("user32.dll",
      SetLastError=true, CharSet = CharSet.Ansi, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern uint
      GetWindowThreadProcessId(
      [HWND] uint hWnd,
      IntPtr lpdwProcessId);

    /// <summary>
    /// Checks a single character against the current language settings, which can differ from
    /// .NET's char tests.
    /// </summary>
    [DllImport("user32.dll",
      SetLastError=true, CharSet = CharSet.Auto, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern LongBool
      IsCharAlpha(
      char ch);

    /// <summary>
    /// Same language-dependent check including digits.
    /// </summary>
    [DllImport("user32.dll",
      SetLastError=true, CharSet = CharSet.Auto, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern LongBool
      IsCharAlphaNumeric(
      char ch);

    /// <summary>
    /// Returns true if the handle names an existing window at the moment of the call.
    /// </summary>
    [DllImport("user32.dll",
      SetLastError=true, CharSet = CharSet.Ansi, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern LongBool
      IsWindow(
      [HWND] uint hWnd);

    /// <summary>
    /// Loads an icon by name from a module. With hInstance 0 the name refers to a predefined system
    /// icon.
    /// </summary>
    [DllImport("user32.dll",
      SetLastError=true, CharSet = CharSet.Auto, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [return: HICON]
    internal static extern uint
      LoadIcon(
      [HINST] int hInstance,
      string lpIconName);

    /// <summary>
    /// Overload taking an integer resource identifier in place of a name.
    /// </summary>
    [DllImport("user32.dll",
      SetLastError=true, CharSet = CharSet.Auto, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    [return: HICON]
    internal static extern uint
      LoadIcon(
      [HINST] int hInstance,
      int lpIconId);

    /// <summary>
    /// Loads an icon, cursor or bitmap by name, at size X by Y when nonzero. The Flags decide
    /// whether the result is shared and must not be destroyed.
    /// </summary>
    [DllImport("user32.dll",
      SetLastError=true, CharSet = CharSet.Auto, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int
      LoadImage(
      [HINST] int hInst,
      string ImageName,
      uint ImageType,
      int X,
      int Y,
      uint Flags);

    /// <summary>
    /// Overload taking an integer resource identifier.
    /// </summary>
    [DllImport("user32.dll",
      SetLastError=true, CharSet = CharSet.Auto, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int
      LoadImage(
      [HINST] int hInst,
      int ImageName,
      uint ImageType,
      int X,
      int Y,
      uint Flags);

    /// <summary>
    /// Plays the sound tied to the given alert type.
    /// </summary>
    [DllImport("user32.dll",
      SetLastError=true, CharSet = CharSet.Ansi, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern LongBool
      MessageBeep(
      uint uType);

    /// <summary>
    /// Shows a modal box and returns the id of the button pressed, or 0 on failure.
    /// </summary>
    [DllImport("user32.dll",
      SetLastError=true, CharSet = CharSet.Auto, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int
      MessageBox(
      [HWND] uint hWnd,
      string lpText,
      string lpCaption,
      uint uType);

    /// <summary>
    /// Like WaitForMultipleObjectsEx but also wakes when input matching dwWakeMask arrives. A
    /// result equal to nCount means messages are waiting.
    /// </summary>
    [DllImport("user32.dll",
      SetLastError=true, CharSet = CharSet.Ansi, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern uint
      MsgWaitForMultipleObjectsEx(
      uint nCount,
      [In] int[] pHandles,
      uint dwMilliseconds,
      uint dwWakeMask,
      uint dwFlags);

    /// <summary>
    /// Fetches a message without blocking. wRemoveMsg decides whether the message is taken off the
    /// queue, and a false result means none is available.
    /// </summary>
    [DllImport("user32.dll",
      SetLastError=true, CharSet = CharSet.Auto, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern LongBool
      PeekMessage(
      out tagMSG lpMsg,
      [HWND] uint hWnd,
      uint wMsgFilterMin,
      uint wMsgFilterMax,
      uint wRemoveMsg);

    /// <summary>
    /// Registers a window class and returns its atom, or 0 on failure, for example when the class
    /// already exists.
    /// </summary>
    [DllImport("user32.dll",
      SetLastError=true, CharSet = CharSet.Auto, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern ushort
      RegisterClass(
      [In] ref tagWNDCLASS lpWndClass);

    /// <summary>
    /// Returns a DC from GetDC, passing the same window it was obtained for.
    /// </summary>
    [DllImport("user32.dll",
      SetLastError=true, CharSet = CharSet.Ansi, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int
      ReleaseDC(
      [HWND] uint hWnd,
      [HDC] uint hDC);

    /// <summary>
    /// Installs a managed delegate as the window procedure and returns the previous value. The
    /// native side keeps only a function pointer, so the delegate must be kept referenced for as
    /// long as the window may call it.
    /// </summary>
    [DllImport("user32.dll",
      SetLastError=true, CharSet = CharSet.Auto, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern IntPtr
      SetWindowLong(
      [HWND] uint hWnd,
      int nIndex,
      TFNWndProc dwNewLong);

    /// <summary>
    /// Turns key messages into character messages before DispatchMessage. It must run on the
    /// message before dispatching it.
    /// </summary>
    [DllImport("user32.dll",
      SetLastError=true, CharSet = CharSet.Ansi, ExactSpelling = false,
      CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern LongBool
      TranslateMessage(
      [In] ref tagMSG lpMsg);
    #endregion user32

    #region Init
    /// <summary>
    /// Runs once before any member of this class is first used. It forces other static state to be
    /// initialised before any of these bindings is called.
    /// </summary>
    static Win32Native() 
    {
      // Forces the class constructor of the Delphi System unit to run now, before Types. If it has
      // already run, nothing happens.
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
      // Second in order: runs the class constructor of Types after the System unit's.
      RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle);
      // NoOp has an empty body, so this call changes no state.
      NoOp();
    }
    #endregion Init

    #region Hack002
    /// <summary>
    /// Wraps the renamed CreateMutex import. It returns the mutex handle, or 0 on failure, and a
    /// name that already exists opens that mutex.
    /// </summary>
    internal static int CreateNamedMutex( [In] _SECURITY_ATTRIBUTES lpMutexAttributes, LongBool bInitialOwner, string lpName)
    {
      // Narrows bInitialOwner to exactly 1 or 0. Any nonzero converted value becomes 1, for
      // example -1, which as a uint is 4294967295. Zero stays 0.
      int Result = _CreateMutex( ref lpMutexAttributes, ((uint)(int)bInitialOwner) != 0 ? (int) 1 : (int) 0, lpName);
      return Result;
    }
    /// <summary>
    /// Same wrapper for the IntPtr form, where IntPtr.Zero gives default security attributes.
    /// </summary>
    internal static int CreateNamedMutex( IntPtr lpMutexAttributes, LongBool bInitialOwner, string lpName)
    {
      // The same 1-or-0 narrowing of bInitialOwner as in the overload above.
      int Result = _CreateMutex( lpMutexAttributes, ((uint)(int)bInitialOwner) != 0 ? (int) 1 : (int) 0, lpName);
      return Result;
    }
    #endregion Hack002

    #region Hack001
    /// <summary>
    /// Packs three bytes into the COLORREF layout that the Color parameters of SetPixel,
    /// SetBkColor, SetTextColor and ExtFloodFill take, with red in the low byte and the top byte
    /// left zero.
    /// </summary>
    internal static uint PackRgb( byte R , byte G , byte B) 
    {
      // Shifts green by 8 bits and blue by 16, then ORs with red. For example, R 255, G 128, B 0
      // gives 255 + 32768 = 33023, which is 0x0080FF.
      uint Result = ((uint)( R | System.Convert.ToUInt32(G) << 8 | System.Convert.ToUInt32(B) << 16 )); 
      return Result;
    }
    #endregion Hack001

    /// <summary>
    /// Has an empty body. Calling it from outside the class still makes the runtime run the static
    /// constructor first, because the class declares one explicitly.
    /// </summary>
    internal static void NoOp()
    {
    }
  }
}
