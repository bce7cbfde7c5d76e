/*
 * Base classes shared by the app's screens. There are three activity bases, built on a plain
 * Activity, a support FragmentActivity and a support ActionBarActivity. Each enables the
 * action-bar home button, turns every menu item except the payment-balance one into back
 * navigation, and shows failure messages behind a common error text. The two fragment-activity
 * bases also fade views in and out, keeping at most one animator per view in a private dictionary
 * so that a new fade first ends the previous one. BaseModelFragment stays alive across activity
 * re-creation and reports a load result to listeners through an event.
 */
namespace Rennobex.Droid
{
  using System;
  using System.Collections.Generic;
  using Android.Animation;
  using Android.App;
  using Android.OS;
  using Android.Content;
  using Android.Views;
  using NorreRia.Transport;
  using NorreRia.HTTP;
  using NorreRia.Conversion;
  using Rennobex.Core.DataAccessLayer;
  using Rennobex.Core;

  /// <summary>
  /// With Orientation and ScreenSize listed, Android hands rotation and screen-size changes to the
  /// running activity instead of destroying and recreating it.
  /// </summary>
  [Activity(ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.ScreenSize)]
  public abstract class BaseActivity : Activity
  {    
    protected BaseActivity()
    {
    }

    protected override void OnCreate(Bundle savedInstanceState)
    {
      base.OnCreate(savedInstanceState);
      // ActionBar is null under themes without an action bar, so the home-as-up setup is skipped
      // there rather than throwing.
      if (ActionBar != null)
      {
        ActionBar.SetDisplayHomeAsUpEnabled(true);
        ActionBar.SetHomeButtonEnabled(true);
      }
    }

    public override bool OnOptionsItemSelected(IMenuItem item)
    {
      // The payment-balance item is reported as handled with no further action here; every other
      // item, including the home/up arrow, goes back through OnBackPressed before the base handler
      // runs.
      if (item.ItemId == Resource.Id.menuPaymentBalance)
      {
        return true;
      }

      this.OnBackPressed();
      return base.OnOptionsItemSelected(item);
    }

    protected void ShowPageEmptyPlaceholder(View placeholder)
    {
      // Only a Gone placeholder is faded in; one that is already Visible or Invisible is left as
      // it is.
      if (placeholder.Visibility == ViewStates.Gone)
      {
        // Alpha is zeroed before the view becomes visible so it does not show at full opacity
        // before the fade-in, which runs with a duration argument of 300.
        placeholder.Alpha = 0;
        placeholder.Visibility = ViewStates.Visible;
        CoreStaticData.AnimateFadeIn(placeholder, null, 300);
      }
    }

    protected void HidePageEmptyPlaceholder(View placeholder)
    {
      if (placeholder.Visibility == ViewStates.Visible)
      {
        // Visibility becomes Gone only in the fade-out completion callback, so the placeholder
        // keeps its place in the layout while it fades.
        CoreStaticData.AnimateFadeOut(placeholder, () =>
        {
          placeholder.Visibility = ViewStates.Gone;
        }, 300);
      }
    }

    protected void ShowMessageFail(string message)
    {
      // A null or empty message shows only the shared servicesFatalError text; otherwise the
      // message follows it after one space, e.g. "<error text> timeout".
      if (string.IsNullOrEmpty(message))
      {
        StaticData.ShowMessage(this, GetString(Resource.String.servicesFatalError), true);
      }
      else
      {
        StaticData.ShowMessage(this, GetString(Resource.String.servicesFatalError) + " " + message, true);
      }
    }

  }
  
  public abstract class BaseFragmentActivity : Android.Support.V4.App.FragmentActivity
  {
    /// <summary>
    /// Maps each view to the fade animator last started for it. An entry is dropped when its fade
    /// completes or when a new fade on the same view replaces it, so a view never has two entries.
    /// </summary>
    private Dictionary<View, ObjectAnimator> _animations = new Dictionary<View, ObjectAnimator>();

    protected BaseFragmentActivity()
    {
    }

