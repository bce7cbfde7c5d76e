#pragma warning disable 1591

namespace Rennobex.Droid {
	
	
	/// <summary>
	///  Helper class that allows resources compiled by Android to be
	///  referenced from .NET code.
	/// </summary>
	public partial class Resource {
		
		public class Id {
			
			// aapt resource value: 0x7f0c013f
			public const int action0 = 2131493183;
			
			// aapt resource value: 0x7f0c0066
			public const int action_bar = 2131492966;
			
			// aapt resource value: 0x7f0c0002
			public const int action_bar_activity_content = 2131492866;
			
			// aapt resource value: 0x7f0c0065
			public const int action_bar_container = 2131492965;
			
			// aapt resource value: 0x7f0c0061
			public const int action_bar_root = 2131492961;
			
			// aapt resource value: 0x7f0c0003
			public const int action_bar_spinner = 2131492867;
			
			// aapt resource value: 0x7f0c0047
			public const int action_bar_subtitle = 2131492935;
			
			// aapt resource value: 0x7f0c0046
			public const int action_bar_title = 2131492934;
			
			// aapt resource value: 0x7f0c0067
			public const int action_context_bar = 2131492967;
			
			// aapt resource value: 0x7f0c0143
			public const int action_divider = 2131493187;
			
			// aapt resource value: 0x7f0c0004
			public const int action_menu_divider = 2131492868;
			
			// aapt resource value: 0x7f0c0005
			public const int action_menu_presenter = 2131492869;
			
			// aapt resource value: 0x7f0c0063
			public const int action_mode_bar = 2131492963;
			
			// aapt resource value: 0x7f0c0062
			public const int action_mode_bar_stub = 2131492962;
			
			// aapt resource value: 0x7f0c0048
			public const int action_mode_close_button = 2131492936;
			
			// aapt resource value: 0x7f0c0049
			public const int activity_chooser_view_content = 2131492937;
			
			// aapt resource value: 0x7f0c0017
			public const int adjust_height = 2131492887;
			
			// aapt resource value: 0x7f0c0018
			public const int adjust_width = 2131492888;
			
			// aapt resource value: 0x7f0c0055
			public const int alertTitle = 2131492949;
			
			// aapt resource value: 0x7f0c0041
			public const int always = 2131492929;
			
			// aapt resource value: 0x7f0c0014
			public const int auto = 2131492884;
			
			// aapt resource value: 0x7f0c003f
			public const int beginning = 2131492927;
			
			// aapt resource value: 0x7f0c0020
			public const int bottom = 2131492896;
			
			// aapt resource value: 0x7f0c0077
			public const int buttonActivate = 2131492983;
			
			// aapt resource value: 0x7f0c00a2
			public const int buttonAddToFavoriteDoctor = 2131493026;
			
			// aapt resource value: 0x7f0c00a3
			public const int buttonAddToFavoriteDoctorTextValue = 2131493027;
			
			// aapt resource value: 0x7f0c00a0
			public const int buttonAddToFavoritesRelativeLayout = 2131493024;
			
			// aapt resource value: 0x7f0c0184
			public const int buttonCancelVisit = 2131493252;
			
			// aapt resource value: 0x7f0c007b
			public const int buttonChangePassword = 2131492987;
			
			// aapt resource value: 0x7f0c0173
			public const int buttonExtendedSearch = 2131493235;
			
			// aapt resource value: 0x7f0c00fb
			public const int buttonForgotPassword = 2131493115;
			
			// aapt resource value: 0x7f0c00d5
			public const int buttonGoToDoctor = 2131493077;
			
			// aapt resource value: 0x7f0c012d
			public const int buttonGoToSite = 2131493165;
			
			// aapt resource value: 0x7f0c00d9
			public const int buttonGoToSubmitVisit = 2131493081;
			
			// aapt resource value: 0x7f0c00d2
			public const int buttonLastMonth = 2131493074;
			
			// aapt resource value: 0x7f0c00d3
			public const int buttonNextMonth = 2131493075;
			
			// aapt resource value: 0x7f0c0050
			public const int buttonPanel = 2131492944;
			
			// aapt resource value: 0x7f0c0183
			public const int buttonPay = 2131493251;
			
			// aapt resource value: 0x7f0c0097
			public const int buttonProfileEdit = 2131493015;
			
			// aapt resource value: 0x7f0c0155
			public const int buttonProfileSave = 2131493205;
			
			// aapt resource value: 0x7f0c015f
			public const int buttonRegistrate = 2131493215;
			
			// aapt resource value: 0x7f0c01a1
			public const int buttonSaveDraft = 2131493281;
			
			// aapt resource value: 0x7f0c00f0
			public const int buttonSearchDoctor = 2131493104;
			
			// aapt resource value: 0x7f0c01a2
			public const int buttonSendRequest = 2131493282;
			
			// aapt resource value: 0x7f0c017a
			public const int buttonSignIn = 2131493242;
			
			// aapt resource value: 0x7f0c0181
			public const int buttonSubmitVisit = 2131493249;
			
			// aapt resource value: 0x7f0c0116
			public const int button_add_response = 2131493142;
			
			// aapt resource value: 0x7f0c0084
			public const int button_attach = 2131492996;
			
			// aapt resource value: 0x7f0c0112
			public const int button_attachment = 2131493138;
			
			// aapt resource value: 0x7f0c011b
			public const int button_login = 2131493147;
			
			// aapt resource value: 0x7f0c0087
			public const int button_new_message_available = 2131492999;
			
			// aapt resource value: 0x7f0c0117
			public const int button_refresh = 2131493143;
			
			// aapt resource value: 0x7f0c0085
			public const int button_send = 2131492997;
			
			// aapt resource value: 0x7f0c011f
			public const int button_update = 2131493151;
			
			// aapt resource value: 0x7f0c0182
			public const int buttons_collection = 2131493250;
			
			// aapt resource value: 0x7f0c0140
			public const int cancel_action = 2131493184;
			
			// aapt resource value: 0x7f0c0021
			public const int center = 2131492897;
			
			// aapt resource value: 0x7f0c0022
			public const int center_horizontal = 2131492898;
			
			// aapt resource value: 0x7f0c0023
			public const int center_vertical = 2131492899;
			
			// aapt resource value: 0x7f0c008e
			public const int chat_about_member_text = 2131493006;
			
			// aapt resource value: 0x7f0c008b
			public const int chat_avatar_image_view = 2131493003;
			
			// aapt resource value: 0x7f0c008f
			public const int chat_date_text_view = 2131493007;
			
			// aapt resource value: 0x7f0c008d
			public const int chat_last_message_text_view = 2131493005;
			
			// aapt resource value: 0x7f0c008c
			public const int chat_name_text_view = 2131493004;
			
			// aapt resource value: 0x7f0c005e
			public const int checkbox = 2131492958;
			
			// aapt resource value: 0x7f0c0146
			public const int chronometer = 2131493190;
			
			// aapt resource value: 0x7f0c0098
			public const int clinicGridView = 2131493016;
			
			// aapt resource value: 0x7f0c00a4
			public const int clinicListView = 2131493028;
			
			// aapt resource value: 0x7f0c002a
			public const int clip_horizontal = 2131492906;
			
			// aapt resource value: 0x7f0c002b
			public const int clip_vertical = 2131492907;
			
			// aapt resource value: 0x7f0c0042
			public const int collapseActionView = 2131492930;
			
			// aapt resource value: 0x7f0c0080
			public const int container = 2131492992;
			
			// aapt resource value: 0x7f0c0056
			public const int contentPanel = 2131492950;
			
			// aapt resource value: 0x7f0c005c
			public const int custom = 2131492956;
			
			// aapt resource value: 0x7f0c005b
			public const int customPanel = 2131492955;
			
			// aapt resource value: 0x7f0c0015
			public const int dark = 2131492885;
			
			// aapt resource value: 0x7f0c00d4
			public const int datePickerSchedule = 2131493076;
			
			// aapt resource value: 0x7f0c0088
			public const int date_balloon_container = 2131493000;
			
			// aapt resource value: 0x7f0c0064
			public const int decor_content_parent = 2131492964;
			
			// aapt resource value: 0x7f0c004c
			public const int default_activity_button = 2131492940;
			
			// aapt resource value: 0x7f0c00ab
			public const int design_bottom_sheet = 2131493035;
			
			// aapt resource value: 0x7f0c00b2
			public const int design_menu_item_action_area = 2131493042;
			
			// aapt resource value: 0x7f0c00b1
			public const int design_menu_item_action_area_stub = 2131493041;
			
			// aapt resource value: 0x7f0c00b0
			public const int design_menu_item_text = 2131493040;
			
			// aapt resource value: 0x7f0c00af
			public const int design_navigation_view = 2131493039;
			
			// aapt resource value: 0x7f0c0033
			public const int disableHome = 2131492915;
			
			// aapt resource value: 0x7f0c019a
			public const int doctorFormMedicalTourism = 2131493274;
			
			// aapt resource value: 0x7f0c00ce
			public const int doctorItemDetailedLayout = 2131493070;
			
			// aapt resource value: 0x7f0c008a
			public const int doctorItemLayout = 2131493002;
			
			// aapt resource value: 0x7f0c00d1
			public const int doctorListView = 2131493073;
			
			// aapt resource value: 0x7f0c0187
			public const int drawer_layout = 2131493255;
			
			// aapt resource value: 0x7f0c0076
			public const int editTextActCode = 2131492982;
			
			// aapt resource value: 0x7f0c0075
			public const int editTextActPhone = 2131492981;
			
			// aapt resource value: 0x7f0c00e0
			public const int editTextCaptcha = 2131493088;
			
			// aapt resource value: 0x7f0c0180
			public const int editTextComment = 2131493248;
			
			// aapt resource value: 0x7f0c00fa
			public const int editTextConfirmCode = 2131493114;
			
			// aapt resource value: 0x7f0c007a
			public const int editTextConfirmPassword = 2131492986;
			
			// aapt resource value: 0x7f0c0158
			public const int editTextConfirmationCode = 2131493208;
			
			// aapt resource value: 0x7f0c00a8
			public const int editTextCreateFolder = 2131493032;
			
			// aapt resource value: 0x7f0c0078
			public const int editTextCurPassword = 2131492984;
			
			// aapt resource value: 0x7f0c0178
			public const int editTextLogin = 2131493240;
			
			// aapt resource value: 0x7f0c0079
			public const int editTextNewPassword = 2131492985;
			
			// aapt resource value: 0x7f0c0179
			public const int editTextPassword = 2131493241;
			
			// aapt resource value: 0x7f0c00f9
			public const int editTextPhoneNumber = 2131493113;
			
			// aapt resource value: 0x7f0c0154
			public const int editTextProfileMidname = 2131493204;
			
			// aapt resource value: 0x7f0c0153
			public const int editTextProfileName = 2131493203;
			
			// aapt resource value: 0x7f0c0152
			public const int editTextProfileSurmame = 2131493202;
			
			// aapt resource value: 0x7f0c015a
			public const int editTextRegEmail = 2131493210;
			
			// aapt resource value: 0x7f0c015e
			public const int editTextRegMidname = 2131493214;
			
			// aapt resource value: 0x7f0c015d
			public const int editTextRegName = 2131493213;
			
			// aapt resource value: 0x7f0c015b
			public const int editTextRegPassword = 2131493211;
			
			// aapt resource value: 0x7f0c0159
			public const int editTextRegPhone = 2131493209;
			
			// aapt resource value: 0x7f0c015c
			public const int editTextRegSurname = 2131493212;
			
			// aapt resource value: 0x7f0c0160
			public const int editTextReview = 2131493216;
			
			// aapt resource value: 0x7f0c0134
			public const int editTextSearch = 2131493172;
			
			// aapt resource value: 0x7f0c0068
			public const int edit_query = 2131492968;
			
			// aapt resource value: 0x7f0c0168
			public const int edit_text_city = 2131493224;
			
			// aapt resource value: 0x7f0c00f5
			public const int edit_text_clinic = 2131493109;
			
			// aapt resource value: 0x7f0c0177
			public const int edit_text_country = 2131493239;
			
			// aapt resource value: 0x7f0c019e
			public const int edit_text_date = 2131493278;
			
			// aapt resource value: 0x7f0c016d
			public const int edit_text_date_end = 2131493229;
			
			// aapt resource value: 0x7f0c016c
			public const int edit_text_date_start = 2131493228;
			
			// aapt resource value: 0x7f0c00f8
			public const int edit_text_date_visit = 2131493112;
			
			// aapt resource value: 0x7f0c00f3
			public const int edit_text_doctor_lastname = 2131493107;
			
			// aapt resource value: 0x7f0c0176
			public const int edit_text_exp_end = 2131493238;
			
