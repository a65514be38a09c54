/*
 * Renders a web list box whose items can be reordered in the browser and then rebuilds the
 * server-side item order from the submitted value. Items are name=value strings: RenderHTML emits
 * each value as an option VALUE and each name as its text, alongside two buttons wired to
 * IWOL_MoveUp and IWOL_MoveDown and a hidden input named HTMLName plus "_SELECTED". On postback
 * the framework matches that input through IsForThisControl and passes its text to SetValue, which
 * reorders items and restores the selection. Selection is held in FItemIndex for single-select and
 * in FSelectedList for multi-select, and both lists exist only after InitControl has run.
 */
using System;
using System.Linq;
using System.Drawing;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using Elrevia.Delphi;
using Torrerix.Intraweb;
using Torrerix.Intraweb.Units;

namespace Torrerix.Intraweb
{
  [ToolboxBitmapAttribute(typeof(Torrerix.Intraweb.OrderedListbox), "OrderedListbox.bmp"), ToolboxItem(true)]
  public partial class OrderedListbox : CustomControl, Torrerix.Intraweb.IIWInputControl, Torrerix.Intraweb.IIWSubmitControl
  {
    /// <summary>
    /// Raw value stored by Submit and handed back unchanged by GetSubmitParam; SetValue does not
    /// read it.
    /// </summary>
    internal string submitValue;
    internal int buttonWidth;
    /// <summary>
    /// Created in InitControl and freed in Dispose, so Items returns null before initialisation and
    /// after disposal.
    /// </summary>
    internal TDotNetStringList items;
    internal string moveUpCaption;
    internal string moveDownCaption;
    /// <summary>
    /// These three ids are recomputed from HTMLName on every render and tie the markup to the
    /// script calls: selectId is the move-up button, inputName the move-down button and hiddenId
    /// the SELECT element.
    /// </summary>
    internal string selectId;
    internal string inputName;
    internal string hiddenId;
    /// <summary>
    /// Single-select position; -1 after ResetSelection. RenderHTML marks an option only when it
    /// equals that option's index.
    /// </summary>
    protected internal int FItemIndex;
    protected internal bool FMultiSelect;
    /// <summary>
    /// Holds the full item strings, not indexes, so selection follows an item's text when items are
    /// reordered.
    /// </summary>
    protected internal Elrevia.Vcl.TStringList FSelectedList;

