/*
 * Feeds a ListView with expert records taken from one of the ManagerExpert collections, and pages
 * more in from the server as the user scrolls. The constructor picks the collection by content
 * code and reads the server's total from the first record. Count then reports one extra row while
 * fewer records are held than that total. GetView shows that extra row as a load-more item, and
 * reaching it starts LoadData. LoadData fetches the next page of 20 through the manager, rereads
 * the total and calls UpdateView to redraw the list and notify listeners. The _loading flag keeps
 * a second page request from starting while one is pending.
 */
namespace Rennobex.Droid
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Net;
	using Android.App;
	using Android.Views;
	using Android.Widget;
	using Android.Graphics.Drawables;
	using Android.Runtime;
	using Rennobex.Core;
	using Rennobex.Core.BusinessLayer.Managers;
	using Rennobex.Core.BusinessLayer.Models;
	using Rennobex.Core.DataAccessLayer;

	/// <summary>
	/// Адаптер ListView списка докторов.
	/// </summary>
	public class DoctorAdapter : CommonBaseAdapter<ModelExpert>
	{
		/// <summary>
		/// Количество, которое указывает сервер как общее количество.
		/// Нужно для определения момента окончания загрузки данных.
		/// </summary>
		private int _fullCount;

		/// <summary>
		/// Менеджер данных.
		/// </summary>
		private ManagerExpert _managerExpert;

		/// <summary>
		/// Индикатор загрузки.
		/// </summary>
		private bool _loading;

		/// <summary>
		/// Passed unchanged to every view holder that GetView creates.
		/// </summary>
		private Drawable _chatAvailableDrawable;

		/// <summary>
		/// Null or empty means the default search results. Otherwise it is one of "favorites",
		/// "isCurrentVisits" or "isOldVisits", which also chooses the row layout in GetView and the
		/// manager call in LoadData.
		/// </summary>
		private string _contentTypeCode;

		/// <summary>
		/// _items is set to whichever manager collection matches contentTypeCode. A code matching
		/// none of the three leaves _items as the base constructor set it, and the code is still
		/// stored.
		/// </summary>
		public DoctorAdapter(Activity context, ManagerExpert me, int chatAvailableDrawableId, string contentTypeCode = null) : base (context)
		{
			this._context = context;
			this._chatAvailableDrawable = context.Resources.GetDrawable(chatAvailableDrawableId);
			//Default
			if (string.IsNullOrEmpty(contentTypeCode))
			{
				this._items = me.CurrentResult;
			}
			else
			{
				if (contentTypeCode == "favorites")
				{
					this._items = me.ListModelFavorites;
				}
				if (contentTypeCode == "isCurrentVisits")
				{
					this._items = me.ListModelCurrent;
				}
				if (contentTypeCode == "isOldVisits")
				{
					this._items = me.ListModelOld;
				}
				this._contentTypeCode = contentTypeCode;
			}
			
			if (this._items != null && this._items.Any())
			{
				// Every record carries the server's total count, so the first one is enough to
				// learn it. With a null or empty list _fullCount stays 0 and no paging happens.
				this._fullCount = this._items[0].Count;
			}
			this._managerExpert = me;
		}

		/// <summary>
		/// Количество итемов в списке
		/// </summary>
		public override int Count
		{
			get
			{
				if (this._items == null)
				{
					return 0;
				}

				// Example: 20 records held and a total of 45 gives 21 rows, the last being the
				// load-more row. At 45 of 45 the extra row disappears.
				if (this._fullCount > this._items.Count)
				{
					return this._items.Count + 1;
				}

				return this._items.Count;
			}
		}

		/// <summary>
		/// Событие загрузки данных.
		/// </summary>
		public event OnDoctorLoadDataDelegate OnLoadData;

		/// <summary>
		/// Событие запускается после загрузки новой порции данных.
		/// </summary>
		public event EventHandler OnUpdateView;

		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			// Reaching the load-more row (position 20 of 21 in the example above) starts the next
			// page unless one is already loading. LoadData is async void, so GetView goes on at
			// once and the load-more row stays until UpdateView redraws.
			if (!this._loading && (this._fullCount > this._items.Count) && (position >= this._items.Count))
			{
				this.LoadData(this._contentTypeCode);
			}
			// The load-more row is inflated without a tag. When it is later recycled as
			// convertView, the null-Tag checks below therefore inflate a real doctor row instead
			// of reusing it.
			if (this._items.Count == position)
			{
				return this._context.LayoutInflater.Inflate(Resource.Layout.LoadMoreListItem, null);
			}

			View view;
			var expert = this._items[position];

			DoctorAdapterViewHolder doctorsAdapterViewHolder = null;

			// Visit lists use their own layout and pass true so the holder does not look up the
			// work-time views.
			if (this._contentTypeCode == "isCurrentVisits" || this._contentTypeCode == "isOldVisits")
			{
				if (convertView == null || convertView.Tag == null)
				{
					view = this._context.LayoutInflater.Inflate(Resource.Layout.DoctorsListItemCurrentVisitsOrOldVisits, null);

					doctorsAdapterViewHolder = new DoctorAdapterViewHolder(this._context, view, expert, this._chatAvailableDrawable, true);
					view.Tag = doctorsAdapterViewHolder;
				}
				else
				{
					// A recycled row keeps its layout but gets a fresh holder bound to this
					// position's record.
					view = convertView;

					doctorsAdapterViewHolder = new DoctorAdapterViewHolder(this._context, view, expert, this._chatAvailableDrawable, true);
				}
			}
			else
			{
				if (convertView == null || convertView.Tag == null)
				{
					view = this._context.LayoutInflater.Inflate(Resource.Layout.DoctorsListItem, null);
					doctorsAdapterViewHolder = new DoctorAdapterViewHolder(this._context, view, expert, this._chatAvailableDrawable);
					view.Tag = doctorsAdapterViewHolder;
				}
				else
				{
					view = convertView;

					doctorsAdapterViewHolder = new DoctorAdapterViewHolder(this._context, view, expert, this._chatAvailableDrawable);
				}
			}

			if (doctorsAdapterViewHolder != null)
			{
				doctorsAdapterViewHolder.PopulateViewHolder(expert, this._managerExpert);
				if (this._contentTypeCode == "isCurrentVisits" || this._contentTypeCode == "isOldVisits")
				{
					// Visit rows also show the request state and time taken from the record's
					// potentials.
					doctorsAdapterViewHolder.PopulateRequestStateHolder(expert, view);
				}
			}
			return view;
		}

		/// <summary>
		/// Загружает данные.
		/// </summary>
		private async void LoadData(string contentTypeCode = null)
		{
			this._loading = true;
			if (string.IsNullOrEmpty(contentTypeCode))
			{
				// Page size is 20 and the offset equals the records already held, so with 20 held
				// the server is asked for the next 20 starting at 20.
				var res = await this._managerExpert.LoadData(20, this._items.Count);

				if (res == HttpStatusCode.Accepted)
				{
					// The total is reread from the newest record, so the load-more row disappears
					// once the held count reaches it.
					this._fullCount = this._managerExpert.CurrentResult[this._managerExpert.CurrentResult.Count - 1].Count;
					this._loading = false;
					this.UpdateView();

					// On phones the map of search results is refreshed as well.
					if (!HomeScreen.IsTablet)
					{
						GmapSearchExpertActivity.FillMapActionWithoutZoom();
					}
				}
			}

			if (contentTypeCode == "favorites")
			{
				var res = await this._managerExpert.LoadFavorites(20, this._items.Count);

				if (res == HttpStatusCode.Accepted)
				{ 
					this._fullCount = this._managerExpert.CurrentResultFavorites[this._managerExpert.CurrentResultFavorites.Count - 1].Count;
					this._loading = false;
					this.UpdateView();
				}
			}

			if (contentTypeCode == "isCurrentVisits")
			{
				var res = await this._managerExpert.LoadVisitsCurrent(20, this._items.Count, 0);

				if (res == HttpStatusCode.Accepted)
				{ 
					this._fullCount = this._managerExpert.CurrentResultCurrent[this._managerExpert.CurrentResultCurrent.Count - 1].Count;
					this._loading = false;
					this.UpdateView();
				}
			}
			if (contentTypeCode == "isOldVisits")
			{
				var res = await this._managerExpert.LoadVisitsOld(20, this._items.Count);

				if (res == HttpStatusCode.Accepted)
				{ 
					this._fullCount = this._managerExpert.CurrentResultOld[this._managerExpert.CurrentResultOld.Count - 1].Count;
					this._loading = false;
					this.UpdateView();
				}
			}

			// This is reached after every branch, including failed requests and unknown codes. A
			// failed page therefore does not block paging, and the next GetView for the load-more
			// row tries again.
			this._loading = false;
		}

		/// <summary>
		/// Обновить ListView
		/// </summary>
		private void UpdateView() 
		{
			// NotifyDataSetChanged makes the ListView query Count and GetView again. OnUpdateView
			// subscribers run afterwards.
			this.NotifyDataSetChanged();
			
			if (this.OnUpdateView != null) 
			{
				this.OnUpdateView(this, new EventArgs());
			}
		}

		/// <summary>
		/// Делегат для обработки события загрузки данных
		/// </summary>
		/// <param name="sender">Отправитель события</param>
		/// <param name="args">Данные события</param>
		public delegate void OnDoctorLoadDataDelegate(DoctorAdapter sender, OnDoctorLoadDataEventArgs args); 

		/// <summary>
		/// Аргументы для обработки события загрузки данных
		/// </summary>
		public class OnDoctorLoadDataEventArgs : EventArgs
		{
			/// <summary>
			/// Конструктор
			/// </summary>
			/// <param name="manager">Менеджер данных</param>
			/// <param name="items">Массив данных</param>
			/// <param name="currentCount">Текущее количество загруженных записей</param>
			public OnDoctorLoadDataEventArgs(ManagerExpert manager, List<ModelExpert> items, int currentCount)
			{
				this.Manager = manager;
				this.Items = items;
				this.CurrentCount = currentCount;
				// Handled starts false and is the only property a handler can change.
				this.Handled = false;
			}

			/// <summary>
			/// Менеджер данных
			/// </summary>
			public ManagerExpert Manager { get; private set; }

			/// <summary>
			/// Список итемов
			/// </summary>
			public List<ModelExpert> Items { get; private set; }

			/// <summary>
			/// Текущее количество итемов
			/// </summary>
			public int CurrentCount { get; private set; }

			/// <summary>
			/// Обработан
			/// </summary>
			public bool Handled { get; set; }
		}
	}
}
