/*
 * Orders ListView items whose Tag holds either a folder row or a document row, so a project list
 * can be sorted by a chosen column. Compare puts every folder before every document, then sends
 * same-kind pairs to CompareDocs or CompareFolders. Those compare by name, title, size or the
 * chosen column's sub-item text, and flip the sign when descending. A document's title and size
 * come from its default document item, fetched through the shared context.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Torrerix.IntraWeb.Studio.Backend;

namespace Torrerix.IntraWeb.Studio
{
  class DocComparer : IComparer
  {
    private int col;
    private bool asc;
    private Context _context;

    public bool SortAsc
    {
      get
      {
        return asc;
      }
    }

    public int Column
    {
      get
      {
        return col;
      }
    }

    public DocComparer(Context context)
    {
      _context = context;
      col = 0;
      asc = true;
    }

    /// <summary>
    /// Column 3 is always sorted ascending, whatever sortAsc says.
    /// </summary>
    public DocComparer(Context context, int column, bool sortAsc)
    {
      _context = context;
      col = column;

      if (column == 3)
      {
        asc = true;
        return;
      }

      asc = sortAsc;
    }

    private int CompareDocs(ListViewItem itemX, ListViewItem itemY)
    {
      ProjectDS.DocumentRow rowX = itemX.Tag as ProjectDS.DocumentRow;
      ProjectDS.DocumentRow rowY = itemY.Tag as ProjectDS.DocumentRow;

      ProjectDS.DocumentItemRow itemDocX = _context.GetDefaultDocumentItem(rowX.ID);
      ProjectDS.DocumentItemRow itemDocY = _context.GetDefaultDocumentItem(rowY.ID);

      int diff;
      switch (col)
      {
        case 0:
          diff = String.Compare(rowX.Name, rowY.Name, true); 
          break;

        case 1:
          diff = String.Compare(itemDocX.IsTitleNull() ? string.Empty : itemDocX.Title, itemDocY.IsTitleNull() ? string.Empty : itemDocY.Title, true); 
          break;

        case 2:
          // The sign of the difference gives the order: sizes 10 and 4 give 6, so X sorts after Y.
          diff = itemDocX.Size - itemDocY.Size;
          break;

        default:
          // Columns past 2 compare the displayed sub-item text, ignoring case.
          diff = String.Compare(itemX.SubItems[col].Text, itemY.SubItems[col].Text, true); 
          break;
      }

      if (asc)
        return diff;
      else
        return -diff;
    }

    private int CompareFolders(ListViewItem itemX, ListViewItem itemY)
    {
      ProjectDS.FolderRow rowX = itemX.Tag as ProjectDS.FolderRow;
      ProjectDS.FolderRow rowY = itemY.Tag as ProjectDS.FolderRow;

      int diff;
      switch (col)
      {
        case 0:
          diff = String.Compare(rowX.Name, rowY.Name, true); 
          break;

        case 1:
          diff = String.Compare(rowX.IsTitleNull() ? string.Empty : rowX.Title, rowY.IsTitleNull() ? string.Empty : rowY.Title, true); 
          break;

        case 2:
          // Folders have no size, so every folder counts as equal on column 2.
          diff = 0;
          break;

        default:
          diff = String.Compare(itemX.SubItems[col].Text, itemY.SubItems[col].Text, true);
          break;
      }

      if (asc)
        return diff;
      else
        return -diff;
    }

    public int Compare(object x, object y)
    {
      ListViewItem itemX = x as ListViewItem;
      ListViewItem itemY = y as ListViewItem;

      Type typeX = itemX.Tag.GetType();
      Type typeY = itemY.Tag.GetType();

      // For mixed kinds a document always ranks after a folder, ignoring asc, so folders stay on
      // top in either direction.
      if (typeX != typeY)
      {
        if (typeX == typeof(ProjectDS.DocumentRow))
          return 1;
        else
          return -1;
      }

      if (typeX == typeof(ProjectDS.DocumentRow))
        return CompareDocs(itemX, itemY);
      else
        return CompareFolders(itemX, itemY);
    }
  }
}
