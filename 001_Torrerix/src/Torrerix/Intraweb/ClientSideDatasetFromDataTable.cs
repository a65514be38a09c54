/*
 * Concrete client side dataset fed from a System.Data.DataTable. GetColumnNames takes each
 * column's Caption, and RenderData writes every row as a JavaScript array literal, so the base
 * RenderHTML can build the browser-side dataset from them. When no table is set, they yield only
 * an empty list or an empty array. UseDisplayFormat chooses whether primitive values are written
 * as quoted text or as bare literals, and EscapeJavaScriptString escapes all quoted text. Unlike
 * the abstract levels, its factory creates real instances.
 */
namespace Torrerix.Intraweb {
	using System;
	using System.ComponentModel;
	using System.Data;
	using System.Drawing;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System.Runtime.Versioning;
	using Elrevia.Delphi;
	using Elrevia.Vcl;
	using Elrevia.Vcl.Units;
	using Torrerix.Intraweb.Units;
	
	[TUnitName("Torrerix.Intraweb.ClientSideDatasetFromDataTableUnit")]
	[ToolPalette("Intraweb ClientSide Controls")]
	[ToolboxItem(true)]
	[ToolboxBitmap(typeof(ClientSideDatasetFromDataTable), "ClientSideDatasetFromDataTable.bmp")]
	public class ClientSideDatasetFromDataTable : ClientSideDatasetBase {
		
		[ComVisibleAttribute(false)]
		[CLSCompliant(false)]
		public class ClientSideDatasetFromDataTableFactory : ClientSideDatasetBase.ClientSideDatasetBaseFactory {
			
			public static ClientSideDatasetFromDataTable.ClientSideDatasetFromDataTableFactory DatasetFromDataTableFactory;
			
			public ClientSideDatasetFromDataTableFactory() {
				this.FInstanceTypeHandle = typeof(ClientSideDatasetFromDataTable).TypeHandle;
				this.FClassParent = ClientSideDatasetBase.ClientSideDatasetBaseFactory.DatasetBaseFactory;
			}
			
			static ClientSideDatasetFromDataTableFactory() {
				ClientSideDatasetFromDataTable.ClientSideDatasetFromDataTableFactory.DatasetFromDataTableFactory = new ClientSideDatasetFromDataTable.ClientSideDatasetFromDataTableFactory();
				RuntimeHelpers.RunClassConstructor(typeof(ClientSideDatasetFromDataTable).TypeHandle);
			}
			
			public override object CreateInstance(TPlatformComponent AOwner) {
				
				var Result = new ClientSideDatasetFromDataTable(AOwner);
				
				return Result;
			}
			
			public override object CreateInstance() {
				
				var Result = new ClientSideDatasetFromDataTable();
				
				return Result;
			}
		}
		
		/// <summary>
		/// Backs UseDisplayFormat; InitControl resets it to false.
		/// </summary>
		internal bool displayFormatEnabled;
		
		protected internal System.Data.DataTable FDataTable;
		
		public ClientSideDatasetFromDataTable(TPlatformComponent AOwner) : 
				base(AOwner) {
		}
		
		public ClientSideDatasetFromDataTable() {
		}
		
