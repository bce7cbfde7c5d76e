// Stand-in for the Android SDK (Mono.Android): Android.Views (views, inflaters, menus, window), Android.Views.Animations and Android.Animation.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Animation;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;

namespace Android.Views
{
    public class KeyEvent : Java.Lang.Object { }

    public class ContextThemeWrapper : ContextWrapper { }

    public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }
    public enum SoftInput { StateHidden = 2, StateAlwaysHidden = 3, AdjustResize = 16 }
    public enum DescendantFocusability { BlockDescendants = 393216 }
    public enum MotionEventActions { Down = 0, Up = 1 }

    public interface IViewParent : Android.Runtime.IJavaObject { }

    public sealed class MotionEvent : Java.Lang.Object
    {
        internal MotionEvent(MotionEventActions action) { ActionMasked = action; }
        public MotionEventActions ActionMasked { get; set; }
    }

    public class View : Java.Lang.Object
    {
        float x;
        internal ViewGroup ParentGroup;
        /// <summary>What a tap does when the code hasn't wired Click (a dialog button's own action).</summary>
        internal Action DefaultClick;

        public View(Context context) { Context = context; }

        public Context Context { get; internal set; }
        public int Id { get; set; }
        public IViewParent Parent => ParentGroup;
        public virtual ViewStates Visibility { get; set; }
        public virtual bool Enabled { get; set; } = true;
        public virtual bool Clickable { get; set; }
        public virtual float Alpha { get; set; } = 1;
        public virtual Java.Lang.Object Tag { get; set; }
        public virtual Drawable Background { get; set; }

        public event EventHandler Click;
        public event EventHandler<TouchEventArgs> Touch;

        public virtual float GetX() => x;
        internal void SetX(float value) => x = value;
        /// <summary>
        /// This always reports that the view took focus. Android returns false when the view cannot
        /// take focus, for example when it is not focusable or is hidden.
        /// </summary>
        public bool RequestFocus() => true;
        /// <summary>
        /// Background is left unchanged, while Android replaces it with a drawable of the given
        /// color.
        /// </summary>
        public virtual void SetBackgroundColor(Color color) { }
        public virtual void SetBackgroundResource(int resid) => Background = new ResourceDrawable(resid);

        public View FindViewById(int id) => id == 0 ? null : All().FirstOrDefault(v => v.Id == id);
        public T FindViewById<T>(int id) where T : View => (T)FindViewById(id);

        internal virtual IEnumerable<View> ChildViews => Enumerable.Empty<View>();
        internal IEnumerable<View> All() => new[] { this }.Concat(ChildViews.SelectMany(c => c.All()));

        public bool PerformClick()
        {
            if (Click != null) Click(this, EventArgs.Empty);
            else if (DefaultClick != null) DefaultClick();
            else return false;
            return true;
        }

        /// <summary>A finger tap: Touch down and up (a handled touch stops there), then Click.</summary>
        public bool PerformTap()
        {
            if (!Enabled || Visibility != ViewStates.Visible) return false;
            if (Touch != null)
            {
                var down = new TouchEventArgs(true, new MotionEvent(MotionEventActions.Down));
                Touch(this, down);
                var up = new TouchEventArgs(true, new MotionEvent(MotionEventActions.Up));
                Touch(this, up);
                if (down.Handled || up.Handled) return true;
            }
            return PerformClick();
        }

        /// <summary>The user enters text (or a value) into the view.</summary>
        public virtual void PerformType(string text) { }

        public class TouchEventArgs : EventArgs
        {
            public TouchEventArgs(bool handled, MotionEvent e) { Handled = handled; Event = e; }
            public bool Handled { get; set; }
            public MotionEvent Event { get; }
        }
    }

    public abstract class ViewGroup : View, IViewParent
    {
        readonly List<View> children = new List<View>();
        protected ViewGroup(Context context) : base(context) { }

        public int ChildCount => children.Count;
        public View GetChildAt(int index) => children[index];
        internal override IEnumerable<View> ChildViews => children;

        public virtual void AddView(View child)
        {
            // A child that already has a parent is moved here. Android throws an
            // IllegalStateException unless the child is removed from its old parent first.
            child.ParentGroup?.children.Remove(child);
            children.Add(child);
            child.ParentGroup = this;
        }

        public virtual void RemoveAllViews()
        {
            foreach (var c in children) c.ParentGroup = null;
            children.Clear();
        }
    }

    public class LayoutInflater : Java.Lang.Object
    {
        readonly Context context;
        internal LayoutInflater(Context context) { this.context = context; }
        public static LayoutInflater From(Context context) => new LayoutInflater(context);
        public static LayoutInflater FromContext(Context context) => new LayoutInflater(context);
        /// <summary>Builds the layout's views; with a root they are added to it and the root is returned.</summary>
        public virtual View Inflate(int resource, ViewGroup root) => AppRes.Inflate(resource, context, root);
    }

    public class MenuInflater : Java.Lang.Object
    {
        public virtual void Inflate(int menuRes, IMenu menu) => AppRes.InflateMenu(menuRes, menu);
    }

    public interface IMenu : Android.Runtime.IJavaObject
    {
        void Clear();
        void RemoveItem(int id);
    }

    public interface IMenuItem : Android.Runtime.IJavaObject
    {
        int ItemId { get; }
    }

    /// <summary>An options menu as the device builds it: its items with ids and titles.</summary>
    public sealed class HeadlessMenu : Java.Lang.Object, IMenu
    {
        public List<Item> Items { get; } = new List<Item>();
        public void Clear() => Items.Clear();
        public void RemoveItem(int id) => Items.RemoveAll(i => i.ItemId == id);

        public sealed class Item : Java.Lang.Object, IMenuItem
        {
            public Item(int itemId, string title) { ItemId = itemId; Title = title; }
            public int ItemId { get; }
            public string Title { get; }
        }
    }

    public class Window : Java.Lang.Object
    {
        public virtual void SetSoftInputMode(SoftInput mode) { }
    }
}