    protected override void OnCreate(Bundle savedInstanceState)
    {
      base.OnCreate(savedInstanceState);
      if (this.ActionBar != null)
      {
        this.ActionBar.SetDisplayHomeAsUpEnabled(true);
        this.ActionBar.SetHomeButtonEnabled(true);
      }
    }

    public override bool OnOptionsItemSelected(IMenuItem item)
    {
      if (item.ItemId == Resource.Id.menuPaymentBalance)
      {
        return true;
      }

      this.OnBackPressed();
      return base.OnOptionsItemSelected(item);
    }

    protected void ShowView(View view, bool checkViewVisibility = true)
    {
      // With checkViewVisibility true, an already visible view is not faded again; passing false
      // restarts the fade-in from alpha 0 even on a visible view.
      if (view.Visibility == ViewStates.Visible && checkViewVisibility)
      {
        return;
      }

      // Ending and removing any earlier animator is required because Dictionary.Add throws on a
      // key already present. It also runs before Alpha and Visibility are set, so whatever the
      // ended fade leaves on the view is overwritten.
      StopAndRemoveAnimationIfExist(view);
      view.Alpha = 0f;
      view.Visibility = ViewStates.Visible;

      // The completion callback only drops this view's entry; the view keeps the alpha the fade-in
      // reached.
      _animations.Add(view, CoreStaticData.AnimateFadeIn(view, () => 
        {
          StopAndRemoveAnimationIfExist(view);
        }, 300));
    }

    protected void HideView(View view, bool checkViewVisibility = true, bool setVisibilityToGone = true)
    {
      // With the check on, only a Visible view fades out; a Gone or Invisible view returns at
      // once.
      if (view.Visibility != ViewStates.Visible && checkViewVisibility)
      {
        return;
      }

      StopAndRemoveAnimationIfExist(view);
      // The final visibility is applied in the completion callback. Gone removes the view from
      // layout, while Invisible keeps its space.
      _animations.Add(view, CoreStaticData.AnimateFadeOut(view, () =>
        {
          view.Visibility = setVisibilityToGone ? ViewStates.Gone : ViewStates.Invisible;
          StopAndRemoveAnimationIfExist(view);
        }, 300));
    }

    /// <summary>
    /// The entry is removed before End is called, so a completion callback that re-enters this
    /// method finds nothing left to stop. An animator that has already finished is simply dropped.
    /// </summary>
    private void StopAndRemoveAnimationIfExist(View view)
    {
      if (_animations.ContainsKey(view))
      {
        ObjectAnimator animation = _animations[view];
        _animations.Remove(view);

        if (animation.IsRunning)
        {
          animation.End();
        }
      }
    }

    protected void ShowMessageFail(string message)
    {
      if (string.IsNullOrEmpty(message))
      {
        StaticData.ShowMessage(this, GetString(Resource.String.servicesFatalError), true);
      }
      else
      {
        StaticData.ShowMessage(this, GetString(Resource.String.servicesFatalError) + " " + message, true);
      }
    }
  }

  public abstract class BaseSupportFragmentActivity : Android.Support.V7.App.ActionBarActivity
  {
    private Dictionary<View, ObjectAnimator> _animations = new Dictionary<View, ObjectAnimator>();

    protected BaseSupportFragmentActivity()
    {
    }

    protected override void OnCreate(Bundle savedInstanceState)
    {
      // The base OnCreate receives null instead of savedInstanceState, so it has no saved state to
      // restore from.
      base.OnCreate(null);
      if (this.ActionBar != null)
      {
        this.ActionBar.SetDisplayHomeAsUpEnabled(true);
        this.ActionBar.SetHomeButtonEnabled(true);
      }

      // SupportActionBar is the support library's own bar; the home button is enabled on whichever
      // of the two bars exists.
      if (SupportActionBar != null)
      {
        SupportActionBar.SetDisplayHomeAsUpEnabled(true);
        SupportActionBar.SetHomeButtonEnabled(true);
      }
    }

    public override bool OnOptionsItemSelected(IMenuItem item)
    {
      if (item.ItemId == Resource.Id.menuPaymentBalance)
      {
        return true;
      }

      this.OnBackPressed();
      return base.OnOptionsItemSelected(item);
    }