			// aapt resource value: 0x7f0c0175
			public const int edit_text_exp_start = 2131493237;
			
			// aapt resource value: 0x7f0c01a0
			public const int edit_text_file = 2131493280;
			
			// aapt resource value: 0x7f0c0083
			public const int edit_text_message = 2131492995;
			
			// aapt resource value: 0x7f0c016f
			public const int edit_text_price_max = 2131493231;
			
			// aapt resource value: 0x7f0c016e
			public const int edit_text_price_min = 2131493230;
			
			// aapt resource value: 0x7f0c00f7
			public const int edit_text_service = 2131493111;
			
			// aapt resource value: 0x7f0c019f
			public const int edit_text_services = 2131493279;
			
			// aapt resource value: 0x7f0c00f4
			public const int edit_text_speciality = 2131493108;
			
			// aapt resource value: 0x7f0c019d
			public const int edit_text_state = 2131493277;
			
			// aapt resource value: 0x7f0c016b
			public const int edit_text_time_end = 2131493227;
			
			// aapt resource value: 0x7f0c016a
			public const int edit_text_time_start = 2131493226;
			
			// aapt resource value: 0x7f0c0169
			public const int edit_text_weekDay = 2131493225;
			
			// aapt resource value: 0x7f0c00dc
			public const int empty_list_message = 2131493084;
			
			// aapt resource value: 0x7f0c00dd
			public const int empty_list_message_image = 2131493085;
			
			// aapt resource value: 0x7f0c00de
			public const int empty_list_message_text = 2131493086;
			
			// aapt resource value: 0x7f0c0024
			public const int end = 2131492900;
			
			// aapt resource value: 0x7f0c014a
			public const int end_padder = 2131493194;
			
			// aapt resource value: 0x7f0c0019
			public const int enterAlways = 2131492889;
			
			// aapt resource value: 0x7f0c001a
			public const int enterAlwaysCollapsed = 2131492890;
			
			// aapt resource value: 0x7f0c001b
			public const int exitUntilCollapsed = 2131492891;
			
			// aapt resource value: 0x7f0c004a
			public const int expand_activities_button = 2131492938;
			
			// aapt resource value: 0x7f0c005d
			public const int expanded_menu = 2131492957;
			
			// aapt resource value: 0x7f0c00e5
			public const int fake_pay_card_cvc = 2131493093;
			
			// aapt resource value: 0x7f0c00e3
			public const int fake_pay_card_exp_month = 2131493091;
			
			// aapt resource value: 0x7f0c00e4
			public const int fake_pay_card_exp_year = 2131493092;
			
			// aapt resource value: 0x7f0c00e6
			public const int fake_pay_card_holder_name = 2131493094;
			
			// aapt resource value: 0x7f0c00e2
			public const int fake_pay_card_number = 2131493090;
			
			// aapt resource value: 0x7f0c00e7
			public const int fake_pay_paybutton = 2131493095;
			
			// aapt resource value: 0x7f0c00e1
			public const int fake_pay_sum = 2131493089;
			
			// aapt resource value: 0x7f0c00e9
			public const int fake_pay_support_email = 2131493097;
			
			// aapt resource value: 0x7f0c00e8
			public const int fake_pay_support_phone = 2131493096;
			
			// aapt resource value: 0x7f0c00eb
			public const int familyListItemAddImage = 2131493099;
			
			// aapt resource value: 0x7f0c00ec
			public const int familyListItemText = 2131493100;
			
			// aapt resource value: 0x7f0c002c
			public const int fill = 2131492908;
			
			// aapt resource value: 0x7f0c002d
			public const int fill_horizontal = 2131492909;
			
			// aapt resource value: 0x7f0c0025
			public const int fill_vertical = 2131492901;
			
			// aapt resource value: 0x7f0c002f
			public const int @fixed = 2131492911;
			
			// aapt resource value: 0x7f0c0081
			public const int footer = 2131492993;
			
			// aapt resource value: 0x7f0c018e
			public const int frameViewTimeItemLine1 = 2131493262;
			
			// aapt resource value: 0x7f0c0190
			public const int frameViewTimeItemLine2 = 2131493264;
			
			// aapt resource value: 0x7f0c0192
			public const int frameViewTimeItemLine3 = 2131493266;
			
			// aapt resource value: 0x7f0c0194
			public const int frameViewTimeItemLine4 = 2131493268;
			
			// aapt resource value: 0x7f0c0196
			public const int frameViewTimeItemLine5 = 2131493270;
			
			// aapt resource value: 0x7f0c0198
			public const int frameViewTimeItemLine6 = 2131493272;
			
			// aapt resource value: 0x7f0c00ef
			public const int gmsMapView = 2131493103;
			
			// aapt resource value: 0x7f0c00d6
			public const int gridviewCalendar = 2131493078;
			
			// aapt resource value: 0x7f0c00f1
			public const int gridviewDoctors = 2131493105;
			
			// aapt resource value: 0x7f0c0188
			public const int headerPlaceholder = 2131493256;
			
			// aapt resource value: 0x7f0c007d
			public const int header_layout = 2131492989;
			
			// aapt resource value: 0x7f0c00fe
			public const int rennobex_calendar_date_display = 2131493118;
			
			// aapt resource value: 0x7f0c0105
			public const int rennobex_calendar_friday = 2131493125;
			
			// aapt resource value: 0x7f0c0108
			public const int rennobex_calendar_grid = 2131493128;
			
			// aapt resource value: 0x7f0c0100
			public const int rennobex_calendar_header = 2131493120;
			
			// aapt resource value: 0x7f0c0109
			public const int rennobex_calendar_item = 2131493129;
			
			// aapt resource value: 0x7f0c0101
			public const int rennobex_calendar_monday = 2131493121;
			
			// aapt resource value: 0x7f0c00ff
			public const int rennobex_calendar_next_button = 2131493119;
			
			// aapt resource value: 0x7f0c00fd
			public const int rennobex_calendar_prev_button = 2131493117;
			
			// aapt resource value: 0x7f0c0106
			public const int rennobex_calendar_saturday = 2131493126;
			
			// aapt resource value: 0x7f0c0107
			public const int rennobex_calendar_sunday = 2131493127;
			
			// aapt resource value: 0x7f0c0104
			public const int rennobex_calendar_thursday = 2131493124;
			
			// aapt resource value: 0x7f0c0102
			public const int rennobex_calendar_tuesday = 2131493122;
			
			// aapt resource value: 0x7f0c00da
			public const int rennobex_calendar_view = 2131493082;
			
			// aapt resource value: 0x7f0c0103
			public const int rennobex_calendar_wednesday = 2131493123;
			
			// aapt resource value: 0x7f0c0006
			public const int home = 2131492870;
			
			// aapt resource value: 0x7f0c0034
			public const int homeAsUp = 2131492916;
			
			// aapt resource value: 0x7f0c000c
			public const int hybrid = 2131492876;
			
			// aapt resource value: 0x7f0c004e
			public const int icon = 2131492942;
			
			// aapt resource value: 0x7f0c007e
			public const int icon_header = 2131492990;
			
			// aapt resource value: 0x7f0c0011
			public const int icon_only = 2131492881;
			
			// aapt resource value: 0x7f0c0043
			public const int ifRoom = 2131492931;
			
			// aapt resource value: 0x7f0c004b
			public const int image = 2131492939;
			
			// aapt resource value: 0x7f0c00df
			public const int imageViewCaptcha = 2131493087;
			
			// aapt resource value: 0x7f0c0099
			public const int imageViewClinicPhoto = 2131493017;
			
			// aapt resource value: 0x7f0c00b8
			public const int imageViewDoctorPhoto = 2131493048;
			
			// aapt resource value: 0x7f0c00db
			public const int imageViewFileImage = 2131493083;
			
			// aapt resource value: 0x7f0c0128
			public const int imageViewLentaPhoto = 2131493160;
			
			// aapt resource value: 0x7f0c013b
			public const int imageViewMenu = 2131493179;
			
			// aapt resource value: 0x7f0c0132
			public const int imageViewPhoto = 2131493170;
			
			// aapt resource value: 0x7f0c00ba
			public const int imageViewReviewCount = 2131493050;
			
			// aapt resource value: 0x7f0c018c
			public const int imageViewTimeSelect = 2131493260;
			
			// aapt resource value: 0x7f0c013d
			public const int imageViewUserPhoto = 2131493181;
			
			// aapt resource value: 0x7f0c0149
			public const int info = 2131493193;
			
			// aapt resource value: 0x7f0c010e
			public const int input_email = 2131493134;
			
			// aapt resource value: 0x7f0c0082
			public const int input_field = 2131492994;
			
			// aapt resource value: 0x7f0c0110
			public const int input_message = 2131493136;
			
			// aapt resource value: 0x7f0c010d
			public const int input_name = 2131493133;
			
			// aapt resource value: 0x7f0c011a
			public const int input_password = 2131493146;
			
			// aapt resource value: 0x7f0c010f
			public const int input_subject = 2131493135;
			
			// aapt resource value: 0x7f0c0001
			public const int item_touch_helper_previous_elevation = 2131492865;
			
			// aapt resource value: 0x7f0c0121
			public const int label_author = 2131493153;
			
			// aapt resource value: 0x7f0c0122
			public const int label_date = 2131493154;
			
			// aapt resource value: 0x7f0c0114
			public const int label_last_updated = 2131493140;
			
			// aapt resource value: 0x7f0c010a
			public const int label_message = 2131493130;
			
			// aapt resource value: 0x7f0c0123
			public const int label_text = 2131493155;
			
			// aapt resource value: 0x7f0c011d
			public const int label_title = 2131493149;
			
			// aapt resource value: 0x7f0c011e
			public const int label_version = 2131493150;
			
			// aapt resource value: 0x7f0c0189
			public const int layoutLeftMenu = 2131493257;
			
			// aapt resource value: 0x7f0c0138
			public const int layoutSubmitVisit = 2131493176;
			
			// aapt resource value: 0x7f0c0026
			public const int left = 2131492902;
			
			// aapt resource value: 0x7f0c012e
			public const int lentaListView = 2131493166;
			
			// aapt resource value: 0x7f0c012a
			public const int lentaOfNewsItemLayout = 2131493162;
			
			// aapt resource value: 0x7f0c0016
			public const int light = 2131492886;
			
			// aapt resource value: 0x7f0c0144
			public const int line1 = 2131493188;
			
			// aapt resource value: 0x7f0c0148
			public const int line3 = 2131493192;
			
			// aapt resource value: 0x7f0c00c9
			public const int linearLayout3 = 2131493065;
			
			// aapt resource value: 0x7f0c00a1
			public const int linearLayout4 = 2131493025;
			
			// aapt resource value: 0x7f0c014b
			public const int linearLayoutDialog = 2131493195;
			
			// aapt resource value: 0x7f0c0131
			public const int linearLayoutMap = 2131493169;
			
			// aapt resource value: 0x7f0c0031
			public const int listMode = 2131492913;
			
			// aapt resource value: 0x7f0c00a7
			public const int listViewClinicSelect = 2131493031;
			
			// aapt resource value: 0x7f0c00b5
			public const int listViewDoctorInfo = 2131493045;
			
			// aapt resource value: 0x7f0c00ea
			public const int listViewFamily = 2131493098;
			
			// aapt resource value: 0x7f0c0130
			public const int listViewForAll = 2131493168;
			
			// aapt resource value: 0x7f0c0139
			public const int listViewMenu = 2131493177;
			
			// aapt resource value: 0x7f0c0135
			public const int listViewMultiSelect = 2131493173;
			
			// aapt resource value: 0x7f0c00a6
			public const int listViewReview = 2131493030;
			
			// aapt resource value: 0x7f0c00d8
			public const int listViewSchedule = 2131493080;
			
			// aapt resource value: 0x7f0c012f
			public const int listViewWithProgress = 2131493167;
			
			// aapt resource value: 0x7f0c0124
			public const int list_attachments = 2131493156;
			
			// aapt resource value: 0x7f0c0118
			public const int list_feedback_messages = 2131493144;
			
			// aapt resource value: 0x7f0c004d
			public const int list_item = 2131492941;
			
			// aapt resource value: 0x7f0c0086
			public const int list_view_messages = 2131492998;
			
			// aapt resource value: 0x7f0c0142
			public const int media_actions = 2131493186;
			
			// aapt resource value: 0x7f0c01b3
			public const int menuItemAccountActivation = 2131493299;
			
			// aapt resource value: 0x7f0c01af
			public const int menuItemAddFile = 2131493295;
			
			// aapt resource value: 0x7f0c01ba
			public const int menuItemAttachFile = 2131493306;
			
			// aapt resource value: 0x7f0c01b1
			public const int menuItemChangePassword = 2131493297;
			
