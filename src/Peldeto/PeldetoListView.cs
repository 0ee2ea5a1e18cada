/*
 * Presents a list view whose divider line height is set to zero when it is created.
 */
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;

namespace Peldeto
{
    public class PeldetoListView : ListView
    {
        public PeldetoListView(Context aContext)
            : base(aContext)
        {
            DividerHeight = 0;
        }

    }
}
