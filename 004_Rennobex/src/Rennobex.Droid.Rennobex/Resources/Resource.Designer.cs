#pragma warning disable 1591

namespace Rennobex.Droid {
	public partial class Resource {

		public class String {

			// aapt resource value: 0x7f0600da
			public const int AboutClinic = 2131230938;

			// aapt resource value: 0x7f0600d9
			public const int AboutDoctor = 2131230937;

			// aapt resource value: 0x7f06019b
			public const int Absent = 2131231131;

			// aapt resource value: 0x7f060074
			public const int Activatate = 2131230836;

			// aapt resource value: 0x7f060073
			public const int Activation = 2131230835;

			// aapt resource value: 0x7f06006c
			public const int ActivationCode = 2131230828;

			// aapt resource value: 0x7f0600ca
			public const int Add = 2131230922;

			// aapt resource value: 0x7f0600c9
			public const int AddFamilyMember = 2131230921;

			// aapt resource value: 0x7f060188
			public const int AddFile = 2131231112;

			// aapt resource value: 0x7f060099
			public const int All = 2131230873;

			// aapt resource value: 0x7f0600ba
			public const int AreYouShure = 2131230906;

			// aapt resource value: 0x7f060162
			public const int AroundTheClock = 2131231074;

			// aapt resource value: 0x7f060082
			public const int Asc = 2131230850;

			// aapt resource value: 0x7f06017e
			public const int AttachedFiles = 2131231102;

			// aapt resource value: 0x7f060055
			public const int Autorise = 2131230805;

			// aapt resource value: 0x7f06007f
			public const int Black = 2131230847;

			// aapt resource value: 0x7f060054
			public const int Cancel = 2131230804;

			// aapt resource value: 0x7f0600a7
			public const int CancelVisit = 2131230887;

			// aapt resource value: 0x7f060194
			public const int CannotLookFile = 2131231124;

			// aapt resource value: 0x7f06006a
			public const int ChangePassword = 2131230826;

			// aapt resource value: 0x7f060097
			public const int ChangingPassword = 2131230871;

			// aapt resource value: 0x7f0600a4
			public const int CheckInternetOrLogin = 2131230884;

			// aapt resource value: 0x7f06015d
			public const int Choose = 2131231069;

			// aapt resource value: 0x7f0600ce
			public const int ChooseServices = 2131230926;

			// aapt resource value: 0x7f060085
			public const int City = 2131230853;

			// aapt resource value: 0x7f0600d7
			public const int CityDoesntSet = 2131230935;

			// aapt resource value: 0x7f060053
			public const int ClearValue = 2131230803;

			// aapt resource value: 0x7f06009b
			public const int Clinic = 2131230875;

			// aapt resource value: 0x7f06015e
			public const int ClinicName = 2131231070;

			// aapt resource value: 0x7f060057
			public const int Clinics = 2131230807;

			// aapt resource value: 0x7f060165
			public const int ClinicsNotLoaded = 2131231077;

			// aapt resource value: 0x7f06009a
			public const int Close = 2131230874;

			// aapt resource value: 0x7f0600d6
			public const int CodeIsNotEntered = 2131230934;

			// aapt resource value: 0x7f060062
			public const int Comment = 2131230818;

			// aapt resource value: 0x7f06006d
			public const int ConfirmCode = 2131230829;

			// aapt resource value: 0x7f0600d2
			public const int ConfirmDeleteFamilyMember = 2131230930;

			// aapt resource value: 0x7f060066
			public const int ConfirmPassword = 2131230822;

			// aapt resource value: 0x7f0600c6
			public const int ContactCenter = 2131230918;

			// aapt resource value: 0x7f060087
			public const int CostWork = 2131230855;

			// aapt resource value: 0x7f060153
			public const int Country = 2131231059;

			// aapt resource value: 0x7f060187
			public const int CreateFolder = 2131231111;

			// aapt resource value: 0x7f06018a
			public const int CreatingFolder = 2131231114;

			// aapt resource value: 0x7f060067
			public const int CurPassword = 2131230823;

			// aapt resource value: 0x7f0600a2
			public const int DataNotLoaded = 2131230882;

			// aapt resource value: 0x7f06019c
			public const int DateOfRequest = 2131231132;

			// aapt resource value: 0x7f06008e
			public const int DateTimeVisit = 2131230862;

			// aapt resource value: 0x7f060189
			public const int DeleteCurrentFolder = 2131231113;

			// aapt resource value: 0x7f0600d4
			public const int DeleteRow = 2131230932;

			// aapt resource value: 0x7f06016e
			public const int DetailedDescriptionOfProblem = 2131231086;

			// aapt resource value: 0x7f060089
			public const int Distance = 2131230857;

			// aapt resource value: 0x7f06009c
			public const int Doctor = 2131230876;

			// aapt resource value: 0x7f0600c2
			public const int DoctorNot = 2131230914;

			// aapt resource value: 0x7f060051
			public const int DoctorSurname = 2131230801;

			// aapt resource value: 0x7f060049
			public const int Doctors = 2131230793;

			// aapt resource value: 0x7f06009d
			public const int DoctorsCount = 2131230877;

			// aapt resource value: 0x7f06018e
			public const int DownloadOrOpenFile = 2131231118;

			// aapt resource value: 0x7f060174
			public const int DownloadedFiles = 2131231092;

			// aapt resource value: 0x7f060173
			public const int DraftWasEdit = 2131231091;

			// aapt resource value: 0x7f060083
			public const int Dsc = 2131230851;

			// aapt resource value: 0x7f060079
			public const int EditProfile = 2131230841;

			// aapt resource value: 0x7f060068
			public const int Email = 2131230824;

			// aapt resource value: 0x7f06017f
			public const int EmptyFileList = 2131231103;

			// aapt resource value: 0x7f06016c
			public const int EmptyList = 2131231084;

			// aapt resource value: 0x7f060191
			public const int EmptyNameFile = 2131231121;

			// aapt resource value: 0x7f060190
			public const int EmptyNameFolder = 2131231120;

			// aapt resource value: 0x7f0600d3
			public const int EnterConfirmationCode = 2131230931;

			// aapt resource value: 0x7f0600b5
			public const int EnterConfirmationCodeAndCheckAgreeBox = 2131230901;

			// aapt resource value: 0x7f06018b
			public const int EnterNameOfFolder = 2131231115;

			// aapt resource value: 0x7f06018f
			public const int EnterNewFileName = 2131231119;

			// aapt resource value: 0x7f060196
			public const int EnterNewFolderName = 2131231126;

			// aapt resource value: 0x7f0600d5
			public const int ErrorCode = 2131230933;

			// aapt resource value: 0x7f0600ae
			public const int ErrorService = 2131230894;

			// aapt resource value: 0x7f060182
			public const int Evaluation = 2131231106;

			// aapt resource value: 0x7f06004f
			public const int ExpFrom = 2131230799;

			// aapt resource value: 0x7f060050
			public const int ExpTo = 2131230800;

			// aapt resource value: 0x7f06005b
			public const int Experience = 2131230811;

			// aapt resource value: 0x7f060047
			public const int ExperienceFormat = 2131230791;

			// aapt resource value: 0x7f06005c
			public const int ExperienceFrom = 2131230812;

			// aapt resource value: 0x7f06005d
			public const int ExperienceTo = 2131230813;

			// aapt resource value: 0x7f06008f
			public const int ExpertCostFrom = 2131230863;

			// aapt resource value: 0x7f06008d
			public const int ExpertMinCost = 2131230861;

			// aapt resource value: 0x7f0600ad
			public const int Failed = 2131230893;

			// aapt resource value: 0x7f0600c8
			public const int Family = 2131230920;

			// aapt resource value: 0x7f06014c
			public const int Favorites = 2131231052;

			// aapt resource value: 0x7f06017c
			public const int FileLoadedToFormFormFileManager = 2131231100;

			// aapt resource value: 0x7f06016b
			public const int Files = 2131231083;

			// aapt resource value: 0x7f060149
			public const int FillAllFields = 2131231049;

