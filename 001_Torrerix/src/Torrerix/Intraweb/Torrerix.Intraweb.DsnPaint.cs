/*
 * Provides a design-time paint handler that outlines a control in silver and draws a resource
 * named after the control's class, centered in it. A nested factory, kept as the singleton
 * Instance114 and chained to the PaintHandlerDsn factory, builds the handler for a given control.
 * Two alias classes report the nested types named in their TAlias attributes.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
namespace Torrerix.Intraweb
{
	
	[TAlias(typeof(TIdEncoder3to4.Encoder3to4Type))]
	[TClassRef(typeof(TIdEncoder3to4))]
	public class TIdEncoder3to4Class : TAliasTypeBase
	{
		/// <summary>
		/// Returns the same nested type that the TAlias attribute names, so the two must be kept in
		/// step.
		/// </summary>
		public System.Type GetOriginalType()
		{
			System.Type result;
			result = typeof(TIdEncoder3to4.Encoder3to4Type);
			return result;
		}
	}
	
	[TAlias(typeof(TIdDecoder.DecoderType))]
	[TClassRef(typeof(TIdDecoder))]
	public class TIdDecoderClass : TAliasTypeBase
	{
		public System.Type GetOriginalType()
		{
			System.Type result;
			result = typeof(TIdDecoder.DecoderType);
			return result;
		}
	}
	
	[TUnitName("Torrerix.Intraweb.DsnPaint")]
	public class PaintHandlerComponent : PaintHandlerDsn
	{
		
		[ComVisible(false)]
		[System.CLSCompliant(false)]
		public class PaintHandlerComponentClass : PaintHandlerDsn.PaintHandlerDsnFactory
		{
			public static PaintHandlerComponent.PaintHandlerComponentClass
				Instance114;
			
			public PaintHandlerComponentClass()
			{
				FInstanceTypeHandle = typeof(PaintHandlerComponent).TypeHandle;
				// Links this factory to its parent factory's singleton.
				FClassParent = PaintHandlerDsn.PaintHandlerDsnFactory.Instance108;
			}
			
			static PaintHandlerComponentClass()
			{
				Instance114 = new PaintHandlerComponent.PaintHandlerComponentClass();
				// Runs after Instance114 is set, which also triggers the DsnPaint unit
				// initialization from the handler's static constructor.
				RuntimeHelpers.RunClassConstructor(typeof(PaintHandlerComponent).TypeHandle);
			}
			
			public override object CreateHandler(NETBaseControl AControl)
			{
				object result;
				result = new PaintHandlerComponent(AControl);
				return result;
			}
		}
		
		static PaintHandlerComponent()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.DsnPaint).TypeHandle);
		}
		
		public PaintHandlerComponent(NETBaseControl AControl) : base(AControl)
		{
		}
		
		public override void Paint()
		{
			DrawOutline(Elrevia.Vcl.Units.Graphics.clSilver);
			int x;
			int t;
			string s;
			int p;
			int n;
			s = TObjectHelper.ClassName(Elrevia.Delphi.Units.System.dyy(Control) as NETBaseControl.ControlClassInfo);
			t = Control.Width;
			x = 24;
			// With Width 100 and Height 50: n = 76 / 2 = 38, p = 26, so the draw is at (38, 13);
			// checked arithmetic throws OverflowException on overflow.
			n = checked(t - x) / 2;
			p = checked(Control.Height - 24);
			DrawResource(s, n, p / 2);
		}
	}
}
