/*
 * Declares P/Invoke entry points into ole32.dll and oleaut32.dll for creating COM objects,
 * converting between ProgIDs and CLSIDs, and clearing VARIANTs; each returns the raw HRESULT as an
 * int. The static constructor forces four other types to initialize first.
 */
using System;
using System.Configuration.Internal;
using System.Drawing.Design;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using System.Web;
using System.Web.Hosting;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Windows.Forms;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Data.Odbc;
using System.Diagnostics.SymbolStore;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Net.Sockets;
using System.Resources.Tools;
using System.Runtime;
using System.Runtime.Versioning;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Policy;
using System.Security.Principal;
using System.Runtime.InteropServices.ComTypes;

namespace Elrevia.Vcl.Units
{
	internal sealed class OleNativeMethods
	{
		/// <summary>
		/// LPStruct passes the Guid by reference as a REFCLSID. rgmqResults is In/Out, so COM
		/// writes each entry's interface and result back into the array; dwCount should equal its
		/// length.
		/// </summary>
		[DllImport("ole32.dll", CharSet = CharSet.Unicode, EntryPoint = "CoCreateInstanceEx")]
		[return: HRESULT]
		[SuppressUnmanagedCodeSecurity]
		internal extern static int CoCreateInstanceEx([MarshalAs(UnmanagedType.LPStruct)] Guid clsid, [MarshalAs(UnmanagedType.IUnknown)] object unkOuter, int dwClsCtx, [In] ref _COSERVERINFO ServerInfo, int dwCount, [In] [Out] tagMULTI_QI[] rgmqResults);

		/// <summary>
		/// The ProgID comes back as an unmanaged string pointer that COM allocates, so the caller
		/// must free it with CoTaskMemFree.
		/// </summary>
		[DllImport("ole32.dll", CharSet = CharSet.Unicode, EntryPoint = "ProgIDFromCLSID")]
		[return: HRESULT]
		[SuppressUnmanagedCodeSecurity]
		internal extern static int ProgIDFromCLSID([MarshalAs(UnmanagedType.LPStruct)] Guid clsid, out nint pszProgID);

		/// <summary>
		/// Takes a raw pointer, so the caller supplies a null-terminated UTF-16 string and must
		/// keep it alive during the call.
		/// </summary>
		[DllImport("ole32.dll", CharSet = CharSet.Unicode, EntryPoint = "CLSIDFromProgID")]
		[return: HRESULT]
		[SuppressUnmanagedCodeSecurity]
		internal extern static int CLSIDFromProgID(nint pszProgID, out Guid clsid);

		/// <summary>
		/// varg points to a VARIANT, whose contents are released and whose type becomes VT_EMPTY.
		/// </summary>
		[DllImport("oleaut32.dll", CharSet = CharSet.Unicode, EntryPoint = "VariantClear")]
		[return: HRESULT]
		[SuppressUnmanagedCodeSecurity]
		internal extern static int VariantClear(nint varg);

		/// <summary>
		/// Runs the class constructors of these four types, in this order, before
		/// RunStaticInitializers.
		/// </summary>
		static OleNativeMethods()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Messages).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Win32Native).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle);
			RunStaticInitializers();
		}

		internal static void RunStaticInitializers()
		{
		}
	}
}
