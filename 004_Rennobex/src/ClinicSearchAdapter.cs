/*
 * Binds found clinics to ClinicItem rows, or the favourite clinics when created with favorites
 * true. Each ModelClinicSearch is converted to ModelClinics once and cached, so the same object
 * backs a row across redraws and keeps the favourite flag the holder toggles. In favourites mode,
 * clearing the star removes that clinic's row and raises OnUpdateView.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Views;
using Rennobex.Core.BusinessLayer.Managers;
using Rennobex.Core.BusinessLayer.Models;
using Rennobex.Core.DataAccessLayer;
using Rennobex.Droid.Core;

namespace Rennobex.Droid
{
    /// <summary>
    /// Адаптер списка (сетки) найденных клиник: результат поиска или избранные клиники.
    /// </summary>
    public class ClinicSearchAdapter : CommonBaseAdapter<ModelClinicSearch>
    {
        /// <summary>
        /// Selects the item source and decides whether clearing the favourite flag removes a row.
        /// </summary>
        private readonly bool _favorites;

        /// <summary>
        /// Клиники строк (с отметкой избранного), по найденной клинике.
        /// </summary>
        private readonly Dictionary<ModelClinicSearch, ModelClinics> _clinics = new Dictionary<ModelClinicSearch, ModelClinics>();

        public ClinicSearchAdapter(Activity context, ManagerClinicSearch manager, bool favorites) : base(context)
        {
            _favorites = favorites;
            // A null source leaves the adapter empty.
            var items = favorites ? manager.ListModelFavoritesClinics : manager.CurrentResult;
            if (items != null)
            {
                _items.AddRange(items);
            }

            // Q is read once, at construction, from the search dialog's static field.
            Q = SearchClinicDialog.DoctorSurnameTextField;
        }

        /// <summary>
        /// Запрос (фамилия врача), по которому найдены клиники.
        /// </summary>
        public string Q { get; private set; }

        /// <summary>
        /// Список изменился (клиника убрана из избранного).
        /// </summary>
        public event EventHandler OnUpdateView;

        /// <summary>
        /// Клиника строки position.
        /// </summary>
        public ModelClinics GetClinic(int position)
        {
            var item = _items[position];
            ModelClinics clinic;
            // Conversion happens only on the first request for an item; later calls return the
            // same ModelClinics, so changes to its InFavorites persist between redraws.
            if (!_clinics.TryGetValue(item, out clinic))
            {
                clinic = item.ConvertToModelClinics();
                _clinics[item] = clinic;
            }

            return clinic;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var view = GetCustomView(position, convertView, parent);
            // A custom view supplied by the base class takes priority over the standard row.
            if (view != null)
                return view;

            ClinicAdapterViewHolder holder;
            if (convertView == null || convertView.Tag == null)
            {
                view = _context.LayoutInflater.Inflate(Resource.Layout.ClinicItem, null);
                holder = new ClinicAdapterViewHolder(_context, view);
                // The handler is attached only when the row is inflated; it reads
                // holder.DataSourceItem at click time, so a recycled row reports the clinic it
                // currently shows.
                holder.ButtonAddToFavoritesRelativeLayout.Click += (sender, e) => FavoriteChanged(holder.DataSourceItem);
                view.Tag = holder;
            }
            else
            {
                view = convertView;
                holder = (ClinicAdapterViewHolder)view.Tag;
            }

            holder.PopulateViewHolder(GetClinic(position), null);
            return view;
        }

        private void FavoriteChanged(ModelClinics clinic)
        {
            var item = _items.Find(x => x.ClinicId == clinic.ClinicId);
            if (item == null)
                return;

            item.InFavorites = clinic.InFavorites;
            // In favourites mode, any InFavorites other than 1 drops the row: 0 removes it, while
            // 1 keeps it.
            if (_favorites && clinic.InFavorites != 1)
            {
                _items.Remove(item);
                NotifyDataSetChanged();
                if (OnUpdateView != null)
                {
                    OnUpdateView(this, EventArgs.Empty);
                }
            }
        }
    }
}
