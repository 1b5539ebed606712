namespace iPressNG16.core
{
    using System.Drawing;
    using System.IO;

    /// <summary>
    /// Turns a stored logo image into the pixel bytes the tool's display takes.
    /// </summary>
    public static class BitmapHelper
    {
        /// <summary>
        /// One bit a pixel, rows from the top, eight pixels a byte with the leftmost in the highest
        /// bit, each row starting on a new byte; a bit is set where the pixel is light (lit on the
        /// display). Null when the bytes are no image.
        /// </summary>
        public static byte[] BitmapToByteArray(byte[] bitmapBytes)
        {
            if (bitmapBytes == null) return null;
            try
            {
                using (var stream = new MemoryStream(bitmapBytes))
                using (var bitmap = new Bitmap(stream))
                {
                    var bytesPerRow = (bitmap.Width + 7) / 8;
                    var result = new byte[bytesPerRow * bitmap.Height];
                    for (var y = 0; y < bitmap.Height; y++)
                        for (var x = 0; x < bitmap.Width; x++)
                            if (bitmap.GetPixel(x, y).GetBrightness() >= 0.5f)
                                result[y * bytesPerRow + x / 8] |= (byte)(0x80 >> (x % 8));
                    return result;
                }
            }
            catch (System.ArgumentException)
            {
                return null;
            }
        }
    }
}