			// aapt resource value: 0x7f0600cc
			public const int FilterText = 2131230924;

			// aapt resource value: 0x7f0600a0
			public const int FindDoctor = 2131230880;

			// aapt resource value: 0x7f060096
			public const int FinishRegistration = 2131230870;

			// aapt resource value: 0x7f060070
			public const int FirstName = 2131230832;

			// aapt resource value: 0x7f060075
			public const int ForgotPassword = 2131230837;

			// aapt resource value: 0x7f060169
			public const int FormForFillingSubTitleText = 2131231081;

			// aapt resource value: 0x7f060168
			public const int FormForFillingTitleText = 2131231080;

			// aapt resource value: 0x7f0600a9
			public const int GetConfirmCode = 2131230889;

			// aapt resource value: 0x7f06008b
			public const int GoToDoctor = 2131230859;

			// aapt resource value: 0x7f06019a
			public const int GoToDoctorCancel = 2131231130;

			// aapt resource value: 0x7f060199
			public const int GoToDoctorSuccess = 2131231129;

			// aapt resource value: 0x7f06006e
			public const int GoToEnterCode = 2131230830;

			// aapt resource value: 0x7f06008a
			public const int GoToPayment = 2131230858;

			// aapt resource value: 0x7f06017d
			public const int GoToRequest = 2131231101;

			// aapt resource value: 0x7f06015f
			public const int GoToSite = 2131231071;

			// aapt resource value: 0x7f0600c7
			public const int History = 2131230919;

			// aapt resource value: 0x7f0600dc
			public const int ImageWasSelected = 2131230940;

			// aapt resource value: 0x7f0600a8
			public const int In = 2131230888;

			// aapt resource value: 0x7f0600b9
			public const int Info = 2131230905;

			// aapt resource value: 0x7f0600c1
			public const int IntervalFormat = 2131230913;

			// aapt resource value: 0x7f06013f
			public const int LastClinic = 2131231039;

			// aapt resource value: 0x7f060140
			public const int LastDoctor = 2131231040;

			// aapt resource value: 0x7f06006f
			public const int LastName = 2131230831;

			// aapt resource value: 0x7f06013c
			public const int Lenta = 2131231036;

			// aapt resource value: 0x7f060160
			public const int LentaNotLoaded = 2131231072;

			// aapt resource value: 0x7f06017b
			public const int LoadFileFromStorage = 2131231099;

			// aapt resource value: 0x7f06017a
			public const int LoadNewFile = 2131231098;

			// aapt resource value: 0x7f060098
			public const int LoadingData = 2131230872;

			// aapt resource value: 0x7f060063
			public const int Login = 2131230819;

			// aapt resource value: 0x7f060145
			public const int LoginSuccess = 2131231045;

			// aapt resource value: 0x7f060069
			public const int Logout = 2131230825;

			// aapt resource value: 0x7f060077
			public const int MakeReview = 2131230839;

			// aapt resource value: 0x7f06005e
			public const int Map = 2131230814;

			// aapt resource value: 0x7f06004e
			public const int MaxPrice = 2131230798;

			// aapt resource value: 0x7f060142
			public const int MediTourism = 2131231042;

			// aapt resource value: 0x7f060141
			public const int MedicalTourism = 2131231041;

			// aapt resource value: 0x7f06007c
			public const int Menu = 2131230844;

			// aapt resource value: 0x7f060071
			public const int MiddleName = 2131230833;

			// aapt resource value: 0x7f06004d
			public const int MinPrice = 2131230797;

			// aapt resource value: 0x7f060163
			public const int MyClinics = 2131231075;

			// aapt resource value: 0x7f06014b
			public const int MyDoctors = 2131231051;

			// aapt resource value: 0x7f060184
			public const int MyDocuments = 2131231108;

			// aapt resource value: 0x7f06007d
			public const int MyProfile = 2131230845;

			// aapt resource value: 0x7f06013a
			public const int MyVisits = 2131231034;

			// aapt resource value: 0x7f0600cf
			public const int NeedToChooseServices = 2131230927;

			// aapt resource value: 0x7f060172
			public const int NeedToFillDescription = 2131231090;

			// aapt resource value: 0x7f0600d1
			public const int NeedToLogin = 2131230929;

			// aapt resource value: 0x7f06018c
			public const int NewFolder = 2131231116;

			// aapt resource value: 0x7f060065
			public const int NewPassword = 2131230821;

			// aapt resource value: 0x7f0600a1
			public const int NoFinded = 2131230881;

			// aapt resource value: 0x7f0600a3
			public const int NoInternet = 2131230883;

			// aapt resource value: 0x7f0600bc
			public const int NoPhoto = 2131230908;

			// aapt resource value: 0x7f060166
			public const int NoVisitsCurrent = 2131231078;

			// aapt resource value: 0x7f060167
			public const int NoVisitsOld = 2131231079;

			// aapt resource value: 0x7f060154
			public const int NotChosen = 2131231060;

			// aapt resource value: 0x7f060147
			public const int NotEmail = 2131231047;

			// aapt resource value: 0x7f0600c4
			public const int NotMean = 2131230916;

			// aapt resource value: 0x7f0600db
			public const int Ok = 2131230939;

			// aapt resource value: 0x7f060059
			public const int OnlyPhoto = 2131230809;

			// aapt resource value: 0x7f0600bd
			public const int Ord = 2131230909;

			// aapt resource value: 0x7f060084
			public const int Order = 2131230852;

			// aapt resource value: 0x7f0600e5
			public const int Overflow = 2131230949;

			// aapt resource value: 0x7f060064
			public const int Password = 2131230820;

			// aapt resource value: 0x7f0600ac
			public const int PasswordChangedSuccess = 2131230892;

			// aapt resource value: 0x7f060095
			public const int PasswordRecovery = 2131230869;

			// aapt resource value: 0x7f0600af
			public const int PasswordsNotEqual = 2131230895;

			// aapt resource value: 0x7f060094
			public const int Patient = 2131230868;

			// aapt resource value: 0x7f06006b
			public const int Phone = 2131230827;

			// aapt resource value: 0x7f060148
			public const int PhoneNumber11 = 2131231048;

			// aapt resource value: 0x7f060048
			public const int PlaceFormat = 2131230792;

			// aapt resource value: 0x7f060061
			public const int PriceRub = 2131230817;

			// aapt resource value: 0x7f0600b0
			public const int Profile = 2131230896;

			// aapt resource value: 0x7f060088
			public const int Rating = 2131230856;

			// aapt resource value: 0x7f060178
			public const int ReferenceLicenseToUse = 2131231096;

			// aapt resource value: 0x7f060179
			public const int ReferencePrivacyPolicy = 2131231097;

			// aapt resource value: 0x7f060177
			public const int ReferenceTermsOfUse = 2131231095;

			// aapt resource value: 0x7f060072
			public const int Registrate = 2131230834;

			// aapt resource value: 0x7f0600aa
			public const int RegistratedSuccess = 2131230890;

			// aapt resource value: 0x7f060144
			public const int Registration = 2131231044;

			// aapt resource value: 0x7f060086
			public const int Relevant = 2131230854;

			// aapt resource value: 0x7f060181
			public const int Remove = 2131231105;

			// aapt resource value: 0x7f0600b6
			public const int RemoveProfile = 2131230902;

			// aapt resource value: 0x7f0600b1
			public const int RemoveReview = 2131230897;

			// aapt resource value: 0x7f06018d
			public const int Rename = 2131231117;

			// aapt resource value: 0x7f060197
			public const int RenameCurrentFolder = 2131231127;

			// aapt resource value: 0x7f060175
			public const int RequestAddedToDraft = 2131231093;

			// aapt resource value: 0x7f060171
			public const int RequestNotFramed = 2131231089;

			// aapt resource value: 0x7f060176
			public const int RequestWasSended = 2131231094;

			// aapt resource value: 0x7f0600bb
			public const int ResponsesCount = 2131230907;

			// aapt resource value: 0x7f060076
			public const int Review = 2131230838;

