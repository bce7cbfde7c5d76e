// Stand-in for the Android SDK (Mono.Android): Android.Text, Android.Text.Util, Android.Util and the framework's own ids (Android.Resource).
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Widget;
using Java.Lang;

namespace Android
{
    public sealed class Resource
    {
        public sealed class Id
        {
            public const int Background = 16908288;
            public const int Empty = 16908292;
            public const int Home = 16908332;
            public const int Progress = 16908301;
        }

        public sealed class Layout
        {
            public const int SimpleListItem1 = 17367043;
            public const int SimpleListItemSingleChoice = 17367055;
            public const int SimpleSpinnerDropDownItem = 17367049;
            public const int SimpleSpinnerItem = 17367048;
        }
    }
}

namespace Android.Text
{
    public class SpannableString : Java.Lang.Object, ICharSequence
    {
        readonly string source;
        public SpannableString(string source) { this.source = source; }
        public override string ToString() => source;
    }

    public class TextChangedEventArgs : EventArgs
    {
        public TextChangedEventArgs(string text, int start, int before, int after) { Text = text; Start = start; BeforeCount = before; AfterCount = after; }
        public string Text { get; }
        public int Start { get; }
        public int BeforeCount { get; }
        public int AfterCount { get; }
    }
}

namespace Android.Text.Util
{
    [Flags]
    public enum MatchOptions { All = 15 }

    public class Linkify : Java.Lang.Object
    {
        /// <summary>
        /// No links are added and this always returns true. Android returns true only when at least
        /// one link was found and added.
        /// </summary>
        public static bool AddLinks(TextView text, MatchOptions mask) => true;
    }
}

namespace Android.Util
{
    public class SparseBooleanArray : Java.Lang.Object
    {
        readonly List<KeyValuePair<int, bool>> items;
        internal SparseBooleanArray(IEnumerable<KeyValuePair<int, bool>> items) { this.items = items.OrderBy(kv => kv.Key).ToList(); }
        public virtual int Size() => items.Count;
        public virtual int KeyAt(int index) => items[index].Key;
        public virtual bool ValueAt(int index) => items[index].Value;
        public virtual bool Get(int key) => items.Any(kv => kv.Key == key && kv.Value);
    }
}
