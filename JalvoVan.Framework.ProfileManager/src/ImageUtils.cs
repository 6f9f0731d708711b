using System;
using System.Linq;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;

namespace JalvoVan.Framework.ProfileManager
{
    public static class ImageUtils
    {
        /// <summary>
        /// Method to convert an image into Byte arry in Jpeg format
        /// </summary> 
        public static byte[] imageToByteArrayJpeg(System.Drawing.Image imageIn)
        {
            // The stream is not disposed, and the returned array is a separate copy of its
            // contents.
            MemoryStream ms = new MemoryStream();
            imageIn.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);
            return ms.ToArray();
        }

        /// <summary>
        /// Method to convert an Byte array in Image
        /// </summary>
        public static System.Drawing.Image byteArrayToImage(byte[] byteArrayIn)
        {
            // The stream is kept open because System.Drawing reads the image from it lazily;
            // closing it early can break later use of the Image. A null array throws.
            MemoryStream ms = new MemoryStream(byteArrayIn);
            return System.Drawing.Image.FromStream(ms);
        }
    }
}
