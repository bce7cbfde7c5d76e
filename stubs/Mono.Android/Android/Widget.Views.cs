// Stand-in for the Android SDK (Mono.Android): Android.Widget views that keep their state (text, values, tabs) and toasts (printed).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Text;
using Android.Views;
using Java.Lang;

namespace Android.Widget
{
    public class TextView : View
    {
        string text = "";
        Drawable[] compound = new Drawable[4];

        public TextView(Context context) : base(context) { }

        public event EventHandler<TextChangedEventArgs> TextChanged;

        /// <summary>Setting the text raises TextChanged, as Android does.</summary>
        public virtual string Text
        {
            get => text;
            set
            {
                var before = text.Length;
                text = value ?? "";
                TextChanged?.Invoke(this, new TextChangedEventArgs(text, 0, before, text.Length));
            }
        }

        internal void SetTextSilently(string value) => text = value ?? "";
        /// <summary>
        /// The getter wraps the plain text in a new SpannableString and the setter keeps only the
        /// text, so spans are lost, unlike Android, which keeps the styled text as set.
        /// </summary>
        public virtual ICharSequence TextFormatted { get => new SpannableString(text); set => Text = value?.ToString(); }
        public virtual string Hint { get; set; }

        public virtual Drawable[] GetCompoundDrawables() => compound.ToArray();
        public virtual void SetCompoundDrawables(Drawable left, Drawable top, Drawable right, Drawable bottom) => compound = new[] { left, top, right, bottom };
        /// <summary>
        /// Same as SetCompoundDrawables here; Android first sets each drawable's bounds to its
        /// intrinsic size.
        /// </summary>
        public virtual void SetCompoundDrawablesWithIntrinsicBounds(Drawable left, Drawable top, Drawable right, Drawable bottom) => SetCompoundDrawables(left, top, right, bottom);
        /// <summary>
        /// The listener is not kept, so OnEditorAction is never called, unlike Android, which calls
        /// it on an editor action.
        /// </summary>
        public virtual void SetOnEditorActionListener(IOnEditorActionListener l) { }
        /// <summary>
        /// Empty, as is SetTextColor below: no style or colour is kept, while Android applies both
        /// to the text.
        /// </summary>
        public virtual void SetTextAppearance(Context context, int resId) { }
        public virtual void SetTextColor(Color color) { }

        public override void PerformType(string text) => Text = text;

        public interface IOnEditorActionListener : Android.Runtime.IJavaObject
        {
            bool OnEditorAction(TextView v, Android.Views.InputMethods.ImeAction actionId, KeyEvent e);
        }
    }

    public class EditText : TextView
    {
        public EditText(Context context) : base(context) { }
        public int SelectionStart { get; private set; }
        public void SetSelection(int index) => SelectionStart = index;
        public override string Text { get => base.Text; set { base.Text = value; SelectionStart = base.Text.Length; } }
    }

    public class Button : TextView
    {
        public Button(Context context) : base(context) { }
    }

    public class ImageView : View
    {
        public ImageView(Context context) : base(context) { }
        /// <summary>What the view shows: a drawable, a bitmap or a resource id.</summary>
        public object Image { get; private set; }
        public virtual void SetImageBitmap(Bitmap bm) => Image = bm;
        public virtual void SetImageDrawable(Drawable drawable) => Image = drawable;
        public virtual void SetImageResource(int resId) => Image = resId;
        /// <summary>
        /// Empty: no filter is kept or applied, unlike Android, which tints the image with the
        /// colour.
        /// </summary>
        public void SetColorFilter(Color color) { }
    }

    public class ImageButton : ImageView
    {
        public ImageButton(Context context) : base(context) { }
    }

