/*
 * Declares an XHTML MP layout that adds no behavior to WapContainerLayout. It supplies only the
 * factory registration and two constructors that forward to the base.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Torrerix.Intraweb
{
	/// <summary>
	///Summary description for XHTMLMPContainerLayout.
	///</summary>
	[TUnitName("Torrerix.Intraweb.WapContainerLayoutUnit")]
	public class XHTMLMPContainerLayout : WapContainerLayout
	{
		/// <summary>
		/// Factory entry linking this layout type to the parent layout descriptor through
		/// FClassParent.
		/// </summary>
		[CLSCompliant(false), ComVisible(false)]
		public class XHTMLMPContainerLayoutClass : WapContainerLayout.WapContainerLayoutClassInfo
		{
			public static XHTMLMPContainerLayout.XHTMLMPContainerLayoutClass Registration;
			
			public XHTMLMPContainerLayoutClass()
			{
				FInstanceTypeHandle = typeof(XHTMLMPContainerLayout).TypeHandle;
				FClassParent = WapContainerLayout.WapContainerLayoutClassInfo.Descriptor;
			}
			
			/// <summary>
			/// Creates the shared Registration and then runs the layout's static constructor, which
			/// initializes the unit type.
			/// </summary>
			static XHTMLMPContainerLayoutClass()
			{
				XHTMLMPContainerLayout.XHTMLMPContainerLayoutClass.Registration = new XHTMLMPContainerLayout.XHTMLMPContainerLayoutClass();
				RuntimeHelpers.RunClassConstructor(typeof(XHTMLMPContainerLayout).TypeHandle);
			}
			
			public override System.Object CreateInstance()
			{
				return new XHTMLMPContainerLayout();
			}
			
			public override System.Object CreateInstance(TPlatformComponent AOwner)
			{
				return new XHTMLMPContainerLayout(AOwner);
			}
		} /* class XHTMLMPContainerLayoutClass */
		
		static XHTMLMPContainerLayout()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.WapContainerLayoutUnit).TypeHandle);
		}
		
		public XHTMLMPContainerLayout() 
		{
		}
		
		public XHTMLMPContainerLayout(TPlatformComponent AOwner) : 
			base(AOwner)
		{
		}
	} /* class XHTMLMPContainerLayout */
} /* namespace Torrerix.Intraweb */