		static ClientSideDatasetFromDataTable() {
			RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.ClientSideDatasetFromDataTableUnit).TypeHandle);
		}

		internal void SetDataTable([In] System.Data.DataTable Value) {
			
			this.FDataTable = Value;
		}
		
		internal void SetUseDisplayFormat([In] bool Value) {
			
			this.displayFormatEnabled = Value;
		}
		
		/// <summary>
		/// True only when a table is assigned; otherwise the rendering methods skip all access to
		/// the table.
		/// </summary>
		protected internal bool Able() {
			
			bool Result = default(bool);
			
			Result = this.DataTable != null;
			
			return Result;
		}
		
		/// <summary>
		/// Runs after base initialization, so any UseDisplayFormat value set before InitControl is
		/// overwritten with false.
		/// </summary>
		protected internal override void InitControl() {
			
			base.InitControl();
			
			this.displayFormatEnabled = false;
		}
		
		/// <summary>
		/// DataColumn.Caption falls back to ColumnName when no caption is set, so the browser
		/// receives captions, which need not match the column names.
		/// </summary>
		public override void GetColumnNames(TDotNetStringList ADest) {
			
			ADest.Clear();
			if (this.Able()) {
				foreach (DataColumn Column in this.FDataTable.Columns) {
					((TStringList)ADest).Add(Column.Caption);
				}
			}
		}
		
		/// <summary>
		/// The output starts with the array creation, followed by one line per row, numbered from 0
		/// in table order. For example, a row holding 5 and a"b gives Arr[0] = [5,"a\"b"]; followed
		/// by a CRLF.
		/// </summary>
		public override string RenderData([In] string AArrayName) {
			
			string Result = default(string);
			
			object Value;
			int RowIndex;
			int ColumnIndex;
			string OldDecimalSeparator;
			Result = "" + AArrayName + " = new Array();" + "";
			if (this.Able()) {
				RowIndex = 0;
				// The global decimal separator is swapped for the duration of rendering and
				// restored in finally, even when a row throws.
				OldDecimalSeparator = SysUtils.DecimalSeparator;
				SysUtils.DecimalSeparator = StringDecryptor.DecryptString("", 98590374);
				try {
					foreach (DataRow Row in this.FDataTable.Rows) {
						Result = Result + AArrayName + "[" + Convert.ToString(RowIndex) + "] = [";
						RowIndex = (RowIndex + 1);
						for (ColumnIndex = 0; ColumnIndex <= this.FDataTable.Columns.Count - 1; ColumnIndex = (ColumnIndex + 1)) {
							Value = Row[ColumnIndex];
							// Only CLR primitive types such as int, double and bool can become
							// bare literals. String, decimal, DateTime and DBNull are not
							// primitive and are always written as quoted text, so a DBNull cell
							// becomes an empty quoted string.
							if (Value.GetType().IsPrimitive) {
								if (this.UseDisplayFormat) {
									Result = Result + "\"" + EscapeJavaScriptString(Value.ToString()) + "\"";
								} else {
									// Bools become the JavaScript literals true and false; other
									// primitives use the invariant culture, so 1.5 is always
									// written as 1.5.
									Result = Result + (Value is bool ? ((bool)Value ? "true" : "false") : Convert.ToString(Value, System.Globalization.CultureInfo.InvariantCulture));
								}
							} else {
								Result = Result + "\"" + EscapeJavaScriptString(Value.ToString()) + "\"";
							}
							// Commas separate the cells; after the last column the row's array
							// literal is closed and the line ended.
							Result = Result + Torrerix.Intraweb.Units.SWSystem.iif((ColumnIndex < this.FDataTable.Columns.Count - 1), ",", "];\r\n");
						}
					}
				} finally {
					SysUtils.DecimalSeparator = OldDecimalSeparator;
				}
			}
			return Result;
		}
		
		private static string EscapeJavaScriptString(string AValue) {
			
			System.Text.StringBuilder Builder = new System.Text.StringBuilder(AValue.Length);
			foreach (char C in AValue) {
				switch (C) {
					case '\\': Builder.Append("\\\\"); break;
					case '"': Builder.Append("\\\""); break;
					case '\'': Builder.Append("\\'"); break;
					case '\n': Builder.Append("\\n"); break;
					case '\r': Builder.Append("\\r"); break;
					case '\t': Builder.Append("\\t"); break;
					default:
						if (C < ' ' || C == '<' || C == '>' || C == '&' || C == '\u2028' || C == '\u2029') {
							Builder.Append("\\u").Append(((int)C).ToString("x4"));
						} else {
							Builder.Append(C);
						}
						break;
				}
			}
			return Builder.ToString();
		}
		
		/// <summary>
		/// Setting this only stores the reference through SetDataTable; the rows are read later,
		/// when RenderData runs.
		/// </summary>
		[BrowsableAttribute(true)]
		public System.Data.DataTable DataTable {
			get {
				System.Data.DataTable Result = default(System.Data.DataTable);
				Result = this.FDataTable;
				return Result;
			}
			set {
				this.SetDataTable(value);
			}
		}
		
		[DefaultValueAttribute((short)0)]
		[BrowsableAttribute(true)]
		public bool UseDisplayFormat {
			get {
				bool Result = default(bool);
				Result = this.displayFormatEnabled;
				return Result;
			}
			set {
				this.SetUseDisplayFormat(value);
			}
		}
	}
}