			// aapt resource value: 0x7f0c01a8
			public const int menuItemChangePhoto = 2131493288;
			
			// aapt resource value: 0x7f0c01ae
			public const int menuItemCreateFolder = 2131493294;
			
			// aapt resource value: 0x7f0c01b8
			public const int menuItemForgotPassword = 2131493304;
			
			// aapt resource value: 0x7f0c01ab
			public const int menuItemLoadFileFromStorage = 2131493291;
			
			// aapt resource value: 0x7f0c01aa
			public const int menuItemLoadNewFile = 2131493290;
			
			// aapt resource value: 0x7f0c01b2
			public const int menuItemLogOut = 2131493298;
			
			// aapt resource value: 0x7f0c01b4
			public const int menuItemMakeReview = 2131493300;
			
			// aapt resource value: 0x7f0c01a7
			public const int menuItemOverflow = 2131493287;
			
			// aapt resource value: 0x7f0c01ad
			public const int menuItemPasswordRecovery = 2131493293;
			
			// aapt resource value: 0x7f0c01b9
			public const int menuItemRegister = 2131493305;
			
			// aapt resource value: 0x7f0c01a9
			public const int menuItemRemoveFamilyMember = 2131493289;
			
			// aapt resource value: 0x7f0c01ac
			public const int menuItemRemoveProfile = 2131493292;
			
			// aapt resource value: 0x7f0c01b6
			public const int menuItemSchedule = 2131493302;
			
			// aapt resource value: 0x7f0c01b7
			public const int menuItemSearch = 2131493303;
			
			// aapt resource value: 0x7f0c01b0
			public const int menuItemServerSettings = 2131493296;
			
			// aapt resource value: 0x7f0c01b5
			public const int menuItemSignInForReview = 2131493301;
			
			// aapt resource value: 0x7f0c0040
			public const int middle = 2131492928;
			
			// aapt resource value: 0x7f0c002e
			public const int mini = 2131492910;
			
			// aapt resource value: 0x7f0c003a
			public const int multiply = 2131492922;
			
			// aapt resource value: 0x7f0c00ae
			public const int navigation_header_container = 2131493038;
			
			// aapt resource value: 0x7f0c0044
			public const int never = 2131492932;
			
			// aapt resource value: 0x7f0c000d
			public const int none = 2131492877;
			
			// aapt resource value: 0x7f0c000e
			public const int normal = 2131492878;
			
			// aapt resource value: 0x7f0c014c
			public const int numberPicker = 2131493196;
			
			// aapt resource value: 0x7f0c001e
			public const int parallax = 2131492894;
			
			// aapt resource value: 0x7f0c0052
			public const int parentPanel = 2131492946;
			
			// aapt resource value: 0x7f0c0151
			public const int paymentStatusButton = 2131493201;
			
			// aapt resource value: 0x7f0c014f
			public const int paymentStatusImageView = 2131493199;
			
			// aapt resource value: 0x7f0c014e
			public const int paymentStatusLayout = 2131493198;
			
			// aapt resource value: 0x7f0c0150
			public const int paymentStatusText = 2131493200;
			
			// aapt resource value: 0x7f0c001f
			public const int pin = 2131492895;
			
			// aapt resource value: 0x7f0c00f2
			public const int progressBarExpertList = 2131493106;
			
			// aapt resource value: 0x7f0c00fc
			public const int progressBarOnList = 2131493116;
			
			// aapt resource value: 0x7f0c00a5
			public const int progressBarReview = 2131493029;
			
			// aapt resource value: 0x7f0c00d7
			public const int progressBarSchedule = 2131493079;
			
			// aapt resource value: 0x7f0c0007
			public const int progress_circular = 2131492871;
			
			// aapt resource value: 0x7f0c0008
			public const int progress_horizontal = 2131492872;
			
			// aapt resource value: 0x7f0c0060
			public const int radio = 2131492960;
			
			// aapt resource value: 0x7f0c009a
			public const int ratingBarClinicRating = 2131493018;
			
			// aapt resource value: 0x7f0c00b9
			public const int ratingBarExpertRating = 2131493049;
			
			// aapt resource value: 0x7f0c0161
			public const int ratingBarReview = 2131493217;
			
			// aapt resource value: 0x7f0c0163
			public const int ratingBarReviewValue = 2131493219;
			
			// aapt resource value: 0x7f0c009f
			public const int relativeLayout2 = 2131493023;
			
			// aapt resource value: 0x7f0c0027
			public const int right = 2131492903;
			
			// aapt resource value: 0x7f0c00f6
			public const int rootFilterMapItemsLayout = 2131493110;
			
			// aapt resource value: 0x7f0c007c
			public const int root_wrapper = 2131492988;
			
			// aapt resource value: 0x7f0c000f
			public const int satellite = 2131492879;
			
			// aapt resource value: 0x7f0c003b
			public const int screen = 2131492923;
			
			// aapt resource value: 0x7f0c001c
			public const int scroll = 2131492892;
			
			// aapt resource value: 0x7f0c005a
			public const int scrollIndicatorDown = 2131492954;
			
			// aapt resource value: 0x7f0c0057
			public const int scrollIndicatorUp = 2131492951;
			
			// aapt resource value: 0x7f0c0058
			public const int scrollView = 2131492952;
			
			// aapt resource value: 0x7f0c0167
			public const int scrollViewSearch = 2131493223;
			
			// aapt resource value: 0x7f0c0030
			public const int scrollable = 2131492912;
			
			// aapt resource value: 0x7f0c006a
			public const int search_badge = 2131492970;
			
			// aapt resource value: 0x7f0c0069
			public const int search_bar = 2131492969;
			
			// aapt resource value: 0x7f0c006b
			public const int search_button = 2131492971;
			
			// aapt resource value: 0x7f0c0070
			public const int search_close_btn = 2131492976;
			
			// aapt resource value: 0x7f0c006c
			public const int search_edit_frame = 2131492972;
			
			// aapt resource value: 0x7f0c0072
			public const int search_go_btn = 2131492978;
			
			// aapt resource value: 0x7f0c006d
			public const int search_mag_icon = 2131492973;
			
			// aapt resource value: 0x7f0c006e
			public const int search_plate = 2131492974;
			
			// aapt resource value: 0x7f0c006f
			public const int search_src_text = 2131492975;
			
			// aapt resource value: 0x7f0c0073
			public const int search_voice_btn = 2131492979;
			
			// aapt resource value: 0x7f0c0074
			public const int select_dialog_listview = 2131492980;
			
			// aapt resource value: 0x7f0c013a
			public const int server_type_info = 2131493178;
			
			// aapt resource value: 0x7f0c005f
			public const int shortcut = 2131492959;
			
			// aapt resource value: 0x7f0c0035
			public const int showCustom = 2131492917;
			
			// aapt resource value: 0x7f0c0036
			public const int showHome = 2131492918;
			
			// aapt resource value: 0x7f0c0037
			public const int showTitle = 2131492919;
			
			// aapt resource value: 0x7f0c00ad
			public const int snackbar_action = 2131493037;
			
			// aapt resource value: 0x7f0c00ac
			public const int snackbar_text = 2131493036;
			
			// aapt resource value: 0x7f0c001d
			public const int snap = 2131492893;
			
			// aapt resource value: 0x7f0c0051
			public const int spacer = 2131492945;
			
			// aapt resource value: 0x7f0c017e
			public const int spinnerChooseServices = 2131493246;
			
			// aapt resource value: 0x7f0c0174
			public const int spinnerCityLocation = 2131493236;
			
			// aapt resource value: 0x7f0c0171
			public const int spinnerClinic = 2131493233;
			
			// aapt resource value: 0x7f0c0172
			public const int spinnerDateVisit = 2131493234;
			
			// aapt resource value: 0x7f0c017f
			public const int spinnerPatients = 2131493247;
			
			// aapt resource value: 0x7f0c0170
			public const int spinnerSpeciality = 2131493232;
			
			// aapt resource value: 0x7f0c0009
			public const int split_action_bar = 2131492873;
			
			// aapt resource value: 0x7f0c003c
			public const int src_atop = 2131492924;
			
			// aapt resource value: 0x7f0c003d
			public const int src_in = 2131492925;
			
			// aapt resource value: 0x7f0c003e
			public const int src_over = 2131492926;
			
			// aapt resource value: 0x7f0c0012
			public const int standard = 2131492882;
			
			// aapt resource value: 0x7f0c0028
			public const int start = 2131492904;
			
			// aapt resource value: 0x7f0c0141
			public const int status_bar_latest_event_content = 2131493185;
			
			// aapt resource value: 0x7f0c0071
			public const int submit_area = 2131492977;
			
			// aapt resource value: 0x7f0c0185
			public const int tabIndicatorImage = 2131493253;
			
			// aapt resource value: 0x7f0c0186
			public const int tabIndicatorText = 2131493254;
			
			// aapt resource value: 0x7f0c0032
			public const int tabMode = 2131492914;
			
			// aapt resource value: 0x7f0c0010
			public const int terrain = 2131492880;
			
			// aapt resource value: 0x7f0c000b
			public const int text = 2131492875;
			
			// aapt resource value: 0x7f0c0147
			public const int text2 = 2131493191;
			
			// aapt resource value: 0x7f0c0059
			public const int textSpacerNoButtons = 2131492953;
			
			// aapt resource value: 0x7f0c009d
			public const int textViewAddress = 2131493021;
			
			// aapt resource value: 0x7f0c0136
			public const int textViewClinicName = 2131493174;
			
			// aapt resource value: 0x7f0c009b
			public const int textViewClinicResponsesCount = 2131493019;
			
			// aapt resource value: 0x7f0c017d
			public const int textViewClinicVisit = 2131493245;
			
			// aapt resource value: 0x7f0c00be
			public const int textViewClinics = 2131493054;
			
			// aapt resource value: 0x7f0c0137
			public const int textViewDateTime = 2131493175;
			
			// aapt resource value: 0x7f0c017c
			public const int textViewDateTimeVisit = 2131493244;
			
			// aapt resource value: 0x7f0c00b3
			public const int textViewDayOfMonth = 2131493043;
			
			// aapt resource value: 0x7f0c00b4
			public const int textViewDayOfWeek = 2131493044;
			
			// aapt resource value: 0x7f0c00cf
			public const int textViewExperience = 2131493071;
			
			// aapt resource value: 0x7f0c00d0
			public const int textViewExpertMinCost = 2131493072;
			
			// aapt resource value: 0x7f0c00bb
			public const int textViewExpertResponsesCount = 2131493051;
			
			// aapt resource value: 0x7f0c00a9
			public const int textViewFileName = 2131493033;
			
			// aapt resource value: 0x7f0c019c
			public const int textViewFormSubtitle = 2131493276;
			
			// aapt resource value: 0x7f0c019b
			public const int textViewFormTitle = 2131493275;
			
			// aapt resource value: 0x7f0c018d
			public const int textViewHeaderForTime = 2131493261;
			
			// aapt resource value: 0x7f0c013c
			public const int textViewItemForMenu = 2131493180;
			
			// aapt resource value: 0x7f0c0127
			public const int textViewLentaDate = 2131493159;
			
			// aapt resource value: 0x7f0c0129
			public const int textViewLentaText = 2131493161;
			
			// aapt resource value: 0x7f0c012c
			public const int textViewLentaTextFirstTwoParagraphs = 2131493164;
			
			// aapt resource value: 0x7f0c012b
			public const int textViewLentaTextLongLead = 2131493163;
			
			// aapt resource value: 0x7f0c0133
			public const int textViewName = 2131493171;
			
			// aapt resource value: 0x7f0c009c
			public const int textViewNameAddress = 2131493020;
			
			// aapt resource value: 0x7f0c0126
			public const int textViewNameLenta = 2131493158;
			
			// aapt resource value: 0x7f0c00bc
			public const int textViewNameSurname = 2131493052;
			
			// aapt resource value: 0x7f0c0096
			public const int textViewProfileEmail = 2131493014;
			
			// aapt resource value: 0x7f0c0095
			public const int textViewProfileName = 2131493013;
			
			// aapt resource value: 0x7f0c01a4
			public const int textViewReferenceLicenseToUse = 2131493284;
			
			// aapt resource value: 0x7f0c01a5
			public const int textViewReferencePrivacyPolicy = 2131493285;
			
			// aapt resource value: 0x7f0c01a3
			public const int textViewReferenceTermsOfUse = 2131493283;
			
			// aapt resource value: 0x7f0c00ed
			public const int textViewRemoveFile = 2131493101;
			
			// aapt resource value: 0x7f0c0157
			public const int textViewRemoveUserProfileSubTitle = 2131493207;
			
			// aapt resource value: 0x7f0c0156
			public const int textViewRemoveUserProfileTitle = 2131493206;
			
