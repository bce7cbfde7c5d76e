/*
 * Picks one language's UI texts once per process. The static constructor looks at the current
 * culture name, creates the Russian or English subclass as the shared Instance, and fills a
 * matching table of short weekday names. Once Instance exists, it reads that subclass's properties
 * by reflection and copies some of its sort-option texts into two ordered lists. Every instance
 * property is a string with a protected setter, so only the language subclasses can assign texts;
 * a text a subclass never assigns stays null. All static readonly fields, and Instance, get their
 * values only in the static constructor.
 */
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Reflection;

// ReSharper disable once CheckNamespace
namespace Rennobex.Core.LocalizationConst
{
    /// <summary>
    ///     Named localization constants
    /// </summary>
    public class LocalizationHelper
    {
        /// <summary>
        /// Runtime properties of the concrete language class picked at startup, not of
        /// LocalizationHelper itself. They are read once, so the set matches whichever subclass the
        /// culture chose.
        /// </summary>
        public static readonly IEnumerable<PropertyInfo> Properties;
        /// <summary>
        /// A const is the same in every culture and, unlike the per-language PhoneNumber11 text, is
        /// not set by any subclass. Assemblies that reference it embed its value at compile time,
        /// so changing it means rebuilding those callers too.
        /// </summary>
        public const string PhoneNumber = "8 (800) 555 01 00";
        /// <summary>
        /// Holds three texts copied from Instance in the fixed order CostWork, Distance, WorkTime.
        /// The strings are read once at type initialization, so later changes to those Instance
        /// properties do not show up here.
        /// </summary>
        public static readonly List<string> ListOrderDirection;
        /// <summary>
        /// Same as ListOrderDirection but without Distance, so it holds two entries: CostWork then
        /// WorkTime.
        /// </summary>
        public static readonly List<string> ListOrderDirectionClinicDetails;
        /// <summary>
        /// Maps each of the seven DayOfWeek values to a short name in the chosen language. Indexing
        /// with DayOfWeek.Sunday gives "Вс" under a Russian culture and "Sun" otherwise.
        /// </summary>
        public static readonly Dictionary<System.DayOfWeek, string> DictDaysOfWeek;

        /// <summary>
        /// Runs once, before the first use of any static member. Instance must be assigned before
        /// Properties and the two lists are built, because those steps dereference it; moving them
        /// above the language choice would throw a NullReferenceException inside type
        /// initialization. If anything here throws, every later access to LocalizationHelper fails
        /// with TypeInitializationException.
        /// </summary>
        static LocalizationHelper()
        {
            // Created empty before the branch, so that each branch only has to add its seven
            // entries.
            DictDaysOfWeek = new Dictionary<System.DayOfWeek, string>();

            // Matches any culture name containing "ru", such as "ru" or "ru-RU". Every other name,
            // including the invariant culture's empty name, falls through to English. The culture
            // is checked only once, so a culture change later in the process does not switch
            // language.
            if (System.Globalization.CultureInfo.CurrentCulture.Name.IndexOf("ru") > -1)
            {
                // The subclass is assigned to the base-typed Instance, so callers see only the
                // properties declared below, filled by that subclass.
                Instance = new LocalizationRu();

                // Each day is added exactly once. Dictionary.Add throws ArgumentException on a
                // duplicate key, and that would abort type initialization.
                DictDaysOfWeek.Add(System.DayOfWeek.Monday, "Пн");
                DictDaysOfWeek.Add(System.DayOfWeek.Tuesday, "Вт");
                DictDaysOfWeek.Add(System.DayOfWeek.Wednesday, "Ср");
                DictDaysOfWeek.Add(System.DayOfWeek.Thursday, "Чт");
                DictDaysOfWeek.Add(System.DayOfWeek.Friday, "Пт");
                DictDaysOfWeek.Add(System.DayOfWeek.Saturday, "Сб");
                DictDaysOfWeek.Add(System.DayOfWeek.Sunday, "Вс");

            }
            else
            {
                // English is the default for every culture that fails the check above.
                Instance = new LocalizationEn();

                DictDaysOfWeek.Add(System.DayOfWeek.Monday, "Mon");
                DictDaysOfWeek.Add(System.DayOfWeek.Tuesday, "Tue");
                DictDaysOfWeek.Add(System.DayOfWeek.Wednesday, "Wed");
                DictDaysOfWeek.Add(System.DayOfWeek.Thursday, "Thu");
                DictDaysOfWeek.Add(System.DayOfWeek.Friday, "Fri");
                DictDaysOfWeek.Add(System.DayOfWeek.Saturday, "Sat");
                DictDaysOfWeek.Add(System.DayOfWeek.Sunday, "Sun");
            }

            // Uses Instance.GetType() rather than typeof(LocalizationHelper), so the result
            // reflects the concrete subclass created in the branch above.
            Properties = Instance.GetType().GetRuntimeProperties();

            // The list is built from the texts the subclass's constructor has already assigned. If
            // a text was left unassigned, the list holds null in that position.
            ListOrderDirection = new List<string>
            {
                Instance.CostWork,
                Instance.Distance,
                Instance.WorkTime
            };
            // Built right after ListOrderDirection and in the same order, minus Distance.
            ListOrderDirectionClinicDetails = new List<string>
            {
                Instance.CostWork,
                Instance.WorkTime
            };
        }

