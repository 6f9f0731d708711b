/*
 * Round-trips a small red bitmap through the JPEG helpers. The bytes must start with the JPEG
 * marker FF D8, and decoding must give a JPEG of the same size whose centre pixel is still mostly
 * red, allowing for lossy compression.
 */
using System.Drawing;
using System.Drawing.Imaging;
using JalvoVan.Framework.ProfileManager;
using Xunit;

namespace JalvoVan.Tests
{
    public class ImageUtilsTests
    {
        [Fact]
        public void PhotoTurnsIntoJpegBytesAndBackIntoTheSameImage()
        {
            using (var bmp = new Bitmap(8, 6))
            {
                using (var g = Graphics.FromImage(bmp)) g.Clear(Color.Red);

                byte[] jpeg = ImageUtils.imageToByteArrayJpeg(bmp);
                Assert.Equal(new byte[] { 0xFF, 0xD8 }, new[] { jpeg[0], jpeg[1] });

                Image back = ImageUtils.byteArrayToImage(jpeg);
                Assert.Equal(ImageFormat.Jpeg.Guid, back.RawFormat.Guid);
                Assert.Equal(new Size(8, 6), back.Size);
                Color c = ((Bitmap)back).GetPixel(4, 3);
                Assert.True(c.R > 200 && c.G < 60 && c.B < 60);
            }
        }
    }
}