    /// <summary>
    /// Forces the static constructor of CompOrderedListbox to run before this class is first used.
    /// </summary>
    static OrderedListbox()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.CompOrderedListbox).TypeHandle);
    }

    public OrderedListbox()
    {
    }

    public OrderedListbox(TPlatformComponent AOwner) : base(AOwner)
    {
    }

    /// <summary>
    /// Zero makes RenderHTML size the list and buttons in proportion to Width; any other value is
    /// used as the button width in pixels.
    /// </summary>
    [Browsable(true)]
    public int ButtonWidth
    {
      get { return buttonWidth; }
      set { buttonWidth = value; }
    }

    [Browsable(true)]
    public new string Caption
    {
      get { return base.Caption; }
      set { base.Caption = value; }
    }

    [Browsable(true)]
    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Content)]
    public TDotNetStringList Items
    {
      get { return GetItems(); }
      set { SetItems(value); }
    }

    [Browsable(true)]
    public int ItemIndex
    {
      get { return FItemIndex; }
      set { SetItemIndex(value); }
    }

    [Browsable(true)]
    public bool MultiSelect
    {
      get { return FMultiSelect; }
      set { SetMultiSelect(value); }
    }

    [Browsable(true)]
    public string MoveDownCaption
    {
      get { return moveDownCaption; }
      set { moveDownCaption = value; }
    }

    [Browsable(true)]
    public string MoveUpCaption
    {
      get { return moveUpCaption; }
      set { moveUpCaption = value; }
    }

    internal TDotNetStringList GetItems()
    {
      return items;
    }

    /// <summary>
    /// Copies the entries into the owned list rather than keeping the caller's instance.
    /// </summary>
    internal void SetItems(TDotNetStringList AValue)
    {
      items.Assign(AValue);
    }

    /// <summary>
    /// Allocates both lists and resets captions and width; anything that touches items or
    /// FSelectedList must come after this call.
    /// </summary>
    protected internal override void InitControl()
    {
      base.InitControl();
      this.items = new Torrerix.Intraweb.TDotNetStringList();
      FSelectedList = new Elrevia.Vcl.TStringList();
      Caption = string.Intern("");
      buttonWidth = 0;
      moveDownCaption = string.Intern("");
      moveUpCaption = string.Intern("");
    }

    protected internal override void InitDesignTime()
    {
      base.InitDesignTime();
    }

    protected internal override void Submit(string AValue)
    {
      submitValue = AValue;
    }

    /// <summary>
    /// Registers the same name as the hidden input in RenderHTML, so the browser's reordered value
    /// is routed back here.
    /// </summary>
    protected internal override void GetInputControlNames(Elrevia.Vcl.TStringList ANames)
    {
      ANames.Add(this.HTMLName + ( string.Intern("_SELECTED" )));
    }

    /// <summary>
    /// Exact, case-sensitive comparison; any other field name is not claimed by this control.
    /// </summary>
    protected internal override bool IsForThisControl(string AName)
    {
      return Elrevia.Delphi.Units.System.StrComp((this.HTMLName + ( string.Intern("_SELECTED" ))), AName) == 0;
    }

    /// <summary>
    /// Expects a comma-separated list of item values in the new order, each optionally prefixed
    /// with '*' to mark it selected. For example, with items "A=1","B=2","C=3" the value "3,*1"
    /// leaves items "C=3","A=1", and in single-select mode sets ItemIndex to 1.
    /// </summary>
    protected internal virtual void SetValue(string AValue)
    {
      // The parent is notified before parsing, even when AValue is empty.
      if (Units.BaseInterfaces.RequiresUpdateNotification(this.Parent))
        Units.BaseInterfaces.UpdateNotifiedInterface(this.Parent).NotifyUpdate(this, AValue);
      // An empty value leaves items and the selection untouched; only a non-empty value clears and
      // rebuilds them.
      if (Elrevia.Delphi.Units.System.StrComp(AValue, "") != 0)
      {
        string remaining = AValue;
        Elrevia.Vcl.TStringList newItems = new Elrevia.Vcl.TStringList();
        // Clearing up front means only items whose token carries '*' end up selected.
        ResetSelection();
        try
        {
          // Parsing stops at the first empty token Fetch returns; whatever follows it is ignored.
          string token = SWStrings.Fetch(ref remaining, string.Intern(","), true, true);
          while (Elrevia.Delphi.Units.System.StrComp(token, "") != 0)
          {
            bool selected = false;
            if (token[0] == '*')
            {
              token = token.Substring(1);
              selected = true;
            }
            // Only the first item whose value equals the token is copied. A token that matches
            // nothing is skipped, and items no token names are dropped from the list.
            int last = items.Count - 1;
            for (int index = 0; index <= last; index++)
            {
              if (Elrevia.Delphi.Units.System.StrComp(items.get_ValueFromIndex(index), token) == 0)
              {
                newItems.Add(items.get_Strings(index));
                if (selected)
                {
                  // The index refers to newItems, so it is the item's position in the new order,
                  // not its old one. A later starred token overwrites an earlier one.
                  if (FMultiSelect == false)
                    this.FItemIndex = newItems.Count - 1;
                  else
                    FSelectedList.Add(items.get_Strings(index));
                }
                // Stops at the first match, so one token never copies two items that share a
                // value.
                break;
              }
            }
            token = SWStrings.Fetch(ref remaining, string.Intern(","), true, true);
          }
          // Replaces the contents of items in place with the rebuilt order.
          items.Assign(newItems);
        }
        finally
        {
          // The temporary list is released whether or not the parse throws; items has already
          // received copies of its entries.
          object list = newItems;
          Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref list);
          newItems = list as Elrevia.Vcl.TStringList;
        }
      }
    }

    void IIWInputControl.SetValue(string AValue)
    {
      SetValue(AValue);
    }

    /// <summary>
    /// Releases both owned lists before the base class disposes, leaving the fields null.
    /// </summary>
    protected override void Dispose(bool ADispose)
    {
      object list = items;
      Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref list);
      items = list as TDotNetStringList;
      list = FSelectedList;
      Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref list);
      FSelectedList = list as Elrevia.Vcl.TStringList;
      base.Dispose(ADispose);
    }

    /// <summary>
    /// While loading, the value is stored without checks. Otherwise it is stored only when it is
    /// below Items.Count and differs from the current index, and only then is a refresh requested.
    /// A negative value passes that check.
    /// </summary>
    protected virtual void SetItemIndex(int AIndex)
    {
      if (IsLoading)
        FItemIndex = AIndex;
      else
      if (AIndex < Items.Count && this.FItemIndex != AIndex)
      {
        this.FItemIndex = AIndex;
        DoRefreshControl = true;
        Invalidate();
      }
    }

    protected void SetMultiSelect(bool AValue)
    {
      FMultiSelect = AValue;
    }

    /// <summary>
    /// In multi-select mode the lookup is by text, so two items with identical strings are either
    /// both selected or both unselected.
    /// </summary>
    protected bool GetSelected(int AIndex)
    {
      return FMultiSelect ? FSelectedList.IndexOf(items.get_Strings( AIndex )) > -1 : AIndex == this.ItemIndex;
    }

    /// <summary>
    /// Always edits FSelectedList, even in single-select mode, where ItemIndex stays unchanged.
    /// Adding is skipped when GetSelected already reports the item, which avoids duplicates in
    /// multi-select mode.
    /// </summary>
    protected void SetSelected(int AIndex, bool AValue)
    {
      if (AValue)
      {
        if (GetSelected(AIndex) == false)
          FSelectedList.Add(items.get_Strings( AIndex ));
      }
      else
      {
        int position = FSelectedList.IndexOf(items.get_Strings( AIndex ));
        if (position > -1)
          FSelectedList.Delete(position);
      }
      this.Invalidate();
    }

    protected void ResetSelection()
    {
      FSelectedList.Clear();
      FItemIndex = -1;
    }

    public string GetSubmitParam()
    {
      return submitValue;
    }

    /// <summary>
    /// Builds the control from a root tag holding a label, two rows and the hidden input. The first
    /// row holds the SELECT (spanning two rows) and the move-up button, and the second row holds
    /// the move-down button.
    /// </summary>
    public override HTMLTag RenderHTML(BaseHTMLComponentContext AContext)
    {
      selectId = this.HTMLName + string.Intern("_MOVE_UP");
      inputName = this.HTMLName + string.Intern("_MOVE_DOWN");
      hiddenId = this.HTMLName + string.Intern("_LIST");
      ((Component40Context)(object)AContext).AddScriptFile(string.Intern("IWCompOrderedListBox.js"));
      AnsiString tableName = new AnsiString();
      // The root tag's name is set from a raw byte array instead of a string.
      tableName.Data = new byte[] { 84, 65, 66, 76, 69 };
      HTMLTag table = new HTMLTag(tableName, (MarkupLanguageElement)null, default(BindingMode));
      try
      {
        table.AddStringParam(string.Intern("ID"), this.HTMLName);
        HTMLTagCollection tableContents = table.Contents;
        // Emits the caption wrapped in a label element when iif accepts Caption, otherwise an
        // empty text node.
        tableContents.AddText(SWSystem.iif(Caption, string.Intern("<label>") + Caption + string.Intern("</label>"), ""), false);

        HTMLTagCollection firstRow = tableContents.AddTag(string.Intern("TR"), false).Contents;
        HTMLTag listCell = firstRow.AddTag(string.Intern("TD"), false);
        listCell.AddStringParam(string.Intern("VALIGN"), string.Intern("TOP"));
        listCell.AddStringParam(string.Intern("NOWRAP"), string.Intern("1"));
        listCell.AddStringParam(string.Intern("ROWSPAN"), string.Intern("2"));
        HTMLTag select = listCell.Contents.AddTag(string.Intern("SELECT"), false);
        select.Add(SWSystem.iif(FMultiSelect, string.Intern("multiple"), ""));
        // The list height is derived from the control height; for example a Height of 160 gives a
        // HEIGHT of 10.
        select.AddIntegerParam(string.Intern("HEIGHT"), this.Height / 16);
        // For example, with Width 300 and ButtonWidth 80 the list is 300-80-16 = 204 px wide. With
        // ButtonWidth 0 it is 2*300/3 = 200 px and each button is 300/3 = 100.
        int listWidth = SWSystem.iif(buttonWidth != 0, Width - buttonWidth - 16, 2 * Width / 3);
        select.AddStringParam(string.Intern("STYLE"), string.Concat(string.Intern("width:"), Convert.ToString(listWidth), string.Intern("px;")));
        select.AddStringParam(string.Intern("ID"), hiddenId);
        // The same three ids are passed to every script handler, so their order here must match
        // the move handlers below.
        select.AddStringParam(string.Intern("ONCHANGE"), string.Concat(new string[] {
          string.Intern("IWOL_UpdateMove('"), selectId, string.Intern("','"), inputName, string.Intern("','"), this.HTMLName, string.Intern("');") }));

        HTMLTagCollection options = select.Contents;
        int last = items.Count - 1;
        for (int index = 0; index <= last; index++)
        {
          HTMLTag option = options.AddTag(string.Intern("OPTION"), false);
          // The option value is what the browser sends back for SetValue to match; the visible
          // text is the name part.
          option.AddStringParam(string.Intern("VALUE"), items.get_ValueFromIndex(index));
          // Multi-select uses the Selected indexer (FSelectedList), while single-select compares
          // against FItemIndex.
          if ((FMultiSelect && this[index]) || (FMultiSelect == false && FItemIndex == index))
            option.Add(string.Intern(" SELECTED"));
          option.Contents.AddText(items.GetName(index), false);
        }

        HTMLTag upCell = firstRow.AddTag(string.Intern("TD"), false);
        upCell.AddStringParam(string.Intern("VALIGN"), string.Intern("TOP"));
        upCell.AddStringParam(string.Intern("NOWRAP"), string.Intern("1"));
        HTMLTag upButton = upCell.Contents.AddTag(string.Intern("INPUT"), false);
        upButton.AddStringParam(string.Intern("ID"), selectId);
        upButton.AddStringParam(string.Intern("TYPE"), string.Intern("BUTTON"));
        upButton.AddStringParam(string.Intern("VALUE"), moveUpCaption);
        upButton.AddStringParam(string.Intern("CLASS"), string.Intern("OrderedListbox_buttondiv"));
        int upWidth = SWSystem.iif(buttonWidth != 0, buttonWidth, Width / 3);
        upButton.AddStringParam(string.Intern("STYLE"), string.Concat(string.Intern("width:"), Convert.ToString(upWidth)));
        upButton.AddStringParam(string.Intern("ONCLICK"), string.Concat(new string[] {
          string.Intern("IWOL_MoveUp('"), hiddenId, string.Intern("','"), selectId, string.Intern("','"), inputName, string.Intern("','"), this.HTMLName, string.Intern("');return false;") }));

        HTMLTagCollection secondRow = tableContents.AddTag(string.Intern("TR"), false).Contents;
        HTMLTag downCell = secondRow.AddTag(string.Intern("TD"), false);
        downCell.AddStringParam(string.Intern("VALIGN"), string.Intern("TOP"));
        downCell.AddStringParam(string.Intern("NOWRAP"), string.Intern("1"));
        HTMLTag downButton = downCell.Contents.AddTag(string.Intern("INPUT"), false);
        downButton.AddStringParam(string.Intern("ID"), inputName);
        downButton.AddStringParam(string.Intern("TYPE"), string.Intern("BUTTON"));
        downButton.AddStringParam(string.Intern("VALUE"), moveDownCaption);
        int downWidth = SWSystem.iif(buttonWidth != 0, buttonWidth, Width / 3);
        downButton.AddStringParam(string.Intern("STYLE"), string.Concat(string.Intern("width:"), Convert.ToString(downWidth)));
        downButton.AddStringParam(string.Intern("ONCLICK"), string.Concat(new string[] {
          string.Intern("IWOL_MoveDown('"), hiddenId, string.Intern("','"), selectId, string.Intern("','"), inputName, string.Intern("','"), this.HTMLName, string.Intern("');return false;") }));

        // Carries the name that GetInputControlNames and IsForThisControl expect; no value is
        // written at render time.
        HTMLTag hidden = tableContents.AddTag(string.Intern("INPUT"), false);
        hidden.AddStringParam(string.Intern("TYPE"), string.Intern("HIDDEN"));
        hidden.AddStringParam(string.Intern("NAME"), this.HTMLName + string.Intern("_SELECTED"));
      }
      catch (Exception e)
      {
        // Records the exception, frees the partly built tree so the caller never receives it, and
        // rethrows.
        Elrevia.Delphi.Units.System.LastException = e is RuntimeWrappedException ? ((RuntimeWrappedException)e).WrappedException : e;
        object tag = table;
        Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref tag);
        table = tag as HTMLTag;
        throw;
      }
      return table;
    }

    /// <summary>
    /// Exposed as Selected; reads and writes go through GetSelected and SetSelected, so writes
    /// invalidate the control.
    /// </summary>
    [IndexerName("Selected")]
    [Browsable(false)]
    public bool this[int AIndex]
    {
      get { return GetSelected(AIndex); }
      set { SetSelected(AIndex, value); }
    }

    public ControlEncode get_ControlEncode()
    {
      return base.ControlEncode;
    }

    public void set_ControlEncode(ControlEncode AValue)
    {
      base.ControlEncode = AValue;
    }

    protected internal override void SetFileValue(THTTPFile AFile)
    {
      base.SetFileValue(AFile);
    }

    protected internal bool get_Editable()
    {
      return base.Editable;
    }

    protected internal override void set_Editable(bool aValue)
    {
      base.set_Editable(aValue);
    }

    protected internal bool get_NonEditableAsLabel()
    {
      return base.NonEditableAsLabel;
    }

    protected internal void set_NonEditableAsLabel(bool AValue)
    {
      base.NonEditableAsLabel = AValue;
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
    /// Class reference used by the component framework: Instance102 is its single registered
    /// instance, and each CreateInstance overload builds a new OrderedListbox.
    /// </summary>
    [ComVisible(false)]
    [CLSCompliant(false)]
    public class OrderedListboxFactory : CustomControl.CustomControlClass
    {
      public static OrderedListboxFactory Instance102;

      public OrderedListboxFactory()
      {
        FInstanceTypeHandle = typeof(OrderedListbox).TypeHandle;
        // Links this class reference to the CustomControl class reference as its parent.
        FClassParent = CustomControl.CustomControlClass.Instance2;
      }

      static OrderedListboxFactory()
      {
        // Creates the shared instance and then makes sure the OrderedListbox static constructor,
        // with its unit initialisation, has run.
        Instance102 = new OrderedListboxFactory();
        RuntimeHelpers.RunClassConstructor(typeof(OrderedListbox).TypeHandle);
      }

      public override object CreateInstance()
      {
        return new OrderedListbox();
      }

      public override object CreateInstance(TPlatformComponent AOwner)
      {
        return new OrderedListbox(AOwner);
      }
    }
  }
}
