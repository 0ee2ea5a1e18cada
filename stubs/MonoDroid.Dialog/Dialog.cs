// A small replacement for the MonoDroid.Dialog library, written from the app's calls: not part of
// the app. A DialogActivity shows a RootElement's sections as rows of a ListView.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Widget;

namespace MonoDroid.Dialog
{
    /// <summary>
    /// Imitates the MonoDroid.Dialog element classes: DialogActivity builds every row at once as a
    /// child view of its ListView rather than through a list adapter, and ReloadData hands each
    /// element the row that stood at its place before; layout ids are ignored and DroidResources
    /// builds each layout in code.
    /// </summary>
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

        /// <summary>The list's own tap handler on each row, which runs the Tapped action of the element shown.</summary>
        readonly Dictionary<View, EventHandler> itemClicks = new Dictionary<View, EventHandler>();

        /// <summary>
        /// Builds the list again: each section's header, then each element's row. Each element is
        /// handed the row that stood at its place before, to fill again.
        /// </summary>
        public void ReloadData()
        {
            var old = new List<View>(ListView.Children);
            ListView.RemoveAllViews();
            foreach (var section in Root.Sections)
            {
                AddRow(section, old);
                foreach (var element in section.Elements)
                    AddRow(element, old);
            }
        }

        void AddRow(Element element, List<View> old)
        {
            // Rows are handed back by position alone: the third row built before goes to whatever
            // element is now third, which may be of another kind, so the Load methods check the
            // row's views before reusing it.
            var convertView = ListView.Children.Count < old.Count ? old[ListView.Children.Count] : null;
            EventHandler itemClick;
            // The list's own handler is taken off a reused row first, so a row that another
            // element now fills does not also run the old element's Tapped action.
            if (convertView != null && itemClicks.Remove(convertView, out itemClick))
                convertView.Click -= itemClick;
            var row = element.GetView(this, convertView, ListView);
            if (element.Tapped != null && !row.HasOnClickListeners())
            {
                itemClick = (sender, e) => element.Tapped();
                row.Click += itemClick;
                itemClicks[row] = itemClick;
            }
            ListView.AddView(row);
        }
    }

    /// <summary>
    /// The rows' layouts, built in code. A row handed back for reuse is filled again where it
    /// holds the same kinds of view; else a new row is built.
    /// </summary>
    public static class DroidResources
    {
        static ViewGroup Row(Context context, View convertView, params View[] views)
        {
            var old = convertView as ViewGroup;
            if (old != null && old.GetType() == typeof(ViewGroup) && old.Children.Select(v => v.GetType()).SequenceEqual(views.Select(v => v.GetType())))
                return old;
            var row = new ViewGroup(context);
            foreach (var view in views)
                row.AddView(view);
            return row;
        }

        public static View LoadPeldetoStringElementLayout(Context context, View convertView, ViewGroup parent, int layoutId, out TextView caption)
        {
            caption = convertView != null && convertView.GetType() == typeof(TextView) ? (TextView)convertView : new TextView(context);
            return caption;
        }

        public static View LoadLabelButtonLayout(Context context, View convertView, ViewGroup parent, int layoutId, out TextView caption, out Button button)
        {
            var row = Row(context, convertView, new TextView(context), new Button(context));
            caption = (TextView)row.Children[0];
            button = (Button)row.Children[1];
            return row;
        }

        public static View LoadNavigationLayout(Context context, View convertView, ViewGroup parent, int layoutId, out ImageView audio, out Button next, out Button exit)
        {
            var row = Row(context, convertView, new ImageView(context), new Button(context), new Button(context));
            audio = (ImageView)row.Children[0];
            next = (Button)row.Children[1];
            exit = (Button)row.Children[2];
            return row;
        }

        public static View LoadGlossaryNavigationLayout(Context context, View convertView, ViewGroup parent, int layoutId, out Button next, out Button exit, out Button previous)
        {
            var row = Row(context, convertView, new Button(context) { Text = "<< Previous" }, new Button(context), new Button(context));
            previous = (Button)row.Children[0];
            next = (Button)row.Children[1];
            exit = (Button)row.Children[2];
            return row;
        }

        public static View LoadResultLayout(Context context, View convertView, ViewGroup parent, int layoutId, out TextView tv1, out TextView tv2, out TextView tv3)
        {
            var row = Row(context, convertView, new TextView(context), new TextView(context), new TextView(context));
            tv1 = (TextView)row.Children[0];
            tv2 = (TextView)row.Children[1];
            tv3 = (TextView)row.Children[2];
            return row;
        }

        public static View LoadPeldetoEntryElementLayout(Context context, View convertView, ViewGroup parent, int layoutId, out EditText entry)
        {
            entry = convertView as EditText ?? new EditText(context);
            return entry;
        }
    }
}
