/*
 * Supplies English text for the app's labels, prompts and messages, and resolves a label by name
 * at run time. LocalizationEn's constructor assigns a literal to the string members it inherits
 * from LocalizationHelper, so an English instance is populated as soon as it is built. Localize
 * takes a member name, finds the matching entry in LocalizationHelper.Properties and reads that
 * member from LocalizationHelper.Instance, so the text it returns depends on which localization
 * object that static refers to at call time. AddColonExtension is a separate helper that appends a
 * colon to any string, for labels shown in front of a value.
 */
using System.Linq;

namespace Rennobex.Core.LocalizationConst
{
    /// <summary>
    /// English variant of LocalizationHelper that declares no members of its own and only fills in
    /// values, so a new text must be declared on LocalizationHelper and then assigned here, or this
    /// class leaves it unset.
    /// </summary>
    public class LocalizationEn : LocalizationHelper
    {
        /// <summary>
        /// Each assignment is independent, so their order carries no meaning; the blank lines only
        /// group the texts by area, such as expert profile fields, visits and connectivity, account
        /// forms, profile and reviews, and the doctor's cabinet.
        /// </summary>
        public LocalizationEn()
        {
            LorraVel = "LorraVel";
            // Texts whose names end in Format carry a {0} composite-format placeholder: formatting
            // RubFormat with 1500 yields "1500 rub", ExperienceFormat with 7 yields "7 years", and
            // PlaceFormat with 3 yields "Work at 3 clinics".
            RubFormat = "{0} rub";
            ExperienceFormat = "{0} years";
            PlaceFormat = "Work at {0} clinics";
            LoadingData = "Loading data";
            All = "All";
            Cancel = "Cancel";
            Close = "Close";
            Clinic = "Clinic";
            Clinics = "Clinics";
            Doctor = "Doctor";
            Doctors = "Doctors";
            DoctorsCount = "Doctors count";
            DoctorSurname = "Doctor's surname";
            Experience = "Experience";
            ExperienceFrom = "Experience from";
            ExperienceTo = "Experience to";
            Map = "Map";
            MaxPrice = "Maximum price";
            MinPrice = "Minimum price";
            OnlyPhoto = "Only with photo";
            Review = "Review";
            Reviews = "Reviews";
            Schedule = "Schedule";
            SearchClinic = "Search clinic";
            FindDoctor = "Find doctor";
            SearchDoctors = "Search doctors";
            SearchSpeciality = "Search speciality";
            SetValue = "Set value";
            Specialities = "Specialities";
            TimeEnd = "Working hours before";
            TimeStart = "Working hours since";
            PriceRub = "Price (rub)";
            TimeWork = "Working hours";
            Work = "Work";
            WorkEnd = "Work before";
            WorkStart = "Work since";
            NoFinded = "Find nothing";
            DataNotLoaded = "Data still not loaded";

            ExpertDegree = "Degree";
            ExpertEducation = "Education";
            ExpertSkill = "Skill";
            ExpertSertificateSpeciality = "Sertificate speciality";
            ExpertMedicalCategory = "Medical category";
            ExpertResidency = "Residency";
            ExpertPostgraduateStudies = "Postgraduate studies";
            ExpertDoctorate = "Doctorate";
            ExpertAcademicTitle = "Academic title";
            ExpertRefresherCourses = "Refresher courses";
            ExpertRefresherCoursesAbroad = "Refresher courses abroad";
            ExpertProfessionalAssociations = "Professional associations";
            ExpertPublications = "Publications";
            ExpertLanguages = "Languages";
            ExpertMediaWork = "Mediawork";
            ExpertMinCost = "Expert cost";

            NoInternet = "No internet connection";
            CheckInternetOrLogin = "Failed, try to autorization!";
            Comment = "Commentary";
            SubmitVisit = "Submit visit";
            CancelVisit = "Cancel visit";
            SubmitingVisit = "Visit";
            // The spaces on both sides let this text sit directly between two values with no extra
            // separators: "Doctor" + In + "Clinic" gives "Doctor at Clinic".
            In = " at ";

            LoginSuccess = "Login successfull";
            GetConfirmCode = "Get confirmation code";
            RegistratedSuccess = "Registration was successfull. Autorize by your login and password";
            ChangePassword = "Change password";
            UnableToChangePassword = "Unable to change password. All form fields must be filled in";
            PasswordChangedSuccess = "Password was changed successfull";
            Failed = "Failed!";

            FillAllFields = "Fill all fields";
            // This message and the Phone hint further down both describe an 11-digit number whose
            // first digit is 7; these strings only describe that rule, and nothing in this class
            // enforces it.
            PhoneNumber11 = "Phone number should contain 11 digits and 7 is first";
            NotEmail = "This is not email";
            PasswordsNotEqual = "Passwords are not equal";

            Login = "Login (email or phone)";
            Password = "Password";
            NewPassword = "New password";
            ConfirmPassword = "Confirm password";
            CurPassword = "Current password";
            Email = "Email";
            Signin = "Sign in";
            Registration = "Registration";
            Logout = "Logout";
            Phone = "Phone number 79001234567";
            ActivationCode = "Activation code";
            ConfirmCode = "Confirmation code";
            LastName = "Surname";
            FirstName = "Name";
            MiddleName = "Middle name";
            Registrate = "Registrate";
            Activation = "Go to activation";
            Activatate = "Finish registration";
            ForgotPassword = "Forgot password?";

            Profile = "Profile";
            MyProfile = "My profile";
            RemoveReview = "Remove review?";
            TextReview = "Text of review";
            MakeReview = "Make review";
            SignInForReview = "Sign in for making review";
            WriteReviewTextAndSetRating = "Write review text and set rating!";
            MyVisits = "My visits";
            EditProfile = "Edit profile";
            UnableToSaveProfile = "Unable to save profile. You should fill in Name and Surname fields";
            SaveChanges = "Save changes";
            EnterConfirmationCodeAndCheckAgreeBox = "Enter confirmation code and check agree button";
            RemoveProfile = "Remove profile";
            Snils = "SNILS";
            SendCode = "Send code";

            Search = "Search";
            Info = "Info";
            Lenta = "News";
            Menu = "Menu";
            AreYouShure = "Are you shure?";
            // Formatted with 3 this gives "3 reviews"; the same text is used whatever number is
            // passed in, since no plural form is chosen here.
            ResponsesCount = "{0} reviews";
            NoPhoto = "No Photo";
            Asc = "Asc";
            Dsc = "Dsc";
            Order = "Order by";
            // Ord and Order hold the same text but are separate keys, so Localize resolves "Ord"
            // and "Order" independently and editing one leaves the other unchanged; the same is
            // true of Activation and GoToActivation, and of Activatate and FinishRegistration.
            Ord = "Order by";
            City = "City";
            Relevant = "Relevance";
            CostWork = "Cost of work";
            Rating = "Rating";
            Distance = "Distance";
            WorkTime = "Time of work";
            Settings = "Settings";

            SelectTimeItem = "Select visit time!";
            SelectTime = "Select time";
            SelectDateMoreToday = "Select date that more or equal today!";
            SelectAnotherDate = "Doctor not works. Select another date!";

            ExpertCostFrom = "Cost starts from";
            GoToDoctor = "Go to doctor";
            DateTimeVisit = "Date and time of visit";
            IntervalFormat = "Length of visit {0} minuts";
            DoctorNot = "Doctor does not work";
            YouBooked = "You had alrady booked";

            ToWhom = "To whom";
            Where = "Where";
            When = "When";
            NotMean = "Not important";
            SelectLater = "Choose later";

            LastClinic = "Last Clinic";
            LastDoctor = "Last Doctor";
            ContactCenter = "Contact Center";

            History = "History";
            Family = "Family";
            AddFamilyMember = "Add family member";
            Add = "Add";
            Patient = "Patient";
            SelectPhoto = "Select photo";
            FilterText = "Filter text";

            Services = "Services";
            ChooseServices = "Choose services";
            NeedToChooseServices = "Please choose services first";
            // Formatted with 2500 this gives "Total 2500 rub"; it is a separate key from
            // RubFormat, which would give "2500 rub" without the prefix.
            ServicesTotalCost = "Total {0} rub";
            NeedToLogin = "Please sign in first";

            ConfirmDeleteFamilyMember = "Confirm deletion of a family member";
            EnterConfirmationCode = "Enter confirmation code";
            DeleteRow = "Delete";

            ErrorCode = "Incorrect verification code";
            CodeIsNotEntered = "Code is not entered";
            CityDoesntSet = "City doesn't set";

            VisitPriceCost = "Appointment cost";
            AboutDoctor = "About doctor";
            Ok = "Ok";
            ImageWasSelected = "Image was selected";

            MySchedule = "My schedule";
            Clients = "Clients";
            Payments = "Payments";
            Operations = "Journal operations";
            NotDoctor = "Hello. Access to the cabinet allowed only by doctors. If you want to become a doctor, then click on the button below.";
            WannaBeDoctor = "Wanna be doctor";

            RequestApproved = "Your request is added. You can view the status of the request and ask questions on the request page. To access the request, click on the button below.";

            UnderConsideration = "Your request is pending";
            Approved = "Your request is approved";
            NotApproved = "Your request was denied";

            NewClient = "Last Name First Name (Test client)";
            IsPayed = "Paid";
            NotPayed = "Not paid";
            NotAvailable = "Not available";

            NothingScheduled = "To this day no clients";
            EmptyMessage = "Empty text message";
            SelectFileToUpload = "Select a file to upload";
            InstallFileManager = "Please install a file manager";
            OpenFile = "Open file";
            OpenFileFailedType = "Unable to open the file type";
            SaveFileFailed = "Unable to save file";
            NewFile = "New file";
            // The trailing space after the colon lets a file name be appended directly, so
            // AttachedFile + "report.pdf" reads "Attached file: report.pdf".
            AttachedFile = "Attached file: ";
            FileWasSelected = "File was selected";
            Generate = "Generate";
            DeleteSchedule = "Delete schedule";
            IntervalScheduleSucess = "Interval schedule was created successfully";
            IntervalScheduleRemoved = "Interval schedule has been successfully removed";
            SelectDaysOfTheWeek = "Select days of the week";
            Monday = "Monday";
            Tuesday = "Tuesday";
            Wednesday = "Wednesday";
            Thursday = "Thursday";
            Friday = "Friday";
            Saturday = "Saturday";
            Sunday = "Sunday";
            MondayShort = "Mo";
            TuesdayShort = "Tu";
            WednesdayShort = "We";
            ThursdayShort = "Th";
            FridayShort = "Fr";
            SaturdayShort = "Sa";
            SundayShort = "Su";
            Output = "Output";
            Remove = "Remove";
            // The labels from Currency through Time already end in a colon, so they are ready to
            // be shown in front of a value as they are.
            Currency = "Currency:";
            Sum = "Sum:";
            Date = "Date:";
            EmptyCell = "Empty cell";
            Contacts = "Contacts:";
            CurrentState = "Current state:";
            Time = "Time:";
            IntervalScheduleAdd = "Add interval schedules";
            IntervalScheduleDelete = "Delete interval schedules";
            SetTheInterval = "Set the interval";
            Details = "Details";
            DurationOfAppointment = "Duration of appointment (minutes):";
            NeedToChooseYourClinic = "Need to choose your clinic";
            // The Short variant has no colon while the next one has it, and the MyExpert texts
            // that follow are colon-terminated, often longer, counterparts of the Expert labels
            // assigned earlier, each under its own key.
            MyExpertExperienceBeginDateShort = "Experience start time";
            MyExpertExperienceBeginDate = "Experience start time:";
            MyExpertDegree = "Degree:";
            MyExpertEducation = "Education:";
            MyExpertWorkPlace = "Work place:";
            MyExpertWorkList = "The list of works performed by a specialist:";
            MyExpertSkill = "Professional skills:";
            MyExpertSertificateSpeciality = "Specialty diploma:";
            MyExpertMedicalCategory = "Medical category:";
            MyExpertResidency = "Residency:";
            MyExpertPostgraduateStudies = "PostgraduateStudies:";
            MyExpertDoctorate = "Doctorate:";
            MyExpertAcademicTitle = "Academic title:";
            MyExpertRefresherCourses = "Refresher courses:";
            MyExpertRefresherCoursesAbroad = "Refresher courses abroad:";
            MyExpertProfessionalAssociations = "Participation in professional associations, conferences:";
            MyExpertPublications = "Publications:";
            MyExpertLanguages = "Languages:";
            MyExpertMediaWork = "Experience with the media:";
            DeleteCell = "Delete cell";
            DeleteCellSuccess = "Cell has been successfully removed";
            EditClient = "Edit client";
            DeleteClient = "Delete client";
            DeleteClientSuccess = "Client has been successfully removed";
            ContactInfo = "Contact info";
            SaveChangesSuccess = "Changes saved";
            CreateNewClientTitle = "Creating new client";
            CreateNewClient = "Create client";
            CreateNewClientSuccess = "New client was successfully created";
            AddNewClient = "Add new client";
            SendMessage = "Send";
            NotLoggedAsDoctor = "You are not logged as doctor";
            ClinicName = "Clinic name";
            ClinicAddress = "Clinic address";
            YourMessage = "Your message";
            SendRequest = "Send request";
            RequestStatus = "Status of the request";
            Status = "Status";
            OnlyNumber = "In the duration of field should be just a number.";
            DateInitial = "Initial date";
            DateEnd = "End date";
            IntervalIsBusy = "Current interval is likely busy. Try to set the other interval.";
            PeriodStart = "Period start";
            PeriodEnd = "Period end";
            Record = "Record";
            RecordedClientSuccess = "Selected client was recorded at the reception succesfully";
            RecordedClientDeleted = "Record has been successfully canceled";
            CellAssigned = "Someone is already assigned at this time. You need to cancel the recording of this client.";
            CellIsEmpty = "No recorded at this time.";
            CellNoChanges = "You cannot change the data of the client when he was recorded at this time. Please, at first you must cancel the record of this client.";
            CellNewCliendAndAssigned = "A new client has been successfully written to the reception and was added to your client list.";
            Favorites = "Favorites";
            Links = "Doctor online";
            TimeOfWork = "Time of work";
            DoctorTakesPatientsInClinic = "Doctor takes patients in clinic";
            AroundTheClock = "around the clock";
            Documents = "Documents";
            FinishRegistration = "Finish registration";
            GoToActivation = "Go to activation";
            PhoneOnly = "Phone";
            Specialization = "Specialization";
            AboutClinic = "About clinic";
            Phones = "Phones";

        }
    }

