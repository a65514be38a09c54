/*
 * Defines the base for positioned web controls. It tracks position and size, parent links,
 * anchoring and alignment, hint flags, text and caption, and single-handler events. Setting Left,
 * Top, Width or Height goes through an Apply method. That method records the change as a delta and
 * brackets it with Begin/End calls. Only the outermost End raises OnMove or OnResize, which then
 * asks this control or its parent to re-align. AlignChildren places children edge by edge under an
 * align lock and then clears the deltas. A nested ControlClassInfo class creates instances for the
 * component framework.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Torrerix.Intraweb.Units;

namespace Torrerix.Intraweb
{
    #region class NETBaseControl

    [DesignerAttribute("Torrerix.Intraweb.Design.IWControlDesigner, Torrerix.Intraweb.Design", typeof(IDesigner)), DefaultEvent("OnClick")]
    public partial class NETBaseControl : TPlatformComponent
    {
        #region Fields

        /// <summary>
        /// Each of the four flags is set the first time its coordinate is applied; alignment
        /// requests from a parent wait until all four are set.
        /// </summary>
        internal bool widthInitialized;
        internal bool heightInitialized;
        internal bool leftInitialized;
        internal bool topInitialized;
        /// <summary>
        /// Change from the previous value, computed as old minus new; cleared after each alignment
        /// pass and on load.
        /// </summary>
        internal int leftDelta;
        internal int topDelta;
        internal int widthDelta;
        internal int heightDelta;
        /// <summary>
        /// Non-zero while a move, size or alignment pass is in progress; ForceAlign does nothing
        /// until it drops back to zero.
        /// </summary>
        internal int alignLockCount;
        /// <summary>
        /// Area available to children, with origin 0,0, as computed by the last AlignChildren call
        /// after AdjustClientRect.
        /// </summary>
        internal Rectangle clientRect;
        internal bool showHintValue;
        internal bool parentShowHint;
        internal string hintText;
        internal bool visible;
        internal bool autoSize;
        internal bool isInvalidating;
        /// <summary>
        /// Becomes true once Caption is assigned, which stops the Site setter from overwriting the
        /// caption with the site name.
        /// </summary>
        internal bool captionSet;
        internal bool isPainting;
        internal string text;
        internal NETBaseControl parentControl;
        internal TAnchors anchors;
        internal TAlign align;
        internal bool enabled;
        /// <summary>
        /// Guard flags that stop a move or resize handler from being re-entered if the handler
        /// itself moves or resizes the control.
        /// </summary>
        internal bool isRaisingMove;
        internal bool isRaisingResize;
        /// <summary>
        /// Nesting depths of Begin/End pairs; the event fires only when the depth returns to zero.
        /// </summary>
        internal int moveDepth;
        internal int sizeDepth;
        protected internal int FHeight;
        protected internal int FWidth;
        protected internal int FTop;
        protected internal int FLeft;

        #endregion

        static NETBaseControl()
        {
            // Forces the unit's static initialisation to run before any control of this type is
            // used.
            RuntimeHelpers.RunClassConstructor(typeof(NETBaseControlUnit).TypeHandle);
        }

        public NETBaseControl()
        {
        }

        public NETBaseControl(TPlatformComponent AOwner) : base(AOwner)
        {
        }

        protected override void Dispose(bool ADispose)
        {
            base.Dispose(ADispose);
        }

        #region Published

        #region Layout

        [Browsable(false)]
        public int Top
        {
            // Goes through ApplyTop so the change is recorded as a delta and OnMove and
            // realignment follow; the getter reads the stored field directly.
            set { ApplyTop(value); }
            get { return FTop; }
        }

        [Browsable(false)]
        public int Left
        {
            set { ApplyLeft(value); }
            get { return FLeft; }
        }

        [Browsable(false)]
        public int Width
        {
            set { ApplyWidth(value); }
            get { return FWidth; }
        }

        [Browsable(false)]
        public int Height
        {
            set { ApplyHeight(value); }
            get { return FHeight; }
        }

        [Category("Layout"), Browsable(true)]
        public Point Location
        {
            // Location and Size are the properties shown in the designer; the four individual
            // coordinates are hidden and never serialized on their own.
            get { return ReadPosition(); }
            set { setLocation(value); }
        }

        [Browsable(true), Category("Layout")]
        public Size Size
        {
            set { setSize(value); }
            get { return ReadSize(); }
        }

        #endregion

        #region Events

        /// <summary>
        /// Each event holds a single handler: adding replaces any previous handler, and removing
        /// clears it only if the same delegate is passed.
        /// </summary>
        internal TOnParentChange parentChangeHandler = null;
        internal EventHandler invalidateHandler = null;
        internal EventHandler resizeHandler = null;
        internal EventHandler moveHandler = null;
        internal EventHandler renameHandler = null;
        internal EventHandler clickHandler = null;

        /// <summary>
        /// Raised when the parent changes, from ParentChanging and before AfterParentChanging.
        /// </summary>	
        [Browsable(false)]
        public event TOnParentChange OnParentChange { add { parentChangeHandler = value; } remove { if (Object.Equals(parentChangeHandler, value)) { parentChangeHandler = null; } } }

        /// <summary>
        /// Raised when the control is invalidated
        /// </summary>	
        [Browsable(false)]
        public event EventHandler OnInvalidate { add { invalidateHandler = value; } remove { if (Object.Equals(invalidateHandler, value)) { invalidateHandler = null; } } }

        /// <summary>
        /// Raised when the control resizes
        /// </summary>		
        [Browsable(false)]
        public event EventHandler OnResize { add { resizeHandler = value; } remove { if (Object.Equals(resizeHandler, value)) { resizeHandler = null; } } }

        /// <summary>
        /// Raised when the control moves
        /// </summary>		
        [Browsable(false)]
        public event EventHandler OnMove { add { moveHandler = value; } remove { if (Object.Equals(moveHandler, value)) { moveHandler = null; } } }

        /// <summary>
        /// Raised when the controls is renamed
        /// </summary>		
        [Browsable(false)]
        public event EventHandler OnRename { add { renameHandler = value; } remove { if (Object.Equals(renameHandler, value)) { renameHandler = null; } } }

        /// <summary>
        /// Not shown in the designer; HasOnClick reports whether a handler is attached.
        /// </summary>
        [Browsable(false)]
        protected internal event EventHandler OnClick { add { clickHandler = value; } remove { if (Object.Equals(clickHandler, value)) { clickHandler = null; } } }

        #endregion

        #region others

        [DefaultValue(true), Browsable(false), Category("Hint")]
        public bool ParentShowHint
        {
            // Setting this to true copies the current parent's ShowHint into this control.
            set { setParentShowHint(value); }
            get { return parentShowHint; }
        }

        [DefaultValue(false), Browsable(false), Category("Hint")]
        public bool ShowHint
        {
            // Assigning a value that differs from the current one also clears ParentShowHint.
            set { setShowHint(value); }
            get { return showHintValue; }
        }

        [Browsable(false), Category("Layout")]
        public TAnchors Anchors
        {
            set
            {
                // The anchors are stored first, and then the parent re-lays out its children, but
                // only once all four coordinates have been applied.
                anchors = value;
                if (Parent != null && IsGeometryInitialized())
                {
                    Parent.RequestAlign();
                }
            }
            get { return anchors; }
        }

        [Browsable(false)]
        public TAlign Align
        {
            set
            {
                if (value != align)
                {
                    align = value;

                    // Each alignment implies anchors to the edges it sticks to; for example,
                    // alRight anchors top, right and bottom, so the control follows the right edge
                    // and stretches vertically. alNone restores the default of left and top.
                    switch (align)
                    {
                        case TAlign.alRight:
                            Anchors = TAnchors.akTop | TAnchors.akRight | TAnchors.akBottom;
                            break;

                        case TAlign.alClient:
                            Anchors = TAnchors.akLeft | TAnchors.akTop | TAnchors.akRight | TAnchors.akBottom;
                            break;

                        case TAlign.alNone:
                            Anchors = TAnchors.akLeft | TAnchors.akTop;
                            break;

                        case TAlign.alBottom:
                            Anchors = TAnchors.akLeft | TAnchors.akRight | TAnchors.akBottom;
                            break;

                        case TAlign.alTop:
                            Anchors = TAnchors.akLeft | TAnchors.akTop | TAnchors.akRight;
                            break;

                        case TAlign.alLeft:
                            Anchors = TAnchors.akLeft | TAnchors.akTop | TAnchors.akBottom;
                            break;
                    }
                }

                // Runs even when the alignment is unchanged, so re-assigning the same value still
                // triggers a parent re-layout.
                if (Parent != null && IsGeometryInitialized())
                {
                    Parent.RequestAlign();
                }
            }
            get { return align; }
        }

        [Browsable(true), DefaultValue(true), Category("Behaviour")]
        public virtual bool Visible
        {
            get { return visible; }
            set { visible = value; }
        }

        #endregion

        #region protected

        protected internal virtual TCanvas Canvas
        {
            // The base class has no canvas; PaintControl needs a subclass to return a
            // ControlCanvas here.
            get { return null; }
        }

        public void PaintControl(Graphics AGraphic)
        {
            // The flag blocks re-entrant painting from inside IWPaint; the outer finally always
            // clears it.
            if (!isPainting)
            {
                isPainting = true;
                try
                {
                    // The canvas stays locked while the supplied Graphics is attached; both are
                    // undone in the finally block even if IWPaint throws.
                    this.Canvas.Lock();
                    ((ControlCanvas)this.Canvas).Graphics = AGraphic;
                    try
                    {
                        IWPaint();
                    }
                    finally
                    {
                        ((ControlCanvas)this.Canvas).Graphics = null;
                        this.Canvas.Unlock();
                    }
                }
                finally
                {
                    isPainting = false;
                }
            }
        }

        [Browsable(false)]
        public NETBaseControl Parent
        {
            set
            {
                // The first assignment of a parent also performs design-time initialisation.
                if (!FInitialized)
                {
                    InitDesignTime();
                    this.FInitialized = true;
                }

                if (!object.Equals(parentControl, value))
                {
                    NETBaseControl oldParent = parentControl;

                    if (this.Parent != null)
                    {
                        // Re-applies the hint inheritance from the current, still old, parent
                        // before the switch.
                        this.ParentShowHint = ParentShowHint;
                    }

                    // Subscribers to OnParentChange see the old and new parent while parentControl
                    // is still the old one.
                    ParentChanging(parentControl, value);

                    // The old parent re-aligns before the link changes, and the new parent
                    // re-aligns after it, so both layouts are updated.
                    if (this.Parent != null && IsGeometryInitialized())
                    {
                        this.Parent.RequestAlign();
                    }

                    parentControl = value;

                    if (this.Parent != null && IsGeometryInitialized())
                    {
                        this.Parent.RequestAlign();
                    }

                    // Receives the previous parent saved before the assignment.
                    AfterParentChanging(oldParent, parentControl);
                }
            }
            get { return parentControl; }
        }

        [Category("Behaviour")]
        protected internal int TabOrder
        {
            // Defaults to -1 with a no-op setter; subclasses provide real tab handling.
            get { return getTabOrder(); }
            set { setTabOrder(value); }
        }

        [Bindable(true), Category("Appearance")]
        protected internal string Caption
        {
            // Caption and Text share the same storage through getCaption and setCaption.
            get { return getCaption(); }
            set { setCaption(value); }
        }

        [Bindable(true), Category("Appearance"), DefaultValue("")]
        protected internal string Text
        {
            get { return getText(); }
            set { setText(value); }
        }

        [Category("Hint")]
        protected internal string Hint
        {
            get { return hintText; }
            set { hintText = value; }
        }

        [DefaultValue(true), Category("Behaviour")]
        protected internal bool Enabled
        {
            get { return enabled; }
            set { setEnabled(value); }
        }

        protected internal bool AutoSize
        {
            get { return autoSize; }
            set { SetAutoSize(value); }
        }

        #endregion

        #endregion

        #region ShouldSerialize
        /// <summary>
        /// Designer serialization: position, size and alignment are never written individually.
        /// Anchors are written only when they differ from left and top, Hint only when it is
        /// non-empty, Text only when it differs from Name, and Caption always.
        /// </summary>
        public bool ShouldSerializeWidth() { return false; }
        public bool ShouldSerializeHeight() { return false; }
        public bool ShouldSerializeTop() { return false; }
        public bool ShouldSerializeLeft() { return false; }
        public bool ShouldSerializeAlign() { return false; }
        public bool ShouldSerializeAnchors() { return this.Anchors != (TAnchors.akLeft | TAnchors.akTop); }
        public bool ShouldSerializeHint() { return Elrevia.Delphi.Units.System.CompareStrings(this.Hint, "") != 0; }
        public bool ShouldSerializeText() { return Elrevia.Delphi.Units.System.CompareStrings(this.Text, this.Name) != 0; }
        public bool ShouldSerializeCaption() { return true; }
        #endregion

        #region Geometry

        internal bool IsGeometryInitialized()
        {
            // True only after each of the four coordinates has gone through its Apply method at
            // least once; resetting the fields in InitControl does not set these flags.
            return widthInitialized && heightInitialized && leftInitialized && topInitialized;
        }

        internal void BeginMove()
        {
            // Also raises alignLockCount, so any ForceAlign attempted during the move is skipped
            // until EndMove.
            moveDepth++;
            alignLockCount++;
        }

        internal void EndMove()
        {
            moveDepth--;
            alignLockCount--;
            // Example: SetBounds enters at depth 1, and the Left setter goes to depth 2 and back
            // to 1 without raising anything. Only the outer EndMove returns to 0 and raises OnMove
            // once.
            if (moveDepth == 0)
            {
                RaiseOnMove();
            }
        }

        internal void BeginSize()
        {
            sizeDepth++;
            alignLockCount++;
        }

        internal void EndSize()
        {
            // The lock count is lowered before RaiseOnResize, so the realignment it requests can
            // run if no other lock is held.
            sizeDepth--;
            alignLockCount--;
            if (sizeDepth == 0)
            {
                RaiseOnResize();
            }
        }

        internal Size ReadSize()
        {
            return new Size(Width, Height);
        }

        internal Point ReadPosition()
        {
            return new Point(Left, Top);
        }

        internal void ApplyHeight(int AValue)
        {
            // The first assignment always goes through, even when the value equals the default 0,
            // so that the initialized flag is set and OnResize fires.
            if (FHeight != AValue || !heightInitialized)
            {
                BeginSize();
                try
                {
                    if (heightInitialized)
                    {
                        // Example: changing the height from 100 to 80 gives heightDelta = 20; the
                        // first assignment records no delta.
                        heightDelta = FHeight - AValue;
                    }
                    else
                    {
                        heightInitialized = true;
                    }
                    FHeight = AValue;
                }
                finally
                {
                    EndSize();
                }
            }
        }

        internal void ApplyWidth(int AValue)
        {
            if (FWidth != AValue || !widthInitialized)
            {
                BeginSize();
                try
                {
                    if (widthInitialized)
                    {
                        widthDelta = FWidth - AValue;
                    }
                    else
                    {
                        widthInitialized = true;
                    }
                    FWidth = AValue;
                }
                finally
                {
                    EndSize();
                }
            }
        }

        internal void ApplyLeft(int AValue)
        {
            if (FLeft != AValue || !leftInitialized)
            {
                BeginMove();
                try
                {
                    if (leftInitialized)
                    {
                        leftDelta = FLeft - AValue;
                    }
                    else
                    {
                        leftInitialized = true;
                    }
                    FLeft = AValue;
                }
                finally
                {
                    EndMove();
                }
            }
        }

        internal void ApplyTop(int AValue)
        {
            if (FTop != AValue || !topInitialized)
            {
                BeginMove();
                try
                {
                    if (topInitialized)
                    {
                        topDelta = FTop - AValue;
                    }
                    else
                    {
                        topInitialized = true;
                    }
                    FTop = AValue;
                }
                finally
                {
                    EndMove();
                }
            }
        }

        internal void RaiseParentChange(Component AOldParent, Component AParent)
        {
            // Does nothing if no handler is attached.
            if (parentChangeHandler != null)
            {
                parentChangeHandler(this, AOldParent, AParent);
            }
        }

        internal void RaiseOnMove()
        {
            if (moveHandler != null && !isRaisingMove)
            {
                isRaisingMove = true;
                try
                {
                    moveHandler(this, new EventArgs());
                }
                finally
                {
                    isRaisingMove = false;
                }
            }

            // A control with no parent, or that is its own parent, aligns its own children.
            // Otherwise the parent re-lays out its children, once this control's geometry is
            // complete.
            if (Parent == null || object.Equals(Parent, this))
            {
                RequestAlign();
            }
            else if (IsGeometryInitialized())
            {
                Parent.RequestAlign();
            }
            Invalidate();
        }

        internal void RaiseOnResize()
        {
            if (resizeHandler != null && !isRaisingResize)
            {
                isRaisingResize = true;
                try
                {
                    resizeHandler(this, new EventArgs());
                }
                finally
                {
                    isRaisingResize = false;
                }
            }

            // A size change alters the client area, so this control's children always re-align,
            // followed by the parent when one exists.
            RequestAlign();
            if (Parent != null && !object.Equals(Parent, this) && IsGeometryInitialized())
            {
                Parent.RequestAlign();
            }
            Invalidate();
        }

        internal void AlignChildren(Rectangle ARect)
        {
            // The client rectangle takes only the width and height of ARect, with its origin moved
            // to 0,0, before subclasses shrink it in AdjustClientRect.
            clientRect = new Rectangle(0, 0, ARect.Width, ARect.Height);
            AdjustClientRect(ref clientRect);

            bool isContainer = BaseInterfaces.SupportsInterface(this, typeof(IIWBaseContainer).TypeHandle);
            if (isContainer && BaseInterfaces.BaseContainerInterface(this).IWComponentsCount > 0)
            {
                // Edges are processed in a fixed order: top, bottom, left, right, then client and
                // none, so each later group sees the space the earlier groups left.
                AlignChildrenOfEdge(this, TAlign.alTop);
                AlignChildrenOfEdge(this, TAlign.alBottom);
                AlignChildrenOfEdge(this, TAlign.alLeft);
                AlignChildrenOfEdge(this, TAlign.alRight);
                AlignChildrenOfEdge(this, TAlign.alClient);
                AlignChildrenOfEdge(this, TAlign.alNone);
            }

            // Deltas are consumed by this pass and reset, so the next pass only sees changes made
            // after it.
            leftDelta = 0;
            topDelta = 0;
            widthDelta = 0;
            heightDelta = 0;
        }

        internal void AlignChildrenOfEdge(NETBaseControl AParent, TAlign AAlign)
        {
            // Collects only children that are NETBaseControl instances with the requested
            // alignment, sorts them with GetAlignDistance, and passes each in turn to bss.
            TList controls = new TList();
            IIWBaseContainer container = BaseInterfaces.BaseContainerInterface(AParent);

            int count = container.IWComponentsCount;
            for (int i = 0; i < count; i++)
            {
                if (container[i] is NETBaseControl && ((NETBaseControl)container[i]).Align == AAlign)
                {
                    controls.Add(container[i]);
                }
            }

            controls.Sort(new TListSortCompare(NETBaseControlUnit.GetAlignDistance));

            int alignedCount = controls.Count;
            for (int i = 0; i < alignedCount; i++)
            {
                bss(AParent, AAlign, controls[i] as NETBaseControl);
            }
        }

        #endregion

        #region Get/Set

        protected internal virtual void setLocation(Point Value)
        {
            // The outer BeginMove makes the Top and Left setters nest, so a single OnMove is
            // raised for both coordinates; nothing happens if the point is unchanged.
            if (FTop != Value.Y || FLeft != Value.X)
            {
                BeginMove();
                try
                {
                    Top = Value.Y;
                    Left = Value.X;
                }
                finally
                {
                    EndMove();
                }
            }
        }

        protected internal virtual void setSize(Size Value)
        {
            // Unlike setLocation, there is no equality check here: the bracket always runs, and
            // OnResize fires even when no dimension is applied.
            BeginSize();
            try
            {
                Width = Value.Width;
                Height = Value.Height;
            }
            finally
            {
                EndSize();
            }
        }

        protected internal virtual void RequestAlign()
        {
            // Alignment needs only the width and height, not the position.
            if (widthInitialized && heightInitialized)
            {
                ForceAlign();
            }
        }

        protected internal virtual void AdjustClientRect(ref Rectangle Rect)
        {
        }

        protected internal virtual Rectangle GetClientRect()
        {
            // Unlike clientRect, this rectangle includes the control's own Left and Top.
            return new Rectangle(Left, Top, Width, Height);
        }

        protected internal virtual string getCaption()
        {
            return Text;
        }

        protected internal virtual void setCaption(string Value)
        {
            // Marks the caption as set explicitly, so a later Site assignment leaves it unchanged.
            Text = Value;
            captionSet = true;
        }

        protected internal virtual void SetAutoSize(bool AValue)
        {
            if (autoSize != AValue)
            {
                autoSize = AValue;
                Invalidate();
            }
        }

        protected internal virtual void ColorChanged()
        {
            Invalidate();
        }

        protected internal virtual void IWPaint()
        {
            Paint();
        }

        protected internal virtual void TextChangedNotification()
        {
            Invalidate();
        }

        protected internal override void Loaded()
        {
            base.Loaded();
            // Values read while loading must not count as moves or resizes in the first alignment
            // pass.
            leftDelta = 0;
            topDelta = 0;
            widthDelta = 0;
            heightDelta = 0;
        }

        protected internal virtual bool CanAutoSize(ref int NewWidth, ref int NewHeight)
        {
            return true;
        }

        protected internal override void InitControl()
        {
            base.InitControl();
            // The geometry fields are reset directly instead of through the Apply methods, so no
            // events fire and the initialized flags stay as they were.
            visible = true;
            captionSet = false;
            isInvalidating = false;
            isRaisingMove = false;
            isRaisingResize = false;
            alignLockCount = 0;
            isPainting = false;
            sizeDepth = 0;
            moveDepth = 0;
            FLeft = 0;
            FTop = 0;
            FWidth = 0;
            FHeight = 0;
            align = TAlign.alNone;
            anchors = TAnchors.akLeft | TAnchors.akTop;
            text = "";
            Enabled = true;
            // ShowHint is assigned before ParentShowHint because setShowHint can clear
            // parentShowHint; this order leaves ParentShowHint true.
            ShowHint = false;
            ParentShowHint = true;
            Hint = "";
        }

        protected internal virtual void ParentChanging(TPlatformComponent AOldParent, TPlatformComponent AParent)
        {
            RaiseParentChange(AOldParent, AParent);
        }

        protected internal virtual void AfterParentChanging(TPlatformComponent AOldParent, TPlatformComponent AParent)
        {
        }

        protected internal bool HasOnClick()
        {
            return clickHandler != null;
        }

        protected internal override void SetName(string Value)
        {
            // An empty name is rejected with an exception before any state changes.
            if (Elrevia.Delphi.Units.System.CompareStrings(Value, "") == 0)
            {
                throw new Exception(string.Intern(StringDecryptor.DecryptString("ﯚ˼ਁჩ៱ừ◣Ⲝ㏜㫥䇡䣤俟囙巓撄每犿秈肽", 312998801)));
            }

            // If the text still matches the old name (compared case-insensitively), it follows the
            // rename. For example, Text "Button1" renamed to "Ok" becomes "Ok".
            bool textIsName = Elrevia.Vcl.Units.SysUtils.WideCompareText(Text, Name) == 0;
            if (textIsName)
            {
                Text = Value;
            }
            base.SetName(Value);
            if (renameHandler != null)
            {
                // The rename handler runs only after the base class has applied the new name.
                renameHandler(this, new EventArgs());
            }
        }

        protected internal void setParentShowHint(bool Value)
        {
            parentShowHint = Value;
            if (parentShowHint && Parent != null)
            {
                // Copied once, at the time of assignment; later changes to the parent's ShowHint
                // are not propagated from here.
                showHintValue = Parent.ShowHint;
            }
        }

        protected internal virtual void setShowHint(bool Value)
        {
            // Example: with ParentShowHint true and ShowHint false, setting ShowHint to true turns
            // ParentShowHint off; setting the same value leaves it alone.
            if (showHintValue != Value && parentShowHint)
            {
                parentShowHint = false;
            }
            showHintValue = Value;
        }

        protected internal bool getDesignMode()
        {
            return base.DesignMode;
        }

        protected internal virtual string getText()
        {
            return text;
        }

        protected internal virtual void setText(string Value)
        {
            // TextChangedNotification, and with it Invalidate, runs only when the string actually
            // differs.
            if (Elrevia.Delphi.Units.System.CompareStrings(text, Value) != 0)
            {
                text = Value;
                TextChangedNotification();
            }
        }

        protected internal virtual void setEnabled(bool Value)
        {
            if (enabled != Value)
            {
                enabled = Value;
                Invalidate();
            }
        }

        protected internal virtual int getTabOrder()
        {
            return -1;
        }

        protected internal virtual void setTabOrder(int Value)
        {
        }

        public void ForceAlign()
        {
            // it's useless to call ForceAlign more than once
            if (this.alignLockCount == 0)
            {
                // Holding the lock makes the parent's ForceAlign return early when children moved
                // by AlignChildren call Parent.RequestAlign, so the pass does not recurse.
                this.alignLockCount++;
                try
                {
                    AlignChildren(this.GetClientRect());
                }
                finally
                {
                    this.alignLockCount--;
                }
            }
        }

        public virtual void SetBounds(int ALeft, int ATop, int AWidth, int AHeight)
        {
            // Both brackets are held while all four values change. The inner EndSize raises
            // OnResize while the move lock is still held, so its own-children alignment is
            // skipped. EndMove then raises OnMove, which requests the alignment.
            if ((ALeft != this.Left) || (ATop != this.Top) || (AWidth != this.Width) || (AHeight != this.Height))
            {
                BeginMove();
                try
                {
                    BeginSize();
                    try
                    {
                        this.Left = ALeft;
                        this.Top = ATop;
                        this.Width = AWidth;
                        this.Height = AHeight;
                    }
                    finally
                    {
                        EndSize();
                    }
                }
                finally
                {
                    EndMove();
                }
            }
        }

        public override ISite Site
        {
            set
            {
                base.Site = value;
                // Only while the caption has not been set explicitly; assigning Caption here also
                // sets captionSet, so later Site changes keep this name.
                if (!this.captionSet && this.Site != null)
                    this.Caption = this.Site.Name;
            }
        }

        public virtual void Invalidate()
        {
            // The flag keeps the handler from re-entering Invalidate on this control.
            if (invalidateHandler != null && !isInvalidating)
            {
                isInvalidating = true;
                invalidateHandler(this, new EventArgs());
                isInvalidating = false;
            }
        }

        #endregion
    }
    #endregion

    #region class NETBaseControl.ControlClassInfo
    public partial class NETBaseControl
    {
        [ComVisible(false), CLSCompliant(false)]
        public class ControlClassInfo : TPlatformComponent.TPlatformComponentClass
        {
            /// <summary>
            /// Single shared descriptor created by the static constructor, which then also triggers
            /// NETBaseControl's static initialisation.
            /// </summary>
            public static NETBaseControl.ControlClassInfo Shared;

            static ControlClassInfo()
            {
                Shared = new ControlClassInfo();
                RuntimeHelpers.RunClassConstructor(typeof(NETBaseControl).TypeHandle);
            }
            public ControlClassInfo()
            {
                // Links this descriptor to the NETBaseControl type and to the platform component's
                // descriptor as its parent class.
                this.FInstanceTypeHandle = typeof(NETBaseControl).TypeHandle;
                this.FClassParent = TPlatformComponent.TPlatformComponentClass.Instance;
            }
            /// <summary>
            /// Factory methods that create a control with or without an owner component.
            /// </summary>
            public override object CreateInstance()
            {
                return new NETBaseControl();
            }
            public override object CreateInstance(TPlatformComponent AOwner)
            {
                return new NETBaseControl(AOwner);
            }
        }
    }
    #endregion
}
