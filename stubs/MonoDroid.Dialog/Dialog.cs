// A small replacement for the MonoDroid.Dialog library, written from the app's calls: not part of
// the app. A DialogActivity shows a RootElement's sections as rows of a ListView.
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Widget;

namespace MonoDroid.Dialog
{
    public abstract class Element
    {
        protected Element(string caption)
        {
            Caption = caption;
        }

        public string Caption { get; set; }
        public int LayoutId { get; set; }
        public float FontSize { get; set; }

        /// <summary>Runs when the element's row is tapped and the row has no click handler of its own.</summary>
        public Action Tapped { get; set; }

        public abstract View GetView(Context context, View convertView, ViewGroup parent);

        public virtual string Summary()
        {
            return Caption;
        }

        protected virtual void Dispose(bool disposing)
        {
        }
    }

    public abstract class StringElement : Element
    {
        protected TextView _caption;

        protected StringElement(string caption, int layoutId) : base(caption)
        {
            LayoutId = layoutId;
        }

        protected StringElement(string caption, string value, int layoutId) : this(caption, layoutId)
        {
            Value = value;
        }

        public string Value { get; set; }
    }

    /// <summary>A Button that runs its action.</summary>
    public class ButtonElement : Element
    {
        readonly Action tapped;

        public ButtonElement(string caption, Action tapped, int layoutId = 24) : base(caption)
        {
            this.tapped = tapped;
            LayoutId = layoutId;
        }

        public override View GetView(Context context, View convertView, ViewGroup parent)
        {
            var button = new Button(context) { Text = Caption };
            button.Click += (sender, e) => tapped();
            return button;
        }
    }

    /// <summary>Keeps Value in step with its EditText.</summary>
    public abstract class EntryElement : Element, ITextWatcher
    {
        protected EditText _entry;

        protected EntryElement(string caption, string value, int layoutId) : base(caption)
        {
            Value = value;
            LayoutId = layoutId;
        }

        public string Value { get; set; }
        public string Hint { get; set; }
        public int Width { get; set; }
        public int Lines { get; set; } = 1;
        public bool Enabled { get; set; } = true;

        public void OnTextChanged(string text)
        {
            Value = text;
        }
    }

    public class Section : Element
    {
        public Section() : this("")
        {
        }

        public Section(string caption) : base(caption)
        {
        }

        public List<Element> Elements { get; } = new List<Element>();

        public void Add(Element element)
        {
            Elements.Add(element);
        }

        public override View GetView(Context context, View convertView, ViewGroup parent)
        {
            return new TextView(context) { Text = Caption };
        }
    }

    public class RootElement
    {
        public RootElement(string caption)
        {
            Caption = caption;
        }

        public string Caption { get; private set; }
        public List<Section> Sections { get; } = new List<Section>();

        public void Add(Section section)
        {
            Sections.Add(section);
        }

        public void Clear()
        {
            Sections.Clear();
        }
    }

    public class DialogActivity : Activity
    {
        public RootElement Root { get; set; }
        public ListView ListView { get; private set; }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            ListView = new ListView(this);
            ReloadData();
            SetContentView(ListView);
        }

        /// <summary>Builds the list again: each section's header, then each element's row.</summary>
        public void ReloadData()
        {
            ListView.RemoveAllViews();
            foreach (var section in Root.Sections)
            {
                ListView.AddView(section.GetView(this, null, ListView));
                foreach (var element in section.Elements)
                {
                    var row = element.GetView(this, null, ListView);
                    if (element.Tapped != null && !row.HasOnClickListeners())
                        row.Click += (sender, e) => element.Tapped();
                    ListView.AddView(row);
                }
            }
        }
    }

    /// <summary>The rows' layouts, built in code: a new view on every call.</summary>
    public static class DroidResources
    {
        static ViewGroup Row(Context context, params View[] views)
        {
            var row = new ViewGroup(context);
            foreach (var view in views)
                row.AddView(view);
            return row;
        }

        public static View LoadPeldetoStringElementLayout(Context context, View convertView, ViewGroup parent, int layoutId, out TextView caption)
        {
            caption = new TextView(context);
            return caption;
        }

        public static View LoadLabelButtonLayout(Context context, View convertView, ViewGroup parent, int layoutId, out TextView caption, out Button button)
        {
            return Row(context, caption = new TextView(context), button = new Button(context));
        }

        public static View LoadNavigationLayout(Context context, View convertView, ViewGroup parent, int layoutId, out ImageView audio, out Button next, out Button exit)
        {
            return Row(context, audio = new ImageView(context), next = new Button(context), exit = new Button(context));
        }

        public static View LoadGlossaryNavigationLayout(Context context, View convertView, ViewGroup parent, int layoutId, out Button next, out Button exit, out Button previous)
        {
            previous = new Button(context) { Text = "<< Previous" };
            return Row(context, previous, next = new Button(context), exit = new Button(context));
        }

        public static View LoadResultLayout(Context context, View convertView, ViewGroup parent, int layoutId, out TextView tv1, out TextView tv2, out TextView tv3)
        {
            return Row(context, tv1 = new TextView(context), tv2 = new TextView(context), tv3 = new TextView(context));
        }

        public static View LoadPeldetoEntryElementLayout(Context context, View convertView, ViewGroup parent, int layoutId, out EditText entry)
        {
            entry = new EditText(context);
            return entry;
        }
    }
}
