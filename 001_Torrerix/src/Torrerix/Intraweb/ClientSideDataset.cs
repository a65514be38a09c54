/*
 * Holds a list of column names and a list of data rows, and renders the rows as array-literal text
 * assigned to a variable named "id_V" plus a given array name. Both lists are created in
 * InitControl, kept for the component's lifetime, and freed in Dispose. The property setters and
 * GetColumnNames copy contents with Assign instead of swapping references, so the fields keep
 * pointing at these owned lists. The nested factory builds instances for the framework and links
 * to the base dataset factory.
 */
using Elrevia.Vcl;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Torrerix.Intraweb
{
	[ToolboxBitmapAttribute(typeof(ClientSideDataset), "ClientSideDataset.bmp")]
	[ToolPalette("Intraweb ClientSide Controls")]
	[Elrevia.Delphi.TUnitName("Torrerix.Intraweb.ClientSideDatasetUnit")]
	[ToolboxItem(true)]
	public class ClientSideDataset : Torrerix.Intraweb.ClientSideDatasetBase
	{
		protected internal TDotNetStringList FColumnNames;

		protected internal TDotNetStringList FData;

		/// <summary>
		/// Passes AValue to the owned list's Assign instead of replacing the field, so FColumnNames
		/// keeps referring to the list that Dispose frees.
		/// </summary>
		protected internal void SetColumnNames(TDotNetStringList AValue)
		{
			this.FColumnNames.Assign(AValue);
		}

		protected internal void SetData([In] TDotNetStringList AValue)
		{
			this.FData.Assign(AValue);
		}

		/// <summary>
		/// Content visibility makes the designer serialize the list's entries rather than the list
		/// reference; the setter then fills the existing list.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Browsable(true)]
		public TDotNetStringList ColumnNames
		{
			get
			{
				TDotNetStringList result = this.FColumnNames;
				return result;
			}
			set
			{
				this.SetColumnNames(value);
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Browsable(true)]
		public TDotNetStringList Data
		{
			get
			{
				TDotNetStringList result = this.FData;
				return result;
			}
			[param: In]
			set
			{
				this.SetData(value);
			}
		}

		/// <summary>
		/// The lists must exist before any setter, GetColumnNames or RenderData runs, because those
		/// call into them without a null check.
		/// </summary>
		protected internal override void InitControl()
		{
			base.InitControl();
			this.FColumnNames = new TDotNetStringList();
			this.FData = new TDotNetStringList();
		}

		/// <summary>
		/// The Disposed_ flag makes repeat calls do nothing. Each list passes through a local
		/// object variable to FreeAndNil by reference, and that variable is then written back to
		/// the field.
		/// </summary>
		public override void Dispose()
		{
			if (!this.Disposed_)
			{
				object data = this.FData;
				Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref data);
				this.FData = data as TDotNetStringList;
				object columnNames = this.FColumnNames;
				Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref columnNames);
				this.FColumnNames = columnNames as TDotNetStringList;
				base.Dispose();
				this.Disposed_ = true;
			}
		}

		/// <summary>
		/// Fills the caller's list from the owned names, so ADest must not be null.
		/// </summary>
		public override void GetColumnNames(TDotNetStringList ADest)
		{
			ADest.Assign(this.FColumnNames);
		}

		/// <summary>
		/// Each non-empty row is wrapped in its own brackets. With AArrayName "X" and rows "1,2"
		/// and "3,4", the result is id_VX = [, then [ 1,2 ], followed by ",\r\n", then [ 3,4 ] and
		/// ];, with each bracket and row on its own line.
		/// </summary>
		public override string RenderData([In] string AArrayName)
		{
			string text = "id_V" + AArrayName + " = [" + Environment.NewLine;
			int num = 0;
			// The checked block raises OverflowException on integer overflow. With zero rows,
			// Count - 1 is -1, so the loop never runs and only the opening and closing lines are
			// produced.
			checked
			{
				for (int i = num; i <= this.Data.Count - 1; i++)
				{
					string line = this.Data.get_Strings(i);
					// Null or empty rows add nothing to the output.
					if (line != null && line.Length > 0)
					{
						text = string.Concat(new string[]
						{
							text,
							"[",
							Environment.NewLine,
							line,
							Environment.NewLine,
							"]",
							Torrerix.Intraweb.Units.SWSystem.iif(i < this.Data.Count - 1, ",\r\n", "")
						});
					}
				}
				text = text + "];" + Environment.NewLine;
				return text;
			}
		}

		public ClientSideDataset(TPlatformComponent AOwner) : base(AOwner)
		{
		}

		public ClientSideDataset()
		{
		}

		/// <summary>
		/// Each factory records the type it builds and its parent factory, and exposes one static
		/// instance.
		/// </summary>
		[CLSCompliant(false)]
		[ComVisible(false)]
		public class ClientSideDatasetFactory : Torrerix.Intraweb.ClientSideDatasetBase.ClientSideDatasetBaseFactory
		{
			public static ClientSideDataset.ClientSideDatasetFactory Instance;

			public ClientSideDatasetFactory()
			{
				this.FInstanceTypeHandle = typeof(ClientSideDataset).TypeHandle;
				this.FClassParent = Torrerix.Intraweb.ClientSideDatasetBase.ClientSideDatasetBaseFactory.DatasetBaseFactory;
			}

			public override object CreateInstance()
			{
				return new ClientSideDataset();
			}

			public override object CreateInstance(TPlatformComponent AOwner)
			{
				return new ClientSideDataset(AOwner);
			}

			/// <summary>
			/// The static constructor creates the single shared Instance the first time the factory
			/// type is used.
			/// </summary>
			static ClientSideDatasetFactory()
			{
				ClientSideDataset.ClientSideDatasetFactory.Instance = new ClientSideDataset.ClientSideDatasetFactory();
			}
		}
	}
}
