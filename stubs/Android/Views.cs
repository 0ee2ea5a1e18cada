// Stand-in for the Android host (Android.Views, Android.Widget, Android.Text): not part of the app.
// Views are plain objects; the device prints them and raises their events.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Text;
using Android.Util;
using Android.Views.InputMethods;

namespace Android.Views
{
    /// <summary>
    /// Imitates Android views as plain objects that keep their properties and click, text and
    /// editor-action handlers; nothing is measured or drawn, and the screen is always 480 by 800.
    /// </summary>
    public enum ViewStates
    {
        Visible = 0,
        Invisible = 4,
        Gone = 8
    }

    public enum SoftInput
    {
        AdjustPan = 0x20
    }

    public enum KeyEventActions
    {
        Down = 0,
        Up = 1
    }

    public class KeyEvent
    {
        public KeyEventActions Action { get; set; }
    }

    public interface IWindowManager
    {
        Display DefaultDisplay { get; }
    }

    public class Display
    {
        public void GetMetrics(DisplayMetrics outMetrics)
        {
            outMetrics.WidthPixels = 480;
            outMetrics.HeightPixels = 800;
        }
    }

    public class View
    {
        public View(Context context)
        {
        }

        public event EventHandler Click;

        public ViewStates Visibility { get; set; }
        public bool Enabled { get; set; } = true;
        public object Tag { get; set; }
        public ViewGroup.LayoutParams LayoutParameters { get; set; } = new ViewGroup.LayoutParams();
        /// <summary>
        /// Always null here, whereas Android gives a token once the view is attached to a window.
        /// </summary>
        public IBinder WindowToken { get { return null; } }

        public bool HasOnClickListeners()
        {
            return Click != null;
        }

        public bool PerformClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
            return Click != null;
        }
    }

    public class ViewGroup : View
    {
        public ViewGroup(Context context) : base(context)
        {
        }

        public List<View> Children { get; } = new List<View>();

        public void AddView(View child)
        {
            Children.Add(child);
        }

        public void RemoveAllViews()
        {
            Children.Clear();
        }

        public class LayoutParams
        {
            public int Width { get; set; }
        }
    }
}

namespace Android.Views.InputMethods
{
    public enum ImeAction
    {
        Unspecified = 0,
        Done = 6
    }

    public enum HideSoftInputFlags
    {
        None = 0
    }

    public class InputMethodManager
    {
        public bool HideSoftInputFromWindow(IBinder windowToken, HideSoftInputFlags flags)
        {
            Device.KeyboardShown = false;
            return true;
        }
    }
}

namespace Android.Widget
{
    using Android.Views;

    public class TextView : View
    {
        readonly List<ITextWatcher> watchers = new List<ITextWatcher>();
        string text = "";

        public TextView(Context context) : base(context)
        {
        }

        /// <summary>Setting the text tells each text watcher.</summary>
        public string Text
        {
            get { return text; }
            set
            {
                text = value ?? "";
                foreach (var watcher in watchers.ToArray())
                    watcher.OnTextChanged(text);
            }
        }

        public float TextSize { get; set; }
        public string Hint { get; set; }
        public InputTypes InputType { get; set; }
        public int Lines { get; private set; } = 1;

        public event EventHandler<EditorActionEventArgs> EditorAction;

        public void SetLines(int lines)
        {
            Lines = lines;
        }

        public void SetSingleLine(bool singleLine)
        {
            if (singleLine)
                Lines = 1;
        }

        public void AddTextChangedListener(ITextWatcher watcher)
        {
            watchers.Add(watcher);
        }

        public void RemoveTextChangedListener(ITextWatcher watcher)
        {
            watchers.Remove(watcher);
        }

        public void OnEditorAction(ImeAction actionCode)
        {
            EditorAction?.Invoke(this, new EditorActionEventArgs(actionCode, null));
        }

        public class EditorActionEventArgs : EventArgs
        {
            public EditorActionEventArgs(ImeAction actionId, KeyEvent e)
            {
                ActionId = actionId;
                Event = e;
            }

            public ImeAction ActionId { get; private set; }
            public KeyEvent Event { get; private set; }
        }
    }

    public class Button : TextView
    {
        public Button(Context context) : base(context)
        {
        }
    }

    public class EditText : TextView
    {
        public EditText(Context context) : base(context)
        {
        }
    }

    public class ImageView : View
    {
        public ImageView(Context context) : base(context)
        {
        }

        public Bitmap Bitmap { get; private set; }

        public void SetImageBitmap(Bitmap bm)
        {
            Bitmap = bm;
        }
    }

    public class ListView : ViewGroup
    {
        public ListView(Context context) : base(context)
        {
        }

        public int DividerHeight { get; set; }
    }
}

namespace Android.Text
{
    [Flags]
    public enum InputTypes
    {
        ClassText = 1,
        TextFlagNoSuggestions = 0x80000
    }

    /// <summary>
    /// Watchers get only the new text, once per change, whereas Android's text watcher is called
    /// before, during and after each change with its position and length.
    /// </summary>
    public interface ITextWatcher
    {
        void OnTextChanged(string text);
    }
}
