/*
 * Shows a glossary page's navigation row of previous, next and exit buttons, and runs the matching
 * stored action when one is tapped. The constructor fixes the three actions and whether the
 * previous and next buttons are visible. GetView, which the list runs each time it draws the row,
 * fills the buttons from those fields. The flags never change after construction, so a page change
 * needs a new element, and GlossaryActivity builds one on every page.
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
    public class PeldetoGlossaryNavigationElement : StringElement
    {
        Button _previousButton = null;
        Button _nextButton = null;
        Button _exitButton = null;
        Action _previousTapped;
        Action _nextTapped;
        Action _exitTapped;
        
        bool _previousVisible = false;
        bool _nextVisible = false;
        
        public PeldetoGlossaryNavigationElement(string caption, string value, Action aPreviousTapped, Action aNextTapped, 
                                       Action aExitTapped, bool aPreviousVisible, bool aNextVisible) : base(caption, value, 28) {
            _previousTapped = aPreviousTapped;
            _previousVisible = aPreviousVisible;
            _nextTapped = aNextTapped;
            _nextVisible = aNextVisible;
            _exitTapped = aExitTapped;
        }

        public override View GetView (Context context, View convertView, ViewGroup parent)
        {
            // The loader hands the buttons back in the order next, exit, previous; they stay in
            // fields so Dispose can drop them.
            View view = DroidResources.LoadGlossaryNavigationLayout (context, convertView, parent, LayoutId, out _nextButton, out _exitButton, out _previousButton);
            if (view != null) {
                _nextButton.Text = Caption;
                _exitButton.Text = Value;
                _previousButton.SetClick ((sender, e) => { _previousTapped (); });
                // Invisible, unlike Gone, keeps the hidden button's space, so the other buttons do
                // not shift.
                _previousButton.Visibility = _previousVisible ? ViewStates.Visible : ViewStates.Invisible;
                _nextButton.SetClick ((sender, e) => { _nextTapped (); });
                _nextButton.Visibility = _nextVisible ? ViewStates.Visible : ViewStates.Invisible;
                _exitButton.SetClick ((sender, e) => { _exitTapped (); });
            }
            
            return view;
        }

        public override string Summary ()
        {
            return Caption;
        }

        protected override void Dispose (bool disposing)
        {
            if (disposing) {
                _previousButton = null;
                _nextButton = null;
                _exitButton = null;
            }
        }
    }
}
