/*
 * Holds connection types, a normaliser for web service URLs, a parser for messages carrying
 * "|IWS|" markers, and a list view comparer for document rows. WebServiceConnection passes every
 * URL assigned to it through FixupServerUrl. Each IWSException helper parses the whole message
 * again from the start, so the helpers can be called in any order. The comparer turns each item's
 * Tag into a document row through the shared Context, so it can sort by size, date or lock owner.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Security;
using System.Security.Permissions;
using System.Runtime.InteropServices;
using System.Web.Services.Protocols;

using DevComponents.DotNetBar;

using Torrerix.IntraWeb;
using Torrerix.IntraWeb.Studio.Backend;
using Torrerix.IntraWeb.Studio.DBCheck;

namespace Torrerix.IntraWeb.Studio
{
  public partial class MainFormPlus : System.Windows.Forms.Form
  {
    private static string FConnectTo = null;
    public static string TempDir = "";
    private static SingleInstanceHandler m_Handler = new SingleInstanceHandler();
    #region Private Struct

    // LVCOLUMN Structure
    private struct LV_COLUMN
    {
      public UInt32 mask;
      public int fmt;
      public int cx;
      /// <summary>
      /// Marshalled as a pointer to a platform-dependent character string.
      /// </summary>
      [MarshalAs(UnmanagedType.LPTStr)]
      public string pszText;
      public int cchTextMax;
      public int iSubItem;
      public int iImage;
      public int iOrder;
    }

    #endregion
  }

  public class Connection
  {
    public string Name;
  }

  public class WebServiceConnection : Connection
  {
    private string FUrl;
    public static string FixupServerUrl(string AServer)
    {
      if (AServer.EndsWith("StudioServices.asmx"))
      {
        AServer = AServer.Substring(0, AServer.Length - "StudioServices.asmx".Length);
      }

      if (!AServer.EndsWith("/"))
      {
        AServer += "/";
      }

      // Also prefixes the URL when "://" sits at position 0, since only an index above zero counts
      // as having a scheme.
      if (AServer.IndexOf("://") <= 0)
      {
        AServer = "http://" + AServer;
      }

      return AServer;
    }
    public string Url
    {
      get
      {
        return FUrl;
      }
      set
      {
        FUrl = FixupServerUrl(value);
      }
    }
  }

  public class WebServiceConnectionFromRegistry : WebServiceConnection
  {
  }

  public class PersonalConnection : Connection
  {
    public PersonalConnection(string AName)
    {
      this.Name = AName;
    }
  }

  public class IWSException
  {
    /// <summary>
    /// A message counts as an IWS message when the marker appears anywhere in it, even just once.
    /// </summary>
    public static bool IsIWSException(string AMessage)
    {
      return (AMessage.IndexOf("|IWS|") > -1); //occorrence of IWS Exception Header
    }

    /// <summary>
    /// Expects "prefix|IWS|class|IWS|message|IWS|stack". For "x|IWS|Foo|IWS|bad|IWS|trace" the
    /// result is "Foo". A message with fewer than three markers makes Substring throw
    /// ArgumentOutOfRangeException.
    /// </summary>
    public static string GetClassName(string AMessage)
    {
      if (IsIWSException(AMessage))
      {
        AMessage = AMessage.Substring(AMessage.IndexOf("|IWS|")+5);
        string cn = AMessage.Substring(0, AMessage.IndexOf("|IWS|"));
        AMessage = AMessage.Substring(cn.Length+5);
        string em = AMessage.Substring(AMessage.IndexOf("|IWS|")+5);
        AMessage = AMessage.Substring(0, AMessage.IndexOf("|IWS|"));
        return cn;
      }
      else
      {
        return "";
      }
    }
    /// <summary>
    /// Parses the same way as GetClassName, but returns the text between the second and third
    /// markers, which is "bad" in that example.
    /// </summary>
    public static string GetExceptionMessage(string AMessage)
    {
      if (IsIWSException(AMessage))
      {
        AMessage = AMessage.Substring(AMessage.IndexOf("|IWS|")+5);
        string cn = AMessage.Substring(0, AMessage.IndexOf("|IWS|"));
        AMessage = AMessage.Substring(cn.Length+5);
        string em = AMessage.Substring(AMessage.IndexOf("|IWS|")+5);
        AMessage = AMessage.Substring(0, AMessage.IndexOf("|IWS|"));
        return AMessage;
      }
      else
      {
        return "";
      }

    }
    /// <summary>
    /// Returns everything after the third marker, so "trace" in the example. Any further markers
    /// stay in the result.
    /// </summary>
    public static string GetExceptionStack(string AMessage)
    {
      if (IsIWSException(AMessage))
      {
        AMessage = AMessage.Substring(AMessage.IndexOf("|IWS|")+5);
        string cn = AMessage.Substring(0, AMessage.IndexOf("|IWS|"));
        AMessage = AMessage.Substring(cn.Length+5);
        string st = AMessage.Substring(AMessage.IndexOf("|IWS|")+5);
        AMessage = AMessage.Substring(0, AMessage.IndexOf("|IWS|"));
        return st;
      }
      else
      {
        return "";
      }

    }
  }

  /// <summary>
  /// Each item's Tag must be a boxed int document ID, or the casts in Compare throw.
  /// </summary>
  internal class LvLanguagesItemComparer : System.Collections.IComparer
  {
    private int col;
    private bool asc;
    private Context _context;

    /// <summary>
    /// Leaves asc at its default of false, so sorting through this constructor is descending.
    /// </summary>
    public LvLanguagesItemComparer(Context context)
    {
      _context = context;
      col = 0;
    }
    public LvLanguagesItemComparer(Context context, int column, bool asc)
    {
      _context = context;
      col = column;
      this.asc = asc;
    }
    public int Column
    {
      get
      {
        return col;
      }
    }

    public bool SortAsc
    {
      get
      {
        return asc;
      }
    }
    public int Compare(object x, object y)
    {
      int xID = (int)((ListViewItem)x).Tag;
      int yID = (int)((ListViewItem)y).Tag;

      // Both rows are looked up on every comparison, even for columns that only compare subitem
      // text.
      ProjectDS.DocumentItemRow docx = _context.GetDocumentItemByID(xID);
      ProjectDS.DocumentItemRow docy = _context.GetDocumentItemByID(yID);

      int result;

      switch (col) {
        case 0:
        result = String.Compare(((ListViewItem)x).SubItems[col].Text, ((ListViewItem)y).SubItems[col].Text, true);
          break;
        case 1:
        result = String.Compare(((ListViewItem)x).SubItems[col].Text, ((ListViewItem)y).SubItems[col].Text, true);
          break;
        case 2:
        // Orders by numeric size difference. For example, sizes 10 and 3 give 7, so the first row
        // sorts after the second when ascending.
        result = docx.Size - docy.Size;
          break;
        case 3:
        result = DateTime.Compare(docx.ModifiedDateTime, docy.ModifiedDateTime);
          break;
        case 4:
        result = String.Compare(docx.LockedByName, docy.LockedByName, true);
          break;
        default:
        result = String.Compare(((ListViewItem)x).SubItems[col].Text, ((ListViewItem)y).SubItems[col].Text, true);
          break;
      }

      // Descending order is produced by negating the ascending result.
      if (asc)
        return result;
      else
        return -result;
    }
  }
}
