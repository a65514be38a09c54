/*
 * Implements a web grid control that holds cells in a jagged array of rows, creating each cell
 * lazily on first access, and renders them as an HTML table. Rendering turns each visible
 * clickable cell into a submit link carrying its row and column, and Submit parses that value back
 * and raises the cell-click event. Cells live both in FCells and in FCellCollection, so delete and
 * clear methods must keep the two consistent. InitControl must run before cells are touched,
 * because it creates the collection and the initial 1x1 array. The nested factory creates Grid
 * instances, and two small structs follow.
 */
namespace Torrerix.Intraweb
{
	// references
	using System;
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;
	using System.ComponentModel;
	using System.Drawing;
	using Elrevia.Vcl;
	using Elrevia.Vcl.Units;
	using Torrerix.Intraweb.Units;
	
	/// <summary>
	/// A Simple Grid control
	/// </summary>
	[ToolboxBitmap(typeof(Grid), "Grid.bmp"), ToolboxItem(true)]
	public partial class Grid : CustomGrid, IIWSubmitControl
	{
		#region static
		[ComVisible(false), CLSCompliantAttribute(false)]
		public class GridMetaclass : CustomGrid.CustomGridFactory
		{
			public static GridMetaclass Instance81 = new GridMetaclass();
			static GridMetaclass()
			{
				// Forces Grid's static constructor to run, and through it GridsUnit's, before the
				// factory is used.
				RuntimeHelpers.RunClassConstructor(typeof(Grid).TypeHandle);
			}
			public GridMetaclass()
			{
				this.FInstanceTypeHandle = typeof(Grid).TypeHandle;
				this.FClassParent = CustomGrid.CustomGridFactory.Instance31;
			}
			#region class instance methods
			public override object CreateInstance()
			{
				object Result = new Grid();
				return Result;
			}
			
			public override object CreateInstance(TPlatformComponent AOwner)
			{
				object Result = new Grid(AOwner);
				return Result;
			}
			#endregion
		}
		
		static Grid()
		{
			RuntimeHelpers.RunClassConstructor(typeof(GridsUnit).TypeHandle);
		}
		#endregion
		
		#region variables
		protected internal bool FShowEmptyCells;
		
		protected internal string FSubmitParam;
		
		protected internal GridCells FCellCollection;
		
		protected internal int FColumnCount;
		
		protected internal TIWOnCellClick FOnCellClick;
		
		protected internal int FRowCount;
		
		protected internal int FCurrentRow;
		
		protected internal bool FScrollToCurrentRow;
		#endregion
		
		#region methods
		protected internal virtual void DoCellClick([In]int ARow, [In]int AColumn)
		{
			if (get_OnCellClick() != null)
			{
				get_OnCellClick()(this, ARow, AColumn);
			}
		}
		
		/// <summary>
		/// Returns the cell at the position, creating it on first access: it is added to
		/// FCellCollection, linked to this grid, given a copy of the grid's WebFont, and the
		/// control is invalidated. Out-of-range positions throw through CellExists.
		/// </summary>
		protected internal GridCell GetCell([In]int ARow, [In]int AColumn)
		{
			if (!CellExists(ARow, AColumn))
			{
				FCells[ARow][AColumn] = FCellCollection.Add();
				FCells[ARow][AColumn].FDesignMode = IsDesignMode;
				FCells[ARow][AColumn].Grid = this;
				WebFont font = FCells[ARow][AColumn].Font;
				font.Assign(this.WebFont);
				Invalidate();
			}
			GridCell cell = FCells[ARow][AColumn];
			return cell;
		}
		