			// aapt resource value: 0x7f06009e
			public const int Reviews = 2131230878;

			// aapt resource value: 0x7f060046
			public const int RubFormat = 2131230790;

			// aapt resource value: 0x7f06007a
			public const int SaveChanges = 2131230842;

			// aapt resource value: 0x7f060170
			public const int SaveDraft = 2131231088;

			// aapt resource value: 0x7f06009f
			public const int Schedule = 2131230879;

			// aapt resource value: 0x7f0600b8
			public const int Search = 2131230904;

			// aapt resource value: 0x7f06013e
			public const int SearchClinic = 2131231038;

			// aapt resource value: 0x7f060156
			public const int SearchCountries = 2131231062;

			// aapt resource value: 0x7f06013d
			public const int SearchDoctors = 2131231037;

			// aapt resource value: 0x7f060155
			public const int SearchServices = 2131231061;

			// aapt resource value: 0x7f060056
			public const int SearchSpeciality = 2131230806;

			// aapt resource value: 0x7f060198
			public const int SelectAnAction = 2131231128;

			// aapt resource value: 0x7f0600c0
			public const int SelectAnotherDate = 2131230912;

			// aapt resource value: 0x7f0600bf
			public const int SelectDateMoreToday = 2131230911;

			// aapt resource value: 0x7f06015c
			public const int SelectDaysOfTheWeek = 2131231068;

			// aapt resource value: 0x7f0600c5
			public const int SelectLater = 2131230917;

			// aapt resource value: 0x7f0600cb
			public const int SelectPhoto = 2131230923;

			// aapt resource value: 0x7f06008c
			public const int SelectTime = 2131230860;

			// aapt resource value: 0x7f0600be
			public const int SelectTimeItem = 2131230910;

			// aapt resource value: 0x7f0600b7
			public const int SendCode = 2131230903;

			// aapt resource value: 0x7f06016f
			public const int SendRequest = 2131231087;

			// aapt resource value: 0x7f0600cd
			public const int Services = 2131230925;

			// aapt resource value: 0x7f0600d0
			public const int ServicesTotalCost = 2131230928;

			// aapt resource value: 0x7f060052
			public const int SetValue = 2131230802;

			// aapt resource value: 0x7f060081
			public const int Settings = 2131230849;

			// aapt resource value: 0x7f060078
			public const int SignInForReview = 2131230840;

			// aapt resource value: 0x7f060143
			public const int Signin = 2131231043;

			// aapt resource value: 0x7f06007b
			public const int Snils = 2131230843;

			// aapt resource value: 0x7f060183
			public const int Sources = 2131231107;

			// aapt resource value: 0x7f060058
			public const int Specialities = 2131230808;

			// aapt resource value: 0x7f06016a
			public const int State = 2131231082;

			// aapt resource value: 0x7f0600a5
			public const int SubmitVisit = 2131230885;

			// aapt resource value: 0x7f0600a6
			public const int SubmitingVisit = 2131230886;

			// aapt resource value: 0x7f0600b2
			public const int TextReview = 2131230898;

			// aapt resource value: 0x7f06007e
			public const int Theme = 2131230846;

			// aapt resource value: 0x7f06004c
			public const int TimeBefore = 2131230796;

			// aapt resource value: 0x7f06005f
			public const int TimeEnd = 2131230815;

			// aapt resource value: 0x7f060164
			public const int TimeOfWork = 2131231076;

			// aapt resource value: 0x7f06004b
			public const int TimeSince = 2131230795;

			// aapt resource value: 0x7f060060
			public const int TimeStart = 2131230816;

			// aapt resource value: 0x7f06005a
			public const int TimeWork = 2131230810;

			// aapt resource value: 0x7f060090
			public const int ToService = 2131230864;

			// aapt resource value: 0x7f060091
			public const int ToWhom = 2131230865;

			// aapt resource value: 0x7f06016d
			public const int TypeOfService = 2131231085;

			// aapt resource value: 0x7f0600ab
			public const int UnableToChangePassword = 2131230891;

			// aapt resource value: 0x7f0600b4
			public const int UnableToSaveProfile = 2131230900;

			// aapt resource value: 0x7f0600d8
			public const int VisitPriceCost = 2131230936;

			// aapt resource value: 0x7f060192
			public const int WannaDeleteFile = 2131231122;

			// aapt resource value: 0x7f060193
			public const int WannaDeleteFolder = 2131231123;

			// aapt resource value: 0x7f060195
			public const int WannaDownloadFile = 2131231125;

			// aapt resource value: 0x7f060180
			public const int WannaRemoveFile = 2131231104;

			// aapt resource value: 0x7f060093
			public const int When = 2131230867;

			// aapt resource value: 0x7f060092
			public const int Where = 2131230866;

			// aapt resource value: 0x7f060080
			public const int White = 2131230848;

			// aapt resource value: 0x7f06004a
			public const int Work = 2131230794;

			// aapt resource value: 0x7f060161
			public const int WorkTime = 2131231073;

			// aapt resource value: 0x7f0600b3
			public const int WriteReviewTextAndSetRating = 2131230899;

			// aapt resource value: 0x7f0600c3
			public const int YouBooked = 2131230915;

			// aapt resource value: 0x7f060022
			public const int abc_action_bar_home_description = 2131230754;

			// aapt resource value: 0x7f060023
			public const int abc_action_bar_home_description_format = 2131230755;

			// aapt resource value: 0x7f060024
			public const int abc_action_bar_home_subtitle_description_format = 2131230756;

			// aapt resource value: 0x7f060025
			public const int abc_action_bar_up_description = 2131230757;

			// aapt resource value: 0x7f060026
			public const int abc_action_menu_overflow_description = 2131230758;

			// aapt resource value: 0x7f060027
			public const int abc_action_mode_done = 2131230759;

			// aapt resource value: 0x7f060028
			public const int abc_activity_chooser_view_see_all = 2131230760;

			// aapt resource value: 0x7f060029
			public const int abc_activitychooserview_choose_application = 2131230761;

			// aapt resource value: 0x7f06002a
			public const int abc_capital_off = 2131230762;

			// aapt resource value: 0x7f06002b
			public const int abc_capital_on = 2131230763;

			// aapt resource value: 0x7f06002c
			public const int abc_search_hint = 2131230764;

			// aapt resource value: 0x7f06002d
			public const int abc_searchview_description_clear = 2131230765;

			// aapt resource value: 0x7f06002e
			public const int abc_searchview_description_query = 2131230766;

			// aapt resource value: 0x7f06002f
			public const int abc_searchview_description_search = 2131230767;

			// aapt resource value: 0x7f060030
			public const int abc_searchview_description_submit = 2131230768;

			// aapt resource value: 0x7f060031
			public const int abc_searchview_description_voice = 2131230769;

			// aapt resource value: 0x7f060032
			public const int abc_shareactionprovider_share_with = 2131230770;

			// aapt resource value: 0x7f060033
			public const int abc_shareactionprovider_share_with_application = 2131230771;

			// aapt resource value: 0x7f060034
			public const int abc_toolbar_collapse_description = 2131230772;

			// aapt resource value: 0x7f060039
			public const int about_service = 2131230777;

			// aapt resource value: 0x7f0600e0
			public const int add_family_member = 2131230944;

			// aapt resource value: 0x7f0600e9
			public const int agree_to_remove_profile = 2131230953;

			// aapt resource value: 0x7f060158
			public const int and_more = 2131231064;

			// aapt resource value: 0x7f060119
			public const int any = 2131231001;

			// aapt resource value: 0x7f0601fc
			public const int api_key = 2131231228;

			// aapt resource value: 0x7f060045
			public const int app_name = 2131230789;

			// aapt resource value: 0x7f0601fa
			public const int app_name_whitelabel = 2131231226;

			// aapt resource value: 0x7f0601fb
			public const int app_push_id_whitelabel = 2131231227;

			// aapt resource value: 0x7f06001f
			public const int appbar_scrolling_view_behavior = 2131230751;

			// aapt resource value: 0x7f060102
			public const int appointment_tab_name = 2131230978;

