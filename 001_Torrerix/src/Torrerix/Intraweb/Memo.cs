/*
 * Declares a toolbox Memo control that re-declares the inherited Enabled, FriendlyName and Lines
 * properties as browsable, passing every read and write through to the base. A nested factory
 * builds Memo instances with or without an owner. Its static constructor stores the singleton in
 * Instance and then forces Memo's static initialization, which runs the CompMemo unit's class
 * constructor.
 */
namespace Torrerix.Intraweb
{
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Drawing;
using System.ComponentModel;
using Elrevia.Delphi;
using Elrevia.Vcl;

using ComInterfaces = Torrerix.Intraweb.Units.CompMemo;

[TUnitName("Torrerix.Intraweb.CompMemo"), ToolboxBitmap(typeof(Torrerix.Intraweb.Memo), "Memo.bmp"), ToolboxItem(true)]
public class Memo : CustomMemo
{

	#region "Class Constructor"

	static Memo()
	{
		RuntimeHelpers.RunClassConstructor(typeof(ComInterfaces).TypeHandle);
	}
	#endregion

	[Browsable(true)]
	public bool Enabled { get{ return (bool)base.Enabled; } set { base.Enabled = value; } }

	[Browsable(true)]
	public string FriendlyName { get{ return (string)base.FriendlyName; } set { base.FriendlyName = value; } }

	[Browsable(true)]
	public TDotNetStringList Lines { get{ return (TDotNetStringList)base.Lines; } set { base.Lines = value;} }

	#region "Constructor / Destructor"

	public Memo()
	{
	}
	
	public Memo(TPlatformComponent AOwner) : base (AOwner)
	{
	}
	#endregion

	#region "Nested Class MemoFactory"

	[System.Runtime.InteropServices.ComVisible(false), CLSCompliant(false)]
	public class MemoFactory : CustomMemo.MemoControlFactory
	{
		new public static Memo.MemoFactory Instance;

		#region "Constructor / Destructor"

		public MemoFactory()
		{
			FInstanceTypeHandle = typeof(Torrerix.Intraweb.Memo).TypeHandle;
			// Names the CustomMemo factory singleton as this factory's parent.
			FClassParent = CustomMemo.MemoControlFactory.Instance;
		}
		#endregion

		#region "Class Constructor"

		static MemoFactory()
		{
			Memo.MemoFactory.Instance = new Memo.MemoFactory();
			RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Memo).TypeHandle);
		}
		#endregion

		public override object CreateInstance()
		{
			object result;
			result = (object)( new Memo());
			return result;
		}

		/// <summary>
		/// Passes the owner to the Memo(TPlatformComponent) constructor; the overload above creates
		/// an unowned memo.
		/// </summary>
		public override object CreateInstance(TPlatformComponent AOwner)
		{
			object result;
			result = (object)( new Memo(AOwner));
			return result;
		}
	}
	#endregion
}
}