			// aapt resource value: 0x7f0c00ee
			public const int textViewRenameFile = 2131493102;
			
			// aapt resource value: 0x7f0c0164
			public const int textViewReviewDate = 2131493220;
			
			// aapt resource value: 0x7f0c0166
			public const int textViewReviewEvaluation = 2131493222;
			
			// aapt resource value: 0x7f0c0162
			public const int textViewReviewName = 2131493218;
			
			// aapt resource value: 0x7f0c0165
			public const int textViewReviewText = 2131493221;
			
			// aapt resource value: 0x7f0c00ca
			public const int textViewSources = 2131493066;
			
			// aapt resource value: 0x7f0c00cb
			public const int textViewSourcesValue = 2131493067;
			
			// aapt resource value: 0x7f0c00bd
			public const int textViewSpeciality = 2131493053;
			
			// aapt resource value: 0x7f0c00cd
			public const int textViewStateOfRequest = 2131493069;
			
			// aapt resource value: 0x7f0c018a
			public const int textViewTimeItem = 2131493258;
			
			// aapt resource value: 0x7f0c018b
			public const int textViewTimeItemLine = 2131493259;
			
			// aapt resource value: 0x7f0c018f
			public const int textViewTimeItemLine1 = 2131493263;
			
			// aapt resource value: 0x7f0c0191
			public const int textViewTimeItemLine2 = 2131493265;
			
			// aapt resource value: 0x7f0c0193
			public const int textViewTimeItemLine3 = 2131493267;
			
			// aapt resource value: 0x7f0c0195
			public const int textViewTimeItemLine4 = 2131493269;
			
			// aapt resource value: 0x7f0c0197
			public const int textViewTimeItemLine5 = 2131493271;
			
			// aapt resource value: 0x7f0c0199
			public const int textViewTimeItemLine6 = 2131493273;
			
			// aapt resource value: 0x7f0c00cc
			public const int textViewTimeOfWork = 2131493068;
			
			// aapt resource value: 0x7f0c00b6
			public const int textViewTitleInfo = 2131493046;
			
			// aapt resource value: 0x7f0c013e
			public const int textViewUserName = 2131493182;
			
			// aapt resource value: 0x7f0c00b7
			public const int textViewValueInfo = 2131493047;
			
			// aapt resource value: 0x7f0c009e
			public const int textViewWorkTime = 2131493022;
			
			// aapt resource value: 0x7f0c0119
			public const int text_headline = 2131493145;
			
			// aapt resource value: 0x7f0c0089
			public const int text_view_date_balloon = 2131493001;
			
			// aapt resource value: 0x7f0c0092
			public const int text_view_filename = 2131493010;
			
			// aapt resource value: 0x7f0c007f
			public const int text_view_header = 2131492991;
			
			// aapt resource value: 0x7f0c0091
			public const int text_view_message = 2131493009;
			
			// aapt resource value: 0x7f0c0094
			public const int text_view_message_date = 2131493012;
			
			// aapt resource value: 0x7f0c0093
			public const int text_view_name = 2131493011;
			
			// aapt resource value: 0x7f0c017b
			public const int text_view_payment_status = 2131493243;
			
			// aapt resource value: 0x7f0c0145
			public const int time = 2131493189;
			
			// aapt resource value: 0x7f0c004f
			public const int title = 2131492943;
			
			// aapt resource value: 0x7f0c0054
			public const int title_template = 2131492948;
			
			// aapt resource value: 0x7f0c0029
			public const int top = 2131492905;
			
			// aapt resource value: 0x7f0c0053
			public const int topPanel = 2131492947;
			
			// aapt resource value: 0x7f0c00aa
			public const int touch_outside = 2131493034;
			
			// aapt resource value: 0x7f0c000a
			public const int up = 2131492874;
			
			// aapt resource value: 0x7f0c0038
			public const int useLogo = 2131492920;
			
			// aapt resource value: 0x7f0c011c
			public const int view_header = 2131493148;
			
			// aapt resource value: 0x7f0c0000
			public const int view_offset_helper = 2131492864;
			
			// aapt resource value: 0x7f0c014d
			public const int webView = 2131493197;
			
			// aapt resource value: 0x7f0c0120
			public const int web_update_details = 2131493152;
			
			// aapt resource value: 0x7f0c01a6
			public const int webview = 2131493286;
			
			// aapt resource value: 0x7f0c0013
			public const int wide = 2131492883;
			
			// aapt resource value: 0x7f0c0125
			public const int window = 2131493157;
			
			// aapt resource value: 0x7f0c0045
			public const int withText = 2131492933;
			
			// aapt resource value: 0x7f0c00bf
			public const int workTimeAllLayouts = 2131493055;
			
			// aapt resource value: 0x7f0c00c1
			public const int workTimeFirstDayOfWeekLayout = 2131493057;
			
			// aapt resource value: 0x7f0c00c0
			public const int workTimeFirstLayout = 2131493056;
			
			// aapt resource value: 0x7f0c00c2
			public const int workTimeFirstTimeValueLayout = 2131493058;
			
			// aapt resource value: 0x7f0c00c4
			public const int workTimeSecondDayOfWeekLayout = 2131493060;
			
			// aapt resource value: 0x7f0c00c3
			public const int workTimeSecondLayout = 2131493059;
			
			// aapt resource value: 0x7f0c00c5
			public const int workTimeSecondTimeValueLayout = 2131493061;
			
			// aapt resource value: 0x7f0c00c7
			public const int workTimeThirdDayOfWeekLayout = 2131493063;
			
			// aapt resource value: 0x7f0c00c6
			public const int workTimeThirdLayout = 2131493062;
			
			// aapt resource value: 0x7f0c00c8
			public const int workTimeThirdTimeValueLayout = 2131493064;
			
			// aapt resource value: 0x7f0c0039
			public const int wrap_content = 2131492921;
			
			// aapt resource value: 0x7f0c0090
			public const int wrapper = 2131493008;
			
			// aapt resource value: 0x7f0c0111
			public const int wrapper_attachments = 2131493137;
			
			// aapt resource value: 0x7f0c010c
			public const int wrapper_feedback = 2131493132;
			
			// aapt resource value: 0x7f0c010b
			public const int wrapper_feedback_scroll = 2131493131;
			
			// aapt resource value: 0x7f0c0113
			public const int wrapper_messages = 2131493139;
			
			// aapt resource value: 0x7f0c0115
			public const int wrapper_messages_buttons = 2131493141;
			
			// aapt resource value: 0x7f0c01bb
			public const int CalendarView = 2131493307;
			
			// aapt resource value: 0x7f0c01bc
			public const int DoctorItem = 2131493308;
			
			// aapt resource value: 0x7f0c01bd
			public const int DoctorScheduleCalendar = 2131493309;
			
			// aapt resource value: 0x7f0c01be
			public const int DoctorScheduleDoctorItem = 2131493310;
			
			// aapt resource value: 0x7f0c01bf
			public const int DoctorScheduleProgress = 2131493311;
			
			// aapt resource value: 0x7f0c01c0
			public const int DoctorScheduleTiming = 2131493312;
			
			// aapt resource value: 0x7f0c01c1
			public const int DoctorScheduleVisitButton = 2131493313;
			
			// aapt resource value: 0x7f0c01c2
			public const int EmptyListMessage = 2131493314;
			
			// aapt resource value: 0x7f0c01c3
			public const int EmptyListMessageImage = 2131493315;
			
			// aapt resource value: 0x7f0c01c4
			public const int EmptyListMessageText = 2131493316;
			
			// aapt resource value: 0x7f0c01c5
			public const int FileNameImageView = 2131493317;
			
			// aapt resource value: 0x7f0c01c6
			public const int FileNameTextView = 2131493318;
			
			// aapt resource value: 0x7f0c01c7
			public const int GridView1 = 2131493319;
			
			// aapt resource value: 0x7f0c01c8
			public const int ImgViewOverlay_1 = 2131493320;
			
			// aapt resource value: 0x7f0c01c9
			public const int LeftMenu = 2131493321;
			
			// aapt resource value: 0x7f0c01ca
			public const int ListView = 2131493322;
			
			// aapt resource value: 0x7f0c01cb
			public const int PayVisit = 2131493323;
			
			// aapt resource value: 0x7f0c01cc
			public const int Progress = 2131493324;
			
			// aapt resource value: 0x7f0c01cd
			public const int Recovery = 2131493325;
			
			// aapt resource value: 0x7f0c01ce
			public const int RegistrationEditTextConfirmCode = 2131493326;
			
			// aapt resource value: 0x7f0c01cf
			public const int SignUp = 2131493327;
			
			// aapt resource value: 0x7f0c01d0
			public const int TxtViewOverlay_Txt_1 = 2131493328;
			
			// aapt resource value: 0x7f0c01d1
			public const int ViewInfo_Doc = 2131493329;
			
			// aapt resource value: 0x7f0c01d2
			public const int ViewOverlay_1 = 2131493330;
			
			// aapt resource value: 0x7f0c01d3
			public const int action_search = 2131493331;
			
			// aapt resource value: 0x7f0c01d4
			public const int addressClinicTextView = 2131493332;
			
			// aapt resource value: 0x7f0c01d5
			public const int btnCancelVisit = 2131493333;
			
			// aapt resource value: 0x7f0c01d6
			public const int btnGoToVisit = 2131493334;
			
			// aapt resource value: 0x7f0c01d7
			public const int btnSearch = 2131493335;
			
			// aapt resource value: 0x7f0c01d8
			public const int btnSubmitVisit = 2131493336;
			
			// aapt resource value: 0x7f0c01d9
			public const int btn_SignIn = 2131493337;
			
			// aapt resource value: 0x7f0c01da
			public const int buttonSearch = 2131493338;
			
			// aapt resource value: 0x7f0c01db
			public const int cardExpiredMonthSpinner = 2131493339;
			
			// aapt resource value: 0x7f0c01dc
			public const int cardExpiredYearSpinner = 2131493340;
			
			// aapt resource value: 0x7f0c01dd
			public const int cardHolderName = 2131493341;
			
			// aapt resource value: 0x7f0c01de
			public const int cardNumber = 2131493342;
			
			// aapt resource value: 0x7f0c01df
			public const int clinicImageViewImg = 2131493343;
			
			// aapt resource value: 0x7f0c01e0
			public const int clinicRatingBar = 2131493344;
			
			// aapt resource value: 0x7f0c01e1
			public const int clinicTitletextView = 2131493345;
			
			// aapt resource value: 0x7f0c01e2
			public const int clinicsTextView = 2131493346;
			
			// aapt resource value: 0x7f0c01e3
			public const int cvcCode = 2131493347;
			
			// aapt resource value: 0x7f0c01e4
			public const int dialog_doc_search_etclinic = 2131493348;
			
			// aapt resource value: 0x7f0c01e5
			public const int dialog_doc_search_etend_date = 2131493349;
			
			// aapt resource value: 0x7f0c01e6
			public const int dialog_doc_search_etend_experience = 2131493350;
			
			// aapt resource value: 0x7f0c01e7
			public const int dialog_doc_search_etend_time = 2131493351;
			
			// aapt resource value: 0x7f0c01e8
			public const int dialog_doc_search_etmax_price = 2131493352;
			
			// aapt resource value: 0x7f0c01e9
			public const int dialog_doc_search_etmin_price = 2131493353;
			
			// aapt resource value: 0x7f0c01ea
			public const int dialog_doc_search_etservice = 2131493354;
			
			// aapt resource value: 0x7f0c01eb
			public const int dialog_doc_search_etspeciality = 2131493355;
			
			// aapt resource value: 0x7f0c01ec
			public const int dialog_doc_search_etstart_date = 2131493356;
			
			// aapt resource value: 0x7f0c01ed
			public const int dialog_doc_search_etstart_experience = 2131493357;
			
			// aapt resource value: 0x7f0c01ee
			public const int dialog_doc_search_etstart_time = 2131493358;
			
			// aapt resource value: 0x7f0c01ef
			public const int dialog_doc_search_etsurname = 2131493359;
			
			// aapt resource value: 0x7f0c01f0
			public const int doctorAddToFavoriteButton = 2131493360;
			
			// aapt resource value: 0x7f0c01f1
			public const int doctorAddToFavoriteButtonTextView = 2131493361;
			
			// aapt resource value: 0x7f0c01f2
			public const int doctorFIOtextView = 2131493362;
			
			// aapt resource value: 0x7f0c01f3
			public const int doctorImageViewImg = 2131493363;
			
			// aapt resource value: 0x7f0c01f4
			public const int doctorItem = 2131493364;
			
			// aapt resource value: 0x7f0c01f5
			public const int doctorLinkTextView = 2131493365;
			
			// aapt resource value: 0x7f0c01f6
			public const int doctorRatingBar = 2131493366;
			