			// aapt resource value: 0x7f06003d
			public const int auth_client_needs_enabling_title = 2131230781;

			// aapt resource value: 0x7f06003e
			public const int auth_client_needs_installation_title = 2131230782;

			// aapt resource value: 0x7f06003f
			public const int auth_client_needs_update_title = 2131230783;

			// aapt resource value: 0x7f060040
			public const int auth_client_play_services_err_notification_msg = 2131230784;

			// aapt resource value: 0x7f060041
			public const int auth_client_requested_by_msg = 2131230785;

			// aapt resource value: 0x7f060042
			public const int auth_client_using_bad_version_title = 2131230786;

			// aapt resource value: 0x7f06001d
			public const int auth_google_play_services_client_facebook_display_name = 2131230749;

			// aapt resource value: 0x7f06001c
			public const int auth_google_play_services_client_google_display_name = 2131230748;

			// aapt resource value: 0x7f060020
			public const int bottom_sheet_behavior = 2131230752;

			// aapt resource value: 0x7f060044
			public const int cancel_string = 2131230788;

			// aapt resource value: 0x7f0600e2
			public const int cancel_visit = 2131230946;

			// aapt resource value: 0x7f0600df
			public const int change_photo = 2131230943;

			// aapt resource value: 0x7f060021
			public const int character_counter_pattern = 2131230753;

			// aapt resource value: 0x7f06012d
			public const int chat_attachement_succesfully_downloaded = 2131231021;

			// aapt resource value: 0x7f06012e
			public const int chat_attachement_successfully_uploaded = 2131231022;

			// aapt resource value: 0x7f06012f
			public const int chat_attachement_uploading = 2131231023;

			// aapt resource value: 0x7f06012a
			public const int chat_cant_leave_message = 2131231018;

			// aapt resource value: 0x7f060127
			public const int chat_header_text = 2131231015;

			// aapt resource value: 0x7f060126
			public const int chat_image_content_description = 2131231014;

			// aapt resource value: 0x7f06012b
			public const int chat_message_attachement = 2131231019;

			// aapt resource value: 0x7f060128
			public const int chat_message_field_hint = 2131231016;

			// aapt resource value: 0x7f060129
			public const int chat_send_message_button_text = 2131231017;

			// aapt resource value: 0x7f06012c
			public const int chat_should_download_attachement = 2131231020;

			// aapt resource value: 0x7f060130
			public const int chat_with_doctor = 2131231024;

			// aapt resource value: 0x7f0600f5
			public const int choose_server_type = 2131230965;

			// aapt resource value: 0x7f0600f6
			public const int choose_server_type_description = 2131230966;

			// aapt resource value: 0x7f0600f1
			public const int choose_services = 2131230961;

			// aapt resource value: 0x7f060104
			public const int clinic_tab_name = 2131230980;

			// aapt resource value: 0x7f0600e3
			public const int clinic_to_visit = 2131230947;

			// aapt resource value: 0x7f060103
			public const int clinics_tab_name = 2131230979;

			// aapt resource value: 0x7f0600ef
			public const int code = 2131230959;

			// aapt resource value: 0x7f060015
			public const int common_google_play_services_api_unavailable_text = 2131230741;

			// aapt resource value: 0x7f060007
			public const int common_google_play_services_enable_button = 2131230727;

			// aapt resource value: 0x7f060006
			public const int common_google_play_services_enable_text = 2131230726;

			// aapt resource value: 0x7f060005
			public const int common_google_play_services_enable_title = 2131230725;

			// aapt resource value: 0x7f060004
			public const int common_google_play_services_install_button = 2131230724;

			// aapt resource value: 0x7f060002
			public const int common_google_play_services_install_text_phone = 2131230722;

			// aapt resource value: 0x7f060003
			public const int common_google_play_services_install_text_tablet = 2131230723;

			// aapt resource value: 0x7f060001
			public const int common_google_play_services_install_title = 2131230721;

			// aapt resource value: 0x7f060010
			public const int common_google_play_services_invalid_account_text = 2131230736;

			// aapt resource value: 0x7f06000f
			public const int common_google_play_services_invalid_account_title = 2131230735;

			// aapt resource value: 0x7f06000e
			public const int common_google_play_services_network_error_text = 2131230734;

			// aapt resource value: 0x7f06000d
			public const int common_google_play_services_network_error_title = 2131230733;

			// aapt resource value: 0x7f060000
			public const int common_google_play_services_notification_ticker = 2131230720;

			// aapt resource value: 0x7f060019
			public const int common_google_play_services_restricted_profile_text = 2131230745;

			// aapt resource value: 0x7f060018
			public const int common_google_play_services_restricted_profile_title = 2131230744;

			// aapt resource value: 0x7f060017
			public const int common_google_play_services_sign_in_failed_text = 2131230743;

			// aapt resource value: 0x7f060016
			public const int common_google_play_services_sign_in_failed_title = 2131230742;

			// aapt resource value: 0x7f06001e
			public const int common_google_play_services_unknown_issue = 2131230750;

			// aapt resource value: 0x7f060012
			public const int common_google_play_services_unsupported_text = 2131230738;

			// aapt resource value: 0x7f060011
			public const int common_google_play_services_unsupported_title = 2131230737;

			// aapt resource value: 0x7f060013
			public const int common_google_play_services_update_button = 2131230739;

			// aapt resource value: 0x7f060009
			public const int common_google_play_services_update_text = 2131230729;

			// aapt resource value: 0x7f060008
			public const int common_google_play_services_update_title = 2131230728;

			// aapt resource value: 0x7f06000c
			public const int common_google_play_services_updating_text = 2131230732;

			// aapt resource value: 0x7f06000b
			public const int common_google_play_services_updating_title = 2131230731;

			// aapt resource value: 0x7f06000a
			public const int common_google_play_services_wear_update_text = 2131230730;

			// aapt resource value: 0x7f060014
			public const int common_open_on_phone = 2131230740;

			// aapt resource value: 0x7f06001a
			public const int common_signin_button_text = 2131230746;

			// aapt resource value: 0x7f06001b
			public const int common_signin_button_text_long = 2131230747;

			// aapt resource value: 0x7f0600dd
			public const int doctor_photo = 2131230941;

			// aapt resource value: 0x7f060101
			public const int doctor_tab_name = 2131230977;

			// aapt resource value: 0x7f060100
			public const int doctors_tab_name = 2131230976;

			// aapt resource value: 0x7f0601e8
			public const int drawable_clinics = 2131231208;

			// aapt resource value: 0x7f0601ef
			public const int drawable_doctors = 2131231215;

			// aapt resource value: 0x7f0601ed
			public const int drawable_events = 2131231213;

			// aapt resource value: 0x7f0601f5
			public const int drawable_favorites = 2131231221;

			// aapt resource value: 0x7f0601e7
			public const int drawable_find_clinic = 2131231207;

			// aapt resource value: 0x7f0601e6
			public const int drawable_find_doctor = 2131231206;

			// aapt resource value: 0x7f0601f2
			public const int drawable_info = 2131231218;

			// aapt resource value: 0x7f0601ec
			public const int drawable_last_clinic = 2131231212;

			// aapt resource value: 0x7f0601eb
			public const int drawable_last_doctor = 2131231211;

			// aapt resource value: 0x7f0601ee
			public const int drawable_map = 2131231214;

			// aapt resource value: 0x7f0601f6
			public const int drawable_med_tourism = 2131231222;

			// aapt resource value: 0x7f0601f0
			public const int drawable_menu = 2131231216;

			// aapt resource value: 0x7f0601f4
			public const int drawable_messages = 2131231220;

			// aapt resource value: 0x7f0601f7
			public const int drawable_my_documents = 2131231223;

			// aapt resource value: 0x7f0601e5
			public const int drawable_news = 2131231205;

			// aapt resource value: 0x7f0601f8
			public const int drawable_record = 2131231224;

			// aapt resource value: 0x7f0601ea
			public const int drawable_register = 2131231210;