    protected void ShowView(View view, bool checkViewVisibility = true)
    {
      if (view.Visibility == ViewStates.Visible && checkViewVisibility)
      {
        return;
      }

      StopAndRemoveAnimationIfExist(view);
      view.Alpha = 0f;
      view.Visibility = ViewStates.Visible;

      _animations.Add(view, CoreStaticData.AnimateFadeIn(view, () =>
      {
        StopAndRemoveAnimationIfExist(view);
      }, 300));
    }

    protected void HideView(View view, bool checkViewVisibility = true, bool setVisibilityToGone = true)
    {
      if (view.Visibility != ViewStates.Visible && checkViewVisibility)
      {
        return;
      }

      StopAndRemoveAnimationIfExist(view);
      _animations.Add(view, CoreStaticData.AnimateFadeOut(view, () =>
      {
        view.Visibility = setVisibilityToGone ? ViewStates.Gone : ViewStates.Invisible;
        StopAndRemoveAnimationIfExist(view);
      }, 300));
    }

    private void StopAndRemoveAnimationIfExist(View view)
    {
      if (_animations.ContainsKey(view))
      {
        ObjectAnimator animation = _animations[view];
        _animations.Remove(view);

        if (animation.IsRunning)
        {
          animation.End();
        }
      }
    }

    protected void ShowMessageFail(string message)
    {
      if (string.IsNullOrEmpty(message))
      {
        StaticData.ShowMessage(this, GetString(Resource.String.servicesFatalError), true);
      }
      else
      {
        StaticData.ShowMessage(this, GetString(Resource.String.servicesFatalError) + " " + message, true);
      }
    }
  }

  public class MessageActivity : Activity
  {
    public MessageActivity()
    {
    }

    protected void ShowMessageFail(string message)
    {
      // Same pattern as the other ShowMessageFail methods, but the prefix is the
      // servicesMessageFatalError text.
      if (string.IsNullOrEmpty(message))
      {
        StaticData.ShowMessage(this, GetString(Resource.String.servicesMessageFatalError), true);
      }
      else
      {
        StaticData.ShowMessage(this, GetString(Resource.String.servicesMessageFatalError) + " " + message, true);
      }
    }
  }
  
  public abstract class BaseModelFragment : Android.Support.V4.App.Fragment
  {
    /// <summary>
    /// Load state call back delegate.
    /// </summary>
    /// <param name="state">State.</param>
    public delegate void OnModelLoadedDelegate(LoadState state);
    
    /// <summary>
    /// Occurs on model loaded.
    /// </summary>
    public event OnModelLoadedDelegate OnModelLoaded;

    /// <summary>
    /// Load state.
    /// </summary>
    public enum LoadState
    {
      /// <summary>
      /// The success state.
      /// </summary>
      Success,

      /// <summary>
      /// The failed state.
      /// </summary>
      Failed,

      /// <summary>
      /// The no connection state.
      /// </summary>
      NoConnection
    }

    /// <summary>
    /// Gets data load is on progress or not.
    /// </summary>
    /// <value><c>true</c> if data load is on progress otherwise, <c>false</c>.</value>
    public bool IsLoading
    {
      get;
      // Only subclasses can set this, and nothing in the base class does, so it stays false unless
      // a subclass changes it.
      protected set;
    }
    
    protected BaseModelFragment()
    {
    }

    public override void OnCreate(Bundle savedInstanceState)
    {
      base.OnCreate(savedInstanceState);
      // RetainInstance keeps this fragment instance when its activity is recreated, for example on
      // rotation, so loaded state and IsLoading survive.
      this.RetainInstance = true;
    }
    
    /// <summary>
    /// Call OnModelLoaded event.
    /// </summary>
    /// <param name="state">State.</param>
    protected void OnModelLoadedInvoke(LoadState state)
    {
      // With no subscribers the event is null and raising it would throw NullReferenceException;
      // otherwise each subscriber receives the same LoadState.
      if (OnModelLoaded != null)
      {
        OnModelLoaded(state);
      }
    }
  }
}