			// aapt resource value: 0x7f0c01f7
			public const int doctor_item = 2131493367;
			
			// aapt resource value: 0x7f0c01f8
			public const int doctor_search_list_item_add_to_favorites = 2131493368;
			
			// aapt resource value: 0x7f0c01f9
			public const int doctor_search_list_item_add_to_favorites_doctor_image_view = 2131493369;
			
			// aapt resource value: 0x7f0c01fa
			public const int doctor_search_list_item_add_to_favorites_references_text_view = 2131493370;
			
			// aapt resource value: 0x7f0c01fb
			public const int doctor_search_list_item_clinics_text_view = 2131493371;
			
			// aapt resource value: 0x7f0c01fc
			public const int doctor_search_list_item_doctor_image_view = 2131493372;
			
			// aapt resource value: 0x7f0c01fd
			public const int doctor_search_list_item_name_text_view = 2131493373;
			
			// aapt resource value: 0x7f0c01fe
			public const int doctor_search_list_item_rating_bar = 2131493374;
			
			// aapt resource value: 0x7f0c01ff
			public const int doctor_search_list_item_response_count_text_view = 2131493375;
			
			// aapt resource value: 0x7f0c0200
			public const int doctor_search_list_item_specialty_text_view = 2131493376;
			
			// aapt resource value: 0x7f0c0201
			public const int doctor_search_list_item_work_time_all_layouts = 2131493377;
			
			// aapt resource value: 0x7f0c0202
			public const int doctor_search_list_item_work_time_first_layout = 2131493378;
			
			// aapt resource value: 0x7f0c0203
			public const int doctor_search_list_item_work_time_first_layout_day_of_week = 2131493379;
			
			// aapt resource value: 0x7f0c0204
			public const int doctor_search_list_item_work_time_first_layout_time_value = 2131493380;
			
			// aapt resource value: 0x7f0c0205
			public const int doctor_search_list_item_work_time_second_layout = 2131493381;
			
			// aapt resource value: 0x7f0c0206
			public const int doctor_search_list_item_work_time_second_layout_day_of_week = 2131493382;
			
			// aapt resource value: 0x7f0c0207
			public const int doctor_search_list_item_work_time_second_layout_time_value = 2131493383;
			
			// aapt resource value: 0x7f0c0208
			public const int doctor_search_list_item_work_time_third_layout = 2131493384;
			
			// aapt resource value: 0x7f0c0209
			public const int doctor_search_list_item_work_time_third_layout_day_of_week = 2131493385;
			
			// aapt resource value: 0x7f0c020a
			public const int doctor_search_list_item_work_time_third_layout_time_value = 2131493386;
			
			// aapt resource value: 0x7f0c020b
			public const int doctors_list_item_current_visits_or_old_visits_arange_time_text_view = 2131493387;
			
			// aapt resource value: 0x7f0c020c
			public const int doctors_list_item_current_visits_or_old_visits_state_text_view = 2131493388;
			
			// aapt resource value: 0x7f0c020d
			public const int edtTxt_Login = 2131493389;
			
			// aapt resource value: 0x7f0c020e
			public const int edtTxt_Password = 2131493390;
			
			// aapt resource value: 0x7f0c020f
			public const int emptyListImage = 2131493391;
			
			// aapt resource value: 0x7f0c0210
			public const int emptyListMessage = 2131493392;
			
			// aapt resource value: 0x7f0c0211
			public const int emptyListMessageText = 2131493393;
			
			// aapt resource value: 0x7f0c0212
			public const int encouragement_back = 2131493394;
			
			// aapt resource value: 0x7f0c0213
			public const int etFilter = 2131493395;
			
			// aapt resource value: 0x7f0c0214
			public const int etSCCity = 2131493396;
			
			// aapt resource value: 0x7f0c0215
			public const int etSCClinic = 2131493397;
			
			// aapt resource value: 0x7f0c0216
			public const int etSCDateEnd = 2131493398;
			
			// aapt resource value: 0x7f0c0217
			public const int etSCDateStart = 2131493399;
			
			// aapt resource value: 0x7f0c0218
			public const int etSCDaysOfWeek = 2131493400;
			
			// aapt resource value: 0x7f0c0219
			public const int etSCDoctorSurname = 2131493401;
			
			// aapt resource value: 0x7f0c021a
			public const int etSCPriceMax = 2131493402;
			
			// aapt resource value: 0x7f0c021b
			public const int etSCPriceMin = 2131493403;
			
			// aapt resource value: 0x7f0c021c
			public const int etSCService = 2131493404;
			
			// aapt resource value: 0x7f0c021d
			public const int etSCSpeciality = 2131493405;
			
			// aapt resource value: 0x7f0c021e
			public const int etSCTimeEnd = 2131493406;
			
			// aapt resource value: 0x7f0c021f
			public const int etSCTimeStart = 2131493407;
			
			// aapt resource value: 0x7f0c0220
			public const int etSearchClinic = 2131493408;
			
			// aapt resource value: 0x7f0c0221
			public const int etSearchLastname = 2131493409;
			
			// aapt resource value: 0x7f0c0222
			public const int etSearchSpeciality = 2131493410;
			
			// aapt resource value: 0x7f0c0223
			public const int et_choose_specialties = 2131493411;
			
			// aapt resource value: 0x7f0c0224
			public const int et_clinic = 2131493412;
			
			// aapt resource value: 0x7f0c0225
			public const int experienceTextConst = 2131493413;
			
			// aapt resource value: 0x7f0c0226
			public const int favorite_btn_doctor = 2131493414;
			
			// aapt resource value: 0x7f0c0227
			public const int gdh_button_search = 2131493415;
			
			// aapt resource value: 0x7f0c0228
			public const int gdh_gridview = 2131493416;
			
			// aapt resource value: 0x7f0c0229
			public const int gdh_list_item_progress = 2131493417;
			
			// aapt resource value: 0x7f0c022a
			public const int gmapviewSearch = 2131493418;
			
			// aapt resource value: 0x7f0c022b
			public const int gridFavoriteDoctorsTablet = 2131493419;
			
			// aapt resource value: 0x7f0c022c
			public const int gridView = 2131493420;
			
			// aapt resource value: 0x7f0c022d
			public const int imageMessage = 2131493421;
			
			// aapt resource value: 0x7f0c022e
			public const int imageViewEmptyState = 2131493422;
			
			// aapt resource value: 0x7f0c022f
			public const int img_alert_message = 2131493423;
			
			// aapt resource value: 0x7f0c0230
			public const int layoutEmptyStateVisitOldNew = 2131493424;
			
			// aapt resource value: 0x7f0c0231
			public const int linearButtonsLayout = 2131493425;
			
			// aapt resource value: 0x7f0c0232
			public const int linearLayoutDoctor = 2131493426;
			
			// aapt resource value: 0x7f0c0233
			public const int listFavoriteDoctorsTablet = 2131493427;
			
			// aapt resource value: 0x7f0c0234
			public const int listView = 2131493428;
			
			// aapt resource value: 0x7f0c0235
			public const int listView1 = 2131493429;
			
			// aapt resource value: 0x7f0c0236
			public const int listViewDoctors = 2131493430;
			
			// aapt resource value: 0x7f0c0237
			public const int loading = 2131493431;
			
			// aapt resource value: 0x7f0c0238
			public const int lvAnimalAppointment = 2131493432;
			
			// aapt resource value: 0x7f0c0239
			public const int lvAnimalAppointmentEmpryMessageHolder = 2131493433;
			
			// aapt resource value: 0x7f0c023a
			public const int lvAnimalAppointmentEmptyMessageImageView = 2131493434;
			
			// aapt resource value: 0x7f0c023b
			public const int lvAnimalAppointmentEmptyMessageTextView = 2131493435;
			
			// aapt resource value: 0x7f0c023c
			public const int lvFastVisits = 2131493436;
			
			// aapt resource value: 0x7f0c023d
			public const int main_content = 2131493437;
			
			// aapt resource value: 0x7f0c023e
			public const int main_list_item = 2131493438;
			
			// aapt resource value: 0x7f0c023f
			public const int map = 2131493439;
			
			// aapt resource value: 0x7f0c0240
			public const int mapView = 2131493440;
			
			// aapt resource value: 0x7f0c0241
			public const int menuCancelAppointment = 2131493441;
			
			// aapt resource value: 0x7f0c0242
			public const int menuPaymentBalance = 2131493442;
			
			// aapt resource value: 0x7f0c0243
			public const int menuSearch = 2131493443;
			
			// aapt resource value: 0x7f0c0244
			public const int messages = 2131493444;
			
			// aapt resource value: 0x7f0c0245
			public const int my_documents_menu_action_create = 2131493445;
			
			// aapt resource value: 0x7f0c0246
			public const int my_documents_menu_action_upload = 2131493446;
			
			// aapt resource value: 0x7f0c0247
			public const int navDrawerItem_icon = 2131493447;
			
			// aapt resource value: 0x7f0c0248
			public const int navDrawerItem_title = 2131493448;
			
			// aapt resource value: 0x7f0c0249
			public const int navHeader_profileImage = 2131493449;
			
			// aapt resource value: 0x7f0c024a
			public const int navHeader_profileName = 2131493450;
			
			// aapt resource value: 0x7f0c024b
			public const int noDataImage = 2131493451;
			
			// aapt resource value: 0x7f0c024c
			public const int noDataLayout = 2131493452;
			
			// aapt resource value: 0x7f0c024d
			public const int noDataText = 2131493453;
			
			// aapt resource value: 0x7f0c024e
			public const int no_content = 2131493454;
			
			// aapt resource value: 0x7f0c024f
			public const int no_result_message = 2131493455;
			
			// aapt resource value: 0x7f0c0250
			public const int no_result_message_container = 2131493456;
			
			// aapt resource value: 0x7f0c0251
			public const int numberPicker1 = 2131493457;
			
			// aapt resource value: 0x7f0c0252
			public const int paySchedule = 2131493458;
			
			// aapt resource value: 0x7f0c0253
			public const int paymentButton = 2131493459;
			
			// aapt resource value: 0x7f0c0254
			public const int pbActivityRennobexProgress = 2131493460;
			
			// aapt resource value: 0x7f0c0255
			public const int pbSpinner = 2131493461;
			
			// aapt resource value: 0x7f0c0256
			public const int priceTextView = 2131493462;
			
			// aapt resource value: 0x7f0c0257
			public const int progress = 2131493463;
			
			// aapt resource value: 0x7f0c0258
			public const int progressBarClinics = 2131493464;
			
			// aapt resource value: 0x7f0c0259
			public const int progress_loader = 2131493465;
			
			// aapt resource value: 0x7f0c025a
			public const int ratingBar = 2131493466;
			
			// aapt resource value: 0x7f0c025b
			public const int renameFileName = 2131493467;
			
			// aapt resource value: 0x7f0c025c
			public const int responcesCountTextView = 2131493468;
			
			// aapt resource value: 0x7f0c025d
			public const int reviewEditText = 2131493469;
			
			// aapt resource value: 0x7f0c025e
			public const int search_dialog_doctor_line_focus = 2131493470;
			
			// aapt resource value: 0x7f0c025f
			public const int search_doctor_date_end = 2131493471;
			
			// aapt resource value: 0x7f0c0260
			public const int search_doctor_date_start = 2131493472;
			
			// aapt resource value: 0x7f0c0261
			public const int search_doctor_et_city = 2131493473;
			
			// aapt resource value: 0x7f0c0262
			public const int search_doctor_et_clinic = 2131493474;
			
			// aapt resource value: 0x7f0c0263
			public const int search_doctor_et_day_of_week = 2131493475;
			
			// aapt resource value: 0x7f0c0264
			public const int search_doctor_et_doctor_surname = 2131493476;
			
			// aapt resource value: 0x7f0c0265
			public const int search_doctor_et_service = 2131493477;
			
			// aapt resource value: 0x7f0c0266
			public const int search_doctor_et_speciality = 2131493478;
			
			// aapt resource value: 0x7f0c0267
			public const int search_doctor_price_max = 2131493479;
			
			// aapt resource value: 0x7f0c0268
			public const int search_doctor_price_min = 2131493480;
			
			// aapt resource value: 0x7f0c0269
			public const int search_doctor_time_end = 2131493481;
			
			// aapt resource value: 0x7f0c026a
			public const int search_doctor_time_start = 2131493482;
			
			// aapt resource value: 0x7f0c026b
			public const int sp_city_location = 2131493483;
			
			// aapt resource value: 0x7f0c026c
			public const int specialityTextView = 2131493484;
			
			// aapt resource value: 0x7f0c026d
			public const int spinnerChooseSevices = 2131493485;
			
