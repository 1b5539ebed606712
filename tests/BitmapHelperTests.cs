/*
 * Checks that BitmapHelper.BitmapToByteArray turns a BMP file into one bit per pixel, set for
 * light pixels, and gives null for bytes that are not a bitmap.
 */
namespace iPressNG2016.Desktop.Tests
{
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;
    using iPressNG16.core;
    using Xunit;

    public class BitmapHelperTests
    {
        [Fact]
        public void A_bitmap_gives_one_bit_a_light_pixel_row_by_row_from_the_top()
        {
            byte[] file;
            using (var bitmap = new Bitmap(10, 2))
            using (var stream = new MemoryStream())
            {
                for (var y = 0; y < 2; y++)
                    for (var x = 0; x < 10; x++)
                        bitmap.SetPixel(x, y, Color.Black);
                bitmap.SetPixel(0, 0, Color.White);
                bitmap.SetPixel(9, 0, Color.White);
                bitmap.SetPixel(1, 1, Color.White);
                bitmap.Save(stream, ImageFormat.Bmp);
                file = stream.ToArray();
            }

            // Each 10-pixel row fills two bytes, with the first pixel in the high bit: row 0 has x
            // 0 (0x80) and x 9 (0x40 in its second byte), row 1 has x 1 (0x40) and then 0x00.
            Assert.Equal(new byte[] { 0x80, 0x40, 0x40, 0x00 }, BitmapHelper.BitmapToByteArray(file));
        }

        [Fact]
        public void Bytes_that_are_no_bitmap_give_null()
        {
            Assert.Null(BitmapHelper.BitmapToByteArray(new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 }));
            Assert.Null(BitmapHelper.BitmapToByteArray(new byte[0]));
        }
    }
}