        /// <summary>
        /// The private setter means only this class can replace it, and the static constructor
        /// assigns it before any outside code can read it.
        /// </summary>
        public static LocalizationHelper Instance { get; private set; }

        /// <summary>
        /// From here on, every text is a per-language string. Protected setters mean only this
        /// class and the language subclasses can assign values; outside code can only read them.
        /// </summary>
        public string LorraVel { get; protected set; }
        public string RubFormat { get; protected set; }
        public string ExperienceFormat { get; protected set; }
        public string PlaceFormat { get; protected set; }
        public string LoadingData { get; protected set; }
        public string All { get; protected set; }
        public string Cancel { get; protected set; }
        public string Close { get; protected set; }

        public string Clinic { get; protected set; }
        public string LastClinic { get; protected set; }
        public string Clinics { get; protected set; }
        public string Doctor { get; protected set; }
        public string LastDoctor { get; protected set; }
        public string DoctorsCount { get; protected set; }
        public string Doctors { get; protected set; }
        public string DoctorSurname { get; protected set; }

        public string Experience { get; protected set; }
        public string ExperienceFrom { get; protected set; }
        public string ExperienceTo { get; protected set; }
        public string Map { get; protected set; }
        public string MaxPrice { get; protected set; }
        public string MinPrice { get; protected set; }
        public string OnlyPhoto { get; protected set; }
        public string Review { get; protected set; }
        public string Reviews { get; protected set; }
        public string Schedule { get; protected set; }

        public string SearchClinic { get; protected set; }
        public string SearchDoctors { get; protected set; }
        public string FindDoctor { get; protected set; }
        public string SearchSpeciality { get; protected set; }
        public string SetValue { get; protected set; }
        public string Specialities { get; protected set; }
        public string TimeEnd { get; protected set; }
        public string TimeStart { get; protected set; }


        public string PriceRub { get; protected set; }
        public string TimeWork { get; protected set; }
        public string Work { get; protected set; }
        public string WorkEnd { get; protected set; }
        public string WorkStart { get; protected set; }

        public string NoFinded { get; protected set; }
        public string DataNotLoaded { get; protected set; }

        public string ExpertDegree { get; protected set; }
        public string ExpertEducation { get; protected set; }
        public string ExpertSkill { get; protected set; }
        public string ExpertSertificateSpeciality { get; protected set; }
        public string ExpertMedicalCategory { get; protected set; }
        public string ExpertResidency { get; protected set; }
        public string ExpertPostgraduateStudies { get; protected set; }
        public string ExpertDoctorate { get; protected set; }
        public string ExpertAcademicTitle { get; protected set; }
        public string ExpertRefresherCourses { get; protected set; }
        public string ExpertRefresherCoursesAbroad { get; protected set; }
        public string ExpertProfessionalAssociations { get; protected set; }
        public string ExpertPublications { get; protected set; }
        public string ExpertLanguages { get; protected set; }
        public string ExpertMediaWork { get; protected set; }

        public string ExpertMinCost { get; protected set; }

