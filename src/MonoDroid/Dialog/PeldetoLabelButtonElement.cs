/*
 * Shows a row with a caption label and a button, and runs the stored action when the button is
 * tapped; GetView refills the row each time the list draws it.
 */
using System;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.App;
using Android.Graphics;
using MonoDroid.Dialog;
using Peldeto;

namespace MonoDroid.Dialog
{
    public class PeldetoLabelButtonElement : StringElement
    {
        Button _button = null;
        Action _tapped;

        public PeldetoLabelButtonElement(string caption, string value, Action aTapped) : base(caption, value, 26) {
            _tapped = aTapped;
        }

        public override View GetView (Context context, View convertView, ViewGroup parent)
        {
            // _caption is the inherited label field, set here by the loader together with the
            // button.
            View view = DroidResources.LoadLabelButtonLayout (context, convertView, parent, LayoutId, out _caption, out _button);
            if (view != null) {
                _caption.Text = Caption;

                // A FontSize of 0 keeps the layout's own text size.
                if (FontSize != 0)
                    _caption.TextSize = FontSize;

                // The button shows Value, not Caption.
                _button.Text = Value;
                // SetClick takes off the handler an earlier GetView gave a reused button view.
                _button.SetClick ((sender, e) => { _tapped (); });
            }
            
            return view;
        }

        public override string Summary ()
        {
            return Caption;
        }

        protected override void Dispose (bool disposing)
        {
            if (disposing)
                _button = null;
        }
    }
}