			// aapt resource value: 0x7f0c026e
			public const int sumLabel = 2131493486;
			
			// aapt resource value: 0x7f0c026f
			public const int tabIcon = 2131493487;
			
			// aapt resource value: 0x7f0c0270
			public const int tabMenu_serverUrl = 2131493488;
			
			// aapt resource value: 0x7f0c0271
			public const int tabText = 2131493489;
			
			// aapt resource value: 0x7f0c0272
			public const int tabViewMenu = 2131493490;
			
			// aapt resource value: 0x7f0c0273
			public const int tdl_empty_list_message = 2131493491;
			
			// aapt resource value: 0x7f0c0274
			public const int tdl_empty_list_message_image = 2131493492;
			
			// aapt resource value: 0x7f0c0275
			public const int tdl_empty_list_message_text = 2131493493;
			
			// aapt resource value: 0x7f0c0276
			public const int textMessage = 2131493494;
			
			// aapt resource value: 0x7f0c0277
			public const int textViewEmptyState = 2131493495;
			
			// aapt resource value: 0x7f0c0278
			public const int tvEmptyList = 2131493496;
			
			// aapt resource value: 0x7f0c0279
			public const int txtClinic = 2131493497;
			
			// aapt resource value: 0x7f0c027a
			public const int txtDateTime = 2131493498;
			
			// aapt resource value: 0x7f0c027b
			public const int txtVisitPriceValue = 2131493499;
			
			// aapt resource value: 0x7f0c027c
			public const int txt_alert_message = 2131493500;
			
			// aapt resource value: 0x7f0c027d
			public const int txt_encouragement_back = 2131493501;
			
			// aapt resource value: 0x7f0c027e
			public const int viewAvailable_Schedules1 = 2131493502;
			
			// aapt resource value: 0x7f0c027f
			public const int visitDoctorFormClinic = 2131493503;
			
			// aapt resource value: 0x7f0c0280
			public const int visitDoctorFormComment = 2131493504;
			
			// aapt resource value: 0x7f0c0281
			public const int visitDoctorFormDate = 2131493505;
			
			// aapt resource value: 0x7f0c0282
			public const int visitDoctorFormFiles = 2131493506;
			
			// aapt resource value: 0x7f0c0283
			public const int visitDoctorFormReferenceLicenseToUse = 2131493507;
			
			// aapt resource value: 0x7f0c0284
			public const int visitDoctorFormReferencePrivacyPolicy = 2131493508;
			
			// aapt resource value: 0x7f0c0285
			public const int visitDoctorFormReferenceTermsOfUse = 2131493509;
			
			// aapt resource value: 0x7f0c0286
			public const int visitDoctorFormSaveDraftButton = 2131493510;
			
			// aapt resource value: 0x7f0c0287
			public const int visitDoctorFormSendRequestButton = 2131493511;
			
			// aapt resource value: 0x7f0c0288
			public const int visitDoctorFormService = 2131493512;
			
			// aapt resource value: 0x7f0c0289
			public const int visitDoctorFormState = 2131493513;
			
			// aapt resource value: 0x7f0c028a
			public const int visitDoctorFormSubtitleTextView = 2131493514;
			
			// aapt resource value: 0x7f0c028b
			public const int visitDoctorFormTitleTextView = 2131493515;
			
			// aapt resource value: 0x7f0c028c
			public const int workingClinicTextView = 2131493516;
			
			// aapt resource value: 0x7f0c028d
			public const int menuSort = 2131493517;
			
			// aapt resource value: 0x7f0c028e
			public const int editTextProfileSnils = 2131493518;
			
			static Id() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id() {
			}
		}
		
		public class Integer {
			
			// aapt resource value: 0x7f090004
			public const int abc_config_activityDefaultDur = 2131296260;
			
			// aapt resource value: 0x7f090005
			public const int abc_config_activityShortDur = 2131296261;
			
			// aapt resource value: 0x7f090003
			public const int abc_max_action_buttons = 2131296259;
			
			// aapt resource value: 0x7f090002
			public const int bottom_sheet_slide_duration = 2131296258;
			
			// aapt resource value: 0x7f090006
			public const int cancel_button_image_alpha = 2131296262;
			
			// aapt resource value: 0x7f090001
			public const int design_snackbar_text_max_lines = 2131296257;
			
			// aapt resource value: 0x7f090000
			public const int google_play_services_version = 2131296256;
			
			// aapt resource value: 0x7f090007
			public const int status_bar_notification_info_maxnum = 2131296263;
			
			static Integer() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Integer() {
			}
		}
		
		public class Layout {
			
			// aapt resource value: 0x7f030000
			public const int abc_action_bar_title_item = 2130903040;
			
			// aapt resource value: 0x7f030001
			public const int abc_action_bar_up_container = 2130903041;
			
			// aapt resource value: 0x7f030002
			public const int abc_action_bar_view_list_nav_layout = 2130903042;
			
			// aapt resource value: 0x7f030003
			public const int abc_action_menu_item_layout = 2130903043;
			
			// aapt resource value: 0x7f030004
			public const int abc_action_menu_layout = 2130903044;
			
			// aapt resource value: 0x7f030005
			public const int abc_action_mode_bar = 2130903045;
			
			// aapt resource value: 0x7f030006
			public const int abc_action_mode_close_item_material = 2130903046;
			
			// aapt resource value: 0x7f030007
			public const int abc_activity_chooser_view = 2130903047;
			
			// aapt resource value: 0x7f030008
			public const int abc_activity_chooser_view_list_item = 2130903048;
			
			// aapt resource value: 0x7f030009
			public const int abc_alert_dialog_button_bar_material = 2130903049;
			
			// aapt resource value: 0x7f03000a
			public const int abc_alert_dialog_material = 2130903050;
			
			// aapt resource value: 0x7f03000b
			public const int abc_dialog_title_material = 2130903051;
			
			// aapt resource value: 0x7f03000c
			public const int abc_expanded_menu_layout = 2130903052;
			
			// aapt resource value: 0x7f03000d
			public const int abc_list_menu_item_checkbox = 2130903053;
			
			// aapt resource value: 0x7f03000e
			public const int abc_list_menu_item_icon = 2130903054;
			
			// aapt resource value: 0x7f03000f
			public const int abc_list_menu_item_layout = 2130903055;
			
			// aapt resource value: 0x7f030010
			public const int abc_list_menu_item_radio = 2130903056;
			
			// aapt resource value: 0x7f030011
			public const int abc_popup_menu_item_layout = 2130903057;
			
			// aapt resource value: 0x7f030012
			public const int abc_screen_content_include = 2130903058;
			
			// aapt resource value: 0x7f030013
			public const int abc_screen_simple = 2130903059;
			
			// aapt resource value: 0x7f030014
			public const int abc_screen_simple_overlay_action_mode = 2130903060;
			
			// aapt resource value: 0x7f030015
			public const int abc_screen_toolbar = 2130903061;
			
			// aapt resource value: 0x7f030016
			public const int abc_search_dropdown_item_icons_2line = 2130903062;
			
			// aapt resource value: 0x7f030017
			public const int abc_search_view = 2130903063;
			
			// aapt resource value: 0x7f030018
			public const int abc_select_dialog_material = 2130903064;
			
			// aapt resource value: 0x7f030019
			public const int Activation = 2130903065;
			
			// aapt resource value: 0x7f03001a
			public const int ChangePassword = 2130903066;
			
			// aapt resource value: 0x7f03001b
			public const int chat_activity = 2130903067;
			
			// aapt resource value: 0x7f03001c
			public const int chat_date_balloon = 2130903068;
			
			// aapt resource value: 0x7f03001d
			public const int chat_list_item = 2130903069;
			
			// aapt resource value: 0x7f03001e
			public const int chat_message_my = 2130903070;
			
			// aapt resource value: 0x7f03001f
			public const int chat_message_other = 2130903071;
			
			// aapt resource value: 0x7f030020
			public const int ClientProfile = 2130903072;
			
			// aapt resource value: 0x7f030021
			public const int ClinicGrid = 2130903073;
			
			// aapt resource value: 0x7f030022
			public const int ClinicItem = 2130903074;
			
			// aapt resource value: 0x7f030023
			public const int ClinicList = 2130903075;
			
			// aapt resource value: 0x7f030024
			public const int ClinicReview = 2130903076;
			
			// aapt resource value: 0x7f030025
			public const int ClinicSelectDialog = 2130903077;
			
			// aapt resource value: 0x7f030026
			public const int CreateFolderConfirmationDialog = 2130903078;
			
			// aapt resource value: 0x7f030027
			public const int DeleteFileConfirmationDialog = 2130903079;
			
			// aapt resource value: 0x7f030028
			public const int design_bottom_sheet_dialog = 2130903080;
			
			// aapt resource value: 0x7f030029
			public const int design_layout_snackbar = 2130903081;
			
			// aapt resource value: 0x7f03002a
			public const int design_layout_snackbar_include = 2130903082;
			
			// aapt resource value: 0x7f03002b
			public const int design_layout_tab_icon = 2130903083;
			
			// aapt resource value: 0x7f03002c
			public const int design_layout_tab_text = 2130903084;
			
			// aapt resource value: 0x7f03002d
			public const int design_menu_item_action_area = 2130903085;
			
			// aapt resource value: 0x7f03002e
			public const int design_navigation_item = 2130903086;
			
			// aapt resource value: 0x7f03002f
			public const int design_navigation_item_header = 2130903087;
			
			// aapt resource value: 0x7f030030
			public const int design_navigation_item_separator = 2130903088;
			
			// aapt resource value: 0x7f030031
			public const int design_navigation_item_subheader = 2130903089;
			
			// aapt resource value: 0x7f030032
			public const int design_navigation_menu = 2130903090;
			
			// aapt resource value: 0x7f030033
			public const int design_navigation_menu_item = 2130903091;
			
			// aapt resource value: 0x7f030034
			public const int DoctorCalendarItem = 2130903092;
			
			// aapt resource value: 0x7f030035
			public const int DoctorInfoList = 2130903093;
			
			// aapt resource value: 0x7f030036
			public const int DoctorInfoRow = 2130903094;
			
			// aapt resource value: 0x7f030037
			public const int DoctorItem = 2130903095;
			
			// aapt resource value: 0x7f030038
			public const int DoctorItemCurrentVisit = 2130903096;
			
			// aapt resource value: 0x7f030039
			public const int DoctorItemDetailed = 2130903097;
			
			// aapt resource value: 0x7f03003a
			public const int DoctorItemSmall = 2130903098;
			
			// aapt resource value: 0x7f03003b
			public const int DoctorList = 2130903099;
			
			// aapt resource value: 0x7f03003c
			public const int DoctorReview = 2130903100;
			
			// aapt resource value: 0x7f03003d
			public const int DoctorSchedule = 2130903101;
			
			// aapt resource value: 0x7f03003e
			public const int DoctorScheduleFull = 2130903102;
			
			// aapt resource value: 0x7f03003f
			public const int DoctorScheduleTablet = 2130903103;
			
			// aapt resource value: 0x7f030040
			public const int DocumentItem = 2130903104;
			
			// aapt resource value: 0x7f030041
			public const int empty_list_message = 2130903105;
			
			// aapt resource value: 0x7f030042
			public const int EnterCaptchaDialog = 2130903106;
			
			// aapt resource value: 0x7f030043
			public const int FakePay = 2130903107;
			
			// aapt resource value: 0x7f030044
			public const int FamilyList = 2130903108;
			
			// aapt resource value: 0x7f030045
			public const int FamilyListAddItem = 2130903109;
			
			// aapt resource value: 0x7f030046
			public const int FamilyListItem = 2130903110;
			
			// aapt resource value: 0x7f030047
			public const int FileItem = 2130903111;
			
			// aapt resource value: 0x7f030048
			public const int FileRemoveConfirmationDialog = 2130903112;
			
			// aapt resource value: 0x7f030049
			public const int FileSelectConfirmationDialog = 2130903113;
			
			// aapt resource value: 0x7f03004a
			public const int FilterMap = 2130903114;
			
			// aapt resource value: 0x7f03004b
			public const int FilterMapClinicSearch = 2130903115;
			
			// aapt resource value: 0x7f03004c
			public const int FilterMapClinicSearchTablet = 2130903116;
			
			// aapt resource value: 0x7f03004d
			public const int FilterMapDoctorSearch = 2130903117;
			
			// aapt resource value: 0x7f03004e
			public const int FilterMapDoctorSearchTablet = 2130903118;
			
			// aapt resource value: 0x7f03004f
			public const int FilterMapItems = 2130903119;
			
			// aapt resource value: 0x7f030050
			public const int FilterMapItemsClinicSearch = 2130903120;
			
			// aapt resource value: 0x7f030051
			public const int FilterMapItemsDoctorSearch = 2130903121;
			
