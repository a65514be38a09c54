/*
 * Provides a user control root built on the region base. Its container prefix always comes from
 * its own upper-cased name, whatever its parent. It keeps one OnCreate handler, which it calls
 * once loading finishes, and it builds its own paint handler.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using Elrevia.Delphi;
using Elrevia.Vcl;
using SysConst = Elrevia.Vcl.Units.SysConst;
using SysUtils = Elrevia.Vcl.Units.SysUtils;
using ResourceStrings = Torrerix.Intraweb.Units.ResourceStrings;
using System.ComponentModel.Design;

namespace Torrerix.Intraweb
{
	/// <summary>
	///Summary description for UserControl32.
	///</summary>
	[DesignerCategory("UserControl")]
	[DesignerAttribute("Torrerix.Intraweb.Design.UserControlDesigner32, Torrerix.Intraweb.Design", typeof(IRootDesigner))]
	[TUnitName("Torrerix.Intraweb.Region32Unit")]
	public class UserControl32 : CustomRegion32
	{
		[CLSCompliant(false), ComVisible(false)]
		public class UserControl32Class : CustomRegion32.CustomRegion32Factory
		{
			public static UserControl32.UserControl32Class Registration;
			
			public UserControl32Class()
			{
				FInstanceTypeHandle = typeof(UserControl32).TypeHandle;
				FClassParent = CustomRegion32.CustomRegion32Factory.Prototype;
			}
			
			static UserControl32Class()
			{
				UserControl32.UserControl32Class.Registration = new UserControl32.UserControl32Class();
				RuntimeHelpers.RunClassConstructor(typeof(UserControl32).TypeHandle);
			}
			
			public override System.Object CreateInstance()
			{
				return new UserControl32();
			}
			
			public override System.Object CreateInstance(TPlatformComponent AOwner)
			{
				return new UserControl32(AOwner);
			}
		} /* class UserControl32Class */
		
		static UserControl32()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.Region32Unit).TypeHandle);
		}
		
		/// <summary>
		/// Single delegate slot behind OnCreate; there is no multicast list.
		/// </summary>
		internal TNotifyEvent OnCreateHandler;
		
		/// <summary>
		/// Unlike Region32, the parent is never consulted. For example, Name "header" gives
		/// "HEADER", and a null Name gives "".
		/// </summary>
		protected internal override string ContainerPrefix()
		{
			string vResult;
			string vName;
			
			vName = Name;
			if (vName != null)
				vResult = vName.ToUpper();
			else
				vResult = "";
			
			return vResult;
		}
		
		/// <summary>
		/// The handler is called only after base.Loaded has completed, and only if one is assigned.
		/// </summary>
		protected internal override void Loaded()
		{
			base.Loaded();
			
			if (OnCreateHandler != null)
			{
				OnCreateHandler(this);
			}
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnCreate()
		{
			return OnCreateHandler;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnCreate(TNotifyEvent Value)
		{
			OnCreateHandler = Value;
		}
		
		/// <summary>
		/// add replaces the stored handler; remove clears it only when the given delegate matches
		/// the current one.
		/// </summary>
		public event TNotifyEvent OnCreate
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { set_OnCreate(value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { if (get_OnCreate() == value) set_OnCreate(null); }
		}
		
		/// <summary>
		/// Builds the paint handler from BaseControl's metaclass, an interned fixed name, and this
		/// control.
		/// </summary>
		protected internal override PaintHandler InitPaintHandler()
		{
			return BaseControl.CreatePaintHandler(BaseControl.BaseControlMetaclass.Instance, string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 1749566388)), this);
		}
		
		
		public UserControl32() 
		{
		}
		
		public UserControl32(TPlatformComponent AOwner) : 
			base(AOwner)
		{
		}
	} /* class UserControl32 */
} /* namespace Torrerix.Intraweb */
