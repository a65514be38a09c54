/*
 * Implements a WAP grid whose cells live in a jagged array FCells[row][column]. The cell objects
 * themselves are owned by FCellCollection. GetCell and the indexer create cells lazily, while
 * CellExists range-checks indexes and throws when they are out of bounds. RenderCells emits one
 * row tag per row, with either the cell's own rendering or an empty placeholder in each column.
 * DeleteRow and DeleteColumn shift references in the array and then reduce the counts. Submit only
 * records the posted value, which GetSubmitParam returns.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using Elrevia.Delphi;
using Elrevia.Vcl;
using ResourceStrings = Torrerix.Intraweb.Units.ResourceStrings;
using SysUtils = Elrevia.Vcl.Units.SysUtils;

namespace Torrerix.Intraweb
{
	/// <summary>
	///Summary description for GridWAP.
	///</summary>
	[System.Drawing.ToolboxBitmapAttribute(typeof(GridWAP), "GridWAP.bmp")]
	[TUnitName("Torrerix.Intraweb.GridsWAP")]
	[ToolboxItem(true)]
	public partial class GridWAP : CustomGridWAP, IIWSubmitControl
	{
		[CLSCompliant(false), ComVisible(false)]
		public class GridWAPClass : CustomGridWAP.CustomGridWAPFactory
		{
			public static GridWAP.GridWAPClass Registration;
			
			public GridWAPClass()
			{
				FInstanceTypeHandle = typeof(GridWAP).TypeHandle;
				FClassParent = CustomGridWAP.CustomGridWAPFactory.Instance52;
			}
			
			static GridWAPClass()
			{
				GridWAP.GridWAPClass.Registration = new GridWAP.GridWAPClass();
				RuntimeHelpers.RunClassConstructor(typeof(GridWAP).TypeHandle);
			}
			
			public override System.Object CreateInstance()
			{
				return new GridWAP();
			}
			
			public override System.Object CreateInstance(TPlatformComponent AOwner)
			{
				return new GridWAP(AOwner);
			}
		} /* class GridWAPClass */
		
		static GridWAP()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.GridsWAP).TypeHandle);
		}
		
		/// <summary>
		/// Last value passed to Submit, returned unchanged by GetSubmitParam.
		/// </summary>
		protected internal string FSubmitParam;
		/// <summary>
		/// Owns the cell objects; FCells only holds references to items of this collection, and
		/// IsValidCell checks membership by ID.
		/// </summary>
		protected internal GridCellsWAP FCellCollection;
		
		/// <summary>
		/// On first access for a position, a new collection item is stored in FCells, and later
		/// calls return that same object. Out-of-range indexes throw inside CellExists before
		/// anything is written.
		/// </summary>
		protected internal GridCellWAP GetCell(int ARow, int AColumn)
		{
			if (!CellExists(ARow, AColumn))
				FCells[ARow][AColumn] = FCellCollection.Add();
			
			return FCells[ARow][AColumn];
		}
		
		/// <summary>
		/// Every row gets ColumnCount children. For example, in a 2x3 grid where only cell (0,1)
		/// exists, the output is 2 row tags with 3 children each; one child is rendered by that
		/// cell and the other five are placeholder tags holding empty text.
		/// </summary>
		protected internal override void RenderCells(BaseWAPComponentContext AContext, WAPTag AGridTag)
		{
			int I = 0;
			int k = RowCount - 1;
			for (int i = 0; i <= k; i++)
			{
				MarkupLanguageTag LRow = AGridTag.Contents.AddTag(string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 820518280)), false);
				int l = ColumnCount - 1;
				for (int j = I; j <= l; j++)
				{
					if (CellExists(i, j))
					{
						GridCellWAP LCell = FCells[i][j];
						LRow.Contents.AddTagAsObject(LCell.RenderSelf(this, i, j, AContext, ""), false);
					}
					else
					{
						MarkupLanguageTag LCell = LRow.Contents.AddTag(string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 2080813602)), false);
						
						TextElement LText = LCell.Contents.AddText("", false);
					}
				}
			}
		}
		
		protected internal override void Submit(string AValue)
		{
			FSubmitParam = AValue;
		}
		
		/// <summary>
		/// True only when the collection item found by the cell's ID equals the given cell; false
		/// when no item has that ID.
		/// </summary>
		protected internal override bool IsValidCell(GridCellWAP ACell)
		{
			TCollectionItem vOneCell = FCellCollection.FindItemID(ACell.ID);
			return object.Equals(vOneCell, ACell);
		}
		
		/// <summary>
		/// Starts with a fresh collection and a 1x1 grid. The copy steps keep at most the first row
		/// and the first cell of any existing FCells; if FCells was null, the result is a single
		/// row holding one null slot.
		/// </summary>
		protected internal override void InitControl()
		{
			base.InitControl();
			FCellCollection = new GridCellsWAP(this, GridCellWAP.GridCellWAPFactory.Instance);
			FColumnCount = 1;
			FRowCount = 1;
			
			GridCellWAP[][] vOldSubCells = FCells;
			FCells = new GridCellWAP[1][];
			if (vOldSubCells != null)
			{
				int j = vOldSubCells.Length;
				int i = (1 < j) ? 1 : j;
				if (0 < i)
					Array.Copy(vOldSubCells, FCells, i);
			}
			
			GridCellWAP[] vOldCells = FCells[0];
			FCells[0] = new GridCellWAP[1];
			GridCellWAP[] vCells = FCells[0];
			if (vOldCells != null)
			{
				int j1 = vOldCells.Length;
				int i1 = (1 < j1) ? 1 : j1;
				if (0 < i1)
					Array.Copy(vOldCells, vCells, i1);
			}
		}
		
		/// <summary>
		/// The ref parameter needs an object-typed variable, so the field goes through a temporary,
		/// and its resulting value is copied back before base disposal.
		/// </summary>
		protected override void Dispose(bool ADispose)
		{
			object tempRefparam = FCellCollection;
			SysUtils.FreeAndNil(ref tempRefparam);
			FCellCollection = tempRefparam as GridCellsWAP;
			base.Dispose(ADispose);
		}
		
		/// <summary>
		/// Assumes FCells has a row array at ARow; returns true once a cell object has been stored
		/// at that position.
		/// </summary>
		public bool CellExists(int ARow, int AColumn)
		{
			if (ARow < 0 || ARow >= RowCount || AColumn < 0 || AColumn >= ColumnCount)
				throw new Exception(ResourceStrings.RSIndexOutOfBounds);
			
			GridCellWAP[] LCells = FCells[ARow];
			
			return (LCells[AColumn] != null);
		}
		
		/// <summary>
		/// Example: a row [a,b,c] with column 0 deleted becomes [b,c,null], and ColumnCount goes
		/// from 3 to 2.
		/// </summary>
		public void DeleteColumn(int AColumn)
		{
			int I;
			GridCellWAP[] vCells;
			int vRow;
			
			if (AColumn < 0 || AColumn >= ColumnCount)
				throw new Exception(ResourceStrings.RSIndexOutOfBounds);
			
			// Iterates over FCells.Length rows, which is the array size rather than RowCount.
			for (vRow = 0; vRow <= (((FCells != null)?FCells.Length:0)) - 1; vRow++)
			{
				if (CellExists(vRow, AColumn))
					FCells[vRow][AColumn].Free();
				
				vCells = FCells[vRow];
				for (I = AColumn; I <= (((vCells != null)?vCells.Length:0)) - 1 - 1; I++)
				{
					vCells[I] = FCells[vRow][I + 1];
				}
				// ColumnCount is still the old value here, so this clears the old last slot after
				// the shift.
				vCells[ColumnCount - 1] = null;
			}
			
			ColumnCount = ColumnCount - 1;
		}
		
		/// <summary>
		/// Example: for rows [r0,r1,r2] with row 0 deleted, r0's cells are removed from the
		/// collection, the cell references of r1 and r2 move up one row, and the last row is
		/// cleared before RowCount drops from 3 to 2.
		/// </summary>
		public void DeleteRow(int ARow)
		{
			int I;
			int J;
			int K;
			int vMaxColumns;
			GridCellWAP[] vRowCol;
			
			if (ARow < 0 || ARow >= RowCount)
				throw new Exception(ResourceStrings.RSIndexOutOfBounds);
			
			vRowCol = FCells[ARow];
			for (I = (vRowCol != null?vRowCol.Length:0) - 1; I >= 0; I--)
			{
				if (CellExists(ARow, I))
				{
					FCellCollection.Delete(FCells[ARow][I].Index);
				}
			}
			
			// Copies references element by element into the existing row arrays instead of moving
			// the arrays themselves.
			for (K = ARow; K <= (FCells != null?FCells.Length:0) - 1 - 1; K++)
			{
				vRowCol = FCells[K];
				vMaxColumns = (vRowCol != null?vRowCol.Length:0) - 1;
				for (J = 0; J <= vMaxColumns; J++)
				{
					FCells[K][J] = FCells[K + 1][J];
				}
			}
			
			// After the shift, the last row still holds the same references as the row above it;
			// clearing them keeps each cell at exactly one position.
			vRowCol = FCells[RowCount - 1];
			vMaxColumns = (vRowCol != null?vRowCol.Length:0) - 1;
			for (I = 0; I <= vMaxColumns; I++)
			{
				FCells[RowCount - 1][I] = null;
			}
			
			RowCount = RowCount - 1;
		}
		
		public string GetSubmitParam()
		{
			return FSubmitParam;
		}
		
		protected internal TSubmitProc getSubmitProc()
		{
			return base.getSubmitProc();
		}
		
		TSubmitProc IIWSubmitControl.getSubmitProc()
		{
			return this.getSubmitProc();
		}
		
		/// <summary>
		/// Exposed under the name "Cell"; reading it goes through GetCell, so reading an empty
		/// position creates a cell.
		/// </summary>
		[System.Runtime.CompilerServices.IndexerName("Cell")]
		[Browsable(false)]
		public new GridCellWAP this[int ARow, int AColumn]
		{
			get
			{
				return GetCell(ARow, AColumn);
			}
			
		}
		
		/// <summary>
		/// Hides the base property; writes go through SetColumnCount, and RowCount below does the
		/// same through SetRowCount.
		/// </summary>
		[Browsable(true)]
		public new int ColumnCount
		{
			get
			{
				return FColumnCount;
			}
			
			[param: In]
			set
			{
				SetColumnCount(value);
			}
			
		}
		
		[Browsable(true)]
		public new int RowCount
		{
			get
			{
				return FRowCount;
			}
			
			[param: In]
			set
			{
				SetRowCount(value);
			}
			
		}
		
		
		public GridWAP() 
		{
		}
		
		public GridWAP(TPlatformComponent AOwner) : 
			base(AOwner)
		{
		}
	} /* class GridWAP */
} /* namespace Torrerix.Intraweb */
