/*
 * Card payment form that collects card number, CVC, holder name and expiry, reformatting the text
 * fields as the user types. The three TextChanged handlers share _needToCheckTextChanges so that
 * text they set themselves does not re-enter formatting. PayButton_Click checks Validate, awaits
 * PayAdd with the intent's "scheduleId" extra, and on a positive payment ID sets Result.Ok and
 * goes back. PayAdd sends a form POST and unpacks the first PaymentItem record from the reply. The
 * caller must supply a float "sum" extra and a long "scheduleId" extra.
 */
namespace Rennobex.Droid
{
  using System;
  using System.Collections.Generic;
  using Android.App;
  using Android.Widget;
  using NorreRia.Conversion;
  using NorreRia.Transport;
  using Rennobex.Core.DataAccessLayer;
  using NorreRia.HTTP;
  using System.Threading.Tasks;

  /// <summary>
  /// Fake pay activity.
  /// </summary>
  [Activity(Label = "FakePayActivity")]
  public class FakePayActivity : Activity
  {
    /// <summary>
    /// Card Name widget.
    /// </summary>
    private EditText _cardNameEdit;

    /// <summary>
    /// CVC Code widget.
    /// </summary>
    private EditText _cvcCode;

    /// <summary>
    /// Card Holder widget.
    /// </summary>
    private EditText _cardHolderName;

    /// <summary>
    /// Exp Month spinner.
    /// </summary>
    private Spinner _expMonthSpinner;

    /// <summary>
    /// Exp Year spinner.
    /// </summary>
    private Spinner _expYearSpinner;

    /// <summary>
    /// Pay button.
    /// </summary>
    private Button _payButton;

    /// <summary>
    /// This db class contains result of payment.
    /// </summary>
    public class PaymentItem : NorreRia.Transport.Record
    {
      /// <summary>
      /// Initializes a new instance of the 
      /// <see cref="Rennobex.Droid.FakePayActivity.PaymentItem" /> class.
      /// </summary>
      public PaymentItem()
        : base(typeof(PaymentItem), null)
      {        
      }

      /// <summary>
      /// Initializes a new instance of the 
      /// <see cref="Rennobex.Droid.FakePayActivity.PaymentItem" /> class.
      /// </summary>
      /// <param name="columns">Schema.</param>
      public PaymentItem(NorreRia.Transport.Record columns)
        : base(typeof(PaymentItem), columns)
      {
      }

      /// <summary>
      /// Gets or sets Payment.id.
      /// </summary>
      /// <value>
      /// The payment ID.
      /// </value>
      [NorreRia.Transport.Field(0, HumanFormatType.Numeric)]
      public long PaymentId { get; set; }
    }

    /// <summary>
    /// Is there necessary of check texts' changes.
    /// </summary>
    private bool _needToCheckTextChanges = true;

    /// <summary>
    /// Months in expired option.
    /// </summary>
    private string[] _months = new string[]
    {
      "1 - Январь", 
      "2 - Февраль",
      "3 - Март",
      "4 - Апрель", 
      "5 - Май", 
      "6 - Июнь",
      "7 - Июль", 
      "8 - Август",
      "9 - Сентябрь",
      "10 - Октябрь",
      "11 - Ноябрь",
      "12 - Декабрь"
    };

    /// <summary>
    /// Years in expired option.
    /// </summary>
    private string[] _years = new string[]
    {
      "2015", 
      "2016",
      "2017",
      "2018",
      "2019",
      "2020",
      "2021",
      "2022",
      "2023",
      "2024",
      "2025"
    };