    /// <summary>
    /// String extension methods, so any string can be looked up or suffixed with call syntax such
    /// as "Cancel".Localize() or "City".AddColonExtension().
    /// </summary>
    public static class LocalizationExtension
    {
        /// <summary>
        /// Treats the receiver as a member name, not as text to translate: "Cancel".Localize()
        /// returns the Cancel value of the current instance, which is "Cancel" for LocalizationEn,
        /// while a phrase such as "Press cancel" returns an empty string unless some entry carries
        /// exactly that name.
        /// </summary>
        public static string Localize(this string key)
        {
            // Names are compared with string ==, which is ordinal and case-sensitive, so "cancel"
            // does not match Cancel; FirstOrDefault scans the entries in order on each call and
            // stops at the first match.
            var property = LocalizationHelper.Properties.FirstOrDefault(p => p.Name == key);
            // An unknown key gives an empty string instead of an exception, so a mistyped key
            // shows up as blank text rather than as an error.
            if (property == null)
            {
                return string.Empty;
            }
            // The value is read from LocalizationHelper.Instance when the call runs, so the result
            // follows whichever object Instance refers to at that moment; if GetValue yields null,
            // the ToString call throws a NullReferenceException.
            return property.GetValue(LocalizationHelper.Instance).ToString();
        }

        /// <summary>
        /// Plain concatenation with no check for an existing colon or trailing space: "City"
        /// becomes "City:", but "Sum:" becomes "Sum::", and a null receiver yields ":" because
        /// string concatenation treats null as empty.
        /// </summary>
        public static string AddColonExtension(this string str)
        {
            return str + ":";
        }
    }
}
