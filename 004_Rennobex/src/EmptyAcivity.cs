/*
 * Activity that only runs the base Android OnCreate and sets no layout or views of its own.
 */
namespace Rennobex.Droid
{
  using Android.App;
  using Android.OS;
  using Android.Webkit;
  using Android.Widget;
  using Android.Content;
  using Android.Views;
  using NorreRia.Transport;
  using NorreRia.HTTP;
  using Rennobex.Core.DataAccessLayer;

  [Activity]
  public class EmptyActivity : Activity
  {
    public EmptyActivity ()
    {
    }

    protected override void OnCreate (Bundle savedInstanceState)
    {
      base.OnCreate (savedInstanceState);
    }
  }
}
