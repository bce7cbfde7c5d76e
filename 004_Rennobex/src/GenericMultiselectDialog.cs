/*
 * Two dialog fragments let the user check items in a list narrowed by typed text, while
 * remembering checks on entries the filter hides. MultiSelectDialog gets business entities from a
 * ManagerAbstract or from a passed list, can keep only the clinics of one location, and folds the
 * ListView checks into listSelected to build comma-joined names and ids. On OK it writes the names
 * into an attached Spinner or EditText. GenericMultiSelectDialog<T> filters any items by
 * ToString(), keeps checks in a working list between filter changes, and passes the committed list
 * to OnDialogCompleted. In both, ListView positions index the list currently shown, so checks must
 * be read before the adapter is replaced.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Android.App;
using Android.OS;
using Android.Widget;
using Android.Content;
using Android.Util;
using Android.Views;

using Rennobex.Droid.Core;
using Rennobex.Core.BusinessLayer.Contracts;
using Rennobex.Core.BusinessLayer.Managers;
using Rennobex.Core.DataAccessLayer;

namespace Rennobex.Droid
{
    [Obsolete("Вместо этой штуки нужно использовать GenericMultiselectDialog")]
    public class MultiSelectDialog : DialogFragment
    {
        /// <summary>
        /// Cancel raises this with isOk false; Clear all and OK both raise it with true. Callers
        /// then read Ids, Names or TextName.
        /// </summary>
        public delegate void OnCloseDelegate(MultiSelectDialog sender, bool isOk);
        public event OnCloseDelegate OnClose;

        /// <summary>
        /// Android needs a parameterless constructor to recreate fragments. With activity left
        /// null, OnCreateDialog dismisses the dialog instead of building the list.
        /// </summary>
        public MultiSelectDialog() { }

        public MultiSelectDialog(Activity act, ManagerAbstract data, string hint, int idLocation = 0)
        {
            this.activity = act;
            this.placeholder = hint;
            this.Finished = true;
            this.dataManager = data;

            // The localized select-all text serves as both the empty-data placeholder and the
            // starting TextName.
            textName = act.GetString(Core.LocalizationConst.Resource.SelectAllItems);
            _emptyDataPlaceholder = textName;

            // LoadData awaits the manager, so the constructor returns before data arrives; until
            // then listAll is null and ListEmpty reports true.
            LoadData(idLocation);

            LocationId = idLocation;
        }

        /// <summary>
        /// Вместо этого кода, нужно использовать MultiSelectDialog(Activity act, ManagerAbstract data, string hint, int idLocation = 0)
        /// </summary>
        public MultiSelectDialog(Activity act, string hint, List<IBusinessEntityFiltered> list, int idLocation = 0)
        {
            this.activity = act;
            this.placeholder = hint;
            this.Finished = true;
            textName = act.GetString(Core.LocalizationConst.Resource.SelectAllItems);
            _emptyDataPlaceholder = textName;

            // Both fields start as the same reference; Reinit and the search handler compare them
            // by reference to tell whether a search filter is active.
            this.listAll = this.listFilter = list;

            FilterForClinic(idLocation);

            LocationId = idLocation;
        }

        protected Android.App.Activity activity;

        /// <summary>
        /// Snapshot of the ListView's checked positions, keyed by position in the list shown when
        /// it was taken; Reinit replays it on the next opening.
        /// </summary>
        protected SparseBooleanArray resultMultiSelect;

        protected ListView lv = null;
        protected EditText searchText;

        protected string textName;
        protected string textId;
        protected string placeholder;

        public bool Finished { get; protected set; }

        public int LocationId { get; protected set; }

        /// <summary>
        /// listAll is the full list, possibly narrowed to one location; listFilter is what the
        /// ListView shows, so list positions index into it.
        /// </summary>
        List<IBusinessEntityFiltered> listAll = null;
        List<IBusinessEntityFiltered> listFilter = null;

        ManagerAbstract dataManager;

        /// <summary>
        /// Entities picked under any filter. Contains, IndexOf and RemoveAll match them by the
        /// entities' equality.
        /// </summary>
        List<IBusinessEntityFiltered> listSelected = new List<IBusinessEntityFiltered>();

        ArrayAdapter<string> adapter;

        public bool ListEmpty
        {
            get
            {
                return listAll == null || listAll.Count == 0;
            }
        }

        string _emptyDataPlaceholder = string.Empty;
        public string EmptyDataPlaceholder
        {
            get
            {
                return _emptyDataPlaceholder;
            }
            set
            {
                // Null or empty falls back to the localized select-all text; either way the
                // current displayed names are reset to the placeholder.
                if (string.IsNullOrEmpty(value))
                {
                    _emptyDataPlaceholder = this.GetString(Core.LocalizationConst.Resource.SelectAllItems);
                }
                else
                {
                    _emptyDataPlaceholder = value;
                }

                textName = _emptyDataPlaceholder;
            }
        }

        public string TextName
        {
            get
            {
                return textName;
            }
        }

        /// <summary>
        /// Ids and Names recompute from the ListView on each read, while TextName returns the last
        /// computed value.
        /// </summary>
        public string Ids
        {
            get
            {
                RecalcNamesAndIds();

                return textId;
            }
        }

        public string Names
        {
            get
            {
                RecalcNamesAndIds();

                return textName;
            }
        }

        /// <summary>
        /// The Spinner and EditText are optional targets that DoOk fills with the joined names.
        /// </summary>
        public Spinner SpinnerControl
        {
            get
            {
                return spinner;
            }
            set
            {
                spinner = value;
            }
        }

        protected Spinner spinner;

        public EditText EditTextControl
        {
            get
            {
                return _editText;
            }
            set
            {
                _editText = value;
            }
        }

        protected EditText _editText;

        public Activity PropActivity
        {
            get
            {
                return activity;
            }
            set
            {
                activity = value;
            }
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        /// <summary>
        /// Dismissing by back or outside touch marks the dialog finished but raises no OnClose.
        /// </summary>
        public override void OnCancel(Android.Content.IDialogInterface dialog)
        {
            base.OnCancel(dialog);

            this.Finished = true;
        }

        async void LoadData(int idLocation)
        {
            var httpCode = await dataManager.LoadData(false);
            // Only HttpStatusCode.Accepted counts as success; any other code leaves both lists as
            // they were.
            if (httpCode == System.Net.HttpStatusCode.Accepted)
            {
                this.listAll = this.listFilter = this.dataManager.GetBusinessEntities();
                FilterForClinic(idLocation);
            }
        }

        void FilterForClinic(int idLocation)
        {
            // For a positive location, only ModelClinics entities with that LocationId remain and
            // other entity types are dropped. If none match, for example location 3 with no clinic
            // there, the list stays as loaded.
            if (idLocation > 0)
            {
                var newList = listAll.OfType<Rennobex.Core.BusinessLayer.Models.ModelClinics>().Where(c => c.LocationId == idLocation);
                if (newList.Any())
                {
                    this.listAll = this.listFilter = new List<IBusinessEntityFiltered>(newList);
                }
            }
        }

        /// <summary>
        /// On Accepted this returns the manager's entities; any other status gives a new empty
        /// list.
        /// </summary>
        public static async System.Threading.Tasks.Task<List<IBusinessEntityFiltered>> LoadDataGetResult(ManagerAbstract dm)
        {
            var httpCode = await dm.LoadData(false);
            if (httpCode == System.Net.HttpStatusCode.Accepted)
            {
                return dm.GetBusinessEntities();
            }
            else
            {
                return new List<IBusinessEntityFiltered>();
            }
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            AlertDialog.Builder builderAlertDialog = new AlertDialog.Builder(Activity);
            View v = Activity.LayoutInflater.Inflate(Resource.Layout.GenericMultiselectDialog, null);

            if (activity != null)
            {
                lv = v.FindViewById<ListView>(Resource.Id.listView1);
                searchText = v.FindViewById<EditText>(Resource.Id.etFilter);
                searchText.Hint = this.placeholder;

                // The unfiltered adapter is kept in a field so an emptied or unmatched search can
                // restore it.
                if (listAll != null)
                {
                    lv.Adapter = (adapter = new ArrayAdapter<string>(activity, 
                                                                Resource.Layout.MultiSelectDialogItemMy, 
                                                                listAll.Select(i => i.Name).ToList()));
                }

                // Reinit restores checks left from an earlier opening before typing can change the
                // list.
                Reinit();

                searchText.TextChanged += searchText_TextChanged;
            }
            else
            {
                Dismiss();
            }

            builderAlertDialog
                .SetView(v)
                .SetNegativeButton(this.GetString(Core.LocalizationConst.Resource.ButtonCancel), DoCancel)
                .SetNeutralButton(this.GetString(Core.LocalizationConst.Resource.ButtonClearAll), DoClear)
                .SetPositiveButton(this.GetString(Core.LocalizationConst.Resource.ButtonOk), DoOk);

            return builderAlertDialog.Create();
        }

        void searchText_TextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {
            if (listAll != null)
            {
                // Checks are folded into listSelected while their positions still refer to the old
                // listFilter, before the adapter changes.
                RecalcNamesAndIds();

                if (string.IsNullOrEmpty(searchText.Text))
                {
                    listFilter = listAll;
                    lv.Adapter = adapter;
                }
                else
                {
                    // Only lowercased here; matching against NameLowSplited is left to
                    // ApiHelper.ContainString.
                    var textNoAccents = searchText.Text.ToLower();
						
                    var new_list = listAll.Where(i => ApiHelper.ContainString(i.NameLowSplited, textNoAccents));
                    if (new_list.Any())
                    {
                        listFilter = new_list.ToList();
                        this.lv.Adapter = new ArrayAdapter<string>(activity, 
                                                                    Resource.Layout.MultiSelectDialogItemMy, 
                                                                    new_list.Select(i => i.Name).ToList());
                    }
                    else
                    {
                        // A search with no match shows the full list rather than an empty one; for
                        // example, typing "zzz" brings back every entry.
                        listFilter = listAll;
                        lv.Adapter = adapter;
                    }
                }

                // Positions differ between adapters, so checks are set again by membership in
                // listSelected.
                for (int i = 0; i < listFilter.Count; i++)
                {
                    lv.SetItemChecked(i, listSelected.Contains(listFilter[i]));
                }
            }
        }

        public void Reinit()
        {
            // The references differ only when a search left its own list, so the full list is
            // restored and each selected entity is checked at its index in listAll.
            if (!object.Equals(listFilter, listAll))
            {
                resultMultiSelect = null;
                listFilter = listAll;

                for (int i = 0; i < listAll.Count; i++)
                {
                    lv.SetItemChecked(i, false);
                }

                foreach (var elt in listSelected) {
                    var index = listAll.IndexOf(elt);
                    lv.SetItemChecked(index, true);
                }
            }

            // Without a leftover filter, the snapshot positions refer to listAll and are replayed
            // directly.
            if (resultMultiSelect != null)
            {
                for (int i = 0; i < listAll.Count; i++)
                {
                    lv.SetItemChecked(i, false);
                }
                for (int i = 0; i < resultMultiSelect.Size(); i++)
                {
                    if (resultMultiSelect.ValueAt(i))
                    {
                        lv.SetItemChecked(resultMultiSelect.KeyAt(i), true);
                    }
                }
            }

            // False marks the dialog as open; the cancel, clear and OK paths set it back to true.
            Finished = false;
        }

        public void DoCancel(object sender, DialogClickEventArgs e)
        {
            Finished = true;
            if (OnClose != null)
            {
                OnClose(this, false);
            }
        }

        public void DoClear(object sender, DialogClickEventArgs e)
        {
            // Dropping the ListView makes RecalcNamesAndIds return early until a new dialog is
            // built. Nulling the snapshot keeps Reinit from restoring old checks, so the
            // placeholder and empty ids stay.
            resultMultiSelect = null;
            lv = null;

            listSelected.Clear();

            textName = _emptyDataPlaceholder;
            textId = string.Empty;

            Finished = true;

            if (OnClose != null)
            {
                OnClose(this, true);
            }
        }

        public void DoOk(object sender, DialogClickEventArgs e)
        {
            RecalcNamesAndIds();

            if (spinner != null)
            {
                // A one-item adapter makes the Spinner show the joined names, or the placeholder
                // when nothing is selected.
                spinner.Adapter = new ArrayAdapter<string>(activity, 
                                                            Android.Resource.Layout.SimpleSpinnerItem, 
                                                            new List<string>() { textName });
            }
            if (_editText != null)
            {
                _editText.Text = textName;
            }

            Finished = true;

            if (OnClose != null)
            {
                OnClose(this, true);
            }
        }

        private void RecalcNamesAndIds()
        {
            // Before the dialog is built or after Clear all, the previously computed text stays
            // unchanged.
            if (lv == null || lv.CheckedItemPositions == null)
                return;

            resultMultiSelect = lv.CheckedItemPositions;
            // Each visible entity is removed and only the checked visible ones are added back, so
            // selections hidden by the filter survive. Example: selected {A, C}, shown {A, B}, B
            // checked: A and C... A is removed, leaving {C}, then B is added, giving "C, B".
            listSelected.RemoveAll(listFilter.Contains);

            // The names and ids of the hidden selections are joined first; the loop then appends
            // the checked visible entities.
            if (lv.CheckedItemCount > 0 || listSelected.Count > 0)
            {
                textName = string.Join(", ", listSelected.Select(s => s.Name));
                textId = string.Join(",", listSelected.Select(s => s.Id));

                for (int i = 0; i < resultMultiSelect.Size(); i++)
                {
                    if (resultMultiSelect.ValueAt(i))
                    {
                        // KeyAt is a position in listFilter, which matches the adapter on screen.
                        var entity = listFilter[resultMultiSelect.KeyAt(i)];

                        listSelected.Add(entity);

                        if (string.IsNullOrEmpty(textName))
                        {
                            textName = entity.Name;
                            textId = entity.Id.ToString();
                        }
                        else
                        {
                            textName += ", " + entity.Name;
                            textId += "," + entity.Id.ToString();
                        }
                    }
                }
            }
            else
            {
                // With nothing checked and nothing hidden selected, the placeholder text and an
                // empty id string come back.
                textName = _emptyDataPlaceholder;
                textId = string.Empty;
            }
        }
    }

    /// <summary>
    /// Выбор одного или нескольких элементов списка с фильтром по названию (ToString()).
    /// </summary>
    public class GenericMultiSelectDialog<T> : DialogFragment
    {
        /// <summary>
        /// The handler receives the dialog's own selected list; a later Clear all or OK clears and
        /// refills that same instance.
        /// </summary>
        public delegate void OnDialogCompletedDelegate(GenericMultiSelectDialog<T> sender, IList<T> selectedItems);
        public event OnDialogCompletedDelegate OnDialogCompleted;

        readonly Activity activity;
        readonly List<T> items;
        readonly string hint;
        readonly bool multipleSelection;
        readonly int maxItems;
        /// <summary>
        /// selected holds the committed result across openings; picked is the working copy for one
        /// opening; filtered holds the items shown, in ListView order.
        /// </summary>
        readonly List<T> selected = new List<T>();
        List<T> picked;
        List<T> filtered;
        ListView lv;

        public GenericMultiSelectDialog() { }

        /// <summary>
        /// maxItems 0 means no limit; currentIndex -1 checks nothing by default.
        /// </summary>
        public GenericMultiSelectDialog(Activity act, List<T> items, string hint, bool multipleSelection, bool showSelectAllOption, int currentIndex = -1, int maxItems = 0)
        {
            this.activity = act;
            // A null list becomes empty, so filtering and IndexOf never meet null.
            this.items = items ?? new List<T>();
            this.hint = hint;
            this.multipleSelection = multipleSelection;
            this.maxItems = maxItems;
            CurrentIndex = currentIndex;
        }

        /// <summary>
        /// Index into items that is checked only while picked is empty. For example, CurrentIndex 2
        /// checks items[2] wherever the current filter places it.
        /// </summary>
        public int CurrentIndex { get; set; }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            View v = activity.LayoutInflater.Inflate(Resource.Layout.GenericMultiselectDialog, null);
            lv = v.FindViewById<ListView>(Resource.Id.listView1);
            lv.ChoiceMode = multipleSelection ? ChoiceMode.Multiple : ChoiceMode.Single;
            var searchText = v.FindViewById<EditText>(Resource.Id.etFilter);
            searchText.Hint = hint;
            searchText.TextChanged += (sender, e) =>
            {
                // Checks are saved while filtered still matches the ListView, and only then is the
                // list rebuilt for the new text.
                KeepChecks();
                ShowItems(searchText.Text);
            };
            // Each opening starts from the last committed selection; Cancel has no handler, so
            // selected stays untouched.
            picked = new List<T>(selected);
            ShowItems(null);

            return new AlertDialog.Builder(activity)
                .SetView(v)
                .SetNegativeButton(activity.GetString(Core.LocalizationConst.Resource.ButtonCancel), (EventHandler<DialogClickEventArgs>)null)
                .SetNeutralButton(activity.GetString(Core.LocalizationConst.Resource.ButtonClearAll), DoClear)
                .SetPositiveButton(activity.GetString(Core.LocalizationConst.Resource.ButtonOk), DoOk)
                .Create();
        }

        void ShowItems(string filter)
        {
            // Matching is a lowercase substring test on ToString(); null or empty text shows every
            // item.
            var text = string.IsNullOrEmpty(filter) ? null : filter.ToLower();
            filtered = items.Where(i => text == null || i.ToString().ToLower().Contains(text)).ToList();
            lv.Adapter = new ArrayAdapter<string>(activity, Resource.Layout.MultiSelectDialogItemMy, filtered.Select(i => i.ToString()).ToList());
            for (int i = 0; i < filtered.Count; i++)
            {
                // For example, if picked holds B and the filter shows {A, B}, only position 1 is
                // checked.
                lv.SetItemChecked(i, picked.Contains(filtered[i]) || (picked.Count == 0 && items.IndexOf(filtered[i]) == CurrentIndex));
            }
        }

        /// <summary>
        /// The checks of the items shown replace what picked held of them; a single choice keeps only the last one.
        /// </summary>
        void KeepChecks()
        {
            var checkedItems = lv.CheckedItemPositions;
            // Clearing inside the loop also drops items picked under an earlier filter, so a
            // single choice never spans two filters.
            picked.RemoveAll(filtered.Contains);
            for (int i = 0; i < filtered.Count; i++)
            {
                if (checkedItems != null && checkedItems.Get(i))
                {
                    if (!multipleSelection)
                    {
                        picked.Clear();
                    }
                    picked.Add(filtered[i]);
                }
            }
        }

        void DoClear(object sender, DialogClickEventArgs e)
        {
            // Clear all commits and reports an empty list without reading the ListView.
            selected.Clear();
            OnDialogCompleted?.Invoke(this, selected);
        }

        void DoOk(object sender, DialogClickEventArgs e)
        {
            KeepChecks();
            selected.Clear();
            selected.AddRange(picked);

            // Only the first maxItems in picked order are kept. For example, maxItems 2 with {A,
            // B, C} gives {A, B}.
            if (maxItems > 0 && selected.Count > maxItems)
            {
                selected.RemoveRange(maxItems, selected.Count - maxItems);
            }

            OnDialogCompleted?.Invoke(this, selected);
        }
    }
}
