/*
 * Provides server-rendered web controls: a grid, a radio group and three image controls, each
 * paired with a nested factory class that records its type and parent factory and creates new
 * instances. Grid32 stores cells as a jagged array indexed [row][column] whose non-null slots hold
 * items owned by FCellCollection, and both the array and the collection are changed together when
 * counts change or rows and columns are deleted. The image controls render an image tag whose
 * source is either a freshly written cached JPEG or a URL built from a file reference. Every
 * control's static constructor forces its unit class's static constructor to run first.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;


namespace Torrerix.Intraweb
{
	[TUnitName("Torrerix.Intraweb.Grids32")]
	[ToolboxBitmap(typeof(Grid32), "Grid32.bmp")]
	[ToolboxItem(true)]
	public partial class Grid32 : CustomGrid32, IIWSubmitControl
	{
		/// <summary>
		/// Last value handed to Submit, read back through GetSubmitParam.
		/// </summary>
		protected internal System.String FSubmitParam = default(System.String);
		/// <summary>
		/// Owns every cell object; FCells only holds references to items of this collection.
		/// </summary>
		protected internal Torrerix.Intraweb.GridCells32 FCellCollection = default(Torrerix.Intraweb.GridCells32);
		protected internal int FColumnCount = default(int);
		protected internal int FRowCount = default(int);

		/// <summary>
		/// Creates the cell lazily, so reading a cell through the indexer also adds it. A new
		/// cell's Font is copied from the grid's WebFont. Out-of-range indices throw from
		/// CellExists before any array access.
		/// </summary>
		protected internal GridCell32 GetCell([In] int ARow, [In] int AColumn)
		{
			if (!(CellExists(ARow, AColumn))) {
				FCells[ARow][AColumn] = FCellCollection.Add();
				FCells[ARow][AColumn].Font.Assign(WebFont);
			}

			return FCells[ARow][AColumn];
		}

		/// <summary>
		/// Emits one row tag per row and one entry per column. Empty slots get a placeholder tag
		/// with text so every row keeps ColumnCount entries, and existing cells render their own
		/// tag from their row and column indices.
		/// </summary>
		protected internal override void RenderCells(Component32Context AContext, HTMLTag AGridTag)
		{
			for (int i = 0; i < RowCount; i++) {
				HTMLTag RowTag = AGridTag.Contents.AddTag(string.Intern(""), false);
				for (int j = 0; j < ColumnCount; j++) {
					if (!(CellExists(i, j))) {
						HTMLTag CellTag = RowTag.Contents.AddTag(string.Intern(""), false);
						CellTag.Contents.AddText(string.Intern(""), false);
					} else {
						GridCell32 cell = FCells[i][j];
						RowTag.Contents.AddTagAsObject(cell.RenderSelf(this, i, j, AContext, string.Intern("")), false);
					}
				}
			}
		}

		/// <summary>
		/// Values that are zero, negative or equal to the current count are ignored. In design mode
		/// only the stored count changes and FCells is left alone.
		/// </summary>
		protected internal void SetColumnCount([In] int AValue)
		{
			if (AValue != FColumnCount && AValue > 0) {
				if (!IsDesignMode) {
					for (int i = 0; i < (FCells != null ? FCells.Length : 0); i++) {
						// Shrinking from 5 to 3 deletes the cells in columns 4 and 3 from the
						// collection before the row array is cut to length 3, so no collection
						// item is left without a slot.
						if (AValue < FColumnCount) {
							for (int j = ColumnCount - 1; j >= AValue; j--) {
								if (FCells[i][j] != null) {
									FCellCollection.Delete(FCells[i][j].Index);
								}
							}
						}

						GridCell32[] OriginalRowArray = FCells[i];
						System.Array.Resize(ref OriginalRowArray, AValue);
						FCells[i] = OriginalRowArray;
						// Growing from 3 to 5 clears slots 3 and 4 of the resized row, so
						// CellExists reports them as empty.
						if (AValue > FColumnCount) {
							for (int k = FColumnCount; k < AValue; k++) {
								FCells[i][k] = null;
							}
						}
					}
				}

				FColumnCount = AValue;
			}

		}

		/// <summary>
		/// Stores the posted value without parsing it.
		/// </summary>
		protected internal override void Submit([In] System.String AValue)
		{
			FSubmitParam = AValue;
		}

		/// <summary>
		/// A cell counts as valid only when looking up its ID in this grid's collection returns
		/// that same object, so cells from another grid or already deleted ones fail.
		/// </summary>
		protected internal override bool IsValidCell(GridCell32 ACell)
		{
			return object.Equals(FCellCollection.FindItemID(ACell.ID), ACell);
		}

		/// <summary>
		/// Starts every grid at one row and one column. InitDesignTime sizes FCells to match these
		/// counts.
		/// </summary>
		protected internal override void InitControl()
		{
			base.InitControl();
			FCellCollection = new Torrerix.Intraweb.GridCells32(this, GridCell32.GridCellFactory.Instance);
			FColumnCount = 1;
			FRowCount = 1;
		}

		protected internal override void InitDesignTime()
		{
			base.InitDesignTime();
			if (!IsDesignMode) {
				// Array.Resize allocates a new array when the source is null, so this also works
				// before FCells has been assigned.
				GridCell32[][] NewRows = FCells;
				System.Array.Resize(ref NewRows, 1);
				FCells = NewRows;
				GridCell32[] NewCols = FCells[0];
				System.Array.Resize(ref NewCols, 1);
				FCells[0] = NewCols;
			}

		}


		protected override void Dispose(bool ADispose)
		{
			// The field goes through an object-typed local because a ref argument must match the
			// parameter type exactly. The cast back stores whatever the call leaves in the local.
			object FCellCollectionAux = FCellCollection;
			Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref FCellCollectionAux);
			FCellCollection = FCellCollectionAux as Torrerix.Intraweb.GridCells32;
			base.Dispose(ADispose);
		}

		/// <summary>
		/// Bounds are checked against RowCount and ColumnCount, not the array lengths. On a 3-row,
		/// 2-column grid, (3,0) throws, while (2,1) reports whether that slot holds a cell.
		/// </summary>
		public bool CellExists([In] int ARow, [In] int AColumn)
		{
			if (AColumn >= ColumnCount || ARow >= RowCount || AColumn < 0 || ARow < 0) {
				throw new System.Exception(Torrerix.Intraweb.Units.ResourceStrings.RSIndexOutOfBounds);
			}

			return FCells[ARow][AColumn] != null;
		}

		public string GetSubmitParam() {
			return FSubmitParam;
		}

		/// <summary>
		/// Shifts cells left over the deleted column, clears the last slot of each row and then
		/// lowers ColumnCount, which trims the rows through SetColumnCount.
		/// </summary>
		public void DeleteColumn([In] int AColumn) {
			if (AColumn < 0 || AColumn >= ColumnCount) {
				throw new System.Exception(Torrerix.Intraweb.Units.ResourceStrings.RSIndexOutOfBounds);
			}

			for (int i = 0; i < (FCells != null ? FCells.Length : 0); i++) {
				int LastIndex = (FCells[i] != null ? FCells[i].Length : 0) - 1;
				// For a row of length 4 and AColumn 1, j runs 1 and 2: the cell at 1 is freed when
				// present, then slot 2 moves to 1 and slot 3 moves to 2.
				for (int j = AColumn; j < LastIndex; j++) {
					if (j == AColumn && CellExists(i, j)) {
						FCells[i][j].Free();
					}

					FCells[i][j] = FCells[i][j + 1];
				}

			}

			for (int i = 0; i < (FCells != null ? FCells.Length : 0); i++) {
				FCells[i][ColumnCount - 1] = null;
			}

			ColumnCount = ColumnCount - 1;
		}

		/// <summary>
		/// Removes the row's cells from the collection, moves each later row up one place, clears
		/// the old last row and lowers RowCount.
		/// </summary>
		public void DeleteRow([In] int ARow) {
			if (ARow < 0 || ARow >= RowCount) {
				throw new System.Exception(Torrerix.Intraweb.Units.ResourceStrings.RSIndexOutOfBounds);
			}

			for (int j = (FCells[ARow] != null ? FCells[ARow].Length : 0) - 1; j >= 0; j--) {
				if (CellExists(ARow, j)) {
					FCellCollection.Delete(FCells[ARow][j].Index);
				}
			}

			// Cells are copied one by one into the existing row arrays rather than swapping row
			// references, so each row array stays where it is in FCells.
			for (int i = ARow; i < (FCells != null ? FCells.Length : 0) - 1; i++) {
				for (int j = 0; j < (FCells[i] != null ? FCells[i].Length : 0); j++) {
					FCells[i][j] = FCells[i + 1][j];
				}

			}

			for (int j = 0; j < (FCells[RowCount - 1] != null ? FCells[RowCount - 1].Length : 0); j++) {
				FCells[RowCount - 1][j] = null;
			}

			RowCount = RowCount - 1;
		}

		/// <summary>
		/// Forces the grid unit's static initialisation to run before the type is first used.
		/// </summary>
		static Grid32()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.Grids32).TypeHandle);
		}

		public Grid32()
		{
		}

		public Grid32(TPlatformComponent AOwner) : base(AOwner)
		{
		}

		/// <summary>
		/// Hides the inherited member so that the explicit interface implementation below can
		/// forward to it.
		/// </summary>
		protected internal new TSubmitProc getSubmitProc()
		{
			return base.getSubmitProc();
		}

		TSubmitProc IIWSubmitControl.getSubmitProc()
		{
			return this.getSubmitProc();
		}

		/// <summary>
		/// Factory for Grid32. Its static constructor creates the shared Instance82 and then runs
		/// Grid32's static constructor.
		/// </summary>
		[CLSCompliant(false)]
		[ComVisible(false)]
		public class Grid32ClassInfo : CustomGrid32.CustomGrid32Factory
		{
			public static Grid32ClassInfo Instance82;
			public Grid32ClassInfo()
			{
				FInstanceTypeHandle = typeof(Grid32).TypeHandle;
				FClassParent = CustomGrid32.CustomGrid32Factory.Instance51;
			}
			static Grid32ClassInfo()
			{
				Instance82 = new Grid32ClassInfo();
				RuntimeHelpers.RunClassConstructor(typeof(Grid32).TypeHandle);
			}
			public override Object CreateInstance()
			{
				return new Grid32();
			}
			public override Object CreateInstance(TPlatformComponent AOwner)
			{
				return new Grid32(AOwner);
			}
		}
		#region Properties
		/// <summary>
		/// IndexerName exposes the indexer as Cell to languages that use named indexers. Being
		/// read-only and lazy, it creates a cell whenever an empty slot is read.
		/// </summary>
		[IndexerName("Cell")]
		[Browsable(false)]
		public GridCell32 this[[In] int ARow, [In] int AColumn]
		{
			get
			{
				return GetCell( ARow, AColumn );
			}
		}
		[Browsable(true)]
		public int ColumnCount
		{
			get
			{
				return FColumnCount;
			}
			// Setting the count runs SetColumnCount, which keeps FCells and the cell collection in
			// step with the new width.
			[param: In]
			set
			{
				SetColumnCount( value );
			}
		}
		[Browsable(true)]
		public int RowCount
		{
			get
			{
				return FRowCount;
			}
			[param: In]
			set
			{
				SetRowCount( value );
			}
		}
		#endregion
	}

	[TUnitName("Torrerix.Intraweb.ExtCtrls32")]
	[ToolboxBitmap(typeof(RadioGroup32), "RadioGroup32.bmp")]
	[ToolboxItem(true)]
	public class RadioGroup32 : CustomRadioGroup32
	{
		static RadioGroup32()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.ExtCtrls32).TypeHandle);
		}

		public RadioGroup32()
		{
		}

		public RadioGroup32(TPlatformComponent AOwner) : base(AOwner)
		{
		}

		[CLSCompliant(false)]
		[ComVisible(false)]
		public class RadioGroup32ClassInfo : CustomRadioGroup32.CustomRadioGroupMetaclass
		{
			public static RadioGroup32ClassInfo Instance144;
			public RadioGroup32ClassInfo()
			{
				FInstanceTypeHandle = typeof(RadioGroup32).TypeHandle;
				FClassParent = CustomRadioGroup32.CustomRadioGroupMetaclass.Instance63;
			}
			static RadioGroup32ClassInfo()
			{
				Instance144 = new RadioGroup32ClassInfo();
				RuntimeHelpers.RunClassConstructor(typeof(RadioGroup32).TypeHandle);
			}
			public override Object CreateInstance()
			{
				return new RadioGroup32();
			}
			public override Object CreateInstance(TPlatformComponent AOwner)
			{
				return new RadioGroup32(AOwner);
			}
		}
		#region Properties
		[Browsable(true)]
		public new bool Enabled
		{
			get
			{
				return base.Enabled;
			}
			set
			{
				base.Enabled = value;
			}
		}
		[Browsable(true)]
		public new WebFont WebFont
		{
			get
			{
				return base.WebFont;
			}
			set
			{
				base.WebFont = value;
			}
		}
		[Browsable(true)]
		public new int ItemIndex
		{
			get
			{
				return base.ItemIndex;
			}
			set
			{
				base.ItemIndex = value;
			}
		}
		[Browsable(true)]
		public new TDotNetStringList Items
		{
			get
			{
				return base.Items;
			}
			set
			{
				base.Items = value;
			}
		}
		[Browsable(true)]
		public new RadioGroupLayout Layout
		{
			get
			{
				return base.Layout;
			}
			[param: In]
			set
			{
				base.Layout = value;
			}
		}
		#endregion
	}

	/// <summary>
	/// The picture is created in InitControl, and on each render it is written to a new cache file
	/// as a JPEG.
	/// </summary>
	[TUnitName("Torrerix.Intraweb.ExtCtrls32")]
	public class DynamicImage32 : CustomImage32
	{
		protected internal JpegOptions FJpegOptions = default(JpegOptions);

		/// <summary>
		/// Copies the settings into the existing options object rather than replacing it, so the
		/// control keeps owning its own instance. InitControl must have run first.
		/// </summary>
		protected internal void SetJpegOptions([In] JpegOptions AValue)
		{
			FJpegOptions.Assign(AValue);
		}

		protected internal override void InitControl()
		{
			base.InitControl();
			CreatePicture();
			FJpegOptions = new JpegOptions();
		}

		protected override void Dispose(bool ADispose)
		{
			object FJpegOptionsAux = FJpegOptions;
			Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref FJpegOptionsAux);
			FJpegOptions = FJpegOptionsAux as JpegOptions;
			base.Dispose(ADispose);
		}

		public override HTMLTag RenderHTML(BaseHTMLComponentContext AContext)
		{
			HTMLTag ResultTag = null;
			// A new cache file name with the .jpg extension is requested on every render, even
			// when the picture turns out to be empty.
			string CacheFileName = ServerControllerBase.NewCacheFile(ServerControllerBase.ServerControllerFactory.Instance212, string.Intern(".jpg"), true);
			// With no graphic or an empty one, nothing is written and the method returns null.
			if (!((FPicture.Graphic == null || FPicture.Graphic.Empty))) {
				Torrerix.Intraweb.Units.JpegOptionsUnit.ToJPEGFile(FPicture.Graphic, CacheFileName, FJpegOptions);
				string sOriginalFileName = Path.GetFileName(CacheFileName);
				// The URL is the user cache URL followed by the file name alone, with its
				// directory stripped.
				ResultTag = ImageHTML(Torrerix.Intraweb.Units.Global.GServerController.UserCacheURL + sOriginalFileName);
			}

			return ResultTag;
		}

		[Browsable(true)]
		public JpegOptions JpegOptions
		{
			get
			{
				return FJpegOptions;
			}
			[param: In]
			set
			{
				SetJpegOptions(value);
			}
		}

		static DynamicImage32()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.ExtCtrls32).TypeHandle);
		}

		public DynamicImage32()
		{
		}

		public DynamicImage32(TPlatformComponent AOwner) : base(AOwner)
		{
		}

		[CLSCompliant(false)]
		[ComVisible(false)]
		public class DynamicImage32ClassInfo : CustomImage32.CustomImageFactory
		{
			public static DynamicImage32ClassInfo Instance73;
			public DynamicImage32ClassInfo()
			{
				FInstanceTypeHandle = typeof(DynamicImage32).TypeHandle;
				FClassParent = CustomImage32.CustomImageFactory.Instance54;
			}

			static DynamicImage32ClassInfo()
			{
				Instance73 = new DynamicImage32ClassInfo();
				RuntimeHelpers.RunClassConstructor(typeof(DynamicImage32).TypeHandle);
			}

			public override Object CreateInstance()
			{
				return new DynamicImage32();
			}

			public override Object CreateInstance(TPlatformComponent AOwner)
			{
				return new DynamicImage32(AOwner);
			}
		}
	}

	[ToolboxItem(true)]
	[ToolboxBitmap(typeof(WebImage32), "WebImage32.bmp")]
	[TUnitName("Torrerix.Intraweb.ExtCtrls32")]
	public class WebImage32 : DynamicImage32
	{
		static WebImage32()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.ExtCtrls32).TypeHandle);
		}

		public WebImage32()
		{
		}

		public WebImage32(TPlatformComponent AOwner) : base(AOwner)
		{
		}

		[CLSCompliant(false)]
		[ComVisible(false)]
		public class WebImage32ClassInfo : DynamicImage32.DynamicImage32ClassInfo
		{
			public static WebImage32ClassInfo Instance;
			public WebImage32ClassInfo()
			{
				FInstanceTypeHandle = typeof(WebImage32).TypeHandle;
				FClassParent = DynamicImage32.DynamicImage32ClassInfo.Instance73;
			}
			static WebImage32ClassInfo()
			{
				Instance = new WebImage32ClassInfo();
				RuntimeHelpers.RunClassConstructor(typeof(WebImage32).TypeHandle);
			}
			public override Object CreateInstance()
			{
				return new WebImage32();
			}
			public override Object CreateInstance(TPlatformComponent AOwner)
			{
				return new WebImage32(AOwner);
			}
		}
		#region Properties
		[Browsable(true)]
		public new System.Drawing.Image Image
		{
			get
			{
				return base.Image;
			}
			set
			{
				base.Image = value;
			}
		}
		#endregion
	}

	[TUnitName("Torrerix.Intraweb.ExtCtrls32")]
	[ToolboxBitmap(typeof(ImageFile32), "ImageFile32.bmp")]
	[ToolboxItem(true)]
	public class ImageFile32 : CustomImage32
	{
		protected internal bool FCacheable = default(bool);
		protected internal FileReference FImageFile = default(FileReference);

		/// <summary>
		/// Runs on each change of the file reference. At design time it loads the file into the
		/// picture when the file exists, clears the picture when it does not, and repaints. At run
		/// time it only resizes the control, and only when AutoSize is on and the graphic has a
		/// positive width and height.
		/// </summary>
		protected internal void ReferenceChanged(object ASender)
		{
			if (IsDesignMode) {
				if (System.IO.File.Exists(ImageFile.Filename)) {
					FPicture.LoadFromFile(ImageFile.Filename);
				} else {
					FPicture.Graphic = null;
				}

				Invalidate();
			} else if (AutoSize) {
				if (FPicture != null && FPicture.Graphic.Width > 0 && FPicture.Graphic.Height > 0) {
					Width = FPicture.Graphic.Width;
					Height = FPicture.Graphic.Height;
				}

			}

		}

		/// <summary>
		/// Assign copies into the owned reference, so the change handler hooked in InitControl
		/// stays attached.
		/// </summary>
		protected internal void SetImageFile([In] FileReference AValue)
		{
			FImageFile.Assign(AValue);
		}

		/// <summary>
		/// The picture is created only in design mode, where ReferenceChanged loads files into it.
		/// </summary>
		protected internal override void InitDesignTime()
		{
			base.InitDesignTime();
			if (IsDesignMode) {
				CreatePicture();
			}

		}

		protected internal override void InitControl()
		{
			base.InitControl();
			// New controls default to the cacheable files URL.
			FCacheable = true;
			FImageFile = new FileReference();
			FImageFile.set_OnChange(new Elrevia.Vcl.TNotifyEvent(ReferenceChanged));
		}

		protected override void Dispose(bool ADispose)
		{
			object FImageFileAux = FImageFile;
			Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref FImageFileAux);
			FImageFile = FImageFileAux as FileReference;
			base.Dispose(ADispose);
		}

		public override HTMLTag RenderHTML(BaseHTMLComponentContext AContext)
		{
			// Cacheable picks FilesURL, otherwise FilesNCURL, as the base passed to the file
			// reference when building the image address.
			return ImageHTML(ImageFile.Location(Cacheable ? Torrerix.Intraweb.Units.Global.GServerController.FilesURL : Torrerix.Intraweb.Units.Global.GServerController.FilesNCURL));
		}

		[Browsable(true)]
		public bool Cacheable
		{
			get
			{
				return FCacheable;
			}
			set
			{
				FCacheable = value;
			}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Bindable(true)]
		[Browsable(true)]
		public FileReference ImageFile
		{
			get
			{
				return FImageFile;
			}
			[param: In]
			set
			{
				SetImageFile(value);
			}
		}

		static ImageFile32()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.ExtCtrls32).TypeHandle);
		}

		public ImageFile32()
		{
		}

		public ImageFile32(TPlatformComponent AOwner) : base(AOwner)
		{
		}

		[CLSCompliant(false)]
		[ComVisible(false)]
		public class ImageFile32ClassInfo : CustomImage32.CustomImageFactory
		{
			public static ImageFile32ClassInfo Instance90;
			public ImageFile32ClassInfo()
			{
				FInstanceTypeHandle = typeof(ImageFile32).TypeHandle;
				FClassParent = CustomImage32.CustomImageFactory.Instance54;
			}
			static ImageFile32ClassInfo()
			{
				Instance90 = new ImageFile32ClassInfo();
				RuntimeHelpers.RunClassConstructor(typeof(ImageFile32).TypeHandle);
			}

			public override Object CreateInstance()
			{
				return new ImageFile32();
			}

			public override Object CreateInstance(TPlatformComponent AOwner)
			{
				return new ImageFile32(AOwner);
			}
		}
	}
}
