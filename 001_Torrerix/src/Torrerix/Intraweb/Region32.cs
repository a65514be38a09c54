/*
 * Provides a container region whose container prefix comes from its parent when the parent is
 * itself a container. When it is not, the prefix is the region's own name in upper case. The
 * nested factory and static constructors handle registration in the same pattern as the other
 * components.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using Elrevia.Delphi;
using Elrevia.Vcl;
using BaseInterfaces = Torrerix.Intraweb.Units.BaseInterfaces;

namespace Torrerix.Intraweb
{
	/// <summary>
	///Summary description for Region32.
	///</summary>
	[DesignerCategory("Component")]
	[DesignerAttribute("Torrerix.Intraweb.Design.IWContainerDesinger, Torrerix.Intraweb.Design", typeof(System.ComponentModel.Design.IDesigner))]
	[ToolboxItem(true)]
	[System.Drawing.ToolboxBitmapAttribute(typeof(Region32), "Region32.bmp")]
	[TUnitName("Torrerix.Intraweb.Region32Unit")]
	public class Region32 : CustomRegion32
	{
		[CLSCompliant(false), ComVisible(false)]
		public class Region32Class : CustomRegion32.CustomRegion32Factory
		{
			public static Region32.Region32Class Registration;
			
			public Region32Class()
			{
				FInstanceTypeHandle = typeof(Region32).TypeHandle;
				FClassParent = CustomRegion32.CustomRegion32Factory.Prototype;
			}
			
			static Region32Class()
			{
				Region32.Region32Class.Registration = new Region32.Region32Class();
				RuntimeHelpers.RunClassConstructor(typeof(Region32).TypeHandle);
			}
			
			public override System.Object CreateInstance()
			{
				return new Region32();
			}
			
			public override System.Object CreateInstance(TPlatformComponent AOwner)
			{
				return new Region32(AOwner);
			}
		} /* class Region32Class */
		
		static Region32()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.Region32Unit).TypeHandle);
		}
		
		/// <summary>
		/// Example: with Name "main" and a parent that does not support IIWBaseContainer, the
		/// result is "MAIN"; a null Name gives "".
		/// </summary>
		protected internal override string ContainerPrefix()
		{
			string vResult;
			string vName;
			
			if (BaseInterfaces.SupportsInterface(Parent, typeof(IIWBaseContainer).TypeHandle))
			{
				vResult = BaseInterfaces.BaseContainerInterface(Parent).ContainerPrefix();
			}
			else
			{
				vName = Name;
				if (vName != null)
					vResult = vName.ToUpper();
				else
					vResult = "";
			}
			
			return vResult;
		}
		
		public Region32() 
		{
		}
		
		public Region32(TPlatformComponent AOwner) : 
			base(AOwner)
		{
		}
	} /* class Region32 */
} /* namespace Torrerix.Intraweb */