namespace Android.Views.InputMethods
{
    public enum ImeAction { Unspecified = 0, None = 1, Go = 2, Search = 3, Send = 4, Next = 5, Done = 6 }
}

namespace Android.Views.Animations
{
    public interface IInterpolator : ITimeInterpolator { }
    public class AccelerateDecelerateInterpolator : Java.Lang.Object, IInterpolator { }
}

namespace Android.Animation
{
    public interface ITimeInterpolator : Android.Runtime.IJavaObject { }

    public abstract class Animator : Java.Lang.Object
    {
        public event EventHandler AnimationEnd;
        public virtual void SetInterpolator(ITimeInterpolator value) { }
        public virtual void Start() { }
        protected void OnAnimationEnd() => AnimationEnd?.Invoke(this, EventArgs.Empty);
    }

    public class ValueAnimator : Animator
    {
        public virtual ValueAnimator SetDuration(long duration) => this;
        public virtual void End() { }
        /// <summary>
        /// This is always false, where Android reports true while an animator is between start and
        /// end.
        /// </summary>
        public virtual bool IsRunning => false;
    }

    /// <summary>Animations finish at once: Start sets the final value.</summary>
    public sealed class ObjectAnimator : ValueAnimator
    {
        Java.Lang.Object target;
        string property;
        float[] values;

        public static ObjectAnimator OfFloat(Java.Lang.Object target, string propertyName, params float[] values) =>
            new ObjectAnimator { target = target, property = propertyName, values = values };

        public override void Start()
        {
            // Only the alpha property and the x property of a View are applied. Any other property
            // name still raises AnimationEnd with nothing changed, and a target that is not a View
            // raises no event at all. Android animates any property that has a matching setter and
            // fires the end after the duration has passed.
            if (!(target is Views.View v) || values.Length == 0) return;
            var end = values[values.Length - 1];
            if (property == "alpha") v.Alpha = end;
            else if (property == "x") v.SetX(end);
            OnAnimationEnd();
        }
    }
}
