using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Torrerix.Intraweb.Units
{
	/// <summary>
	/// Unit class of InExceptionCore: the exception types of that unit force its class
	/// constructor before first use.
	/// </summary>
	public sealed class InExceptionCore
	{
	}

	/// <summary>
	/// Unit class of InTCPServer: the server types force its class constructor before first use.
	/// </summary>
	public sealed class InTCPServer
	{
	}
}

namespace Torrerix.Intraweb
{
	/// <summary>
	/// The licence the framework runs under (Klooch.GLicense). Features are gated on
	/// CanIDoThis; an ability not in Abilities is refused.
	/// </summary>
	[TUnitName("Torrerix.Intraweb.Klooch")]
	public class License
	{
		public TLicenseType LicenseVal;
		public TLicenseAbilities Abilities;
		public int SerialNoVal;
		public string ThirdPartyHTMLTextVal = "";

		public bool CanIDoThis(TLicenseAbility AAbility)
		{
			return (((int)Abilities) & (1 << (int)AAbility)) != 0;
		}
	}

	/// <summary>
	/// Border of a control: style, width and colour; CreateFrame wraps rendered content in it.
	/// </summary>
	public class BorderOptions : System.MarshalByRefObject
	{
		protected internal int FNumericWidth;
		protected internal string FStyle = "";
		protected internal System.Drawing.Color FColor = System.Drawing.Color.Empty;

		public int NumericWidth { get { return FNumericWidth; } set { FNumericWidth = value; } }
		public string Style { get { return FStyle; } set { FStyle = value; } }
		public System.Drawing.Color Color { get { return FColor; } set { FColor = value; } }
		public int BorderWidth { get { return FNumericWidth; } set { FNumericWidth = value; } }
	}

	/// <summary>
	/// The cells of a Grid, owned by the grid.
	/// </summary>
	public class GridCells : TOwnedCollection
	{
		public GridCells(System.MarshalByRefObject AOwner, [TAliasType(typeof(TCollectionItem.ItemClassRef))] TCollectionItem.ItemClassRef ItemClass) : base(AOwner, ItemClass)
		{
		}

		public GridCell Add()
		{
			return base.Add() as GridCell;
		}
	}

	/// <summary>
	/// Parses a template stream token by token and copies what it passes over to the output.
	/// </summary>
	public class TCopyParser : TParser
	{
		public TCopyParser(TStream AStream, TStream AOutStream) : base(AStream, AOutStream)
		{
		}
	}

	/// <summary>
	/// Keeps the submitted state of WAP controls between requests.
	/// </summary>
	public class WapControlStateAdapter
	{
	}

	/// <summary>
	/// Layout manager of WAP forms (WML, XHTML MP): Process renders the container's controls.
	/// </summary>
	[TUnitName("Torrerix.Intraweb.WapContainerLayout")]
	public class WapContainerLayout : BaseContainerLayout
	{
		public WapContainerLayout() : base()
		{
		}

		public WapContainerLayout(TPlatformComponent AOwner) : base(AOwner)
		{
		}

		public virtual bool Able()
		{
			return true;
		}

		public virtual void ProcessControls(ContainerContext AContainerContext, BasePageContext APageContext)
		{
			for (int i = 0; i <= AContainerContext.ComponentsCount - 1; i++)
			{
				ProcessControl(AContainerContext, APageContext, BaseWAPInterfaces.BaseWAPComponentInterface(AContainerContext.get_ComponentsList(i)));
			}
		}

		public virtual void ProcessControl(ContainerContext AContainerContext, BasePageContext APageContext, IIWBaseWAPComponent AControl)
		{
		}

		public virtual string RenderStyle(IIWBaseWAPControl AControl)
		{
			return "";
		}

		public override void Process(RenderStream AStream, ContainerContext AContainerContext, BasePageContext APageContext)
		{
			ProcessControls(AContainerContext, APageContext);
		}

		[ComVisible(false), CLSCompliant(false)]
		public class WapContainerLayoutClassInfo : BaseContainerLayout.BaseContainerLayoutMetaclass
		{
			public static WapContainerLayout.WapContainerLayoutClassInfo Descriptor;
			static WapContainerLayoutClassInfo()
			{
				WapContainerLayout.WapContainerLayoutClassInfo.Descriptor = new WapContainerLayout.WapContainerLayoutClassInfo();
				RuntimeHelpers.RunClassConstructor(typeof(WapContainerLayout).TypeHandle);
			}
			public WapContainerLayoutClassInfo() : base()
			{
				FInstanceTypeHandle = typeof(WapContainerLayout).TypeHandle;
				FClassParent = BaseContainerLayout.BaseContainerLayoutMetaclass.Instance16;
			}
			public override object CreateInstance()
			{
				return new WapContainerLayout();
			}
			public override object CreateInstance(TPlatformComponent AOwner)
			{
				return new WapContainerLayout(AOwner);
			}
		}
	}

	/// <summary>
	/// A thread that empties the server's cache folder while the server runs.
	/// </summary>
	public class TCachePurgeThread : TThread
	{
		public string CacheDir = "";
		public bool Purging;

		public TCachePurgeThread() : base(true)
		{
		}

		protected internal override void Execute()
		{
			while (!Terminated)
			{
				for (int count = 600; count != 0; count--)
				{
					System.Threading.Thread.Sleep(100);
					if (Terminated)
					{
						return;
					}
				}
				Purging = true;
				try
				{
					Torrerix.Intraweb.Units.ServerControllerBaseUnit.PurgeDirectory(CacheDir, (TDateTime)(Elrevia.Vcl.Units.SysUtils.Now() - 1.0), false);
				}
				finally
				{
					Purging = false;
				}
			}
		}
	}

	/// <summary>
	/// A notification handed to the notification thread, which frees it when done.
	/// </summary>
	public class TIdNotify
	{
		public void Free()
		{
			TObjectHelper.Free(this);
		}

		public static void FreeThread(TIdNotify.ot AClass)
		{
		}

		[ComVisible(false), CLSCompliant(false)]
		public class ot : ClassReference
		{
			public static TIdNotify.ot cxv = new TIdNotify.ot();
			public ot()
			{
				FInstanceTypeHandle = typeof(TIdNotify).TypeHandle;
			}
		}
	}
}

namespace Torrerix.Intraweb.DB
{
	/// <summary>
	/// One data binding of a control.
	/// </summary>
	public class Binding
	{
	}

	/// <summary>
	/// The data bindings of a control (BaseControl.DataBindings).
	/// </summary>
	public class ControlBindingsCollection : System.Collections.CollectionBase
	{
		protected internal object FControl;

		public ControlBindingsCollection(object AControl)
		{
			FControl = AControl;
		}

		public Binding this[int AIndex]
		{
			get { return (Binding)List[AIndex]; }
		}
	}

	/// <summary>
	/// The bindings of a form; UpdateBinding takes a control's binding into the form's context.
	/// </summary>
	public class BindingContext
	{
		protected internal object FOwner;
		protected internal System.Collections.ArrayList FBindings = new System.Collections.ArrayList();

		public BindingContext(object AOwner)
		{
			FOwner = AOwner;
		}

		public void UpdateBinding(Binding ABinding)
		{
			if (ABinding != null && !FBindings.Contains(ABinding))
			{
				FBindings.Add(ABinding);
			}
		}
	}
}
