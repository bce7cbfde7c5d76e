/*
 * Generic contracts for view holders that keep a data item and populate themselves from that item
 * plus a second object.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using UrlImageViewHelper;

namespace Rennobex.Droid
{
    public interface ICommonViewHolderDataSource<T>
    {
        T DataSourceItem { get; set; }
    }

    public interface ICommonViewHolderPopulate<T1, T2>: ICommonViewHolderDataSource<T1>
    {
        void PopulateViewHolder(T1 item, T2 manager);
    }


}