        public string NoInternet { get; protected set; }
        public string CheckInternetOrLogin { get; protected set; }

        //from ModelReview
        public string Comment { get; protected set; }
        public string SubmitVisit { get; protected set; }
        public string SubmitingVisit { get; protected set; }
        public string CancelVisit { get; protected set; }
        public string In { get; protected set; }

        //--Profile
        public string LoginSuccess { get; protected set; }
        public string GetConfirmCode { get; protected set; }
        public string RegistratedSuccess { get; protected set; }
        public string ChangePassword { get; protected set; }
        public string UnableToChangePassword { get; protected set; }
        public string PasswordChangedSuccess { get; protected set; }
        public string Failed { get; protected set; }
        public string FillAllFields { get; protected set; }
        /// <summary>
        /// Separate from the PhoneNumber constant: this text can differ between the language
        /// subclasses, while the constant cannot.
        /// </summary>
        public string PhoneNumber11 { get; protected set; }
        public string NotEmail { get; protected set; }
        public string PasswordsNotEqual { get; protected set; }
        public string Login { get; protected set; }
        public string Password { get; protected set; }

        public string NewPassword { get; protected set; }
        public string ConfirmPassword { get; protected set; }
        public string CurPassword { get; protected set; }

        public string Email { get; protected set; }
        public string Signin { get; protected set; }
        public string Registration { get; protected set; }
        public string Logout { get; protected set; }
        public string Phone { get; protected set; }
        public string ActivationCode { get; protected set; }
        public string SendCode { get; protected set; }
        public string ConfirmCode { get; protected set; }
        public string LastName { get; protected set; }
        public string FirstName { get; protected set; }
        public string MiddleName { get; protected set; }
        public string Registrate { get; protected set; }
        public string Activation { get; protected set; }
        public string Activatate { get; protected set; }
        public string ForgotPassword { get; protected set; }
        public string Profile { get; protected set; }
        public string MyProfile { get; protected set; }
        public string Search { get; protected set; }
        public string RemoveReview { get; protected set; }
        public string TextReview { get; protected set; }
        public string MakeReview { get; protected set; }
        public string SignInForReview { get; protected set; }
        public string WriteReviewTextAndSetRating { get; protected set; }
        public string MyVisits { get; protected set; }

        public string EditProfile { get; protected set; }
        public string UnableToSaveProfile { get; protected set; }
        public string EnterConfirmationCodeAndCheckAgreeBox { get; protected set; }
        public string RemoveProfile { get; protected set; }
        public string SaveChanges { get; protected set; }
        public string Snils { get; protected set; }
        public string Info { get; protected set; }
        public string Lenta { get; protected set; }
        public string Menu { get; protected set; }
        public string AreYouShure { get; protected set; }
        public string ResponsesCount { get; protected set; }
        public string NoPhoto { get; protected set; }
        //--/Profile

        //Localization non-class

        //Order
        public string Asc { get; protected set; }
        /// <summary>
        /// Asc and Dsc are separate from the two static ordering lists; nothing here adds them to
        /// ListOrderDirection.
        /// </summary>
        public string Dsc { get; protected set; }
        public string Order { get; protected set; }
        public string Ord { get; protected set; }


        //SortType
        public string City { get; protected set; }
        public string Relevant { get; protected set; }
        /// <summary>
        /// Copied into both ListOrderDirection and ListOrderDirectionClinicDetails during type
        /// initialization, so a value assigned after that does not reach those lists.
        /// </summary>
        public string CostWork { get; protected set; }
        public string Rating { get; protected set; }
        /// <summary>
        /// Copied only into ListOrderDirection, at its second position.
        /// </summary>
        public string Distance { get; protected set; }
        /// <summary>
        /// The last entry in both ordering lists: third in ListOrderDirection and second in
        /// ListOrderDirectionClinicDetails.
        /// </summary>
        public string WorkTime { get; protected set; }

