using System.Drawing;
using System.IO;

namespace Torrerix.IntraWeb.Studio.Properties
{
    /// <summary>
    /// The images of the studio's forms. No image files ship with the program, so every image is a
    /// blank placeholder of the size the form expects.
    /// </summary>
    internal class Resources
    {
        internal static Bitmap DetailsWithArrow
        {
            get { return BlankBitmap(16, 16); }
        }

        /// <summary>
        /// One entry of the file-type image list (imgListView).
        /// </summary>
        internal static Bitmap FileTypeImage
        {
            get { return BlankBitmap(16, 16); }
        }

        internal static Icon MainIcon
        {
            get { return BlankIcon(16); }
        }

        internal static Bitmap BlankBitmap(int AWidth, int AHeight)
        {
            return new Bitmap(AWidth, AHeight, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
        }

        /// <summary>
        /// A fully transparent 32-bit icon, built as an .ico stream: directory, bitmap header, the
        /// colour rows and the AND mask rows.
        /// </summary>
        internal static Icon BlankIcon(int ASize)
        {
            int maskRow = ((ASize + 31) / 32) * 4;
            int imageSize = 40 + ASize * ASize * 4 + maskRow * ASize;

            MemoryStream stream = new MemoryStream();
            BinaryWriter w = new BinaryWriter(stream);
            w.Write((short)0); w.Write((short)1); w.Write((short)1);
            w.Write((byte)ASize); w.Write((byte)ASize); w.Write((byte)0); w.Write((byte)0);
            w.Write((short)1); w.Write((short)32); w.Write(imageSize); w.Write(6 + 16);
            w.Write(40); w.Write(ASize); w.Write(ASize * 2); w.Write((short)1); w.Write((short)32);
            w.Write(0); w.Write(ASize * ASize * 4 + maskRow * ASize); w.Write(0); w.Write(0); w.Write(0); w.Write(0);
            w.Write(new byte[ASize * ASize * 4]);
            byte[] mask = new byte[maskRow * ASize];
            for (int i = 0; i < mask.Length; i++) mask[i] = 0xFF;
            w.Write(mask);
            w.Flush();

            stream.Position = 0;
            return new Icon(stream);
        }
    }
}