		protected internal override void RenderCells([In]Component40Context AContext, [In]HTMLTag AGridTag)
		{
			base.RenderCells(AContext, AGridTag);
			// Emits one tr per row; each slot holds either a rendered cell or a plain td for an
			// unset cell.
			for (int f = 0; f < RowCount; f++)
			{
				HTMLTag tr = AGridTag.Contents.AddTag(string.Intern("tr"), false);
				for (int c = 0; c < ColumnCount; c++)
				{
					if (CellExists(f, c))
					{
						GridCell p = FCells[f][c];
						if (p.Visible && p.Clickable)
						{
							// The submit value is built from the row and column numbers, and
							// Submit later splits it back into those two numbers.
							HTMLTag link = SubmitLink(p.Text, Convert.ToString(f) + string.Intern("") + Convert.ToString(c), false, AContext.Browser);
							string linkHtml;
							// The link is rendered to a string and the stream and link are freed,
							// so only the HTML text reaches RenderSelf; the finally block releases
							// the stream even if rendering throws.
							RenderStream t = new RenderStream();
							try
							{
								link.Render(t);
								linkHtml = t.Extract();
							}
							finally
							{
								t.Free();
							}
							link.Free();
							tr.Contents.AddTagAsObject(p.RenderSelf(this, f, c, AContext, linkHtml), false);
						}
						else
						{
							tr.Contents.AddTagAsObject(p.RenderSelf(this, f, c, AContext, string.Intern("")), false);
						}
					}
					else
					{
						HTMLTag td = tr.Contents.AddTag(string.Intern("td"), false);
						// Unset cells get a non-breaking space in design mode or when
						// ShowEmptyCells is set, which keeps their borders visible; otherwise the
						// td is empty.
						if (IsDesignMode || ShowEmptyCells)
						{
							td.Contents.AddText(string.Intern("&nbsp;"), false);
						}
						else
						{
							td.Contents.AddText("", false);
						}
					}
				}
				// FCurrentRow starts at -1, so no row matches until CurrentRow is set.
				if (FScrollToCurrentRow && f == FCurrentRow)
				{
					// The row id is the current time in milliseconds followed by the row index,
					// e.g. 12345 ms and row 3 give "123453". The time part keeps the id changing
					// between renders.
					string rowId = SysUtils.Format("%d%d", new object[] { SysUtils.TimeStampToMSecs(SysUtils.DateTimeToTimeStamp(Elrevia.Delphi.TDateTime.Now())), f });
					tr.AddStringParam(string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 1195644455)), rowId);
					// The script scrolls the grid element so the marked row sits 40 pixels below
					// the top. On a partial update, extra prefixes are added and the script goes
					// to the update init proc instead of the normal init proc.
					string script = SWSystem.iif(AContext.WebApplication.IsPartialUpdate, string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 1738238519)), "")
						+ "document.getElementById(\"" + HTMLName + "\").scrollTop = "
						+ SWSystem.iif(AContext.WebApplication.IsPartialUpdate, string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 79880365)), "")
						+ "document.getElementById(\"" + rowId + "\").offsetTop - 40;";
					PageContext40 pageContext = (PageContext40)AContext.PageContext;
					if (pageContext.WebApplication.IsPartialUpdate)
					{
						pageContext.AddToUpdateInitProc(script);
					}
					else
					{
						pageContext.AddToInitProc(script);
					}
				}
			}
		}
		
		protected internal override void Submit([In]string AValue)
		{
			// The raw value is kept for GetSubmitParam before it is parsed.
			FSubmitParam = AValue;
			int f;
			int c;
			string v = AValue;
			// Fetch removes the row part from v, leaving the column part in v; both parts are
			// converted with StrToInt before the click is dispatched.
			string p = SWStrings.Fetch(ref v, string.Intern(""), true, true);
			f = SysUtils.StrToInt(p);
			c = SysUtils.StrToInt(v);
			DoCellClick(f, c);
		}
		
		protected internal override bool IsValidCell([In]GridCell ACell)
		{
			// A cell is valid only if the collection item with its ID is that very object, so a
			// freed or foreign cell with a reused ID is rejected.
			TCollectionItem c = FCellCollection.FindItemID(ACell.ID);
			bool Result = object.Equals(c, ACell);
			return Result;
		}
		
		/// <summary>
		/// Called when an object is being freed; any existing cell whose Control points to it has
		/// that reference cleared. Checking CellExists first avoids GetCell creating new cells
		/// during the scan.
		/// </summary>
		protected internal override void Freeing([In]object AObject)
		{
			for (int f = 0; f <= (FCells != null ? FCells.Length : 0) - 1; f++)
			{
				for (int c = 0; c <= (FCells[f] != null ? FCells[f].Length : 0) - 1; c++)
				{
					if (CellExists(f, c))
					{
						if (object.Equals(this[f, c].Control, AObject))
						{
							this[f, c].Control = null;
						}
					}
				}
			}
			Invalidate();
		}
		
		protected internal override void InitControl()
		{
			base.InitControl();
			// Resets to one row and one column with ShowEmptyCells on. Any existing first cell is
			// kept, and FCells is cut down or grown to exactly 1x1.
			FCellCollection = new GridCells(this, GridCell.GridCellClassFactory.Instance);
			FColumnCount = 1;
			FRowCount = 1;
			FShowEmptyCells = true;
			GridCell[][] rows = new GridCell[1][];
			if (this.FCells != null)
			{
				int length = this.FCells.Length;
				if (length > 1)
					length = 1;
				Array.Copy(this.FCells, rows, length);
			}
			this.FCells = rows;
			
			GridCell[] row = FCells[0];
			if (row != null)
			{
				int rowLength;
				if ((rowLength = row.Length) > 1)
					rowLength = 1;
				GridCell[] newRow = new GridCell[1];
				Array.Copy(row, newRow, rowLength);
				FCells[0] = newRow;
			}
			else
			{
				FCells[0] = new GridCell[1];
			}
			
			FScrollToCurrentRow = false;
			// -1 means no current row.
			FCurrentRow = -(1);
		}
		
		protected override void Dispose(bool ADispose)
		{
			// FreeAndNil takes an object by ref, so a temporary is used; FCellCollection ends up
			// null after disposal.
			object obj = FCellCollection;
			SysUtils.FreeAndNil(ref obj);
			FCellCollection = obj as GridCells;
			base.Dispose(ADispose);
		}
		
		/// <summary>
		/// Frees every existing cell and nulls its slot. RowCount and ColumnCount are left
		/// unchanged.
		/// </summary>
		public void Clear()
		{
			for (int f = 0; f <= (FCells != null ? FCells.Length : 0) - 1; f++)
			{
				for (int c = 0; c <= (FCells[f] != null ? FCells[f].Length : 0) - 1; c++)
				{
					if (CellExists(f, c))
					{
						object cell = FCells[f][c];
						SysUtils.FreeAndNil(ref cell);
						FCells[f][c] = cell as GridCell;
					}
				}
			}
			Invalidate();
		}
		
		/// <summary>
		/// Returns the last submited value
		/// </summary>
		public string GetSubmitParam()
		{
			string Result = FSubmitParam;
			return Result;
		}
		
		/// <summary>
		/// Checks if a cell already exists
		/// </summary>
		public bool CellExists([In]int ARow, [In]int AColumn)
		{
			// Throws for positions outside RowCount by ColumnCount rather than returning false. It
			// indexes FCells directly, so FCells must have at least that many rows and columns.
			if (AColumn >= ColumnCount || ARow >= RowCount || AColumn < 0)
				throw new Exception(ResourceStrings.RSIndexOutOfBounds);
			if (ARow < 0)
				throw new Exception(ResourceStrings.RSIndexOutOfBounds);
			bool Result = FCells[ARow][AColumn] != null;
			return Result;
		}
		
		/// <summary>
		/// Deletes a Grid column
		/// </summary>
		public void DeleteColumn([In]int AColumn)
		{
			if (AColumn < 0 || AColumn >= ColumnCount)
				throw new Exception(ResourceStrings.RSIndexOutOfBounds);
			
			Invalidate();
			int c;
			int f;
			// Shifts each row's cells one slot left from AColumn, freeing the cell at AColumn
			// first. For example, A B C with column 1 deleted becomes A C C, and the next loop
			// clears the last slot to give A C null.
			for (f = 0; f <= (FCells != null ? FCells.Length : 0) - 1; f++)
			{
				for (c = AColumn; c <= (FCells[f] != null ? FCells[f].Length : 0) - 2; c++)
				{
					if (c == AColumn && CellExists(f, c))
					{
						FCells[f][c].Free();
					}
					FCells[f][c] = FCells[f][c + 1];
				}
			}
			for (f = 0; f <= (FCells != null ? FCells.Length : 0) - 1; f++)
			{
				FCells[f][checked(ColumnCount - 1)] = null;
			}
			// Goes through the ColumnCount setter, so SetColumnCount applies to the reduced count.
			ColumnCount = checked(ColumnCount - 1);
		}
		
		/// <summary>
		/// Deletes a Grid row
		/// </summary>
		public void DeleteRow([In]int ARow)
		{
			if (ARow < 0 || ARow >= RowCount)
				throw new Exception(ResourceStrings.RSIndexOutOfBounds);
			Invalidate();
			int c;
			int f;
			// The row's cells are deleted from FCellCollection from the last column down, using
			// each cell's collection Index.
			for (c = (FCells[ARow] != null ? FCells[ARow].Length : 0) - 1; c >= 0; c--)
			{
				if (CellExists(ARow, c))
				{
					FCellCollection.Delete(FCells[ARow][c].Index);
				}
			}
			// Moves each later row's cell references up by one. For rows R0 R1 R2 with row 0
			// deleted, this gives R1 R2 R2, and the last row's slots are nulled next.
			for (f = ARow; f <= (FCells != null ? FCells.Length : 0) - 2; f++)
			{
				for (c = 0; c <= (FCells[f] != null ? FCells[f].Length : 0) - 1; c++)
				{
					FCells[f][c] = FCells[checked(f + 1)][c];
				}
			}
			GridCell[] lastRow = FCells[checked(RowCount - 1)];
			for (c = 0; c <= (lastRow != null ? lastRow.Length : 0) - 1; c++)
			{
				lastRow[c] = null;
			}
			// Goes through the RowCount setter, so SetRowCount applies to the reduced count.
			RowCount = checked(RowCount - 1);
		}
		
		/// <summary>
		/// Array with all Grid cells accessible by Cell[Row,Column]
		/// </summary>
		[Browsable(false), IndexerName("Cell")]
		public GridCell this[[In]int ARow, [In]int AColumn]
		{
			get
			{
				GridCell Result = GetCell(ARow, AColumn);
				return Result;
			}
		}
		
		/// <summary>
		/// Current grid row
		/// </summary>
		[Browsable(false)]
		public int CurrentRow
		{
			get
			{
				int Result = FCurrentRow;
				return Result;
			}
			set
			{
				FCurrentRow = value;
			}
		}
		
		[Browsable(true)]
		public new string FriendlyName
		{
			get
			{
				string Result = base.FriendlyName;
				return Result;
			}
			set
			{
				base.FriendlyName = value;
			}
		}
		
		/// <summary>
		/// Number of columns
		/// </summary>
		[Browsable(true)]
		public int ColumnCount
		{
			get
			{
				int Result = FColumnCount;
				return Result;
			}
			set
			{
				SetColumnCount(value);
			}
		}
		
		/// <summary>
		/// Synchronized accessors lock on this instance, so reading and replacing the handler do
		/// not overlap.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TIWOnCellClick get_OnCellClick()
		{
			TIWOnCellClick Result = FOnCellClick;
			return Result;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnCellClick(TIWOnCellClick Value)
		{
			FOnCellClick = Value;
		}
		
		/// <summary>
		/// Fires when a cell is clicked
		/// </summary>
		public event TIWOnCellClick OnCellClick
		{
			// Adding a handler replaces any existing one, so the grid holds a single click handler
			// at a time.
			[MethodImpl(MethodImplOptions.Synchronized)]add
			{
				set_OnCellClick(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]remove
			{
				// Removal clears the handler only if it is the one currently stored.
				if (get_OnCellClick() == value)
				{
					set_OnCellClick(null);
				}
			}
		}
		
		/// <summary>
		/// Number of rows
		/// </summary>
		[Browsable(true)]
		public int RowCount
		{
			get
			{
				int Result = FRowCount;
				return Result;
			}
			set
			{
				SetRowCount(value);
			}
		}
		
		[Browsable(true)]
		public int TabOrder
		{
			get
			{
				int Result = base.TabOrder;
				return Result;
			}
			set
			{
				base.TabOrder = value;
			}
		}
		
		/// <summary>
		/// When true, all empty cells are rendered as &lt;td&gt;&amp;nbsp;&lt;/td&gt;
		/// </summary>
		[Browsable(true)]
		public bool ShowEmptyCells
		{
			get
			{
				bool Result = FShowEmptyCells;
				return Result;
			}
			set
			{
				FShowEmptyCells = value;
			}
		}
		
		/// <summary>
		/// Scroll the grid to the current row position
		/// </summary>
		[Browsable(true)]
		public bool ScrollToCurrentRow
		{
			get
			{
				bool Result = FScrollToCurrentRow;
				return Result;
			}
			set
			{
				FScrollToCurrentRow = value;
			}
		}
		#endregion
		
		#region constructors
		public Grid() : base()
		{
		}
		
		public Grid(TPlatformComponent AOwner) : base(AOwner)
		{
			
		}
		
		protected internal new TSubmitProc getSubmitProc()
		{
			TSubmitProc Result = base.getSubmitProc();
			return Result;
		}
		/// <summary>
		/// Explicit interface implementation forwarding to the inherited submit procedure.
		/// </summary>
		TSubmitProc IIWSubmitControl.getSubmitProc() { return this.getSubmitProc(); }
		#endregion
	}
}
namespace Elrevia.Vcl
{
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;
	
	[StructLayout(LayoutKind.Auto)]
	public struct TTimeStamp
	{
		/// <summary>
		/// Integer time and date parts of a timestamp; the static constructor makes sure SysUtils
		/// is initialized before the struct is used.
		/// </summary>
		public int Time;
		
		public int Date;
		
		static TTimeStamp()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
		}
	}
}
namespace Torrerix.Intraweb
{
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;
	
	[StructLayout(LayoutKind.Sequential, Pack = 8)]
	public struct ShowMessageData
	{
		public bool Active;
		
		public ShowMessageType AlertType;
		
		public string Text;
		
		public string Template;
		
		static ShowMessageData()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.Application).TypeHandle);
		}
	}
}