			// aapt resource value: 0x7f0601f1
			public const int drawable_review = 2131231217;

			// aapt resource value: 0x7f0601e9
			public const int drawable_sign_in = 2131231209;

			// aapt resource value: 0x7f0601f3
			public const int drawable_visit_history = 2131231219;

			// aapt resource value: 0x7f060139
			public const int empty_list = 2131231033;

			// aapt resource value: 0x7f060133
			public const int empty_list_appointments_text = 2131231027;

			// aapt resource value: 0x7f06014d
			public const int empty_list_favorites_text = 2131231053;

			// aapt resource value: 0x7f060132
			public const int empty_list_message_text = 2131231026;

			// aapt resource value: 0x7f060134
			public const int empty_list_messages_text = 2131231028;

			// aapt resource value: 0x7f060138
			public const int empty_list_network_unavailable_text = 2131231032;

			// aapt resource value: 0x7f060135
			public const int empty_list_news_text = 2131231029;

			// aapt resource value: 0x7f060136
			public const int empty_list_reviews_text = 2131231030;

			// aapt resource value: 0x7f060137
			public const int empty_list_schedule_text = 2131231031;

			// aapt resource value: 0x7f0600ea
			public const int enter_captcha_text = 2131230954;

			// aapt resource value: 0x7f0600eb
			public const int enter_captcha_text_and_press_ok = 2131230955;

			// aapt resource value: 0x7f0600e8
			public const int enter_confirmation_code = 2131230952;

			// aapt resource value: 0x7f060107
			public const int expert_review_activity = 2131230983;

			// aapt resource value: 0x7f0600fc
			public const int extended_search = 2131230972;

			// aapt resource value: 0x7f06010f
			public const int fake_pay_card_holder_name = 2131230991;

			// aapt resource value: 0x7f06010c
			public const int fake_pay_card_number = 2131230988;

			// aapt resource value: 0x7f06010e
			public const int fake_pay_cvc = 2131230990;

			// aapt resource value: 0x7f060115
			public const int fake_pay_error = 2131230997;

			// aapt resource value: 0x7f06010d
			public const int fake_pay_expiration = 2131230989;

			// aapt resource value: 0x7f06010a
			public const int fake_pay_order_number = 2131230986;

			// aapt resource value: 0x7f06010b
			public const int fake_pay_pay_sum = 2131230987;

			// aapt resource value: 0x7f060110
			public const int fake_pay_paybutton = 2131230992;

			// aapt resource value: 0x7f060114
			public const int fake_pay_success = 2131230996;

			// aapt resource value: 0x7f060113
			public const int fake_pay_support_email = 2131230995;

			// aapt resource value: 0x7f060112
			public const int fake_pay_support_phone = 2131230994;

			// aapt resource value: 0x7f060111
			public const int fake_pay_support_service = 2131230993;

			// aapt resource value: 0x7f060116
			public const int fake_pay_title = 2131230998;

			// aapt resource value: 0x7f0600e4
			public const int family = 2131230948;

			// aapt resource value: 0x7f060185
			public const int file_manager_attachement_succesfully_downloaded = 2131231109;

			// aapt resource value: 0x7f060186
			public const int file_manager_attachement_successfully_uploaded = 2131231110;

			// aapt resource value: 0x7f060036
			public const int font_condensed = 2131230774;

			// aapt resource value: 0x7f060037
			public const int font_light = 2131230775;

			// aapt resource value: 0x7f060038
			public const int font_medium = 2131230776;

			// aapt resource value: 0x7f060146
			public const int forgot_password = 2131231046;

			// aapt resource value: 0x7f060109
			public const int google_picasa_photos_not_supported = 2131230985;

			// aapt resource value: 0x7f060123
			public const int rennobex_calendar_friday = 2131231011;

			// aapt resource value: 0x7f06011f
			public const int rennobex_calendar_monday = 2131231007;

			// aapt resource value: 0x7f060124
			public const int rennobex_calendar_saturday = 2131231012;

			// aapt resource value: 0x7f060125
			public const int rennobex_calendar_sunday = 2131231013;

			// aapt resource value: 0x7f060122
			public const int rennobex_calendar_thursday = 2131231010;

			// aapt resource value: 0x7f060120
			public const int rennobex_calendar_tuesday = 2131231008;

			// aapt resource value: 0x7f060121
			public const int rennobex_calendar_wednesday = 2131231009;

			// aapt resource value: 0x7f06019d
			public const int hockeyapp_crash_dialog_app_name_fallback = 2131231133;

			// aapt resource value: 0x7f06019e
			public const int hockeyapp_crash_dialog_message = 2131231134;

			// aapt resource value: 0x7f06019f
			public const int hockeyapp_crash_dialog_negative_button = 2131231135;

			// aapt resource value: 0x7f0601a0
			public const int hockeyapp_crash_dialog_neutral_button = 2131231136;

			// aapt resource value: 0x7f0601a1
			public const int hockeyapp_crash_dialog_positive_button = 2131231137;

			// aapt resource value: 0x7f0601a2
			public const int hockeyapp_crash_dialog_title = 2131231138;

			// aapt resource value: 0x7f0601a3
			public const int hockeyapp_dialog_error_message = 2131231139;

			// aapt resource value: 0x7f0601a4
			public const int hockeyapp_dialog_error_title = 2131231140;

			// aapt resource value: 0x7f0601a5
			public const int hockeyapp_dialog_negative_button = 2131231141;

			// aapt resource value: 0x7f0601a6
			public const int hockeyapp_dialog_positive_button = 2131231142;

			// aapt resource value: 0x7f0601a7
			public const int hockeyapp_download_failed_dialog_message = 2131231143;

			// aapt resource value: 0x7f0601a8
			public const int hockeyapp_download_failed_dialog_negative_button = 2131231144;

			// aapt resource value: 0x7f0601a9
			public const int hockeyapp_download_failed_dialog_positive_button = 2131231145;

			// aapt resource value: 0x7f0601aa
			public const int hockeyapp_download_failed_dialog_title = 2131231146;

			// aapt resource value: 0x7f0601ab
			public const int hockeyapp_error_no_network_message = 2131231147;

			// aapt resource value: 0x7f0601ac
			public const int hockeyapp_expiry_info_text = 2131231148;

			// aapt resource value: 0x7f0601ad
			public const int hockeyapp_expiry_info_title = 2131231149;

			// aapt resource value: 0x7f0601ae
			public const int hockeyapp_feedback_attach_file = 2131231150;

			// aapt resource value: 0x7f0601af
			public const int hockeyapp_feedback_attach_picture = 2131231151;

			// aapt resource value: 0x7f0601b0
			public const int hockeyapp_feedback_attachment_button_text = 2131231152;

			// aapt resource value: 0x7f0601b1
			public const int hockeyapp_feedback_attachment_error = 2131231153;

			// aapt resource value: 0x7f0601b2
			public const int hockeyapp_feedback_attachment_loading = 2131231154;

			// aapt resource value: 0x7f0601b3
			public const int hockeyapp_feedback_email_hint = 2131231155;

			// aapt resource value: 0x7f0601b4
			public const int hockeyapp_feedback_failed_text = 2131231156;

			// aapt resource value: 0x7f0601b5
			public const int hockeyapp_feedback_failed_title = 2131231157;

			// aapt resource value: 0x7f0601b6
			public const int hockeyapp_feedback_fetching_feedback_text = 2131231158;

			// aapt resource value: 0x7f0601b7
			public const int hockeyapp_feedback_generic_error = 2131231159;

			// aapt resource value: 0x7f0601b8
			public const int hockeyapp_feedback_last_updated_text = 2131231160;

			// aapt resource value: 0x7f0601b9
			public const int hockeyapp_feedback_max_attachments_allowed = 2131231161;

			// aapt resource value: 0x7f0601ba
			public const int hockeyapp_feedback_message_hint = 2131231162;

			// aapt resource value: 0x7f0601bb
			public const int hockeyapp_feedback_name_hint = 2131231163;

			// aapt resource value: 0x7f0601bc
			public const int hockeyapp_feedback_refresh_button_text = 2131231164;

