/*
 * Exports a WPF BitmapSource in one of two ways: as a JPEG file with optional flips, rotation and
 * quality, or as a GDI+ Bitmap rebuilt from an in-memory BMP encoding.
 */
using System.IO;
using System.Windows.Media.Imaging;

namespace Eltaro.Extensions.BitmapSourceExtensions
{
    public static class BitmapSourceExtensions
    {
        public static void SaveAsJPEG(this BitmapSource bitmapSource, string fileName, bool flipHorizontal = false, bool flipVertical = false, int quality = 30, Rotation rotation = Rotation.Rotate0)
        {
            // FileMode.Create overwrites any existing file of that name.
            using (FileStream stream = new FileStream(fileName, FileMode.Create))
            {
                var encoder = new JpegBitmapEncoder();
                encoder.FlipHorizontal = flipHorizontal;
                encoder.FlipVertical = flipVertical;
                // The JPEG encoder accepts only 1 to 100 here and throws outside that range.
                encoder.QualityLevel = quality;
                encoder.Rotation = rotation;
                encoder.Frames.Add(BitmapFrame.Create(bitmapSource));
                encoder.Save(stream);
            }
        }

        public static System.Drawing.Bitmap ToBitmap(this BitmapSource bitmapSource)
        {
            //the stream stays open: the Bitmap reads from it for as long as it lives
            var outStream = new MemoryStream();
            // BMP is used because it is lossless and GDI+ can decode it straight from the stream.
            BitmapEncoder enc = new BmpBitmapEncoder();
            enc.Frames.Add(BitmapFrame.Create(bitmapSource));
            enc.Save(outStream);
            return new System.Drawing.Bitmap(outStream);
        }
    }
}
