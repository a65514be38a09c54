/*
 * Abstract component that publishes tabular data to the browser as JavaScript. Subclasses supply
 * the column names through GetColumnNames and the data array's script through RenderData.
 * RenderHTML combines these with RenderColNames and queues the script file and declarations on a
 * Component40Context. It also adds an init step that constructs a CSDataSet from the two arrays.
 * It emits no HTML tag of its own, and the owner constructor checks the license first.
 */
namespace Torrerix.Intraweb {
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System.Runtime.Versioning;
	using Elrevia.Delphi;
	using Elrevia.Vcl;
	using Elrevia.Vcl.Units;
	using Torrerix.Intraweb.Units;
	
	[TUnitName("Torrerix.Intraweb.ClientSideDatasetBaseUnit")]
	public abstract class ClientSideDatasetBase : BaseHTMLComponent {
		
		[ComVisibleAttribute(false)]
		[CLSCompliant(false)]
		public class ClientSideDatasetBaseFactory : BaseHTMLComponent.BaseHTMLComponentFactory {
			
			public static ClientSideDatasetBase.ClientSideDatasetBaseFactory DatasetBaseFactory;
			
			public ClientSideDatasetBaseFactory() {
				this.FInstanceTypeHandle = typeof(ClientSideDatasetBase).TypeHandle;
				// Reading HTMLComponentFactory runs that factory's static constructor first, so
				// the parent link is never taken before the parent exists.
				this.FClassParent = BaseHTMLComponent.BaseHTMLComponentFactory.HTMLComponentFactory;
			}
			
			static ClientSideDatasetBaseFactory() {
				ClientSideDatasetBase.ClientSideDatasetBaseFactory.DatasetBaseFactory = new ClientSideDatasetBase.ClientSideDatasetBaseFactory();
				RuntimeHelpers.RunClassConstructor(typeof(ClientSideDatasetBase).TypeHandle);
			}
			
			public override object CreateInstance(TPlatformComponent AOwner) {
				
				throw new MemberAccessException("Cannot create an instance of the abstract class ClientSideDatasetBase.");
			}
			
			public override object CreateInstance() {
				
				throw new MemberAccessException("Cannot create an instance of the abstract class ClientSideDatasetBase.");
			}
		}
		
		/// <summary>
		/// Names Component40Context's metaclass; RenderHTML relies on receiving a context of that
		/// type.
		/// </summary>
		[return: TAliasType(typeof(BaseComponentContext.ComponentContextMeta))]
		protected internal override BaseComponentContext.ComponentContextMeta ComponentContextClass() {
			
			BaseComponentContext.ComponentContextMeta Result = default(BaseComponentContext.ComponentContextMeta);
			
			Result = Component40Context.ComponentContextFactory.Instance;
			
			return Result;
		}
		
		public ClientSideDatasetBase(TPlatformComponent AOwner) : 
				base(AOwner) {
			// When the license lacks laCSDS, an ltPackagedPage license throws only if GServerType
			// is stPage, and any other license type always throws.
			if (!Torrerix.Intraweb.Units.Klooch.GLicense.CanIDoThis(TLicenseAbility.laCSDS)) {
				if (Torrerix.Intraweb.Units.Klooch.GLicense.LicenseVal == TLicenseType.ltPackagedPage) {
					if (Torrerix.Intraweb.Units.Global.GServerType == ServerType.stPage) {
						throw new System.Exception("Client side data is only available in the Enterprise edition.");
					}
				} else {
					throw new System.Exception("Client side data is only available in the Enterprise edition.");
				}
			}
		}
		
		public ClientSideDatasetBase() {
		}
		
		static ClientSideDatasetBase() {
			RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.ClientSideDatasetBaseUnit).TypeHandle);
		}

		public abstract void GetColumnNames(TDotNetStringList ADest);
		
		public abstract string RenderData([In] string AArrayName);

		/// <summary>
		/// Fills a temporary list from GetColumnNames and appends each name in order. With no
		/// columns, LastIndex is -1 and the result stays empty. The list is freed in finally, even
		/// if GetColumnNames throws.
		/// </summary>
		public virtual string RenderColNames() {
			
			string Result = default(string);
			
			TDotNetStringList ColumnNames = new TDotNetStringList();
			int Index;
			int LastIndex;
			try {
				this.GetColumnNames(ColumnNames);
				Result = "";
				LastIndex = checked((((TStrings)ColumnNames).Count - 1));
				for (Index = 0; Index <= LastIndex; Index = checked((Index + 1))) {
					Result = Result + "" + ColumnNames[Index] + "" + Torrerix.Intraweb.Units.SWSystem.iif((Index < checked((ColumnNames.Count - 1))), "", "");
				}
				Result = Result + "";
			} finally {
				Object Temp = ColumnNames;
				SysUtils.FreeAndNil(ref Temp);
				ColumnNames = Temp as TDotNetStringList;
			}
			
			return Result;
		}

		/// <summary>
		/// The hard cast throws InvalidCastException for any other context type. With HTMLName
		/// "DS1", the script declares CSDSFieldNames_DS1, fills CSDSDataArray_DS1 through
		/// RenderData and declares CSDSDS1. The init step then assigns CSDSDS1 a new CSDataSet
		/// built from those two arrays. The method returns null, so no tag is emitted.
		/// </summary>
		public override HTMLTag RenderHTML(BaseHTMLComponentContext AContext) {
			
			HTMLTag Result = null;
			
			Component40Context Context = (Component40Context)(Object)AContext;
			Context.AddScriptFile("cDataSet.js");
			Context.AddToJavaScriptOnce("var CSDSFieldNames_" + HTMLName + " = new Array(" + this.RenderColNames() + ");" + ""
				+ this.RenderData("CSDSDataArray_" + HTMLName) + ";"
				+ "var CSDS" + HTMLName + StringDecryptor.DecryptString("", 792260968));
			Context.AddToIWCLInitProc("CSDS" + HTMLName + " = new CSDataSet(CSDSFieldNames_" + HTMLName + StringDecryptor.DecryptString("", 2026382114)
				+ "CSDSDataArray_" + HTMLName + StringDecryptor.DecryptString("", 1877553127));
			
			return Result;
		}
	}
}