			// aapt resource value: 0x7f0601bd
			public const int hockeyapp_feedback_response_button_text = 2131231165;

			// aapt resource value: 0x7f0601be
			public const int hockeyapp_feedback_select_file = 2131231166;

			// aapt resource value: 0x7f0601bf
			public const int hockeyapp_feedback_select_picture = 2131231167;

			// aapt resource value: 0x7f0601c0
			public const int hockeyapp_feedback_send_button_text = 2131231168;

			// aapt resource value: 0x7f0601c1
			public const int hockeyapp_feedback_send_generic_error = 2131231169;

			// aapt resource value: 0x7f0601c2
			public const int hockeyapp_feedback_send_network_error = 2131231170;

			// aapt resource value: 0x7f0601c3
			public const int hockeyapp_feedback_sending_feedback_text = 2131231171;

			// aapt resource value: 0x7f0601c4
			public const int hockeyapp_feedback_subject_hint = 2131231172;

			// aapt resource value: 0x7f0601c5
			public const int hockeyapp_feedback_title = 2131231173;

			// aapt resource value: 0x7f0601c6
			public const int hockeyapp_feedback_validate_email_empty = 2131231174;

			// aapt resource value: 0x7f0601c7
			public const int hockeyapp_feedback_validate_email_error = 2131231175;

			// aapt resource value: 0x7f0601c8
			public const int hockeyapp_feedback_validate_name_error = 2131231176;

			// aapt resource value: 0x7f0601c9
			public const int hockeyapp_feedback_validate_subject_error = 2131231177;

			// aapt resource value: 0x7f0601ca
			public const int hockeyapp_feedback_validate_text_error = 2131231178;

			// aapt resource value: 0x7f0601cb
			public const int hockeyapp_login_email_hint = 2131231179;

			// aapt resource value: 0x7f0601cc
			public const int hockeyapp_login_headline_text = 2131231180;

			// aapt resource value: 0x7f0601cd
			public const int hockeyapp_login_headline_text_email_only = 2131231181;

			// aapt resource value: 0x7f0601ce
			public const int hockeyapp_login_login_button_text = 2131231182;

			// aapt resource value: 0x7f0601cf
			public const int hockeyapp_login_missing_credentials_toast = 2131231183;

			// aapt resource value: 0x7f0601d0
			public const int hockeyapp_login_password_hint = 2131231184;

			// aapt resource value: 0x7f0601d1
			public const int hockeyapp_paint_dialog_message = 2131231185;

			// aapt resource value: 0x7f0601d2
			public const int hockeyapp_paint_dialog_negative_button = 2131231186;

			// aapt resource value: 0x7f0601d3
			public const int hockeyapp_paint_dialog_neutral_button = 2131231187;

			// aapt resource value: 0x7f0601d4
			public const int hockeyapp_paint_dialog_positive_button = 2131231188;

			// aapt resource value: 0x7f0601d5
			public const int hockeyapp_paint_indicator_toast = 2131231189;

			// aapt resource value: 0x7f0601d6
			public const int hockeyapp_paint_menu_clear = 2131231190;

			// aapt resource value: 0x7f0601d7
			public const int hockeyapp_paint_menu_save = 2131231191;

			// aapt resource value: 0x7f0601d8
			public const int hockeyapp_paint_menu_undo = 2131231192;

			// aapt resource value: 0x7f0601d9
			public const int hockeyapp_permission_dialog_negative_button = 2131231193;

			// aapt resource value: 0x7f0601da
			public const int hockeyapp_permission_dialog_positive_button = 2131231194;

			// aapt resource value: 0x7f0601db
			public const int hockeyapp_permission_update_message = 2131231195;

			// aapt resource value: 0x7f0601dc
			public const int hockeyapp_permission_update_title = 2131231196;

			// aapt resource value: 0x7f0601dd
			public const int hockeyapp_update_button = 2131231197;

			// aapt resource value: 0x7f0601de
			public const int hockeyapp_update_dialog_message = 2131231198;

			// aapt resource value: 0x7f0601df
			public const int hockeyapp_update_dialog_negative_button = 2131231199;

			// aapt resource value: 0x7f0601e0
			public const int hockeyapp_update_dialog_positive_button = 2131231200;

			// aapt resource value: 0x7f0601e1
			public const int hockeyapp_update_dialog_title = 2131231201;

			// aapt resource value: 0x7f0601e2
			public const int hockeyapp_update_mandatory_toast = 2131231202;

			// aapt resource value: 0x7f0601e3
			public const int hockeyapp_update_version_details_label = 2131231203;

			// aapt resource value: 0x7f06011c
			public const int is_not_payed = 2131231004;

			// aapt resource value: 0x7f06011b
			public const int is_payed = 2131231003;

			// aapt resource value: 0x7f0600fb
			public const int lenta_placeholder_text = 2131230971;

			// aapt resource value: 0x7f0601e4
			public const int library_name = 2131231204;

			// aapt resource value: 0x7f0600fd
			public const int main_tab_name = 2131230973;

			// aapt resource value: 0x7f060105
			public const int my_appointments_tab_name = 2131230981;

			// aapt resource value: 0x7f060131
			public const int my_chats_are_available_only_on_test_server = 2131231025;

			// aapt resource value: 0x7f06013b
			public const int navdrawer_my_chats = 2131231035;

			// aapt resource value: 0x7f0600fe
			public const int news_tab_name = 2131230974;

			// aapt resource value: 0x7f06003b
			public const int no_text = 2131230779;

			// aapt resource value: 0x7f060043
			public const int ok_string = 2131230787;

			// aapt resource value: 0x7f0600fa
			public const int open_chat = 2131230970;

			// aapt resource value: 0x7f060118
			public const int pay_fill_all_fields = 2131231000;

			// aapt resource value: 0x7f060117
			public const int pay_visit = 2131230999;

			// aapt resource value: 0x7f06011e
			public const int payment_failed = 2131231006;

			// aapt resource value: 0x7f06011a
			public const int payment_status = 2131231002;

			// aapt resource value: 0x7f06011d
			public const int payment_success = 2131231005;

			// aapt resource value: 0x7f06003a
			public const int press_again_to_exit = 2131230778;

			// aapt resource value: 0x7f0600f9
			public const int production_server = 2131230969;

			// aapt resource value: 0x7f0600f8
			public const int release_server = 2131230968;

			// aapt resource value: 0x7f0600e7
			public const int remove_family_member = 2131230951;

			// aapt resource value: 0x7f0600e6
			public const int remove_user_profile = 2131230950;

			// aapt resource value: 0x7f0600ed
			public const int remove_user_profile_subtitle = 2131230957;

			// aapt resource value: 0x7f0600ee
			public const int remove_user_profile_text = 2131230958;

			// aapt resource value: 0x7f0600ec
			public const int remove_user_profile_title = 2131230956;

			// aapt resource value: 0x7f060157
			public const int sate_favorite_not_autorize = 2131231063;

			// aapt resource value: 0x7f0600ff
			public const int search_tab_name = 2131230975;

			// aapt resource value: 0x7f060159
			public const int see_also = 2131231065;

			// aapt resource value: 0x7f0600f2
			public const int server_settings = 2131230962;

			// aapt resource value: 0x7f060108
			public const int server_settings_activity = 2131230984;

			// aapt resource value: 0x7f06014a
			public const int service_type = 2131231050;

			// aapt resource value: 0x7f0600f0
			public const int services = 2131230960;

			// aapt resource value: 0x7f06015a
			public const int sources_no = 2131231066;

			// aapt resource value: 0x7f060150
			public const int state_doctor_at_work = 2131231056;

			// aapt resource value: 0x7f06014f
			public const int state_doctor_beside = 2131231055;

			// aapt resource value: 0x7f06014e
			public const int state_doctor_in_internet = 2131231054;

			// aapt resource value: 0x7f060151
			public const int state_favorite_doctor_in = 2131231057;

			// aapt resource value: 0x7f060152
			public const int state_favorite_doctor_to = 2131231058;

