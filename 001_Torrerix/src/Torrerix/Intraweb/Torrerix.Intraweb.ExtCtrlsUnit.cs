/*
 * ImageFile is an image control whose picture comes from a FileReference that InitControl creates
 * and Dispose frees. A change to that reference calls ReferenceChanged. In design mode it loads
 * the file into Picture, and draws a text placeholder bitmap when the file is not a valid graphic.
 * When the file is missing it clears the picture. At run time it only resizes for AutoSize and
 * sets DoRefreshControl. RenderHTML recomputes Cacheable from the reference's URL and file name on
 * every render, and uses it to pick FilesURL or FilesNCURL as the base location.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.IO;
using System.Runtime.CompilerServices;
using Torrerix.Intraweb.DB;
using Torrerix.Intraweb.Units;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;


namespace Torrerix.Intraweb
{
[System.ComponentModel.ToolboxItem(true)]
[System.Drawing.ToolboxBitmap(typeof(ImageFile), "ImageFile.bmp")]
[TUnitName("Torrerix.Intraweb.ExtCtrlsUnit")]
public class ImageFile : CustomImage
{
	/// <summary>
	/// Picks the base URL in RenderHTML. InitControl sets it to true, and RenderHTML overwrites it
	/// on each render, so a value set by hand does not survive rendering.
	/// </summary>
	protected internal bool FCacheable;
	protected internal FileReference FImageFile;
	protected override void Dispose(bool ADispose)
	{
		// FreeAndNil takes an object by reference, so the field goes through a local and is read
		// back, as null, before the base dispose runs.
		object LocalFileReferenceFFileReference = FImageFile;
		SysUtils.FreeAndNil(ref LocalFileReferenceFFileReference);
		FImageFile = LocalFileReferenceFFileReference as FileReference;
		base.Dispose(ADispose);
	}
	
	protected internal override void InitControl()
	{
		base.InitControl();
		FCacheable = true;
		FImageFile = new FileReference();
		// The handler is attached only after the reference exists, so every later OnChange from it
		// reaches ReferenceChanged.
		FImageFile.set_OnChange(ReferenceChanged);
	}

	protected internal override void Loaded()
	{
		base.Loaded();
		if (IsDesignMode)
		{
			// Only in the designer: with AutoSize on and a picture of, say, 120 by 40, the control
			// becomes 120 by 40 at its current Left and Top. A zero dimension leaves the bounds
			// unchanged.
			if (AutoSize && Picture.Width > 0 && Picture.Height > 0)
			{
				SetBounds(Left, Top, Picture.Width, Picture.Height);
			}
			
			Invalidate();
		}
	}

	protected internal void ReferenceChanged(object ASender)
	{
		if (IsDesignMode)
		{
			String fileName = FileSource.Filename;
			if (File.Exists(fileName))
			{
				try
				{
					Picture.LoadFromFile(FileSource.Filename);
				}
				catch (EInvalidGraphic invalidGraphic)
				{
					// LastException holds the caught exception while the placeholder is drawn and
					// is cleared afterwards. The placeholder is sized to the control and has three
					// fixed lines of text, so the designer shows text instead of the bad graphic.
					Elrevia.Delphi.Units.System.LastException = invalidGraphic;
					TBitmap bitmap = new TBitmap();
					try
					{
						bitmap.Width = Width;
						bitmap.Height = Height;
						bitmap.Canvas.Font.Color = (TColor)255;
						bitmap.Canvas.TextOut(5, 5, string.Intern(StringDecryptor.DecryptString("", 960774577)));
						bitmap.Canvas.TextOut(5, 20, string.Intern(StringDecryptor.DecryptString("", 2128988770)));
						bitmap.Canvas.TextOut(5, 35, string.Intern(StringDecryptor.DecryptString("", 1557909855)));
						Picture.Bitmap = bitmap;
					}
					finally
					{
						// The local bitmap is freed in finally whether or not drawing or the
						// Picture assignment succeeds.
						object localBitmap = bitmap;
						SysUtils.FreeAndNil(ref localBitmap);
						bitmap = localBitmap as TBitmap;
					}
					
					Elrevia.Delphi.Units.System.LastException = null;
				}
			}
			else
			{
				Picture.Graphic = null;
			}
			
			Invalidate();
		}
		else
		{
			// At run time no file is read. With AutoSize on and a graphic of positive width and
			// height, the control takes the graphic's size, and DoRefreshControl is set in either
			// case.
			if (AutoSize && FPicture != null && FPicture.Graphic != null)
			{
				if (FPicture.Graphic.Width > 0 && FPicture.Graphic.Height > 0)
				{
					Width = FPicture.Graphic.Width;
					Height = FPicture.Graphic.Height;
				}
			}
			
			DoRefreshControl = true;
		}
	}
	protected internal void SetImageFile(FileReference AValue)
	{
		// Copies the given reference into the owned FileReference instead of replacing it, so the
		// OnChange subscription made in InitControl stays on the same object.
		FImageFile.Assign(AValue);
	}
	public override HTMLTag RenderHTML(BaseHTMLComponentContext AContext)
	{
		String url = FImageFile.URL;
		// URL and file name are upper-cased, with null treated as empty, before Pos searches them.
		// Pos returns 0 when the marker is absent.
		String upperUrl = string.IsNullOrEmpty(url) ? "" : url.ToUpper();
		// A URL containing the first marker makes the image non-cacheable. Otherwise the file name
		// decides: containing the second marker means non-cacheable, lacking it means cacheable.
		if (Elrevia.Delphi.Units.System.Pos(string.Intern(StringDecryptor.DecryptString("", 2086015247)), upperUrl) != 0)
		{
			Cacheable = false;
		}
		else
		{
			String fileName = FImageFile.Filename;
			String upperFileName = string.IsNullOrEmpty(fileName) ? "" : fileName.ToUpper();
			Cacheable = Elrevia.Delphi.Units.System.Pos(string.Intern(StringDecryptor.DecryptString("", 6712352)), upperFileName) == 0;
		}
		
		// The base URL chosen by Cacheable goes to FileSource.Location, and that location goes to
		// ImageHTML.
		return ImageHTML(AContext, FileSource.Location(SWSystem.iif(Cacheable, Global.GServerController.FilesURL, Global.GServerController.FilesNCURL)));
	}

/// <summary>
/// Class info for ImageFile, chained to the CustomImage class info, that creates instances through
/// either public constructor.
/// </summary>
[CLSCompliant(false)]
[System.Runtime.InteropServices.ComVisible(false)]
public class ImageFileClassFactory: Torrerix.Intraweb.CustomImage.CustomImageClassInfo
{
    public static ImageFile.ImageFileClassFactory Instance89 = new ImageFile.ImageFileClassFactory();
    public ImageFileClassFactory()
    {
        FInstanceTypeHandle = typeof(ImageFile).TypeHandle;
        FClassParent = Torrerix.Intraweb.CustomImage.CustomImageClassInfo.Instance53;
    }

    static ImageFileClassFactory()
    {
        // Running ImageFile's static constructor in turn runs ExtCtrlsUnit's, so both are
        // initialised before the factory is used.
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ImageFile).TypeHandle);
    }

    public override object CreateInstance()
    {
        return new ImageFile();
    }
    public override object CreateInstance(Torrerix.Intraweb.TPlatformComponent AOwner)
    {
        return new ImageFile(AOwner);
    }
}
static ImageFile()
{
	RuntimeHelpers.RunClassConstructor(typeof(ExtCtrlsUnit).TypeHandle);
}

	public ImageFile()
	{
	}

	public ImageFile(TPlatformComponent AOwner) : base(AOwner)
	{
	}

	
	[Browsable(true)]
	public bool Cacheable
	{
		get
		{
			bool localFCacheable = FCacheable;
			return localFCacheable;
		}
		set
		{
			FCacheable = value;
		}
	}
[Browsable(true)]
public string FriendlyName
{
	get {return base.FriendlyName; }
	set {base.FriendlyName = value; }
}

	[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
	[Bindable(true)]
	[Browsable(true)]
	public FileReference FileSource
	{
		get
		{
			return FImageFile;
		}
		set
		{
			SetImageFile(value);
		}
	}
}
}