    /// <summary>
    /// Called when the activity is starting
    /// </summary>
    /// <param name="bundle">Bundle.</param>
    protected override void OnCreate(Android.OS.Bundle bundle)
    {
      base.OnCreate(bundle);
      SetContentView(Resource.Layout.FakePayForm);
      // ActionBar is used without a null check, so the activity's theme must provide an action
      // bar.
      ActionBar.Title = GetString(Resource.String.fakePayPage_header);

      var sumLabel = FindViewById<TextView>(Resource.Id.sumLabel);
      // Intent.Extras must be present here, or reading the "sum" float throws before the form is
      // built.
      sumLabel.Text = string.Format(GetString(Resource.String.fakePayPage_sum), Intent.Extras.GetFloat("sum"));

      _payButton = FindViewById<Button>(Resource.Id.paymentButton);
      _payButton.Click += PayButton_Click;

      // Configure card name input
      _cardNameEdit = FindViewById<EditText>(Resource.Id.cardNumber);
      _cardNameEdit.Text = string.Empty;
      // Setting Text inside this handler raises TextChanged again; the cleared flag makes those
      // nested calls return at once. Input longer than 19 characters, which is 16 digits plus 3
      // spaces, is cut to 19.
      _cardNameEdit.TextChanged += (sender, e) => 
      {
        if (!_needToCheckTextChanges)
        {
          return;
        }

        _needToCheckTextChanges = false;
        int cursorPosition = _cardNameEdit.SelectionStart;
        if (_cardNameEdit.Text.Length > 19)
        {
          _cardNameEdit.Text = _cardNameEdit.Text.Substring(0, 19);
        }

        // A space is inserted when the length reaches 5, 10 or 15, right after the first digit of
        // a new group: "12345" becomes "1234 5" and the caret moves one further. Deleting goes
        // through the same cases. Removing the 5 from "1234 5" leaves "1234 " (length 5), which
        // becomes "1234  " and is trimmed to "1234", so the separator disappears with the digit.
        switch (_cardNameEdit.Text.Length)
        {
          case 5: 
            _cardNameEdit.Text = _cardNameEdit.Text.Insert(4, " ");
            cursorPosition++;
            break;
            
          case 10:
            _cardNameEdit.Text = _cardNameEdit.Text.Insert(9, " ");
            cursorPosition++;
            break;

          case 15:
            _cardNameEdit.Text = _cardNameEdit.Text.Insert(14, " ");
            cursorPosition++;
            break;
        }

        // Trimming can leave the caret past the end of the text, so it is clamped to the length
        // before SetSelection, which rejects positions beyond the text.
        _cardNameEdit.Text = _cardNameEdit.Text.Trim();
        if (cursorPosition > _cardNameEdit.Text.Length)
        {
          cursorPosition = _cardNameEdit.Text.Length;
        }

        _cardNameEdit.SetSelection(cursorPosition);

        // The flag is restored before Validate runs, so the user's next edit is formatted again.
        _needToCheckTextChanges = true;
        Validate();
      };

      // Configure CVC code input
      _cvcCode = FindViewById<EditText>(Resource.Id.cvcCode);
      _cvcCode.Text = string.Empty;
      _cvcCode.TextChanged += (sender, e) =>
      {
        if (!_needToCheckTextChanges)
        {
          return;
        }

        _needToCheckTextChanges = false;

        // Longer input is cut to its first three characters with the caret after them; no other
        // filtering happens here.
        if (_cvcCode.Text.Length > 3)
        {
          _cvcCode.Text = _cvcCode.Text.Substring(0, 3);
          _cvcCode.SetSelection(3);
        }

        _needToCheckTextChanges = true;
      };

      _expMonthSpinner = FindViewById<Spinner>(Resource.Id.cardExpiredMonthSpinner);
      // Both spinners show the fixed _months and _years arrays using the platform's simple
      // drop-down item layout.
      _expMonthSpinner.Adapter = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleSpinnerDropDownItem, _months);
      _expMonthSpinner.ItemSelected += (sender, e) =>
      {
      };

      _expYearSpinner = FindViewById<Spinner>(Resource.Id.cardExpiredYearSpinner);
      _expYearSpinner.Adapter = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleSpinnerDropDownItem, _years);
      _expYearSpinner.ItemSelected += (sender, e) =>
      {
      };

