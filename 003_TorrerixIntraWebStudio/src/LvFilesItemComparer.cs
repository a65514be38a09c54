using System;
using System.Windows.Forms;
using Torrerix.IntraWeb.Studio.Backend;

namespace Torrerix.IntraWeb.Studio
{
  /// <summary>
  /// Sorts lvFiles by one column. Each item's Tag holds the boxed int document ID; the Size and
  /// Modified columns compare the default document item's values instead of the displayed text.
  /// </summary>
  internal class LvFilesItemComparer : System.Collections.IComparer
  {
    private int col;
    private bool asc;
    private Context _context;

    public LvFilesItemComparer(Context context, int column, bool asc)
    {
      _context = context;
      col = column;
      this.asc = asc;
    }

    public int Column
    {
      get { return col; }
    }

    public bool SortAsc
    {
      get { return asc; }
    }

    public int Compare(object x, object y)
    {
      int result;

      switch (col)
      {
        case MainFormPlus.ColumnSize:
          result = _context.GetDefaultDocumentItem((int)((ListViewItem)x).Tag).Size - _context.GetDefaultDocumentItem((int)((ListViewItem)y).Tag).Size;
          break;
        case MainFormPlus.ColumnModified:
          result = DateTime.Compare(_context.GetDefaultDocumentItem((int)((ListViewItem)x).Tag).ModifiedDateTime, _context.GetDefaultDocumentItem((int)((ListViewItem)y).Tag).ModifiedDateTime);
          break;
        default:
          result = String.Compare(((ListViewItem)x).SubItems[col].Text, ((ListViewItem)y).SubItems[col].Text, true);
          break;
      }

      if (asc)
        return result;
      else
        return -result;
    }
  }
}
