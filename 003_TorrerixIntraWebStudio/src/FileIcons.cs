/*
 * Maps file extensions to image indices and readable type names, asking the Windows shell once per
 * extension and caching each answer in static dictionaries. The host must set the image lists
 * first, since GetIconId appends new shell icons to the small list and returns their position. The
 * fixed indices name built-in images. Without shell32, icons fall back to the binary index and
 * type names to the extension text.
 */
using System;
using System.Collections.Specialized;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Torrerix.IntraWeb.Studio {
	public class FileIcons {
    
    public const int ImageIndex_Project  = 0;
    public const int ImageIndex_Folder   = 1;
    public const int ImageIndex_HTML     = 2;
    public const int ImageIndex_IWForm   = 3;
    public const int ImageIndex_Binary   = 2;
    public const int ImageIndex_Template = 4;        
    public const int ImageIndex_Variable = 5;        
    public const int ImageIndex_RSSFoldr = 7;        
    public const int ImageIndex_TextVariable = 8;            
    public const int ImageIndex_PrivateFolder = 9;        

		/// <summary>
		/// One entry per extension; a fallback index is stored too, so a missing shell is not
		/// probed again for that extension.
		/// </summary>
		static HybridDictionary ExtensionList = new HybridDictionary();
		static HybridDictionary TypeNameList = new HybridDictionary();

		private static ImageList SmallIconList;
		private static ImageList LargeIconList;

    public static ImageList GetLargeImageList() {
      return LargeIconList;
    }

    public static ImageList GetSmallImageList() {
      return SmallIconList;
    }

    public static void SetLargeImageList(ImageList ALargeIcons) {
      LargeIconList = ALargeIcons;
    }

    public static void SetSmallImageList(ImageList ASmallIcons) {
      SmallIconList = ASmallIcons;
    }

    public static int GetIconId(string AExtension) {
      int Result = -1;
      Object o = ExtensionList[AExtension];
      if (o == null) {
        try {
          Result = AddIcon(AExtension);
        } catch (DllNotFoundException) {
          // No Windows shell on this system.
          Result = ImageIndex_Binary;
        }
        // HybridDictionary.Add throws on a duplicate key, which the null check above rules out.
        ExtensionList.Add(AExtension, Result);
      } else {
        Result = (int) o;
      }
      return Result;
    }

    private static string GetRealTypeName(string AExtension) {
      SHFILEINFO FileInfo = new SHFILEINFO();

      try {
      Win32.SHGetFileInfo(AExtension, 0, ref FileInfo,
      (uint)Marshal.SizeOf(FileInfo),
      Win32.SHGFI_TYPENAME | Win32.SHGFI_USEFILEATTRIBUTES);
      } catch (DllNotFoundException) {
        // No Windows shell on this system.
        FileInfo.szTypeName = "";
      }

      if (FileInfo.szTypeName == "") {
        // For example ".xyz" becomes "xyz File"; the argument needs at least one character or
        // Substring throws.
        return AExtension.Substring(1) + " File";
      } else {
        return FileInfo.szTypeName;
      }

    }

    public static string GetTypeName(string AExtension) {
      string Result = (string) TypeNameList[AExtension];
      if (Result == null) {
        Result = GetRealTypeName(AExtension);
        TypeNameList.Add(AExtension, Result);
      } 
      return Result;
    }

    private static int AddIcon(string AExtension) {
      SHFILEINFO FileInfo = new SHFILEINFO();

      // SHGFI_USEFILEATTRIBUTES lets the shell answer from the extension alone, so no such file
      // has to exist.
      Win32.SHGetFileInfo(
        AExtension,
        0,
        ref FileInfo,
        (uint) Marshal.SizeOf(FileInfo),
        Win32.SHGFI_ICON     |
        Win32.SHGFI_SMALLICON|
        Win32.SHGFI_USEFILEATTRIBUTES);
    
      SmallIconList.Images.Add(Icon.FromHandle(FileInfo.hIcon));

      FileInfo = new SHFILEINFO();
      Win32.SHGetFileInfo(
        AExtension,
        0,
        ref FileInfo,
        (uint) Marshal.SizeOf(FileInfo),
        Win32.SHGFI_ICON     |
        Win32.SHGFI_LARGEICON|
        Win32.SHGFI_USEFILEATTRIBUTES);

      // The new icon is the last entry, so with 10 images already present it gets index 10.
      return SmallIconList.Images.Count-1;
    }

  }

}
