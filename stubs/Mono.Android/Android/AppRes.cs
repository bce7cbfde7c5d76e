// Stand-in for the Android SDK (Mono.Android): aapt's and the resource system's part, read from the app's Resources folder and Resource class.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace Android
{
    /// <summary>Ids by name through the app's Resource class; strings, layouts and menus from the Resources folder.</summary>
    internal static class AppRes
    {
        static readonly XNamespace A = "http://schemas.android.com/apk/res/android";
        static Dictionary<string, Dictionary<string, int>> byName = new Dictionary<string, Dictionary<string, int>>();
        static Dictionary<string, string> strings;
        static Dictionary<string, Type> viewTypes;

        public static void Reset() { byName.Clear(); strings = null; viewTypes = null; }

        static Dictionary<string, int> Table(string kind)
        {
            if (byName.TryGetValue(kind, out var t)) return t;
            t = new Dictionary<string, int>();
            var nested = Device.ResourceType?.GetNestedType(kind, BindingFlags.Public | BindingFlags.NonPublic);
            if (nested != null)
                foreach (var f in nested.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.FieldType == typeof(int)))
                    t[f.Name] = (int)f.GetValue(null);
            return byName[kind] = t;
        }

        public static int Value(string kind, string name)
        {
            return Table(kind).TryGetValue(name, out var v) ? v : 0;
        }

        public static string Name(string kind, int id) => Table(kind).FirstOrDefault(kv => kv.Value == id).Key;

        static string FindFile(string folder, string name)
        {
            var dir = Path.Combine(Device.ResourcesFolder ?? "", folder);
            if (name == null || !Directory.Exists(dir)) return null;
            return Directory.EnumerateFiles(dir).FirstOrDefault(f => string.Equals(Path.GetFileNameWithoutExtension(f), name, StringComparison.OrdinalIgnoreCase));
        }

        // ---- strings ----
        public static string String(int id)
        {
            var name = Name("String", id);
            // An unknown id or name gives the text "@string/" followed by it, where Android's
            // getString throws Resources.NotFoundException.
            return name == null ? "@string/" + id : StringByName(name);
        }

        public static string StringByName(string name)
        {
            if (strings == null)
            {
                strings = new Dictionary<string, string>(StringComparer.Ordinal);
                var dir = Path.Combine(Device.ResourcesFolder ?? "", "values");
                if (Directory.Exists(dir))
                    foreach (var file in Directory.EnumerateFiles(dir, "*.xml"))
                        foreach (var e in XDocument.Load(file).Root.Elements("string"))
                            strings[(string)e.Attribute("name")] = Unescape(e.Value);
            }
            return strings.TryGetValue(name, out var s) ? s : "@string/" + name;
        }

        static string Unescape(string s) => s.Replace("\\n", "\n").Replace("\\'", "'").Replace("\\\"", "\"");

        /// <summary>A text attribute: "@string/x" is looked up, anything else is literal.</summary>
        internal static string Text(string value) => value != null && value.StartsWith("@string/") ? StringByName(value.Substring(8)) : value;

        static int IdOf(string value)
        {
            if (value == null) return 0;
            var name = value.Substring(value.IndexOf('/') + 1);
            if (!value.StartsWith("@android:") && !value.StartsWith("@+android:")) return Value("Id", name);
            var f = typeof(Resource.Id).GetField(name.Replace("_", ""), BindingFlags.Public | BindingFlags.Static | BindingFlags.IgnoreCase);
            return f == null ? 0 : (int)f.GetValue(null);
        }

        // ---- layouts ----
        public static View Inflate(int layoutId, Context context, ViewGroup root)
        {
            var name = Name("Layout", layoutId);
            var file = FindFile("layout", name);
            // Android throws Resources.NotFoundException for a missing layout.
            if (file == null) throw new InvalidOperationException("Layout not found: " + (name ?? layoutId.ToString()) + " (in " + Device.ResourcesFolder + "/layout)");
            var views = Build(XDocument.Load(file).Root, context);
            if (root != null)
            {
                foreach (var v in views) root.AddView(v);
                return root;
            }
            // Several top-level views (a merge root) are wrapped in a FrameLayout here; Android's
            // inflater throws when a merge root has no parent to attach to.
            if (views.Count == 1) return views[0];
            var frame = new FrameLayout(context);
            foreach (var v in views) frame.AddView(v);
            return frame;
        }

        static List<View> Build(XElement e, Context context)
        {
            var tag = e.Name.LocalName;
            if (tag == "merge") return e.Elements().SelectMany(c => Build(c, context)).ToList();
            // A fragment element gives no view here; Android creates the named fragment and
            // inserts its view.
            if (tag == "requestFocus" || tag == "fragment") return new List<View>();
            if (tag == "include")
            {
                var layout = (string)e.Attribute("layout");
                var file = FindFile("layout", layout?.Substring(layout.IndexOf('/') + 1));
                if (file == null) throw new InvalidOperationException("Included layout not found: " + layout);
                var inner = Build(XDocument.Load(file).Root, context);
                if (inner.Count == 1)
                {
                    var id = IdOf((string)e.Attribute(A + "id"));
                    if (id != 0) inner[0].Id = id;
                    var vis = (string)e.Attribute(A + "visibility");
                    if (vis != null) inner[0].Visibility = Visibility(vis);
                }
                return inner;
            }
            if (tag == "view") tag = (string)e.Attribute("class") ?? "View";
            var view = Create(tag, context, e.HasElements, e.Attribute(A + "text") != null);
            view.Id = IdOf((string)e.Attribute(A + "id"));
            var visibility = (string)e.Attribute(A + "visibility");
            if (visibility != null) view.Visibility = Visibility(visibility);
            if ((string)e.Attribute(A + "enabled") == "false") view.Enabled = false;
            if (view is TextView tv)
            {
                var text = Text((string)e.Attribute(A + "text"));
                if (text != null) tv.SetTextSilently(text);
                tv.Hint = Text((string)e.Attribute(A + "hint"));
            }
            var choice = (string)e.Attribute(A + "choiceMode");
            if (view is AbsListView list && choice != null) list.ChoiceMode = choice == "multipleChoice" ? ChoiceMode.Multiple : ChoiceMode.Single;
            if (view is ViewGroup g)
                foreach (var c in e.Elements())
                    foreach (var child in Build(c, context)) g.AddView(child);
            return new List<View> { view };
        }

        static ViewStates Visibility(string v) => v == "gone" ? ViewStates.Gone : v == "invisible" ? ViewStates.Invisible : ViewStates.Visible;

        static View Create(string tag, Context context, bool hasChildren, bool hasText)
        {
            if (viewTypes == null)
            {
                viewTypes = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);
                foreach (var t in typeof(View).Assembly.GetTypes().Where(t => typeof(View).IsAssignableFrom(t) && !t.IsAbstract && t.IsPublic))
                    viewTypes[t.Name] = t;
            }
            var type = Device.AppTypes(typeof(View)).FirstOrDefault(t => string.Equals(t.FullName, tag, StringComparison.OrdinalIgnoreCase));
            var simple = tag.Substring(tag.LastIndexOf('.') + 1);
            if (type == null && !viewTypes.TryGetValue(simple, out type))
                type = Device.AppTypes(typeof(View)).FirstOrDefault(t => t.Name == simple);
            if (type != null)
            {
                if (type.GetConstructor(new[] { typeof(Context) }) is ConstructorInfo c1) return (View)c1.Invoke(new object[] { context });
                if (type.GetConstructor(Type.EmptyTypes) is ConstructorInfo c0) { var v = (View)c0.Invoke(null); v.Context = context; return v; }
            }
            // A widget the stand-in doesn't model (ScrollView, CheckBox …): a plain container or text.
            if (hasChildren) return new LinearLayout(context);
            return hasText || simple.EndsWith("Box") || simple.EndsWith("Button") ? new TextView(context) : new View(context);
        }

        // ---- menus ----
        public static void InflateMenu(int menuId, IMenu menu)
        {
            var file = FindFile("menu", Name("Menu", menuId));
            // A missing menu, or any menu other than HeadlessMenu, is skipped silently, and
            // Descendants flattens submenu items into one list, where Android throws or builds
            // submenus.
            if (file == null || !(menu is HeadlessMenu m)) return;
            foreach (var item in XDocument.Load(file).Root.Descendants("item"))
                m.Items.Add(new HeadlessMenu.Item(IdOf((string)item.Attribute(A + "id")), Text((string)item.Attribute(A + "title"))));
        }
    }
}
