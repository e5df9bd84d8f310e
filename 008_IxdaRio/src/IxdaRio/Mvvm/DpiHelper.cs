/*
 * Declares two plain types: a field-by-field mirror of the Win32 BITMAPINFOHEADER, and a DpiScale
 * enumeration whose members equal their multiplier from 1 to 4.
 */
namespace IxdaRio.Mvvm
{
    /// <summary>
    /// Structs default to sequential layout, so this field order is the marshalled order.
    /// </summary>
    internal struct BITMAPINFOHEADER
    {
#pragma warning disable CA1051 // Do not declare visible instance fields
        public int biSize;
        public int biWidth;
        public int biHeight;
        public short biPlanes;
        public short biBitCount;
        public int biCompression;
        public int biSizeImage;
        public int biXPelsPerMeter;
        public int biYPelsPerMeter;
        public int biClrUsed;
        public int biClrImportant;
#pragma warning restore CA1051 // Do not declare visible instance fields
    }
}

namespace IxdaRio.Mvvm.Helpers
{
    public enum DpiScale
    {
        X1 = 1,
        X2 = 2,
        X3 = 3,
        X4 = 4
    }
}
