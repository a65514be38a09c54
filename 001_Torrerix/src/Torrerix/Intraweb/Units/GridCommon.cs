using System.Web.UI;
using System.Web.UI.WebControls;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;

namespace Torrerix.Intraweb.Units
{
	public sealed class GridCommon
	{
		
		
		public static string[] IWGridAlignments;
		
		public static void InitializeGridCommon()
		{
		}

		/// <summary>
		/// A grid cell as a TD (TH for a header cell) holding AText, or ACellText when AText is empty;
		/// an invisible cell is an empty TD. GridCell and GridCell32 render with it.
		/// </summary>
		public static HTMLTag RenderCell(bool AHeader, bool AVisible, string AText, string ACellText)
		{
			HTMLTag tag = new HTMLTag(AHeader && AVisible ? "TH" : "TD", null, 0);
			tag.Contents.AddText(!AVisible ? "" : string.IsNullOrEmpty(AText) ? ACellText : AText, false);
			return tag;
		}

		/// <summary>
		/// Sets a grid's row count (Grid32, GridWAP) to AValue when it differs and is positive; outside
		/// design mode the cells are resized first (ResizeRows).
		/// </summary>
		public static void SetRowCount<T>(TPlatformComponent AGrid, ref T[][] ACells, ref int ARowCount, int AColumnCount, TCollection ACollection, int AValue) where T : TCollectionItem
		{
			if (AValue != ARowCount && AValue > 0)
			{
				if (!AGrid.IsDesignMode)
				{
					ResizeRows(ref ACells, AColumnCount, ACollection, AValue);
				}
				ARowCount = AValue;
			}
		}

		/// <summary>Resizes ACells to AValue rows of AColumnCount cells; the cells of the rows dropped are deleted from ACollection.</summary>
		public static void ResizeRows<T>(ref T[][] ACells, int AColumnCount, TCollection ACollection, int AValue) where T : TCollectionItem
		{
			int LOld = ACells != null ? ACells.Length : 0;
			for (int i = AValue; i < LOld; i++)
			{
				for (int j = 0; j < (ACells[i] != null ? ACells[i].Length : 0); j++)
				{
					if (ACells[i][j] != null)
					{
						ACollection.Delete(ACells[i][j].Index);
					}
				}
			}
			System.Array.Resize(ref ACells, AValue);
			for (int i = LOld; i < AValue; i++)
			{
				ACells[i] = new T[AColumnCount];
			}
		}
		
	}
}