			// aapt resource value: 0x7f060035
			public const int status_bar_notification_info_overflow = 2131230773;

			// aapt resource value: 0x7f0600e1
			public const int submit_visit = 2131230945;

			// aapt resource value: 0x7f0600f7
			public const int test_server = 2131230967;

			// aapt resource value: 0x7f0600f3
			public const int use_test_server = 2131230963;

			// aapt resource value: 0x7f0601f9
			public const int use_test_server_key = 2131231225;

			// aapt resource value: 0x7f0600f4
			public const int use_test_server_restart_app_message = 2131230964;

			// aapt resource value: 0x7f0600de
			public const int user_photo = 2131230942;

			// aapt resource value: 0x7f060106
			public const int user_profile_tab_name = 2131230982;

			// aapt resource value: 0x7f06015b
			public const int weekdays = 2131231067;

			// aapt resource value: 0x7f06003c
			public const int yes_text = 2131230780;

			// aapt resource value: 0x7f0801fd
			public const int Authorization_AccessDenied = 2131231229;

			// aapt resource value: 0x7f0801fe
			public const int BookingSpecialization = 2131231230;

			// aapt resource value: 0x7f0801ff
			public const int Clinic_text = 2131231231;

			// aapt resource value: 0x7f080200
			public const int Clinics_text = 2131231232;

			// aapt resource value: 0x7f080201
			public const int CurentVisitTimeArrangement = 2131231233;

			// aapt resource value: 0x7f080202
			public const int DateBooking = 2131231234;

			// aapt resource value: 0x7f080203
			public const int DeleteFileDialigTitle = 2131231235;

			// aapt resource value: 0x7f080204
			public const int DeleteFolderDialigTitle = 2131231236;

			// aapt resource value: 0x7f080205
			public const int Doctor_text = 2131231237;

			// aapt resource value: 0x7f080206
			public const int DoctorsListCaption = 2131231238;

			// aapt resource value: 0x7f080207
			public const int Doctors_text = 2131231239;

			// aapt resource value: 0x7f080208
			public const int ErrorLoadingPaymentInformation = 2131231240;

			// aapt resource value: 0x7f080209
			public const int Filter_text = 2131231241;

			// aapt resource value: 0x7f08020a
			public const int HeaderClinicDetails = 2131231242;

			// aapt resource value: 0x7f08020b
			public const int HeaderClinicsAndMap = 2131231243;

			// aapt resource value: 0x7f08020c
			public const int HeaderCurrentVisits = 2131231244;

			// aapt resource value: 0x7f08020d
			public const int HeaderDoctorDetails = 2131231245;

			// aapt resource value: 0x7f08020e
			public const int HeaderExpertList = 2131231246;

			// aapt resource value: 0x7f08020f
			public const int HeaderFavorites = 2131231247;

			// aapt resource value: 0x7f080210
			public const int HeaderMyVisitsAndProfile = 2131231248;

			// aapt resource value: 0x7f080211
			public const int HeaderSubmitVisit = 2131231249;

			// aapt resource value: 0x7f080212
			public const int HeaderVisitHistory = 2131231250;

			// aapt resource value: 0x7f080213
			public const int HistoryCancel = 2131231251;

			// aapt resource value: 0x7f080214
			public const int HistoryContinue = 2131231252;

			// aapt resource value: 0x7f080215
			public const int Hospital_SearchNoResults = 2131231253;

			// aapt resource value: 0x7f080216
			public const int Info_text = 2131231254;

			// aapt resource value: 0x7f080217
			public const int LentaOfNews_text = 2131231255;

			// aapt resource value: 0x7f080218
			public const int LinkOne = 2131231256;

			// aapt resource value: 0x7f080219
			public const int ListExpert_text = 2131231257;

			// aapt resource value: 0x7f08021a
			public const int Login_text = 2131231258;

			// aapt resource value: 0x7f08021b
			public const int MapOfClinic_text = 2131231259;

			// aapt resource value: 0x7f08021c
			public const int MapTab_text = 2131231260;

			// aapt resource value: 0x7f08021d
			public const int Medical_NoSearchResult = 2131231261;

			// aapt resource value: 0x7f08021e
			public const int Menu_text = 2131231262;

			// aapt resource value: 0x7f08021f
			public const int MsgErrorLoadData = 2131231263;

			// aapt resource value: 0x7f080220
			public const int MsgErrorNoConnection = 2131231264;

			// aapt resource value: 0x7f080221
			public const int MsgPleaseSelectTime = 2131231265;

			// aapt resource value: 0x7f080222
			public const int MsgPleaseSignIn = 2131231266;

			// aapt resource value: 0x7f080223
			public const int MsgScheduleIsNotAvailable = 2131231267;

			// aapt resource value: 0x7f080224
			public const int MyClinics_text = 2131231268;

			// aapt resource value: 0x7f080225
			public const int MyDoc_text = 2131231269;

			// aapt resource value: 0x7f080226
			public const int MyDocuments_AlertDialog_Cancel = 2131231270;

			// aapt resource value: 0x7f080227
			public const int MyDocuments_AlertDialog_Ok = 2131231271;

			// aapt resource value: 0x7f080228
			public const int MyLocation_text = 2131231272;

			// aapt resource value: 0x7f080229
			public const int MyVisits_text = 2131231273;

			// aapt resource value: 0x7f08022a
			public const int NeedLogIn = 2131231274;

			// aapt resource value: 0x7f08022b
			public const int NoInternetConnection = 2131231275;

			// aapt resource value: 0x7f08022c
			public const int OK = 2131231276;

			// aapt resource value: 0x7f08022d
			public const int PleaseSelect = 2131231277;

			// aapt resource value: 0x7f08022e
			public const int RegError = 2131231278;

			// aapt resource value: 0x7f08022f
			public const int Registration_text = 2131231279;

			// aapt resource value: 0x7f080230
			public const int RenameFileDialigTitle = 2131231280;

			// aapt resource value: 0x7f080231
			public const int RenameFolderCreate = 2131231281;

			// aapt resource value: 0x7f080232
			public const int RenameFolderDialigTitle = 2131231282;

			// aapt resource value: 0x7f080233
			public const int RequestParseError = 2131231283;

			// aapt resource value: 0x7f080234
			public const int Review_text = 2131231284;

			// aapt resource value: 0x7f080235
			public const int Save = 2131231285;

			// aapt resource value: 0x7f080236
			public const int Schedule_text = 2131231286;

			// aapt resource value: 0x7f080237
			public const int SubmitVisit_text = 2131231287;

			// aapt resource value: 0x7f080238
			public const int ToConnectWithDoctor = 2131231288;

			// aapt resource value: 0x7f080239
			public const int UnderlyingServices = 2131231289;

			// aapt resource value: 0x7f08023a
			public const int VisitDoctor_FormItem_CurrentDateNotFilled = 2131231290;

			// aapt resource value: 0x7f08023b
			public const int VisitDoctor_FormItem_FilesNotAttached = 2131231291;

			// aapt resource value: 0x7f08023c
			public const int VisitDoctor_FormItem_NotAllFieldsFilled = 2131231292;

			// aapt resource value: 0x7f08023d
			public const int VisitDoctor_FormItem_PotencialCreated = 2131231293;

			// aapt resource value: 0x7f08023e
			public const int VisitDoctor_FormItem_PotencialPublish = 2131231294;

			// aapt resource value: 0x7f08023f
			public const int VisitDoctor_FormItem_PotencialSaved = 2131231295;

			// aapt resource value: 0x7f080240
			public const int VisitDoctor_FormItem_Service = 2131231296;

			// aapt resource value: 0x7f080241
			public const int WorkWithFavUnauthorized = 2131231297;

			// aapt resource value: 0x7f080242
			public const int action_sort_all = 2131231298;

			// aapt resource value: 0x7f080243
			public const int action_sort_not_available = 2131231299;

			// aapt resource value: 0x7f080244
			public const int alert_can_not_load_schedule = 2131231300;

			// aapt resource value: 0x7f080245
			public const int alert_error_fill_select_time = 2131231301;