        //Booking
        public string Settings { get; protected set; }
        public string SelectTime { get; protected set; }
        public string SelectTimeItem { get; protected set; }
        public string SelectDateMoreToday { get; protected set; }
        public string SelectAnotherDate { get; protected set; }
        public string ExpertCostFrom { get; protected set; }
        public string GoToDoctor { get; protected set; }
        public string DateTimeVisit { get; protected set; }
        public string IntervalFormat { get; protected set; }
        public string DoctorNot { get; protected set; }
        public string YouBooked { get; protected set; }
        public string ToWhom { get; protected set; }
        public string Where { get; protected set; }
        public string When { get; protected set; }
        public string NotMean { get; protected set; }
        public string SelectLater { get; protected set; }

        //Contact
        public string ContactCenter { get; protected set; }

        // Client Profile
        public string History { get; protected set; }
        public string Family { get; protected set; }
        public string AddFamilyMember { get; protected set; }
        public string Add { get; protected set; }
        public string Patient { get; protected set; }
        public string SelectPhoto { get; protected set; }

        //ClinicDetails
        public string FilterText { get; protected set; }

        //Services
        public string Services { get; protected set; }
        public string ChooseServices { get; protected set; }
        public string NeedToChooseServices { get; protected set; }
        public string ServicesTotalCost { get; protected set; }

        //Applications
        public string NeedToLogin { get; protected set; }
        public string ConfirmDeleteFamilyMember { get; protected set; }
        public string EnterConfirmationCode { get; protected set; }
        public string DeleteRow { get; protected set; }
        public string ErrorCode { get; protected set; }
        public string CodeIsNotEntered { get; protected set; }

        //Appointment
        public string CityDoesntSet { get; protected set; }
        public string VisitPriceCost { get; protected set; }
        public string AboutDoctor { get; protected set; }
        public string Ok { get; protected set; }
        public string ImageWasSelected { get; protected set; }


        //Documents
        public string MySchedule { get; protected set; }
        public string Clients { get; protected set; }
        public string Payments { get; protected set; }
        public string Operations { get; protected set; }
        // --From became a doctor profile--
        public string NotDoctor { get; protected set; }
        public string WannaBeDoctor { get; protected set; }
        public string RequestApproved { get; protected set; }
        public string UnderConsideration { get; protected set; }
        public string Approved { get; protected set; }
        public string NotApproved { get; protected set; }
        public string NewClient { get; protected set; }
        public string IsPayed { get; protected set; }
        public string NotPayed { get; protected set; }
        public string NotAvailable { get; protected set; }
        public string NothingScheduled { get; protected set; }
        // --From schedules page--
        public string EmptyMessage { get; protected set; }
        public string SelectFileToUpload { get; protected set; }
        public string InstallFileManager { get; protected set; }
        public string OpenFile { get; protected set; }
        public string OpenFileFailedType { get; protected set; }
        public string SaveFileFailed { get; protected set; }
        public string NewFile { get; protected set; }
        public string AttachedFile { get; protected set; }
        public string FileWasSelected { get; protected set; }
        public string Generate { get; protected set; }
        // --From interval shedule--
        public string DeleteSchedule { get; protected set; }
        public string IntervalScheduleSucess { get; protected set; }
        public string IntervalScheduleRemoved { get; protected set; }
        public string SelectDaysOfTheWeek { get; protected set; }
        /// <summary>
        /// Full day names kept as instance texts. No code here links them to DictDaysOfWeek, so
        /// editing one does not change the other.
        /// </summary>
        public string Monday { get; protected set; }
        public string Tuesday { get; protected set; }
        public string Wednesday { get; protected set; }
        public string Thursday { get; protected set; }
        public string Friday { get; protected set; }
        public string Saturday { get; protected set; }
        public string Sunday { get; protected set; }
        // --From schedules page--
        public string MondayShort { get; protected set; }
        public string TuesdayShort { get; protected set; }
        public string WednesdayShort { get; protected set; }
        public string ThursdayShort { get; protected set; }
        public string FridayShort { get; protected set; }
        public string SaturdayShort { get; protected set; }
        public string SundayShort { get; protected set; }
        // --From payment operations page--
        public string Output { get; protected set; }
        public string Remove { get; protected set; }
        public string Currency { get; protected set; }
        public string Sum { get; protected set; }
        public string Date { get; protected set; }
        // --From schedules page--        
        public string EmptyCell { get; protected set; }
        // --From edit visit and booking visit info--
        public string Contacts { get; protected set; }
        // --From delete visit--
        public string CurrentState { get; protected set; }

