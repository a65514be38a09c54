using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Serialization;
using System.Windows.Forms;
using Elrevia.Vcl;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using System.Runtime.CompilerServices;

namespace Elrevia.Vcl.Units
{
	public sealed class ComObj
	{
		static ComObj()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Win32Native).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(OleApi).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Variants).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ComConst).TypeHandle);
			Initialize();
		}

		internal static string TrimTrailingDelimiters([In]string value)
		{
			string result = value;
			int length = value != null ? value.Length : 0;
			while (length > 0)
			{
				char ch = result[length - 1];
				if (ch >= '!' && ch != '.')
				{
					break;
				}
				length--;
			}
			if (result == null)
			{
				result = string.Empty;
			}
			if (length <= result.Length)
			{
				result = result.Substring(0, length);
			}
			else
			{
				result = result.PadRight(length);
			}
			return result;
		}
		/// <summary>
		/// Generates a COM exception based on ErrorCode.
		/// </summary>
		/// <param name="ErrorCode">ErrorCode</param>
		public static void OleError([HRESULT]int ErrorCode)
		{
			throw new EOleSysError("", ErrorCode, 0);
		}
		/// <summary>
		/// Checks whether a method succeeds, and raises an exception if it fails.
		/// </summary>
		/// <param name="Result">A method return value to check</param>
		public static void OleCheck([HRESULT]int Result)
		{
			int c = Result;
			bool f = (c & -2147483648) == 0;
			if (!f)
			{
				ComObj.OleError(Result);
			}
		}
		/// <summary>
		/// Returns the GUID that corresponds to a given ProgID.
		/// </summary>
		/// <param name="ProgID">The specified ProgID.</param>
		/// <exception cref="EOleError">Couldn't find the desired ProgID.</exception>
		public static Guid ProgIDToClassID([In]string ProgID)
		{
			Guid result;
			IntPtr intPtr;
			intPtr = Marshal.StringToCoTaskMemUni(ProgID);
			try
			{
				ComObj.OleCheck(OleApi.CLSIDFromProgID(intPtr, out result));
			}
			finally
			{
				Marshal.FreeCoTaskMem(intPtr);
			}
			return result;
		}
		/// <summary>
		/// Returns the ProgID that corresponds to a given GUID.
		/// </summary>
		/// <param name="ClassID">The specified GUID or class identifier.</param>
		/// <exception cref="EOleError">Couldn't find the ProgID that corresponds to ClassID.</exception>
		public static string ClassIDToProgID([In]Guid ClassID)
		{
			string result;
			IntPtr ptr;
			ComObj.OleCheck(OleApi.ProgIDFromCLSID(ClassID, out ptr));
			result = Marshal.PtrToStringUni(ptr);
			Marshal.FreeCoTaskMem(ptr);
			return result;
		}
		/// <summary>
		/// Create a new key with a given name and add it to a given parent key.
		/// </summary>
		/// <param name="Key">Name of the new key.</param>
		/// <param name="ValueName">Name of the value to set in the new key.</param>
		/// <param name="Value">Value of the default name parameter.</param>
		/// <param name="RootKey">Specifies the name of the parent key.</param>
		/// <exception cref="EOleRegistrationError">Failed to create a new registry key.</exception>
		public static void CreateRegKey([In]string Key, [In]string ValueName, [In]string Value, [DefaultParameterValue(2147483648u)]uint RootKey)
		{
			uint hkResult;
			uint disposition;
			int num = Win32Native.RegCreateKeyEx(RootKey, Key, 0, "", 0, 131103, IntPtr.Zero, out hkResult, out disposition);
			if (num == 0)
			{
				int dwValueLength = Value != null ? Value.Length : 0;
				num = Win32Native.RegSetValueEx(hkResult, ValueName, 0, 1u, Elrevia.Delphi.Units.System.BytesOf(Value), (uint)(dwValueLength + 1));
				Win32Native.RegCloseKey(hkResult);
			}
			if (num != 0)
			{
				throw new EOleRegistrationError(Elrevia.Delphi.Units.System.LoadStr(typeof(ComConst), "Elrevia.Vcl.ComConst:SCreateRegKeyError"));
			}
		}
		/// <summary>
		/// Deletes a given registry key.
		/// </summary>
		/// <param name="Key">Name of the registry key to delete.</param>
		/// <param name="RootKey">Specifies the parent key that contains the subkey to delete.</param>
		public static void DeleteRegKey([In]string Key, [DefaultParameterValue(2147483648u)]uint RootKey)
		{
			Win32Native.RegDeleteKey(RootKey, Key);
		}
		/// <summary>
		/// Retrieves the value of a given registry key or its default value if ValueName is empty.
		/// </summary>
		/// <param name="Key">The specified registry key.</param>
		/// <param name="ValueName">The specified value name in the specified registry key.</param>
		/// <param name="RootKey">Specifies the name of the parent key.</param>
		/// <returns>Retrieves the string value</returns>
		public static string GetRegStringValue([In]string Key, [In]string ValueName, [DefaultParameterValue(2147483648u)]uint RootKey)
		{
			string result = "";
			uint hKey;
			if (Win32Native.RegOpenKey(RootKey, Key, out hKey) == 0)
			{
				try
				{
					int Size = 256;
					StringBuilder stringBuilder = new StringBuilder(Size);
					if (Win32Native.RegQueryValueEx(hKey, ValueName, IntPtr.Zero, IntPtr.Zero, stringBuilder, ref Size) == 0)
					{
						result = stringBuilder.ToString();
					}
					else
					{
						result = "";
					}
				}
				finally
				{
					Win32Native.RegCloseKey(hKey);
				}
			}
			return result;
		}
		/// <summary>
		/// Creates an instance of a COM object based on its GUID.
		/// </summary>
		/// <param name="ClassID">The GUID of a COM object.</param>
		/// <returns>It returns the COM object.</returns>
		public static object CreateComObject([In]Guid ClassID)
		{
			object result = Activator.CreateInstance(Type.GetTypeFromCLSID(ClassID));
			return result;
		}
		/// <summary>
		/// Creates an instance of COM object based on its GUID at a specific machine.
		/// </summary>
		/// <param name="MachineName">Can be a UNC server name; pass an empty string to use the local machine.</param>
		/// <param name="ClassID">The GUID of a COM object.</param>
		public static object CreateRemoteComObject([In]string MachineName, [In]Guid ClassID)
		{
			tagMULTI_QI[] pResults = null;
			_COSERVERINFO cOSERVERINFO = default(_COSERVERINFO);
			string str = "ole32.dll";
			int moduleHandle;
			uint clsContext;
			object result;
			GCHandle gCHandle;
			moduleHandle = Win32Native.GetModuleHandle(str);
			if (Win32Native.GetProcAddress(moduleHandle, "CoCreateInstanceEx") == IntPtr.Zero)
			{
				throw new Exception(Elrevia.Delphi.Units.System.LoadStr(typeof(ComConst), "Elrevia.Vcl.ComConst:SDCOMNotInstalled"));
			}
			cOSERVERINFO.pwszName = MachineName;
			gCHandle = GCHandle.Alloc(new Guid("{00000001-0000-0000-C000-000000000046}"), GCHandleType.Pinned);
			try
			{
				pResults = new tagMULTI_QI[1];
				pResults[0].IID = gCHandle.AddrOfPinnedObject();
				if (MachineName == null || MachineName.Length <= 0)
				{
					clsContext = 21u;
				}
				else
				{
					uint num = 15u;
					StringBuilder stringBuilder = new StringBuilder((int)num);
					bool isLocalMachine = false;
					if ((int)Win32Native.GetComputerName(stringBuilder, ref num) != 0)
					{
						isLocalMachine = SysUtils.WideCompareText(stringBuilder.ToString(), MachineName) == 0;
					}
					clsContext = isLocalMachine ? 21u : 16u;
				}
				ComObj.OleCheck(OleApi.CoCreateInstanceEx(ClassID, null, (int)clsContext, ref cOSERVERINFO, 1, pResults));
				ComObj.OleCheck(pResults[0].hr);
				result = pResults[0].Itf;
			}
			finally
			{
				if (gCHandle.IsAllocated)
				{
					gCHandle.Free();
				}
			}
			return result;
		}

		internal static void ThrowInvokeException(int status, ref tagEXCEPINFO excepInfo, object instance, bool flag)
		{
			Exception ex;
			if (status == -2147352567)
			{
				ex = new EOleException(excepInfo.bstrDescription, excepInfo.wCode, excepInfo.bstrSource, excepInfo.bstrHelpFile, excepInfo.dwHelpContext);
			}
			else
			{
				ex = new EOleSysError("", status, 0);
			}
			throw ex;
		}
		/// <summary>
		/// Checks the return value from an IDispatch::Invoke call and, if the Invoke failed, checks the Exception value to determine what to do based on that.
		/// </summary>
		/// <param name="Status">The status returned from the call to Dispatch.Invoke.</param>
		/// <param name="ExcepInfo">The exception information returned from the call to Dispatch.Invoke.</param>
		public static void DispatchInvokeError(int Status, tagEXCEPINFO ExcepInfo)
		{
			ComObj.ThrowInvokeException(Status, ref ExcepInfo, null, false);
		}
		public static void Initialize()
		{
		}
	}
}