			// aapt resource value: 0x7f080246
			public const int alert_internet = 2131231302;

			// aapt resource value: 0x7f080247
			public const int alert_no_working_hours_for_this_day = 2131231303;

			// aapt resource value: 0x7f080248
			public const int any_price_max = 2131231304;

			// aapt resource value: 0x7f080249
			public const int any_price_min = 2131231305;

			// aapt resource value: 0x7f08024a
			public const int booking_and = 2131231306;

			// aapt resource value: 0x7f08024b
			public const int buttonSpecializationsTitle = 2131231307;

			// aapt resource value: 0x7f08024c
			public const int cancel = 2131231308;

			// aapt resource value: 0x7f08024d
			public const int clinic_message_no_clinic = 2131231309;

			// aapt resource value: 0x7f08024e
			public const int clinicsListTitle = 2131231310;

			// aapt resource value: 0x7f08024f
			public const int delete = 2131231311;

			// aapt resource value: 0x7f080250
			public const int dialogClinicTitle = 2131231312;

			// aapt resource value: 0x7f080251
			public const int dialogDataLoading = 2131231313;

			// aapt resource value: 0x7f080252
			public const int dialogExperienceEnd = 2131231314;

			// aapt resource value: 0x7f080253
			public const int dialogExperienceStart = 2131231315;

			// aapt resource value: 0x7f080254
			public const int dialogPriceEnd = 2131231316;

			// aapt resource value: 0x7f080255
			public const int dialogPriceStart = 2131231317;

			// aapt resource value: 0x7f080256
			public const int dialogSearchTitleTimeEnd = 2131231318;

			// aapt resource value: 0x7f080257
			public const int dialogSearchTitleTimeStart = 2131231319;

			// aapt resource value: 0x7f080258
			public const int dialogSearhNoResult = 2131231320;

			// aapt resource value: 0x7f080259
			public const int dialogSpecialityTitle = 2131231321;

			// aapt resource value: 0x7f08025a
			public const int dialog_cancel = 2131231322;

			// aapt resource value: 0x7f08025b
			public const int dialog_empty_fields = 2131231323;

			// aapt resource value: 0x7f08025c
			public const int dialog_ok = 2131231324;

			// aapt resource value: 0x7f08025d
			public const int dialog_unknown_error = 2131231325;

			// aapt resource value: 0x7f08025e
			public const int empty_attribute_search = 2131231326;

			// aapt resource value: 0x7f08025f
			public const int empty_list_message = 2131231327;

			// aapt resource value: 0x7f080260
			public const int empty_view_message = 2131231328;

			// aapt resource value: 0x7f080261
			public const int fakePayPage_fillAllFieldsAlert = 2131231329;

			// aapt resource value: 0x7f080262
			public const int fakePayPage_header = 2131231330;

			// aapt resource value: 0x7f080263
			public const int fakePayPage_paymentIsNotValid = 2131231331;

			// aapt resource value: 0x7f080264
			public const int fakePayPage_sum = 2131231332;

			// aapt resource value: 0x7f080265
			public const int favoriteAdd = 2131231333;

			// aapt resource value: 0x7f080266
			public const int favoriteDelete = 2131231334;

			// aapt resource value: 0x7f080267
			public const int file_added_dialog_title = 2131231335;

			// aapt resource value: 0x7f080268
			public const int file_message_for_append = 2131231336;

			// aapt resource value: 0x7f080269
			public const int forgot_password_error_bad_photo = 2131231337;

			// aapt resource value: 0x7f08026a
			public const int log_out_dialog_no = 2131231338;

			// aapt resource value: 0x7f08026b
			public const int menu = 2131231339;

			// aapt resource value: 0x7f08026c
			public const int msg_clinic_speciality_empty = 2131231340;

			// aapt resource value: 0x7f08026d
			public const int msg_wait_load_search = 2131231341;

			// aapt resource value: 0x7f08026e
			public const int my_files = 2131231342;

			// aapt resource value: 0x7f08026f
			public const int navdrawer_description = 2131231343;

			// aapt resource value: 0x7f080270
			public const int no_doctors_in_this_place = 2131231344;

			// aapt resource value: 0x7f080271
			public const int no_results_messages = 2131231345;

			// aapt resource value: 0x7f080272
			public const int old_visits_empty = 2131231346;

			// aapt resource value: 0x7f080273
			public const int open_drawer = 2131231347;

			// aapt resource value: 0x7f080274
			public const int path_folder_was_empty = 2131231348;

			// aapt resource value: 0x7f080275
			public const int popup_generic_no = 2131231349;

			// aapt resource value: 0x7f080276
			public const int proceed_save_files = 2131231350;

			// aapt resource value: 0x7f080277
			public const int prompt_chats = 2131231351;

			// aapt resource value: 0x7f080278
			public const int rename = 2131231352;

			// aapt resource value: 0x7f080279
			public const int save = 2131231353;

			// aapt resource value: 0x7f08027a
			public const int search = 2131231354;

			// aapt resource value: 0x7f08027b
			public const int searchCountryTitle = 2131231355;

			// aapt resource value: 0x7f08027c
			public const int searchDlgNeutralButtonTitle = 2131231356;

			// aapt resource value: 0x7f08027d
			public const int searchDlgPositiveButtonTitle = 2131231357;

			// aapt resource value: 0x7f08027e
			public const int searchServiceTitle = 2131231358;

			// aapt resource value: 0x7f08027f
			public const int search_all = 2131231359;

			// aapt resource value: 0x7f080280
			public const int search_all_dates = 2131231360;

			// aapt resource value: 0x7f080281
			public const int search_clinic_select_date_not_defined = 2131231361;

			// aapt resource value: 0x7f080282
			public const int search_clinic_select_days = 2131231362;

			// aapt resource value: 0x7f080283
			public const int search_doctor_empty_time = 2131231363;

			// aapt resource value: 0x7f080284
			public const int servicesFatalError = 2131231364;

			// aapt resource value: 0x7f080285
			public const int servicesMessageFatalError = 2131231365;

			// aapt resource value: 0x7f080286
			public const int sign_in_before_get_visit = 2131231366;

			// aapt resource value: 0x7f080287
			public const int signin_header_text = 2131231367;

			// aapt resource value: 0x7f080288
			public const int signin_success = 2131231368;

			// aapt resource value: 0x7f080289
			public const int simple_picker_header_price_end = 2131231369;

			// aapt resource value: 0x7f08028a
			public const int simple_picker_header_price_start = 2131231370;

			// aapt resource value: 0x7f08028b
			public const int simple_picker_header_time_end = 2131231371;

			// aapt resource value: 0x7f08028c
			public const int simple_picker_header_time_start = 2131231372;

			// aapt resource value: 0x7f08028d
			public const int spinner_no_selection = 2131231373;

			// aapt resource value: 0x7f08028e
			public const int tab_my_current_visits_empty = 2131231374;

			// aapt resource value: 0x7f08028f
			public const int tab_title_result = 2131231375;

			// aapt resource value: 0x7f080290
			public const int text_empty_state_fav_doctor = 2131231376;

			// aapt resource value: 0x7f080299
			public const int text_empty_state_fav_clinic = 2131231385;

			// aapt resource value: 0x7f080291
			public const int text_exit_alert = 2131231377;

			// aapt resource value: 0x7f080292
			public const int title_tab_gmap = 2131231378;

			// aapt resource value: 0x7f080293
			public const int title_tab_medical_tourism = 2131231379;

			// aapt resource value: 0x7f080294
			public const int title_tab_menu = 2131231380;

			// aapt resource value: 0x7f080295
			public const int visit_to_doctor = 2131231381;

			// aapt resource value: 0x7f080296
			public const int DoctorCardRequested = 2131231382;
			
			// aapt resource value: 0x7f080297
			public const int DoctorCardCancelled = 2131231383;

			// aapt resource value: 0x7f080298
			public const int action_sort = 2131231384;
			
			static String() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String() {
			}
		}
	}
}
#pragma warning restore 1591
