using System;
using System.Runtime.CompilerServices;
using Android.Graphics;
using Android.Views;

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

        // The click handler that SetClick gave each view.
        static readonly ConditionalWeakTable<View, EventHandler> _clickHandlers = new ConditionalWeakTable<View, EventHandler>();

        /// <summary>
        /// Gives the view this one click handler, or none for null. A list hands a row's views
        /// back to GetView to be filled again, so the handler an earlier GetView gave them is
        /// taken off first and one tap runs one action.
        /// </summary>
        public static void SetClick(this View view, EventHandler handler)
        {
            EventHandler previous;
            if (_clickHandlers.TryGetValue(view, out previous))
            {
                view.Click -= previous;
                _clickHandlers.Remove(view);
            }
            if (handler != null)
            {
                view.Click += handler;
                _clickHandlers.Add(view, handler);
            }
        }
    }
}