        //From Date dialog
        public string Time { get; protected set; }

        //From IntervalView.xaml, "Упрощенный комфортный редактор врача"
        public string IntervalScheduleAdd { get; protected set; }
        public string IntervalScheduleDelete { get; protected set; }
        public string SetTheInterval { get; protected set; }
        public string Details { get; protected set; }
        public string DurationOfAppointment { get; protected set; }
        public string NeedToChooseYourClinic { get; protected set; }

        // Document View Experts Properties
        public string MyExpertExperienceBeginDateShort { get; protected set; }
        public string MyExpertExperienceBeginDate { get; protected set; }
        public string MyExpertDegree { get; protected set; }
        public string MyExpertEducation { get; protected set; }
        public string MyExpertWorkPlace { get; protected set; }
        public string MyExpertWorkList { get; protected set; }
        public string MyExpertSkill { get; protected set; }
        public string MyExpertSertificateSpeciality { get; protected set; }
        public string MyExpertMedicalCategory { get; protected set; }
        public string MyExpertResidency { get; protected set; }
        public string MyExpertPostgraduateStudies { get; protected set; }
        public string MyExpertDoctorate { get; protected set; }
        public string MyExpertAcademicTitle { get; protected set; }
        public string MyExpertRefresherCourses { get; protected set; }
        public string MyExpertRefresherCoursesAbroad { get; protected set; }
        public string MyExpertProfessionalAssociations { get; protected set; }
        public string MyExpertPublications { get; protected set; }
        public string MyExpertLanguages { get; protected set; }
        public string MyExpertMediaWork { get; protected set; }

        //From clear cell && /|\
        public string DeleteCell { get; protected set; }
        public string DeleteCellSuccess { get; protected set; }
        public string EditClient { get; protected set; }
        public string DeleteClient { get; protected set; }
        public string DeleteClientSuccess { get; protected set; }
        public string ContactInfo { get; protected set; }
        public string SaveChangesSuccess { get; protected set; }
        public string CreateNewClientTitle { get; protected set; }
        public string CreateNewClient { get; protected set; }
        public string CreateNewClientSuccess { get; protected set; }
        public string AddNewClient { get; protected set; }
        

        public string SendMessage { get; protected set; }
        public string NotLoggedAsDoctor { get; protected set; }
        public string ClinicName { get; protected set; }
        public string ClinicAddress { get; protected set; }
        public string YourMessage { get; protected set; }
        public string SendRequest { get; protected set; }
        public string RequestStatus { get; protected set; }
        public string Status { get; protected set; }

        public string OnlyNumber { get; protected set; }
        //From schedule interface
        public string DateInitial { get; protected set; }
        public string DateEnd { get; protected set; }
        public string IntervalIsBusy { get; protected set; }
        public string PeriodStart { get; protected set; }
        public string PeriodEnd { get; protected set; }
        
        /// <summary>
        /// Inside this class, the simple name Record binds to this string property, not to any type
        /// of that name.
        /// </summary>
        public string Record { get; protected set; }

        //Record new client
        public string RecordedClientSuccess { get; protected set; }
        public string RecordedClientDeleted { get; protected set; }
        public string CellAssigned { get; protected set; }
        public string CellIsEmpty { get; protected set; }
        public string CellNoChanges { get; protected set; }
        public string CellNewCliendAndAssigned { get; protected set; }

        public string Favorites { get; protected set; }
        public string Links { get; protected set; }
        //Doctor's interface
        public string TimeOfWork { get; protected set; }
        public string DoctorTakesPatientsInClinic { get; protected set; }
        public string AroundTheClock { get; protected set; }
        public string Documents { get; protected set; }

        //Registration
        public string FinishRegistration { get; protected set; }
        public string GoToActivation { get; protected set; }
        public string PhoneOnly { get; protected set; }

        /// <summary>
        /// Like every other text in this class, these stay null unless the chosen language subclass
        /// assigns them.
        /// </summary>
        public string Specialization { get; protected set; }
        public string AboutClinic { get; protected set; }
        public string Phones { get; protected set; }
    }
}
