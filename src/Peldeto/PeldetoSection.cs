/*
 * Draws a section header with a string-element layout, showing the caption and, when FontSize is
 * nonzero, that text size.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using MonoDroid.Dialog;

namespace Peldeto
{
    class PeldetoSection : Section
    {
        /// <summary>
        /// Holds the caption TextView of the view most recently returned by GetView.
        /// </summary>
        TextView _caption;

        public PeldetoSection (string aCaption) : base(aCaption)
        {
        }

        public override View GetView (Context context, View convertView, ViewGroup parent)
        {
            View view = DroidResources.LoadPeldetoStringElementLayout (context, convertView, parent, 21, out _caption);
            if (view != null) {
                _caption.Text = Caption;

                if (FontSize != 0)
                    _caption.TextSize = FontSize;
            }
            
            return view;
        }
    }
}