			// aapt resource value: 0x7f030052
			public const int FilterMapItemsMedicalTourism = 2130903122;
			
			// aapt resource value: 0x7f030053
			public const int FilterMapMedicalTourism = 2130903123;
			
			// aapt resource value: 0x7f030054
			public const int FilterMapMedicalTourismTablet = 2130903124;
			
			// aapt resource value: 0x7f030055
			public const int FilterMapTablet = 2130903125;
			
			// aapt resource value: 0x7f030056
			public const int ForgotPassword = 2130903126;
			
			// aapt resource value: 0x7f030057
			public const int GmsMap = 2130903127;
			
			// aapt resource value: 0x7f030058
			public const int GridAndProgress = 2130903128;
			
			// aapt resource value: 0x7f030059
			public const int rennobex_calendar_control = 2130903129;
			
			// aapt resource value: 0x7f03005a
			public const int rennobex_calendar_control_day = 2130903130;
			
			// aapt resource value: 0x7f03005b
			public const int hockeyapp_activity_expiry_info = 2130903131;
			
			// aapt resource value: 0x7f03005c
			public const int hockeyapp_activity_feedback = 2130903132;
			
			// aapt resource value: 0x7f03005d
			public const int hockeyapp_activity_login = 2130903133;
			
			// aapt resource value: 0x7f03005e
			public const int hockeyapp_activity_update = 2130903134;
			
			// aapt resource value: 0x7f03005f
			public const int hockeyapp_fragment_update = 2130903135;
			
			// aapt resource value: 0x7f030060
			public const int hockeyapp_view_feedback_message = 2130903136;
			
			// aapt resource value: 0x7f030061
			public const int info_window = 2130903137;
			
			// aapt resource value: 0x7f030062
			public const int Lenta = 2130903138;
			
			// aapt resource value: 0x7f030063
			public const int LentaItem = 2130903139;
			
			// aapt resource value: 0x7f030064
			public const int LentaItemDetailed = 2130903140;
			
			// aapt resource value: 0x7f030065
			public const int LentaItemDetailedTablet = 2130903141;
			
			// aapt resource value: 0x7f030066
			public const int LentaList = 2130903142;
			
			// aapt resource value: 0x7f030067
			public const int ListAndProgress = 2130903143;
			
			// aapt resource value: 0x7f030068
			public const int ListViewForAll = 2130903144;
			
			// aapt resource value: 0x7f030069
			public const int MapContainer = 2130903145;
			
			// aapt resource value: 0x7f03006a
			public const int MapInfoWindow = 2130903146;
			
			// aapt resource value: 0x7f03006b
			public const int MapWithHeader = 2130903147;
			
			// aapt resource value: 0x7f03006c
			public const int MultiSelectDialog = 2130903148;
			
			// aapt resource value: 0x7f03006d
			public const int MultiSelectDialogItem = 2130903149;
			
			// aapt resource value: 0x7f03006e
			public const int MyScheduleItem = 2130903150;
			
			// aapt resource value: 0x7f03006f
			public const int MyVisitsAndDetails = 2130903151;
			
			// aapt resource value: 0x7f030070
			public const int NavDrawerMenu = 2130903152;
			
			// aapt resource value: 0x7f030071
			public const int NavDrawerMenuItem = 2130903153;
			
			// aapt resource value: 0x7f030072
			public const int NavDrawerSpacerForMenu = 2130903154;
			
			// aapt resource value: 0x7f030073
			public const int NavDrawerUserItem = 2130903155;
			
			// aapt resource value: 0x7f030074
			public const int notification_media_action = 2130903156;
			
			// aapt resource value: 0x7f030075
			public const int notification_media_cancel_action = 2130903157;
			
			// aapt resource value: 0x7f030076
			public const int notification_template_big_media = 2130903158;
			
			// aapt resource value: 0x7f030077
			public const int notification_template_big_media_narrow = 2130903159;
			
			// aapt resource value: 0x7f030078
			public const int notification_template_lines = 2130903160;
			
			// aapt resource value: 0x7f030079
			public const int notification_template_media = 2130903161;
			
			// aapt resource value: 0x7f03007a
			public const int notification_template_part_chronometer = 2130903162;
			
			// aapt resource value: 0x7f03007b
			public const int notification_template_part_time = 2130903163;
			
			// aapt resource value: 0x7f03007c
			public const int NumericPickerDialog = 2130903164;
			
			// aapt resource value: 0x7f03007d
			public const int PasswordRecovery = 2130903165;
			
			// aapt resource value: 0x7f03007e
			public const int Payment = 2130903166;
			
			// aapt resource value: 0x7f03007f
			public const int ProfileEditor = 2130903167;
			
			// aapt resource value: 0x7f030080
			public const int ProfileRemoveConfirmationDialog = 2130903168;
			
			// aapt resource value: 0x7f030081
			public const int ProgressLoader = 2130903169;
			
			// aapt resource value: 0x7f030082
			public const int Registation = 2130903170;
			
			// aapt resource value: 0x7f030083
			public const int ReviewDialog = 2130903171;
			
			// aapt resource value: 0x7f030084
			public const int ReviewItem = 2130903172;
			
			// aapt resource value: 0x7f030085
			public const int ReviewItemNew = 2130903173;
			
			// aapt resource value: 0x7f030086
			public const int SearchClinicDialog = 2130903174;
			
			// aapt resource value: 0x7f030087
			public const int SearchDoctorDialog = 2130903175;
			
			// aapt resource value: 0x7f030088
			public const int SearchExpert = 2130903176;
			
			// aapt resource value: 0x7f030089
			public const int SearchExpertDialog = 2130903177;
			
			// aapt resource value: 0x7f03008a
			public const int SearchExpertMedicalTourismDialog = 2130903178;
			
			// aapt resource value: 0x7f03008b
			public const int select_dialog_item_material = 2130903179;
			
			// aapt resource value: 0x7f03008c
			public const int select_dialog_multichoice_material = 2130903180;
			
			// aapt resource value: 0x7f03008d
			public const int select_dialog_singlechoice_material = 2130903181;
			
			// aapt resource value: 0x7f03008e
			public const int SignIn = 2130903182;
			
			// aapt resource value: 0x7f03008f
			public const int SubmitVisit = 2130903183;
			
			// aapt resource value: 0x7f030090
			public const int support_simple_spinner_dropdown_item = 2130903184;
			
			// aapt resource value: 0x7f030091
			public const int TabBar = 2130903185;
			
			// aapt resource value: 0x7f030092
			public const int TabBarTabIndicator = 2130903186;
			
			// aapt resource value: 0x7f030093
			public const int TabbedBar = 2130903187;
			
			// aapt resource value: 0x7f030094
			public const int text_bubble = 2130903188;
			
			// aapt resource value: 0x7f030095
			public const int TimeItem = 2130903189;
			
			// aapt resource value: 0x7f030096
			public const int TimeItemLine = 2130903190;
			
			// aapt resource value: 0x7f030097
			public const int TimeItemLineHeader = 2130903191;
			
			// aapt resource value: 0x7f030098
			public const int TimeItemLineMultiple = 2130903192;
			
			// aapt resource value: 0x7f030099
			public const int VisitDoctorMedicalTourismForm = 2130903193;
			
			// aapt resource value: 0x7f03009a
			public const int webview = 2130903194;
			
			// aapt resource value: 0x7f03009b
			public const int ActivityFavoriteDoctorForPhoneTab = 2130903195;
			
			// aapt resource value: 0x7f03009c
			public const int ActivityFavoriteDoctorForTabletTab = 2130903196;
			
			// aapt resource value: 0x7f03009d
			public const int ClinicInfo = 2130903197;
			
			// aapt resource value: 0x7f03009e
			public const int DoctorScheduleActivity = 2130903198;
			
			// aapt resource value: 0x7f03009f
			public const int DoctorScheduleLayoutTablet = 2130903199;
			
			// aapt resource value: 0x7f0300a0
			public const int DoctorView = 2130903200;
			
			// aapt resource value: 0x7f0300a1
			public const int DoctorsListItem = 2130903201;
			
			// aapt resource value: 0x7f0300a2
			public const int DoctorsListItemCurrentVisitsOrOldVisits = 2130903202;
			
			// aapt resource value: 0x7f0300a3
			public const int FakePayForm = 2130903203;
			
			// aapt resource value: 0x7f0300a4
			public const int FragmentMessages = 2130903204;
			
			// aapt resource value: 0x7f0300a5
			public const int GenericMultiselectDialog = 2130903205;
			
			// aapt resource value: 0x7f0300a6
			public const int GmapSearchClinic = 2130903206;
			
			// aapt resource value: 0x7f0300a7
			public const int GmapSearchClinicResultLayout = 2130903207;
			
			// aapt resource value: 0x7f0300a8
			public const int GmapSearchLayout = 2130903208;
			
			// aapt resource value: 0x7f0300a9
			public const int GmapSearchMedicalTourismActivity = 2130903209;
			
			// aapt resource value: 0x7f0300aa
			public const int GmapSearchMedicalTourismLayoutTable = 2130903210;
			
			// aapt resource value: 0x7f0300ab
			public const int GridViewListPotential = 2130903211;
			
			// aapt resource value: 0x7f0300ac
			public const int Layout1 = 2130903212;
			
			// aapt resource value: 0x7f0300ad
			public const int Layout2 = 2130903213;
			
			// aapt resource value: 0x7f0300ae
			public const int LoadMoreListItem = 2130903214;
			
			// aapt resource value: 0x7f0300af
			public const int MultiSelectDialogItemMy = 2130903215;
			
			// aapt resource value: 0x7f0300b0
			public const int NavigationDrawerHeader = 2130903216;
			
			// aapt resource value: 0x7f0300b1
			public const int NavigationDrawerItem = 2130903217;
			
			// aapt resource value: 0x7f0300b2
			public const int NavigationDrawerSpacer = 2130903218;
			
			// aapt resource value: 0x7f0300b3
			public const int NumericDialog = 2130903219;
			
			// aapt resource value: 0x7f0300b4
			public const int OldVisitsData = 2130903220;
			
			// aapt resource value: 0x7f0300b5
			public const int ProfileRemoveConfirmation = 2130903221;
			
			// aapt resource value: 0x7f0300b6
			public const int ReviewForm = 2130903222;
			
			// aapt resource value: 0x7f0300b7
			public const int SigninCustom = 2130903223;
			
			// aapt resource value: 0x7f0300b8
			public const int StorageDeleteFile_Dialog = 2130903224;
			
			// aapt resource value: 0x7f0300b9
			public const int StorageRenameFile_Dialog = 2130903225;
			
			// aapt resource value: 0x7f0300ba
			public const int SubmitVisitLayout = 2130903226;
			
			// aapt resource value: 0x7f0300bb
			public const int TemplateHistoryDocumentDetailsSingleRow = 2130903227;
			
			// aapt resource value: 0x7f0300bc
			public const int VisitDoctorMedicalTourismActivity = 2130903228;
			
			// aapt resource value: 0x7f0300bd
			public const int activity_my_documents = 2130903229;
			
			// aapt resource value: 0x7f0300be
			public const int doctor_card = 2130903230;
			
			// aapt resource value: 0x7f0300bf
			public const int doctors_simple_search_dialog = 2130903231;
			
			// aapt resource value: 0x7f0300c0
			public const int gmap_doctor_hospitals = 2130903232;
			
			// aapt resource value: 0x7f0300c1
			public const int list_grid_common = 2130903233;
			
			// aapt resource value: 0x7f0300c2
			public const int list_only_list_common = 2130903234;
			
			// aapt resource value: 0x7f0300c3
			public const int map_view = 2130903235;
			
			// aapt resource value: 0x7f0300c4
			public const int map_view_layout = 2130903236;
			
			// aapt resource value: 0x7f0300c5
			public const int my_documents_item = 2130903237;
			
			// aapt resource value: 0x7f0300c6
			public const int search_clinic = 2130903238;
			
			// aapt resource value: 0x7f0300c7
			public const int search_dialog_doctor = 2130903239;
			
			// aapt resource value: 0x7f0300c8
			public const int view_enter_review = 2130903240;
			
			static Layout() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout() {
			}
		}
		
		public class Menu {
			
			// aapt resource value: 0x7f0f0000
			public const int ActionBarAddFamilyMember = 2131689472;
			
			// aapt resource value: 0x7f0f0001
			public const int ActionBarAttachFile = 2131689473;
			
			// aapt resource value: 0x7f0f0002
			public const int ActionBarChangePassword = 2131689474;
			
			// aapt resource value: 0x7f0f0003
			public const int ActionBarEditProfile = 2131689475;
			
			// aapt resource value: 0x7f0f0004
			public const int ActionBarFamilyList = 2131689476;
			
