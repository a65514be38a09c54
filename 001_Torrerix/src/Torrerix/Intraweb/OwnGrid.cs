using System;

namespace Torrerix.Intraweb
{
	public partial class Grid
	{
		/// <summary>The cells by row, then column; a cell is made on first use (Cell[row, column]).</summary>
		protected internal GridCell[][] FCells;

		/// <summary>Resizes every row to AValue columns; cells beyond it are freed.</summary>
		protected internal void SetColumnCount(int AValue)
		{
			if (AValue < 1)
			{
				AValue = 1;
			}
			for (int f = 0; f <= (FCells != null ? FCells.Length : 0) - 1; f++)
			{
				GridCell[] LRow = FCells[f] ?? new GridCell[0];
				for (int c = AValue; c < LRow.Length; c++)
				{
					if (LRow[c] != null)
					{
						FCellCollection.Delete(LRow[c].Index);
					}
				}
				Array.Resize(ref LRow, AValue);
				FCells[f] = LRow;
			}
			FColumnCount = AValue;
			Invalidate();
		}

		/// <summary>Resizes the grid to AValue rows; rows beyond it are freed.</summary>
		protected internal void SetRowCount(int AValue)
		{
			if (AValue < 1)
			{
				AValue = 1;
			}
			Units.GridCommon.ResizeRows(ref FCells, FColumnCount, FCellCollection, AValue);
			FRowCount = AValue;
			Invalidate();
		}
	}
}
