/*
 * An entry row whose text box shows no suggestions and closes the soft keyboard on Done or on a
 * key-down editor action. GetView reconfigures a possibly reused text box from the element's
 * fields each time the list draws it.
 */
using MonoDroid.Dialog;
using Android.Views;
using Android.Content;
using Android.Widget;
using Android.Text;
using Android.Views.InputMethods;

namespace Peldeto
{
    public class PeldetoEntryElement : EntryElement
    {
        InputMethodManager imm;
        
        public PeldetoEntryElement(InputMethodManager aImm) : base("", "", 27) {
            imm = aImm;
        }

        public override View GetView (Context context, View convertView, ViewGroup viewGroup)
        {
            View view = DroidResources.LoadPeldetoEntryElementLayout (context, convertView, viewGroup, LayoutId, out _entry);

            if (view != null) {
                // Tag holds the watcher last added to this text box; removing it stops a reused
                // view from still writing into an earlier element.
                if (_entry.Tag != null)
                    _entry.RemoveTextChangedListener ((ITextWatcher)_entry.Tag);

                _entry.InputType = Android.Text.InputTypes.ClassText | Android.Text.InputTypes.TextFlagNoSuggestions;
                _entry.Text = Value;
                _entry.Hint = Hint;
                _entry.LayoutParameters.Width = Width;
                _entry.Enabled = Enabled;
                _entry.SetLines (Lines);
                _entry.SetSingleLine (Lines == 1);

                _entry.EditorAction += (object sender, TextView.EditorActionEventArgs e) => {
					// Done hides the keyboard, and so does an unspecified action that carries a
					// key-down event.
					if (e.ActionId == ImeAction.Done)
					{
						imm.HideSoftInputFromWindow(_entry.WindowToken, HideSoftInputFlags.None);
                    }
					else if (e.ActionId == ImeAction.Unspecified && e.Event != null && e.Event.Action == Android.Views.KeyEventActions.Down)
					{
						imm.HideSoftInputFromWindow(_entry.WindowToken, HideSoftInputFlags.None);
                    }                    	
                }; 

                // Tag is set to the element added as watcher, and the check above takes it off on
                // the next GetView for this view.
                _entry.Tag = this;
                _entry.AddTextChangedListener (this);
            }
            return view;
        }
    }
}
