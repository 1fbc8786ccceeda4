/*
 * Converts a GDI+ Bitmap to a WPF BitmapSource through a temporary GDI bitmap handle, which is
 * freed afterwards through a gdi32 import.
 */
using System;

namespace Eltaro.Extensions.BitmapExtensions
{
    public static class BitmapExtensions
    {
        /// <summary>
        /// GetHbitmap allocates a GDI object that the garbage collector does not release, so it has
        /// to be deleted here by hand.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("gdi32.dll")]
        private static extern bool DeleteObject(IntPtr hObject);

        /// <summary>
        /// Bitmap to BitmapSource
        /// </summary>  
        /// <param name="bmp">Bitmap</param>            
        public static System.Windows.Media.Imaging.BitmapSource ToSource(this System.Drawing.Bitmap bmp)
        {
            System.Windows.Media.Imaging.BitmapSource source = null;
            // A null Bitmap returns null instead of throwing.
            if (bmp != null)
            {
                IntPtr ptr = bmp.GetHbitmap(); //obtain the Hbitmap

                source = System.Windows.Interop.Imaging.CreateBitmapSourceFromHBitmap(
                    ptr,
                    IntPtr.Zero,
                    System.Windows.Int32Rect.Empty,
                    System.Windows.Media.Imaging.BitmapSizeOptions.FromEmptyOptions());
                DeleteObject(ptr); //release the Hbitmap, the source has its own copy
            }
            return source;
        }
    }
}