    public class FrameLayout : ViewGroup
    {
        public FrameLayout(Context context) : base(context) { }
    }

    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : base(context) { }
    }

    public class RelativeLayout : ViewGroup
    {
        public RelativeLayout(Context context) : base(context) { }
    }

    public class ProgressBar : View
    {
        public ProgressBar(Context context) : base(context) { }
        public virtual int Progress { get; set; }
    }

    public abstract class AbsSeekBar : ProgressBar
    {
        protected AbsSeekBar(Context context) : base(context) { }
    }

    public class RatingBar : AbsSeekBar
    {
        float rating;
        public RatingBar(Context context) : base(context) { }
        /// <summary>Five stars, one step a star: the progress is the rating rounded.</summary>
        public virtual float Rating { get => rating; set { rating = value; base.Progress = (int)Math.Round(value); } }
        public override int Progress { get => base.Progress; set { base.Progress = value; rating = value; } }
        public override void PerformType(string text) => Rating = float.Parse(text, CultureInfo.InvariantCulture);
    }

    public class DatePicker : FrameLayout
    {
        public DatePicker(Context context) : base(context) { }
        public DateTime DateTime { get; set; } = DateTime.Today;
        public override void PerformType(string text) => DateTime = DateTime.Parse(text, CultureInfo.InvariantCulture);
    }

    public class NumberPicker : LinearLayout
    {
        string[] displayed;
        public NumberPicker(Context context) : base(context) { }

        public event EventHandler<ValueChangeEventArgs> ValueChanged;
        public virtual int MinValue { get; set; }
        public virtual int MaxValue { get; set; }
        /// <summary>
        /// A plain property with no clamping, unlike Android's setValue, which keeps the value
        /// within MinValue and MaxValue (or wraps it when the wheel wraps).
        /// </summary>
        public virtual int Value { get; set; }
        public virtual DescendantFocusability DescendantFocusability { get; set; }
        public virtual void SetDisplayedValues(string[] displayedValues) => displayed = displayedValues;

        /// <summary>The user picks a value (a number, or one of the displayed values): ValueChanged is raised.</summary>
        public override void PerformType(string text)
        {
            var i = displayed == null ? -1 : Array.IndexOf(displayed, text);
            var value = i >= 0 ? MinValue + i : int.Parse(text, CultureInfo.InvariantCulture);
            var old = Value;
            Value = System.Math.Max(MinValue, System.Math.Min(MaxValue, value));
            ValueChanged?.Invoke(this, new ValueChangeEventArgs(this, old, Value));
        }

        public interface IFormatter : Android.Runtime.IJavaObject
        {
            string Format(int value);
        }

        public class ValueChangeEventArgs : EventArgs
        {
            public ValueChangeEventArgs(NumberPicker picker, int oldVal, int newVal) { Picker = picker; OldVal = oldVal; NewVal = newVal; }
            public NumberPicker Picker { get; }
            public int OldVal { get; }
            public int NewVal { get; }
        }
    }

    public class TabWidget : LinearLayout
    {
        public TabWidget(Context context) : base(context) { }
        public virtual int TabCount => ChildCount;
    }

    /// <summary>Tabs whose content is an activity: adding a tab creates it; the current tab's activity is shown inside.</summary>
    public class TabHost : FrameLayout
    {
        readonly List<TabSpec> tabs = new List<TabSpec>();
        TabWidget widget;
        int current = -1;
        internal ActivityGroup Owner;

        public TabHost(Context context) : base(context) { Owner = context as ActivityGroup; }

        public event EventHandler<TabChangeEventArgs> TabChanged;

        public TabWidget TabWidget
        {
            get
            {
                if (widget != null) return widget;
                widget = All().OfType<TabWidget>().FirstOrDefault();
                if (widget == null) AddView(widget = new TabWidget(Context));
                return widget;
            }
        }

        /// <summary>The tags of the tabs, in order.</summary>
        public IReadOnlyList<string> TabTags => tabs.Select(t => t.Tag).ToList();

        public TabSpec NewTabSpec(string tag) => new TabSpec(tag);

        public virtual void AddTab(TabSpec tabSpec)
        {
            tabs.Add(tabSpec);
            TabWidget.AddView(tabSpec.Indicator ?? new TextView(Context));
            if (current == -1) CurrentTab = 0;
        }

        /// <summary>Setting another tab shows its activity (started when its tab is first shown) and raises TabChanged.</summary>
        public virtual int CurrentTab
        {
            get => current;
            set
            {
                if (value < 0 || value >= tabs.Count || value == current) return;
                current = value;
                var manager = Owner?.LocalActivityManager;
                var started = manager?.GetActivity(tabs[value].Tag);
                if (manager != null) manager.Current = started ?? (tabs[value].Content == null ? null : manager.StartActivity(tabs[value].Tag, tabs[value].Content));
                // A tab's activity is resumed again when its tab is shown again.
                started?.Resume();
                TabChanged?.Invoke(this, new TabChangeEventArgs(tabs[value].Tag));
            }
        }

        public virtual void SetCurrentTabByTag(string tag) => CurrentTab = tabs.FindIndex(t => t.Tag == tag);

        internal override IEnumerable<View> ChildViews
        {
            get
            {
                var content = current >= 0 && Owner != null ? Owner.LocalActivityManager.GetActivity(tabs[current].Tag)?.ContentRoot : null;
                return content == null ? base.ChildViews : base.ChildViews.Concat(new[] { content });
            }
        }

        public class TabSpec : Java.Lang.Object
        {
            internal TabSpec(string tag) { Tag = tag; }
            internal string Tag { get; }
            internal View Indicator { get; private set; }
            internal Intent Content { get; private set; }
            public virtual TabSpec SetIndicator(View view) { Indicator = view; return this; }
            public virtual TabSpec SetContent(Intent intent) { Content = intent; return this; }
        }

        public class TabChangeEventArgs : EventArgs
        {
            public TabChangeEventArgs(string tabId) { TabId = tabId; }
            public string TabId { get; }
        }
    }

    public enum ToastLength { Short = 0, Long = 1 }

    /// <summary>Shown toasts are printed and kept for the device to read.</summary>
    public class Toast : Java.Lang.Object
    {
        string text;
        /// <summary>
        /// The duration and context are ignored here; Android uses the duration to decide how long
        /// the toast stays on screen.
        /// </summary>
        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast { text = text };
        public virtual void Show() => Device.Toast(text);
    }
}