      _cardHolderName = FindViewById<EditText>(Resource.Id.cardHolderName);
      _cardHolderName.Text = string.Empty;
      _cardHolderName.TextChanged += (sender, e) => 
      {
        if (!_needToCheckTextChanges)
        {
          return;
        }

        _needToCheckTextChanges = false;
        // The holder name is upper-cased and rebuilt one character at a time, and the caret is
        // then moved to the end, wherever the edit happened.
        string checkText = _cardHolderName.Text.ToUpper();
        // When the edit's BeforeCount equals its AfterCount, a trailing space is added before
        // filtering, and the filter keeps it.
        if (e.BeforeCount == e.AfterCount)
        {
          checkText += " ";
        }

        string correctText = string.Empty;
        foreach (char checkChar in checkText)
        { 
          // Because && binds tighter than ||, a character is kept if it is neither digit, symbol
          // nor punctuation, or if it is a space.
          if (!char.IsDigit(checkChar) && !char.IsSymbol(checkChar) && !char.IsPunctuation(checkChar) || checkChar == ' ')
          {
            correctText += checkChar;
          }
        }

        _cardHolderName.Text = correctText;
        _cardHolderName.SetSelection(_cardHolderName.Text.Length);
        _needToCheckTextChanges = true;
      };
    }

    /// <summary>
    /// Handles the PayButton_Click event.
    /// </summary>
    /// <param name="sender">Sender.</param>
    /// <param name="e">Arguments.</param>
    private async void PayButton_Click(object sender, EventArgs e)
    {
      // An invalid form shows the fill-all-fields alert and sends nothing.
      if (!Validate())
      {
        StaticData.ShowMessage(this, GetString(Resource.String.fakePayPage_fillAllFieldsAlert), false);
        return;
      }

      long payId = await PayAdd(Intent.Extras.GetLong("scheduleId"));
      // PayAdd returns 0 for any reply it cannot turn into a payment, so any value that is not
      // positive is reported as an invalid payment.
      if (payId <= 0)
      {
        StaticData.ShowMessage(this, GetString(Resource.String.fakePayPage_paymentIsNotValid), false);
        return;
      }

      // Result.Ok reports success to the activity that started this form; OnBackPressed then
      // closes the form.
      SetResult(Result.Ok);
      OnBackPressed();
    }

    /// <summary>
    /// Validate this page.
    /// </summary>
    /// <returns>Page is valid or not.</returns>
    private bool Validate()
    {
      // Valid only when the card text has exactly 19 characters (a fully formatted 16-digit
      // number), the CVC has exactly 3 and the holder name is non-empty; the expiry spinners are
      // not checked.
      return _cardNameEdit.Text.Length == 19 && _cvcCode.Text.Length == 3 && !string.IsNullOrEmpty(_cardHolderName.Text);
    }

    /// <summary>
    /// Adding payment
    /// </summary>
    /// <param name="scheduleId">Schedule ID.</param>
    /// <returns>Payment ID.</returns>
    public static async Task<long> PayAdd(long scheduleId)
    {
      string url = ApiHelper.Url + "FakePay";
      Parameters parameters = new Parameters("&");
      ApiHelper.AddBaseParameters(parameters, true);
      // The request carries the common API parameters added by ApiHelper plus ScheduleId, sent as
      // a form-encoded POST to the FakePay path.
      parameters.Add("ScheduleId", scheduleId);

      TalkerAsync talker = new TalkerAsync();
      TalkerAsyncResult result = await talker.Post(url, parameters.GetParameters(), string.Empty, string.Empty, "application/x-www-form-urlencoded");
      // Only a 202 Accepted reply is parsed. Any other status, an empty record list, or a first
      // record that is not a PaymentItem all end at the 0 return below.
      if (result.Status == System.Net.HttpStatusCode.Accepted)
      {
        Table<PaymentItem> table = new Table<PaymentItem>();
        table.UnPackData(result.Message, null, null);
        List<Record> records = table.GetRecordList();
        if (records.Count > 0)
        {
          PaymentItem payment = records[0] as PaymentItem;
          if (payment != null)
          {
            return payment.PaymentId;
          }
        }
      }

      return 0;
    }
  }
}
