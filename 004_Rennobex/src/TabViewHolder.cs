/*
 * Holds one tab's icon and label views and its position in the owning TabActivityBase.
 * DetermineState compares that position with the selected one, dims or brightens both views, and
 * lets the selected tab put its own title on the owner's action bar.
 */
namespace Rennobex.Droid
{
    using Android.Widget;

    /// <summary>
    /// Вкладка TabActivityBase: иконка, подпись, заголовок action bar.
    /// </summary>
    public class TabViewHolder
    {
        private readonly TabActivityBase _owner;
        private readonly int _index;
        private readonly ImageView _icon;
        private readonly TextView _text;
        private readonly string _actionBarTitle;

        public TabViewHolder(TabActivityBase owner, int index, ImageView icon, TextView text, string actionBarTitle, string tag)
        {
            this._owner = owner;
            this._index = index;
            this._icon = icon;
            this._text = text;
            this._actionBarTitle = actionBarTitle;
            this.TabTag = tag;
        }

        public string TabTag { get; private set; }

        /// <summary>
        /// Выделенная вкладка ярче остальных и дает заголовок action bar.
        /// </summary>
        public bool Selected
        {
            set
            {
                // The selected tab is drawn at full opacity and every other tab at half.
                this._icon.Alpha = value ? 1f : 0.5f;
                this._text.Alpha = value ? 1f : 0.5f;
                // A null or empty title leaves the action bar showing whatever title was set last.
                if (value && !string.IsNullOrEmpty(this._actionBarTitle) && this._owner.ActionBar != null)
                {
                    this._owner.ActionBar.Title = this._actionBarTitle;
                }
            }
        }

        /// <summary>
        /// With index 1, DetermineState(1) brightens this tab and returns true, while
        /// DetermineState(0) dims it and returns false.
        /// </summary>
        public bool DetermineState(int selectedTabIndex)
        {
            bool isSelected = selectedTabIndex == this._index;
            this.Selected = isSelected;
            return isSelected;
        }
    }
}