			// aapt resource value: 0x7f0f0005
			public const int ActionBarForgotPassword = 2131689477;
			
			// aapt resource value: 0x7f0f0006
			public const int ActionBarMyDocuments = 2131689478;
			
			// aapt resource value: 0x7f0f0007
			public const int ActionBarNews = 2131689479;
			
			// aapt resource value: 0x7f0f0008
			public const int ActionBarProfile = 2131689480;
			
			// aapt resource value: 0x7f0f0009
			public const int ActionBarRegister = 2131689481;
			
			// aapt resource value: 0x7f0f000a
			public const int ActionBarReview = 2131689482;
			
			// aapt resource value: 0x7f0f000b
			public const int ActionBarSchedule = 2131689483;
			
			// aapt resource value: 0x7f0f000c
			public const int ActionBarSearch = 2131689484;
			
			// aapt resource value: 0x7f0f000d
			public const int ActionBarSignIn = 2131689485;
			
			// aapt resource value: 0x7f0f000e
			public const int ActionBarSubmitVisit = 2131689486;
			
			// aapt resource value: 0x7f0f000f
			public const int Actionbar = 2131689487;
			
			// aapt resource value: 0x7f0f0010
			public const int SearchMenu = 2131689488;
			
			// aapt resource value: 0x7f0f0011
			public const int activity_my_documents = 2131689489;
			
			// aapt resource value: 0x7f0f0012
			public const int cancel_appointment = 2131689490;
			
			// aapt resource value: 0x7f0f0013
			public const int searchdoctor_menu = 2131689491;
			
			static Menu() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Menu() {
			}
		}
		
		public class Raw {
			
			// aapt resource value: 0x7f060000
			public const int ballon_gx_prefix = 2131099648;
			
			// aapt resource value: 0x7f060001
			public const int basic_folder = 2131099649;
			
			// aapt resource value: 0x7f060002
			public const int basic_placemark = 2131099650;
			
			// aapt resource value: 0x7f060003
			public const int cdata = 2131099651;
			
			// aapt resource value: 0x7f060004
			public const int default_balloon = 2131099652;
			
			// aapt resource value: 0x7f060005
			public const int document_nest = 2131099653;
			
			// aapt resource value: 0x7f060006
			public const int draw_order_ground_overlay = 2131099654;
			
			// aapt resource value: 0x7f060007
			public const int extended_data = 2131099655;
			
			// aapt resource value: 0x7f060008
			public const int ground_overlay = 2131099656;
			
			// aapt resource value: 0x7f060009
			public const int ground_overlay_color = 2131099657;
			
			// aapt resource value: 0x7f06000a
			public const int inline_style = 2131099658;
			
			// aapt resource value: 0x7f06000b
			public const int multigeometry_placemarks = 2131099659;
			
			// aapt resource value: 0x7f06000c
			public const int multiple_placemarks = 2131099660;
			
			// aapt resource value: 0x7f06000d
			public const int nested_folders = 2131099661;
			
			// aapt resource value: 0x7f06000e
			public const int nested_multigeometry = 2131099662;
			
			// aapt resource value: 0x7f06000f
			public const int unknwown_folder = 2131099663;
			
			// aapt resource value: 0x7f060010
			public const int unsupported = 2131099664;
			
			// aapt resource value: 0x7f060011
			public const int visibility_ground_overlay = 2131099665;
			
			static Raw() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Raw() {
			}
		}
		
		public class Color {
			
			// aapt resource value: 0x7f050000
			public const int RennobexBlue = 2131034112;
			
			// aapt resource value: 0x7f050001
			public const int time_item_line_image_color = 2131034113;
			
			// aapt resource value: 0x7f050002
			public const int time_item_line_image_inactive_color = 2131034114;
			
			static Color() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Color() {
			}
		}
		
		public class Drawable {
			
			// aapt resource value: 0x7f020000
			public const int BG_SAD = 2130837504;
			
			// aapt resource value: 0x7f020001
			public const int Clinics = 2130837505;
			
			// aapt resource value: 0x7f020002
			public const int DDSchedule = 2130837506;
			
			// aapt resource value: 0x7f020003
			public const int Default = 2130837507;
			
			// aapt resource value: 0x7f020004
			public const int Doctors = 2130837508;
			
			// aapt resource value: 0x7f020005
			public const int Excel = 2130837509;
			
			// aapt resource value: 0x7f020006
			public const int Favorites = 2130837510;
			
			// aapt resource value: 0x7f020007
			public const int FilterGrey = 2130837511;
			
			// aapt resource value: 0x7f020008
			public const int Folder = 2130837512;
			
			// aapt resource value: 0x7f020009
			public const int Hospital = 2130837513;
			
			// aapt resource value: 0x7f02000a
			public const int Info = 2130837514;
			
			// aapt resource value: 0x7f02000b
			public const int Map = 2130837515;
			
			// aapt resource value: 0x7f02000c
			public const int Menu = 2130837516;
			
			// aapt resource value: 0x7f02000d
			public const int MenuLogin = 2130837517;
			
			// aapt resource value: 0x7f02000e
			public const int MenuMyDocument = 2130837518;
			
			// aapt resource value: 0x7f02000f
			public const int MenuRegistration = 2130837519;
			
			// aapt resource value: 0x7f020010
			public const int Mp3 = 2130837520;
			
			// aapt resource value: 0x7f020011
			public const int OldVisit = 2130837521;
			
			// aapt resource value: 0x7f020012
			public const int Pdf = 2130837522;
			
			// aapt resource value: 0x7f020013
			public const int Picture = 2130837523;
			
			// aapt resource value: 0x7f020014
			public const int Review = 2130837524;
			
			// aapt resource value: 0x7f020015
			public const int Txt = 2130837525;
			
			// aapt resource value: 0x7f020016
			public const int Video = 2130837526;
			
			// aapt resource value: 0x7f020017
			public const int Visit = 2130837527;
			
			// aapt resource value: 0x7f020018
			public const int Word = 2130837528;
			
			// aapt resource value: 0x7f020019
			public const int activity_current_missing_icon = 2130837529;
			
			// aapt resource value: 0x7f02001a
			public const int add_doctor_to_favorite = 2130837530;
			
			// aapt resource value: 0x7f02001b
			public const int anm_pan_dont_have_visits = 2130837531;
			
			// aapt resource value: 0x7f02001c
			public const int chat = 2130837532;
			
			// aapt resource value: 0x7f02001d
			public const int chat_backArrow = 2130837533;
			
			// aapt resource value: 0x7f02001e
			public const int clinic_d = 2130837534;
			
			// aapt resource value: 0x7f02001f
			public const int clinicclose = 2130837535;
			
			// aapt resource value: 0x7f020020
			public const int custom_ratingbar = 2130837536;
			
			// aapt resource value: 0x7f020021
			public const int dark = 2130837537;
			
			// aapt resource value: 0x7f020022
			public const int doc_default = 2130837538;
			
			// aapt resource value: 0x7f020023
			public const int doctor = 2130837539;
			
			// aapt resource value: 0x7f020024
			public const int doctor_profile_del_favorite = 2130837540;
			
			// aapt resource value: 0x7f020025
			public const int doctor_state_available = 2130837541;
			
			// aapt resource value: 0x7f020026
			public const int doctor_state_inwork = 2130837542;
			
			// aapt resource value: 0x7f020027
			public const int doctor_state_registered = 2130837543;
			
			// aapt resource value: 0x7f020028
			public const int favorite = 2130837544;
			
			// aapt resource value: 0x7f020029
			public const int favorite_empty = 2130837545;
			
			// aapt resource value: 0x7f02002a
			public const int favorite_gray = 2130837546;
			
			// aapt resource value: 0x7f02002b
			public const int favorite_red = 2130837547;
			
			// aapt resource value: 0x7f02002c
			public const int heart_blue = 2130837548;
			
			// aapt resource value: 0x7f02002d
			public const int heart_red = 2130837549;
			
			// aapt resource value: 0x7f02002e
			public const int history = 2130837550;
			
			// aapt resource value: 0x7f02002f
			public const int holo_ic_drawer = 2130837551;
			
			// aapt resource value: 0x7f020030
			public const int ic_empty = 2130837552;
			
			// aapt resource value: 0x7f020031
			public const int ic_empty_documents = 2130837553;
			
			// aapt resource value: 0x7f020032
			public const int ic_review_black = 2130837554;
			
			// aapt resource value: 0x7f020033
			public const int img_eyes = 2130837555;
			
			// aapt resource value: 0x7f020034
			public const int infoIconNone = 2130837556;
			
			// aapt resource value: 0x7f020035
			public const int male = 2130837557;
			
			// aapt resource value: 0x7f020036
			public const int male_big = 2130837558;
			
			// aapt resource value: 0x7f020037
			public const int menustelka = 2130837559;
			
			// aapt resource value: 0x7f020038
			public const int menustelka2 = 2130837560;
			
			// aapt resource value: 0x7f020039
			public const int menustelka3 = 2130837561;
			
			// aapt resource value: 0x7f02003a
			public const int message_visit = 2130837562;
			
			// aapt resource value: 0x7f02003b
			public const int noconnect = 2130837563;
			
			// aapt resource value: 0x7f02003c
			public const int offline_pen = 2130837564;
			
			// aapt resource value: 0x7f02003d
			public const int phone = 2130837565;
			
			// aapt resource value: 0x7f02003e
			public const int schedule = 2130837566;
			
			// aapt resource value: 0x7f02003f
			public const int schedule_grid_normal_rounded_corners = 2130837567;
			
			// aapt resource value: 0x7f020040
			public const int schedule_grid_selected_rounded_corners = 2130837568;
			
			// aapt resource value: 0x7f020041
			public const int send_file_32x32 = 2130837569;
			
			// aapt resource value: 0x7f020042
			public const int slidemenu = 2130837570;
			
			// aapt resource value: 0x7f020043
			public const int star_empty = 2130837571;
			
			// aapt resource value: 0x7f020044
			public const int tab_chat_selector = 2130837572;
			
			// aapt resource value: 0x7f020045
			public const int tab_doctor_icon = 2130837573;
			
			// aapt resource value: 0x7f020046
			public const int tab_map_icon = 2130837574;
			
			// aapt resource value: 0x7f020047
			public const int tab_menu_icon = 2130837575;
			
			// aapt resource value: 0x7f020048
			public const int tab_menu_selector = 2130837576;
			
			// aapt resource value: 0x7f020049
			public const int tele_logo_main2 = 2130837577;
			
			// aapt resource value: 0x7f02004a
			public const int transparent = 2130837578;
			
			static Drawable() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable() {
			}
		}
		
		public class Style {
			
			// aapt resource value: 0x7f0b0000
			public const int DoctorCalendarItemDayOfMonthDayOffInactiveTextStyle = 2131427328;
			
			// aapt resource value: 0x7f0b0001
			public const int DoctorCalendarItemDayOfMonthDayOffTextStyle = 2131427329;
			
			// aapt resource value: 0x7f0b0002
			public const int DoctorCalendarItemDayOfMonthInactiveTextStyle = 2131427330;
			
			// aapt resource value: 0x7f0b0003
			public const int DoctorCalendarItemDayOfMonthSelectedTextStyle = 2131427331;
			
			// aapt resource value: 0x7f0b0004
			public const int DoctorCalendarItemDayOfMonthTextStyle = 2131427332;
			
			// aapt resource value: 0x7f0b0005
			public const int DoctorCalendarItemDayOfWeekSelectedTextStyle = 2131427333;
			
			// aapt resource value: 0x7f0b0006
			public const int DoctorCalendarItemDayOfWeekTextStyle = 2131427334;
			
			// aapt resource value: 0x7f0b0007
			public const int ThemeWhiteSupport = 2131427335;
			
			// aapt resource value: 0x7f0b0008
			public const int ThemeWhiteSupportActionBar = 2131427336;
			
			// aapt resource value: 0x7f0b0009
			public const int TimeItemLineInactiveTextStyle = 2131427337;
			
			// aapt resource value: 0x7f0b000a
			public const int TimeItemLineMultipleActive = 2131427338;
			
			// aapt resource value: 0x7f0b000b
			public const int TimeItemLineMultipleInactive = 2131427339;
			
			// aapt resource value: 0x7f0b000c
			public const int TimeItemLineMultipleNormal = 2131427340;
			
			// aapt resource value: 0x7f0b000d
			public const int TimeItemLineMultipleSelected = 2131427341;
			
			// aapt resource value: 0x7f0b000e
			public const int TimeItemLineSelectedTextStyle = 2131427342;
			
			// aapt resource value: 0x7f0b000f
			public const int TimeItemLineTextStyle = 2131427343;
			
			static Style() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Style() {
			}
		}
	}
}
#pragma warning restore 1591
