using Android.Graphics;

namespace Peldeto
{
    public static class PeldetoExtensions
    {
        public static int ElementWidth(this string str)
        {
            var paint = new Paint();
            // Adds 12 per character on top of the measured text width, measured with a default
            // Paint.
            return (int)(paint.MeasureText(str) + (str.Length * 12));
        }
    }
}
