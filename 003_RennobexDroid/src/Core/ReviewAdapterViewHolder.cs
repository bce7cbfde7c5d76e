using Android.Views;
using Android.Widget;

namespace Rennobex.Droid.Core
{
	/// <summary>
	/// Review adapter ViewHolder (for recycling purposes - findViewById calls are expensive).
	/// </summary>
	public sealed class ReviewAdapterViewHolder : Java.Lang.Object
	{
		/// <summary>
		/// ReviewAdapterViewHolder constructor.
		/// </summary>
		/// <param name="view"></param>
		public ReviewAdapterViewHolder (View view)
		{
			// All five ids must exist in the ReviewItemNew layout; a missing id gives null and the
			// Text assignments in ReviewAdapter throw. The sources view's text is also the URL
			// opened on tap.
			NameTextView = view.FindViewById<TextView>(Resource.Id.textViewReviewName);
			TextTextView = view.FindViewById<TextView>(Resource.Id.textViewReviewText);
			DateTextView = view.FindViewById<TextView> (Resource.Id.textViewReviewDate);
			EvaluationTextView = view.FindViewById<TextView> (Resource.Id.textViewReviewEvaluation);
			SourcesValueTextView = view.FindViewById<TextView> (Resource.Id.textViewSourcesValue);
		}

		/// <summary>
		/// Gets the name text view.
		/// </summary>
		/// <value>The name text view.</value>
		public TextView NameTextView { get; private set; }

		/// <summary>
		/// Gets the text text view.
		/// </summary>
		/// <value>The text text view.</value>
		public TextView TextTextView { get; private set; }

		/// <summary>
		/// Gets the date text view.
		/// </summary>
		/// <value>The date text view.</value>
		public TextView DateTextView { get; private set; }

		/// <summary>
		/// Gets the evaluation text view.
		/// </summary>
		/// <value>The evaluation text view.</value>
		public TextView EvaluationTextView { get; private set; }

		/// <summary>
		/// Gets the sources value text view.
		/// </summary>
		/// <value>The sources value text view.</value>
		public TextView SourcesValueTextView { get; private set; }
	}
}
