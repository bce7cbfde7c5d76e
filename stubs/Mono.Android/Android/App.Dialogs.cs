// Stand-in for the Android SDK (Mono.Android): fragments, dialog fragments, dialogs and AlertDialog.Builder.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    /// <summary>
    /// Runs the whole start-up in one go, inside Commit; Android's commit only schedules the
    /// transaction, and these callbacks come later on the main thread.
    /// </summary>
    public class Fragment : Java.Lang.Object
    {
        public Fragment() { }

        public Activity Activity { get; internal set; }
        public FragmentManager FragmentManager { get; internal set; }
        public string Tag { get; internal set; }
        public bool RetainInstance { get; set; }
        public string GetString(int resId) => AppRes.String(resId);

        public virtual void OnCreate(Bundle savedInstanceState) { }
        public virtual void OnActivityCreated(Bundle savedInstanceState) { }
        public virtual void OnStart() { }
        public virtual void OnResume() { }
        public virtual void OnPause() { }
        public virtual void OnDestroyView() { }
        public virtual void OnDestroy() { }
        public virtual void OnLowMemory() { }
        public virtual void OnSaveInstanceState(Bundle outState) { }

        internal virtual void Attach(FragmentManager manager, string tag)
        {
            FragmentManager = manager;
            Activity = manager.Activity;
            Tag = tag;
            OnCreate(null);
            OnActivityCreated(null);
            OnStart();
            OnResume();
        }
    }

    public class FragmentManager : Java.Lang.Object
    {
        internal readonly Activity Activity;
        internal readonly List<Fragment> Fragments = new List<Fragment>();

        internal FragmentManager(Activity activity) { Activity = activity; }

        public virtual Fragment FindFragmentByTag(string tag) => Fragments.LastOrDefault(f => f.Tag == tag);
        public virtual FragmentTransaction BeginTransaction() => new FragmentTransaction(this);

        internal void Add(Fragment fragment, string tag)
        {
            Fragments.Add(fragment);
            fragment.Attach(this, tag);
        }

        /// <summary>The activity is destroyed: its dialogs are dismissed, its fragments destroyed.</summary>
        internal void DestroyAll()
        {
            foreach (var d in Fragments.OfType<DialogFragment>().ToList()) d.Dismiss();
            // Only OnDestroy is called here; Android also runs OnPause, OnStop, OnDestroyView and
            // OnDetach as the activity goes away.
            foreach (var f in Fragments.ToList()) f.OnDestroy();
        }
    }

    /// <summary>Runs its operations when committed.</summary>
    public class FragmentTransaction : Java.Lang.Object
    {
        readonly FragmentManager manager;
        readonly List<(Fragment, string)> adds = new List<(Fragment, string)>();
        internal FragmentTransaction(FragmentManager manager) { this.manager = manager; }

        public virtual FragmentTransaction Add(Fragment fragment, string tag) { adds.Add((fragment, tag)); return this; }
        public virtual int Commit()
        {
            foreach (var (f, t) in adds) manager.Add(f, t);
            // Always 0 here; Android returns the back stack entry's id, or a negative number when
            // the transaction was not added to the back stack.
            return 0;
        }
    }

    public class DialogFragment : Fragment
    {
        public DialogFragment() { }

        public Dialog Dialog { get; private set; }

        public virtual Dialog OnCreateDialog(Bundle savedInstanceState) => new Dialog();
        public virtual void OnCancel(IDialogInterface dialog) { }
        public virtual void OnDismiss(IDialogInterface dialog) { }

        /// <summary>OnCreate, OnCreateDialog (kept in Dialog), the dialog is shown, OnStart.</summary>
        public virtual void Show(FragmentManager manager, string tag)
        {
            // Everything, showing the dialog included, happens before Show returns, unlike
            // Android, where show commits a transaction that runs later.
            manager.Fragments.Add(this);
            FragmentManager = manager;
            Activity = manager.Activity;
            Tag = tag;
            OnCreate(null);
            Dialog = OnCreateDialog(null);
            Dialog.Owner = this;
            Dialog.Show();
            OnActivityCreated(null);
            OnStart();
            OnResume();
        }

        public virtual void Dismiss() => Dialog?.Dismiss();

        internal void Dismissed()
        {
            FragmentManager?.Fragments.Remove(this);
            OnDismiss(Dialog);
            Dialog = null; // as on Android: a dismissed fragment has no dialog until shown again
        }
    }

    public class Dialog : Java.Lang.Object, IDialogInterface
    {
        internal DialogFragment Owner;
        internal bool Showing;
        public string Title { get; internal set; }
        public string Message { get; internal set; }
        public string[] Items { get; internal set; }
        internal EventHandler<DialogClickEventArgs> ItemHandler;
        internal View CustomView;
        internal readonly Dictionary<DialogButtonType, Button> Buttons = new Dictionary<DialogButtonType, Button>();

        /// <summary>The dialog's own view (SetView), or null.</summary>
        public View ContentView => CustomView;

        /// <summary>The buttons by type (Positive, Negative, Neutral) with their text.</summary>
        public IReadOnlyDictionary<DialogButtonType, Button> ButtonViews => Buttons;

        public virtual void Show()
        {
            if (Showing) return;
            Showing = true;
            Device.dialogs.Add(this);
        }

        public virtual void Dismiss()
        {
            if (!Showing) return;
            Showing = false;
            Device.dialogs.Remove(this);
            Owner?.Dismissed();
        }

        public virtual void Cancel()
        {
            Owner?.OnCancel(this);
            Dismiss();
        }

        /// <summary>Taps item N of the dialog's list.</summary>
        public void PerformItemClick(int which)
        {
            ItemHandler?.Invoke(this, new DialogClickEventArgs(which));
            Dismiss();
        }

        internal void SetButton(DialogButtonType type, string text, EventHandler<DialogClickEventArgs> handler)
        {
            var b = new Button(null) { Text = text };
            // Taken only while the code hasn't wired the button's Click itself (as Android replaces the listener).
            b.DefaultClick = () => { handler?.Invoke(this, new DialogClickEventArgs((int)type)); Dismiss(); };
            Buttons[type] = b;
        }
    }

    public class AlertDialog : Dialog
    {
        public Button GetButton(int whichButton) => Buttons.TryGetValue((DialogButtonType)whichButton, out var b) ? b : null;
        public void SetButton3(string text, EventHandler<DialogClickEventArgs> handler) => SetButton(DialogButtonType.Neutral, text, handler);

        public class Builder : Java.Lang.Object
        {
            readonly AlertDialog dialog = new AlertDialog();
            /// <summary>
            /// The context is ignored here, while Android's builder takes its theme from it.
            /// </summary>
            public Builder(Context context) { }

            public virtual Builder SetTitle(string title) { dialog.Title = title; return this; }
            public virtual Builder SetTitle(int titleId) => SetTitle(AppRes.String(titleId));
            public virtual Builder SetMessage(string message) { dialog.Message = message; return this; }
            public virtual Builder SetView(View view) { dialog.CustomView = view; return this; }
            public virtual Builder SetItems(string[] items, EventHandler<DialogClickEventArgs> handler) { dialog.Items = items; dialog.ItemHandler = handler; return this; }
            public virtual Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) { dialog.SetButton(DialogButtonType.Positive, text, handler); return this; }
            public virtual Builder SetPositiveButton(int textId, EventHandler<DialogClickEventArgs> handler) => SetPositiveButton(AppRes.String(textId), handler);
            public virtual Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) { dialog.SetButton(DialogButtonType.Negative, text, handler); return this; }
            public virtual Builder SetNegativeButton(int textId, EventHandler<DialogClickEventArgs> handler) => SetNegativeButton(AppRes.String(textId), handler);
            public virtual Builder SetNeutralButton(string text, EventHandler<DialogClickEventArgs> handler) { dialog.SetButton(DialogButtonType.Neutral, text, handler); return this; }
            /// <summary>
            /// Create and Show hand out the same dialog on every call; Android's builder makes a
            /// new dialog each time.
            /// </summary>
            public virtual AlertDialog Create() => dialog;
            public virtual AlertDialog Show() { dialog.Show(); return dialog; }
        }
    }

    public class DatePickerDialog : AlertDialog
    {
        public interface IOnDateSetListener : Android.Runtime.IJavaObject
        {
            void OnDateSet(DatePicker view, int year, int month, int dayOfMonth);
        }

        /// <summary>A date picker (month 0-based, as Android) with an OK button that reports the date picked.</summary>
        public DatePickerDialog(Context context, IOnDateSetListener listener, int year, int month, int dayOfMonth)
        {
            var picker = new DatePicker(context) { DateTime = new DateTime(year, month + 1, dayOfMonth) };
            CustomView = picker;
            // Only an OK button here; Android's date picker dialog also has a Cancel button.
            SetButton(DialogButtonType.Positive, "OK", (s, e) =>
                listener?.OnDateSet(picker, picker.DateTime.Year, picker.DateTime.Month - 1, picker.DateTime.Day));
        }
    }
}
