#pragma warning disable 1591

namespace NorviVio
{
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public partial class Resource
	{
		public partial class Id
		{
			
			static Id()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id()
			{
			}
		}
		
		public partial class Integer
		{
			
			// aapt resource value: 0x7F0B0005
			public const int abc_config_activityDefaultDur = 2131427333;
			
			// aapt resource value: 0x7F0B0006
			public const int abc_config_activityShortDur = 2131427334;
			
			// aapt resource value: 0x7F0B0007
			public const int app_bar_elevation_anim_duration = 2131427335;
			
			// aapt resource value: 0x7F0B0008
			public const int bottom_sheet_slide_duration = 2131427336;
			
			// aapt resource value: 0x7F0B0009
			public const int cancel_button_image_alpha = 2131427337;
			
			// aapt resource value: 0x7F0B000A
			public const int config_tooltipAnimTime = 2131427338;
			
			// aapt resource value: 0x7F0B000B
			public const int cta_button_margin_bottom = 2131427339;
			
			// aapt resource value: 0x7F0B000C
			public const int cta_button_margin_right = 2131427340;
			
			// aapt resource value: 0x7F0B000D
			public const int cta_touch_debounce_delay = 2131427341;
			
			// aapt resource value: 0x7F0B000E
			public const int design_snackbar_text_max_lines = 2131427342;
			
			// aapt resource value: 0x7F0B000F
			public const int design_tab_indicator_anim_duration_ms = 2131427343;
			
			// aapt resource value: 0x7F0B0010
			public const int google_play_services_version = 2131427344;
			
			// aapt resource value: 0x7F0B0011
			public const int hide_password_duration = 2131427345;
			
			// aapt resource value: 0x7F0B0012
			public const int ll_bad_network_upload_interval_seconds = 2131427346;
			
			// aapt resource value: 0x7F0B0013
			public const int ll_decent_network_upload_interval_seconds = 2131427347;
			
			// aapt resource value: 0x7F0B0014
			public const int ll_great_network_upload_interval_seconds = 2131427348;
			
			// aapt resource value: 0x7F0B0015
			public const int ll_session_timeout_seconds = 2131427349;
			
			// aapt resource value: 0x7F0B0016
			public const int ll_wifi_upload_interval_seconds = 2131427350;
			
			// aapt resource value: 0x7F0B0017
			public const int loading_spinner_fade_out_duration = 2131427351;
			
			// aapt resource value: 0x7F0B0018
			public const int locale_mirror_flip = 2131427352;
			
			// aapt resource value: 0x7F0B0019
			public const int mtrl_badge_max_character_count = 2131427353;
			
			// aapt resource value: 0x7F0B001A
			public const int mtrl_btn_anim_delay_ms = 2131427354;
			
			// aapt resource value: 0x7F0B001B
			public const int mtrl_btn_anim_duration_ms = 2131427355;
			
			// aapt resource value: 0x7F0B001C
			public const int mtrl_calendar_header_orientation = 2131427356;
			
			// aapt resource value: 0x7F0B001D
			public const int mtrl_calendar_selection_text_lines = 2131427357;
			
			// aapt resource value: 0x7F0B001E
			public const int mtrl_calendar_year_selector_span = 2131427358;
			
			// aapt resource value: 0x7F0B001F
			public const int mtrl_card_anim_delay_ms = 2131427359;
			
			// aapt resource value: 0x7F0B0020
			public const int mtrl_card_anim_duration_ms = 2131427360;
			
			// aapt resource value: 0x7F0B0021
			public const int mtrl_chip_anim_duration = 2131427361;
			
			// aapt resource value: 0x7F0B0022
			public const int mtrl_tab_indicator_anim_duration_ms = 2131427362;
			
			// aapt resource value: 0x7F0B0023
			public const int page_size = 2131427363;
			
			// aapt resource value: 0x7F0B0024
			public const int sbc_collapsing_cell_duration = 2131427364;
			
			// aapt resource value: 0x7F0B0025
			public const int sbc_expanding_cell_duration = 2131427365;
			
			// aapt resource value: 0x7F0B0026
			public const int sbc_store_front_item_position = 2131427366;
			
			// aapt resource value: 0x7F0B0000
			public const int SearchResultsColumnBreakPoint = 2131427328;
			
			// aapt resource value: 0x7F0B0001
			public const int SearchResultsColumnMaxWidth = 2131427329;
			
			// aapt resource value: 0x7F0B0002
			public const int SearchResultsMaxColumnCount = 2131427330;
			
			// aapt resource value: 0x7F0B0003
			public const int SearchResultsMinColumnCount = 2131427331;
			
			// aapt resource value: 0x7F0B0004
			public const int SearchResultsPageSize = 2131427332;
			
			// aapt resource value: 0x7F0B0027
			public const int show_password_duration = 2131427367;
			
			// aapt resource value: 0x7F0B0028
			public const int standard_page_fade_in_duration = 2131427368;
			
			// aapt resource value: 0x7F0B0029
			public const int status_bar_notification_info_maxnum = 2131427369;
			
			// aapt resource value: 0x7F0B002A
			public const int swatch_sliding_animation_duration = 2131427370;
			
			static Integer()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Integer()
			{
			}
		}
		
		public partial class Interpolator
		{
			
			// aapt resource value: 0x7F0C0000
			public const int btn_checkbox_checked_mtrl_animation_interpolator_0 = 2131492864;
			
			// aapt resource value: 0x7F0C0001
			public const int btn_checkbox_checked_mtrl_animation_interpolator_1 = 2131492865;
			
			// aapt resource value: 0x7F0C0002
			public const int btn_checkbox_unchecked_mtrl_animation_interpolator_0 = 2131492866;
			
			// aapt resource value: 0x7F0C0003
			public const int btn_checkbox_unchecked_mtrl_animation_interpolator_1 = 2131492867;
			
			// aapt resource value: 0x7F0C0004
			public const int btn_radio_to_off_mtrl_animation_interpolator_0 = 2131492868;
			
			// aapt resource value: 0x7F0C0005
			public const int btn_radio_to_on_mtrl_animation_interpolator_0 = 2131492869;
			
			// aapt resource value: 0x7F0C0006
			public const int fast_out_slow_in = 2131492870;
			
			// aapt resource value: 0x7F0C0007
			public const int mtrl_fast_out_linear_in = 2131492871;
			
			// aapt resource value: 0x7F0C0008
			public const int mtrl_fast_out_slow_in = 2131492872;
			
			// aapt resource value: 0x7F0C0009
			public const int mtrl_linear = 2131492873;
			
			// aapt resource value: 0x7F0C000A
			public const int mtrl_linear_out_slow_in = 2131492874;
			
			static Interpolator()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Interpolator()
			{
			}
		}
		
		public partial class Layout
		{
			
			// aapt resource value: 0x7F0D0000
			public const int abc_action_bar_title_item = 2131558400;
			
			// aapt resource value: 0x7F0D0001
			public const int abc_action_bar_up_container = 2131558401;
			
			// aapt resource value: 0x7F0D0002
			public const int abc_action_menu_item_layout = 2131558402;
			
			// aapt resource value: 0x7F0D0003
			public const int abc_action_menu_layout = 2131558403;
			
			// aapt resource value: 0x7F0D0004
			public const int abc_action_mode_bar = 2131558404;
			
			// aapt resource value: 0x7F0D0005
			public const int abc_action_mode_close_item_material = 2131558405;
			
			// aapt resource value: 0x7F0D0006
			public const int abc_activity_chooser_view = 2131558406;
			
			// aapt resource value: 0x7F0D0007
			public const int abc_activity_chooser_view_list_item = 2131558407;
			
			// aapt resource value: 0x7F0D0008
			public const int abc_alert_dialog_button_bar_material = 2131558408;
			
			// aapt resource value: 0x7F0D0009
			public const int abc_alert_dialog_material = 2131558409;
			
			// aapt resource value: 0x7F0D000A
			public const int abc_alert_dialog_title_material = 2131558410;
			
			// aapt resource value: 0x7F0D000B
			public const int abc_cascading_menu_item_layout = 2131558411;
			
			// aapt resource value: 0x7F0D000C
			public const int abc_dialog_title_material = 2131558412;
			
			// aapt resource value: 0x7F0D000D
			public const int abc_expanded_menu_layout = 2131558413;
			
			// aapt resource value: 0x7F0D000E
			public const int abc_list_menu_item_checkbox = 2131558414;
			
			// aapt resource value: 0x7F0D000F
			public const int abc_list_menu_item_icon = 2131558415;
			
			// aapt resource value: 0x7F0D0010
			public const int abc_list_menu_item_layout = 2131558416;
			
			// aapt resource value: 0x7F0D0011
			public const int abc_list_menu_item_radio = 2131558417;
			
			// aapt resource value: 0x7F0D0012
			public const int abc_popup_menu_header_item_layout = 2131558418;
			
			// aapt resource value: 0x7F0D0013
			public const int abc_popup_menu_item_layout = 2131558419;
			
			// aapt resource value: 0x7F0D0014
			public const int abc_screen_content_include = 2131558420;
			
			// aapt resource value: 0x7F0D0015
			public const int abc_screen_simple = 2131558421;
			
			// aapt resource value: 0x7F0D0016
			public const int abc_screen_simple_overlay_action_mode = 2131558422;
			
			// aapt resource value: 0x7F0D0017
			public const int abc_screen_toolbar = 2131558423;
			
			// aapt resource value: 0x7F0D0018
			public const int abc_search_dropdown_item_icons_2line = 2131558424;
			
			// aapt resource value: 0x7F0D0019
			public const int abc_search_view = 2131558425;
			
			// aapt resource value: 0x7F0D001A
			public const int abc_select_dialog_material = 2131558426;
			
			// aapt resource value: 0x7F0D001B
			public const int abc_tooltip = 2131558427;
			
			// aapt resource value: 0x7F0D001C
			public const int activity_ccadialog = 2131558428;
			
			// aapt resource value: 0x7F0D001D
			public const int activity_queue = 2131558429;
			
			// aapt resource value: 0x7F0D001E
			public const int AddToBagPopupLayout = 2131558430;
			
			// aapt resource value: 0x7F0D001F
			public const int amu_info_window = 2131558431;
			
			// aapt resource value: 0x7F0D0020
			public const int amu_text_bubble = 2131558432;
			
			// aapt resource value: 0x7F0D0021
			public const int amu_webview = 2131558433;
			
			// aapt resource value: 0x7F0D0022
			public const int AZBrandsBannerItem = 2131558434;
			
			// aapt resource value: 0x7F0D0023
			public const int AZBrandsFragment = 2131558435;
			
			// aapt resource value: 0x7F0D0024
			public const int BarcodeManualEntryFragment = 2131558436;
			
			// aapt resource value: 0x7F0D0025
			public const int BarcodeNotFound = 2131558437;
			
			// aapt resource value: 0x7F0D0026
			public const int BarcodeRecentScanItem = 2131558438;
			
			// aapt resource value: 0x7F0D0027
			public const int BarcodeRecentScans = 2131558439;
			
			// aapt resource value: 0x7F0D0028
			public const int BarcodeScannerOverlay = 2131558440;
			
			// aapt resource value: 0x7F0D0029
			public const int BarcodeToolbar = 2131558441;
			
			// aapt resource value: 0x7F0D002A
			public const int BottomTabLayout = 2131558442;
			
			// aapt resource value: 0x7F0D002B
			public const int BrowseCollectionsFragment = 2131558443;
			
			// aapt resource value: 0x7F0D002C
			public const int BrowseCollectionsImageItem = 2131558444;
			
			// aapt resource value: 0x7F0D002D
			public const int BrowseCollectionsMenuItem = 2131558445;
			
			// aapt resource value: 0x7F0D002E
			public const int BrowseCollectionsPhoneFragment = 2131558446;
			
			// aapt resource value: 0x7F0D002F
			public const int browser_actions_context_menu_page = 2131558447;
			
			// aapt resource value: 0x7F0D0030
			public const int browser_actions_context_menu_row = 2131558448;
			
			// aapt resource value: 0x7F0D0031
			public const int CameraFragment = 2131558449;
			
			// aapt resource value: 0x7F0D0032
			public const int chat_screen = 2131558450;
			
			// aapt resource value: 0x7F0D0033
			public const int CMSStorefrontFragment = 2131558451;
			
			// aapt resource value: 0x7F0D0034
			public const int ColourChipLayout = 2131558452;
			
			// aapt resource value: 0x7F0D0035
			public const int ContingencyPhoneFragment = 2131558453;
			
			// aapt resource value: 0x7F0D0036
			public const int ContingencyTabletFragment = 2131558454;
			
			// aapt resource value: 0x7F0D0037
			public const int CountdownTimerFragmentLayout = 2131558455;
			
			// aapt resource value: 0x7F0D0038
			public const int country_item_layout = 2131558456;
			
			// aapt resource value: 0x7F0D0039
			public const int country_selector = 2131558457;
			
			// aapt resource value: 0x7F0D003C
			public const int customer_chat_message = 2131558460;
			
			// aapt resource value: 0x7F0D003A
			public const int custom_dialog = 2131558458;
			
			// aapt resource value: 0x7F0D003B
			public const int custom_item_banner_view_holder = 2131558459;
			
			// aapt resource value: 0x7F0D0043
			public const int DebugToolRecyclerDivider = 2131558467;
			
			// aapt resource value: 0x7F0D0044
			public const int DebugToolRecyclerRecord = 2131558468;
			
			// aapt resource value: 0x7F0D0045
			public const int DebugToolRecyclerRecord_Expanded = 2131558469;
			
			// aapt resource value: 0x7F0D003D
			public const int debug_tool_application_output = 2131558461;
			
			// aapt resource value: 0x7F0D003E
			public const int debug_tool_application_output_cell = 2131558462;
			
			// aapt resource value: 0x7F0D003F
			public const int debug_tool_fragment = 2131558463;
			
			// aapt resource value: 0x7F0D0041
			public const int debug_tool_override_features = 2131558465;
			
			// aapt resource value: 0x7F0D0040
			public const int debug_tool_override_feature_cell = 2131558464;
			
			// aapt resource value: 0x7F0D0042
			public const int debug_tool_request_log = 2131558466;
			
			// aapt resource value: 0x7F0D0046
			public const int DefaultBagCell = 2131558470;
			
			// aapt resource value: 0x7F0D0047
			public const int design_bottom_navigation_item = 2131558471;
			
			// aapt resource value: 0x7F0D0048
			public const int design_bottom_sheet_dialog = 2131558472;
			
			// aapt resource value: 0x7F0D0049
			public const int design_layout_snackbar = 2131558473;
			
			// aapt resource value: 0x7F0D004A
			public const int design_layout_snackbar_include = 2131558474;
			
			// aapt resource value: 0x7F0D004B
			public const int design_layout_tab_icon = 2131558475;
			
			// aapt resource value: 0x7F0D004C
			public const int design_layout_tab_text = 2131558476;
			
			// aapt resource value: 0x7F0D004D
			public const int design_menu_item_action_area = 2131558477;
			
			// aapt resource value: 0x7F0D004E
			public const int design_navigation_item = 2131558478;
			
			// aapt resource value: 0x7F0D004F
			public const int design_navigation_item_header = 2131558479;
			
			// aapt resource value: 0x7F0D0050
			public const int design_navigation_item_separator = 2131558480;
			
			// aapt resource value: 0x7F0D0051
			public const int design_navigation_item_subheader = 2131558481;
			
			// aapt resource value: 0x7F0D0052
			public const int design_navigation_menu = 2131558482;
			
			// aapt resource value: 0x7F0D0053
			public const int design_navigation_menu_item = 2131558483;
			
			// aapt resource value: 0x7F0D0054
			public const int design_text_input_end_icon = 2131558484;
			
			// aapt resource value: 0x7F0D0055
			public const int design_text_input_start_icon = 2131558485;
			
			// aapt resource value: 0x7F0D0056
			public const int DetailFragment = 2131558486;
			
			// aapt resource value: 0x7F0D0057
			public const int DetailsPopup = 2131558487;
			
			// aapt resource value: 0x7F0D0058
			public const int DetailsPopupItem = 2131558488;
			
			// aapt resource value: 0x7F0D0059
			public const int ErrorPage = 2131558489;
			
			// aapt resource value: 0x7F0D005A
			public const int FallbackTabbarDoNotUse = 2131558490;
			
			// aapt resource value: 0x7F0D005B
			public const int FallbackToolbarDoNotUse = 2131558491;
			
			// aapt resource value: 0x7F0D005C
			public const int FavouriteItemTablet = 2131558492;
			
			// aapt resource value: 0x7F0D005D
			public const int FavouritesErrorUpdatingAlert = 2131558493;
			
			// aapt resource value: 0x7F0D005E
			public const int FavouritesMaxLimitAlert = 2131558494;
			
			// aapt resource value: 0x7F0D005F
			public const int FavouritesNotificationLayout = 2131558495;
			
			// aapt resource value: 0x7F0D0060
			public const int FavouritesPhoneContent = 2131558496;
			
			// aapt resource value: 0x7F0D0061
			public const int FavouritesPhoneFragment = 2131558497;
			
			// aapt resource value: 0x7F0D0062
			public const int FavouritesSigninRegisterAlert = 2131558498;
			
			// aapt resource value: 0x7F0D0063
			public const int FavouritesTabletFragment = 2131558499;
			
			// aapt resource value: 0x7F0D0064
			public const int FlyoutContent = 2131558500;
			
			// aapt resource value: 0x7F0D0065
			public const int GoogleAdContainer = 2131558501;
			
			// aapt resource value: 0x7F0D0066
			public const int GoogleCustomNativeAdFragment = 2131558502;
			
			// aapt resource value: 0x7F0D0067
			public const int HelpPhoneFragment = 2131558503;
			
			// aapt resource value: 0x7F0D0068
			public const int HelpTopicItem = 2131558504;
			
			// aapt resource value: 0x7F0D0069
			public const int HelpTopicSection = 2131558505;
			
			// aapt resource value: 0x7F0D006A
			public const int HelpTopicSectionItem = 2131558506;
			
			// aapt resource value: 0x7F0D006B
			public const int HomeFragment = 2131558507;
			
			// aapt resource value: 0x7F0D006C
			public const int HomeSectionBar = 2131558508;
			
			// aapt resource value: 0x7F0D006D
			public const int HomeSignoutBar = 2131558509;
			
			// aapt resource value: 0x7F0D006E
			public const int HomeSocialButtons = 2131558510;
			
			// aapt resource value: 0x7F0D006F
			public const int ImageZoomFragment = 2131558511;
			
			// aapt resource value: 0x7F0D0070
			public const int ImageZoomItem = 2131558512;
			
			// aapt resource value: 0x7F0D0071
			public const int IntelligentRecommendationContent = 2131558513;
			
			// aapt resource value: 0x7F0D0072
			public const int IntelligentRecommendationLayout = 2131558514;
			
			// aapt resource value: 0x7F0D0073
			public const int KeywordSearchPhoneFragment = 2131558515;
			
			// aapt resource value: 0x7F0D0074
			public const int KeywordSearchTabletFragment = 2131558516;
			
			// aapt resource value: 0x7F0D0075
			public const int LogoHolder = 2131558517;
			
			// aapt resource value: 0x7F0D0076
			public const int MonetateBannerFragment = 2131558518;
			
			// aapt resource value: 0x7F0D0077
			public const int mtrl_alert_dialog = 2131558519;
			
			// aapt resource value: 0x7F0D0078
			public const int mtrl_alert_dialog_actions = 2131558520;
			
			// aapt resource value: 0x7F0D0079
			public const int mtrl_alert_dialog_title = 2131558521;
			
			// aapt resource value: 0x7F0D007A
			public const int mtrl_alert_select_dialog_item = 2131558522;
			
			// aapt resource value: 0x7F0D007B
			public const int mtrl_alert_select_dialog_multichoice = 2131558523;
			
			// aapt resource value: 0x7F0D007C
			public const int mtrl_alert_select_dialog_singlechoice = 2131558524;
			
			// aapt resource value: 0x7F0D007D
			public const int mtrl_calendar_day = 2131558525;
			
			// aapt resource value: 0x7F0D007F
			public const int mtrl_calendar_days_of_week = 2131558527;
			
			// aapt resource value: 0x7F0D007E
			public const int mtrl_calendar_day_of_week = 2131558526;
			
			// aapt resource value: 0x7F0D0080
			public const int mtrl_calendar_horizontal = 2131558528;
			
			// aapt resource value: 0x7F0D0081
			public const int mtrl_calendar_month = 2131558529;
			
			// aapt resource value: 0x7F0D0084
			public const int mtrl_calendar_months = 2131558532;
			
			// aapt resource value: 0x7F0D0082
			public const int mtrl_calendar_month_labeled = 2131558530;
			
			// aapt resource value: 0x7F0D0083
			public const int mtrl_calendar_month_navigation = 2131558531;
			
			// aapt resource value: 0x7F0D0085
			public const int mtrl_calendar_vertical = 2131558533;
			
			// aapt resource value: 0x7F0D0086
			public const int mtrl_calendar_year = 2131558534;
			
			// aapt resource value: 0x7F0D0087
			public const int mtrl_layout_snackbar = 2131558535;
			
			// aapt resource value: 0x7F0D0088
			public const int mtrl_layout_snackbar_include = 2131558536;
			
			// aapt resource value: 0x7F0D0089
			public const int mtrl_picker_actions = 2131558537;
			
			// aapt resource value: 0x7F0D008A
			public const int mtrl_picker_dialog = 2131558538;
			
			// aapt resource value: 0x7F0D008B
			public const int mtrl_picker_fullscreen = 2131558539;
			
			// aapt resource value: 0x7F0D008C
			public const int mtrl_picker_header_dialog = 2131558540;
			
			// aapt resource value: 0x7F0D008D
			public const int mtrl_picker_header_fullscreen = 2131558541;
			
			// aapt resource value: 0x7F0D008E
			public const int mtrl_picker_header_selection_text = 2131558542;
			
			// aapt resource value: 0x7F0D008F
			public const int mtrl_picker_header_title_text = 2131558543;
			
			// aapt resource value: 0x7F0D0090
			public const int mtrl_picker_header_toggle = 2131558544;
			
			// aapt resource value: 0x7F0D0091
			public const int mtrl_picker_text_input_date = 2131558545;
			
			// aapt resource value: 0x7F0D0092
			public const int mtrl_picker_text_input_date_range = 2131558546;
			
			// aapt resource value: 0x7F0D0093
			public const int NavigationBarFragment = 2131558547;
			
			// aapt resource value: 0x7F0D0094
			public const int NavigationBarItem = 2131558548;
			
			// aapt resource value: 0x7F0D0095
			public const int NavigationDetailsCollectionImageLink = 2131558549;
			
			// aapt resource value: 0x7F0D0096
			public const int NavigationDetailsCollectionTextLink = 2131558550;
			
			// aapt resource value: 0x7F0D0097
			public const int NavigationDetailsFragment = 2131558551;
			
			// aapt resource value: 0x7F0D0098
			public const int NavigationDetailsGroupHeader = 2131558552;
			
			// aapt resource value: 0x7F0D0099
			public const int NavigationDetailsLink = 2131558553;
			
			// aapt resource value: 0x7F0D009A
			public const int NavigationDetailsLinkItem = 2131558554;
			
			// aapt resource value: 0x7F0D009B
			public const int NavigationDrawerItemDivider = 2131558555;
			
			// aapt resource value: 0x7F0D009C
			public const int NavigationDrawerItemHeader = 2131558556;
			
			// aapt resource value: 0x7F0D009D
			public const int NavigationDrawerItemSignIn = 2131558557;
			
			// aapt resource value: 0x7F0D009E
			public const int NavigationDrawerItemText = 2131558558;
			
			// aapt resource value: 0x7F0D009F
			public const int NavigationDrawerItemTextIcon = 2131558559;
			
			// aapt resource value: 0x7F0D00A0
			public const int NavMenuCategoryItem = 2131558560;
			
			// aapt resource value: 0x7F0D00A1
			public const int NavMenuDepartmentItem = 2131558561;
			
			// aapt resource value: 0x7F0D00A3
			public const int WelvalinHomeFooter = 2131558563;
			
			// aapt resource value: 0x7F0D00A4
			public const int WelvalinLoadingSpinner = 2131558564;
			
			// aapt resource value: 0x7F0D00A5
			public const int braritra_account_complete_fragment = 2131558565;
			
			// aapt resource value: 0x7F0D00A6
			public const int braritra_card_fragment = 2131558566;
			
			// aapt resource value: 0x7F0D00A7
			public const int braritra_pin_fragment = 2131558567;
			
			// aapt resource value: 0x7F0D00A8
			public const int braritra_success_fragment = 2131558568;
			
			// aapt resource value: 0x7F0D00A9
			public const int braritra_success_loading_spinner = 2131558569;
			
			// aapt resource value: 0x7F0D00AA
			public const int braritra_tool_tip = 2131558570;
			
			// aapt resource value: 0x7F0D00AB
			public const int braritra_webview_fragment = 2131558571;
			
			// aapt resource value: 0x7F0D00AC
			public const int braritra_webview_include_header = 2131558572;
			
			// aapt resource value: 0x7F0D00AD
			public const int WelvalinProductSummaryView = 2131558573;
			
			// aapt resource value: 0x7F0D00A2
			public const int welvalin_loading_spinner = 2131558562;
			
			// aapt resource value: 0x7F0D00AE
			public const int NoNetworkPhoneFragment = 2131558574;
			
			// aapt resource value: 0x7F0D00AF
			public const int NoNetworkTabletFragment = 2131558575;
			
			// aapt resource value: 0x7F0D00BF
			public const int NotificationLayout = 2131558591;
			
			// aapt resource value: 0x7F0D00B0
			public const int notification_action = 2131558576;
			
			// aapt resource value: 0x7F0D00B1
			public const int notification_action_tombstone = 2131558577;
			
			// aapt resource value: 0x7F0D00B2
			public const int notification_media_action = 2131558578;
			
			// aapt resource value: 0x7F0D00B3
			public const int notification_media_cancel_action = 2131558579;
			
			// aapt resource value: 0x7F0D00B4
			public const int notification_template_big_media = 2131558580;
			
			// aapt resource value: 0x7F0D00B5
			public const int notification_template_big_media_custom = 2131558581;
			
			// aapt resource value: 0x7F0D00B6
			public const int notification_template_big_media_narrow = 2131558582;
			
			// aapt resource value: 0x7F0D00B7
			public const int notification_template_big_media_narrow_custom = 2131558583;
			
			// aapt resource value: 0x7F0D00B8
			public const int notification_template_custom_big = 2131558584;
			
			// aapt resource value: 0x7F0D00B9
			public const int notification_template_icon_group = 2131558585;
			
			// aapt resource value: 0x7F0D00BA
			public const int notification_template_lines_media = 2131558586;
			
			// aapt resource value: 0x7F0D00BB
			public const int notification_template_media = 2131558587;
			
			// aapt resource value: 0x7F0D00BC
			public const int notification_template_media_custom = 2131558588;
			
			// aapt resource value: 0x7F0D00BD
			public const int notification_template_part_chronometer = 2131558589;
			
			// aapt resource value: 0x7F0D00BE
			public const int notification_template_part_time = 2131558590;
			
			// aapt resource value: 0x7F0D00C0
			public const int OpenTimesFragment = 2131558592;
			
			// aapt resource value: 0x7F0D00C1
			public const int order_swatch_view = 2131558593;
			
			// aapt resource value: 0x7F0D00C2
			public const int personalised_item_fragment = 2131558594;
			
			// aapt resource value: 0x7F0D00C3
			public const int ProductPage = 2131558595;
			
			// aapt resource value: 0x7F0D00C4
			public const int ProductPageDescription = 2131558596;
			
			// aapt resource value: 0x7F0D00C5
			public const int ProductPageImage = 2131558597;
			
			// aapt resource value: 0x7F0D00C6
			public const int ProductPageImagePager = 2131558598;
			
			// aapt resource value: 0x7F0D00C7
			public const int ProductPageImagePagerLand = 2131558599;
			
			// aapt resource value: 0x7F0D00C8
			public const int ProductPageNotifyMeLayout = 2131558600;
			
			// aapt resource value: 0x7F0D00C9
			public const int ProductPageOptionsLayout = 2131558601;
			
			// aapt resource value: 0x7F0D00CA
			public const int ProductPageOptionsSaleClearanceLayout = 2131558602;
			
			// aapt resource value: 0x7F0D00CB
			public const int ProductPageStyeWithLayout = 2131558603;
			
			// aapt resource value: 0x7F0D00CC
			public const int ProductPageStyleWithItem = 2131558604;
			
			// aapt resource value: 0x7F0D00CD
			public const int ProductPriceHistoryFragment = 2131558605;
			
			// aapt resource value: 0x7F0D00CE
			public const int ProductPriceHistoryItem = 2131558606;
			
			// aapt resource value: 0x7F0D00CF
			public const int ProductReviewAverageReviewsBlock = 2131558607;
			
			// aapt resource value: 0x7F0D00D0
			public const int ProductReviewBlock = 2131558608;
			
			// aapt resource value: 0x7F0D00D1
			public const int ProductReviewPhoneFragment = 2131558609;
			
			// aapt resource value: 0x7F0D00D2
			public const int ProductReviews = 2131558610;
			
			// aapt resource value: 0x7F0D00D3
			public const int ProductReviewTabletBlock = 2131558611;
			
			// aapt resource value: 0x7F0D00D4
			public const int ProductReviewTabletFragment = 2131558612;
			
			// aapt resource value: 0x7F0D00D5
			public const int ProductSortBySpinner = 2131558613;
			
			// aapt resource value: 0x7F0D00D6
			public const int QuickFiltersBarItem = 2131558614;
			
			// aapt resource value: 0x7F0D00D7
			public const int QuickshopPhoneFragment = 2131558615;
			
			// aapt resource value: 0x7F0D00D8
			public const int QuickshopPhoneStyleFoundItem = 2131558616;
			
			// aapt resource value: 0x7F0D00D9
			public const int QuickshopPhoneStyleUnknownItem = 2131558617;
			
			// aapt resource value: 0x7F0D00DA
			public const int RecentSearchesItem = 2131558618;
			
			// aapt resource value: 0x7F0D00DB
			public const int RecyclerViewStickHeaderTextView = 2131558619;
			
			// aapt resource value: 0x7F0D00DC
			public const int response_chat_message = 2131558620;
			
			// aapt resource value: 0x7F0D00DD
			public const int ReviewResponseBlock = 2131558621;
			
			// aapt resource value: 0x7F0D00DE
			public const int ReviewsStatisticsLayout = 2131558622;
			
			// aapt resource value: 0x7F0D00DF
			public const int ReviewTopBar = 2131558623;
			
			// aapt resource value: 0x7F0D00E0
			public const int RootLayout = 2131558624;
			
			// aapt resource value: 0x7F0D00E1
			public const int SaleClearanceFilterFragment = 2131558625;
			
			// aapt resource value: 0x7F0D00E2
			public const int SaleClearanceFilterTabletFragment = 2131558626;
			
			// aapt resource value: 0x7F0D00E3
			public const int SaleClearanceHolder = 2131558627;
			
			// aapt resource value: 0x7F0D00E4
			public const int SaleClearanceProductPageLayout = 2131558628;
			
			// aapt resource value: 0x7F0D00E5
			public const int SaleClearanceProductPriceHistoryFragment = 2131558629;
			
			// aapt resource value: 0x7F0D00E6
			public const int SaleClearanceProductPriceHistoryItem = 2131558630;
			
			// aapt resource value: 0x7F0D00E7
			public const int SaleClearanceResultsFooterLayout = 2131558631;
			
			// aapt resource value: 0x7F0D00E8
			public const int SaleClearanceResultsPhoneFragment = 2131558632;
			
			// aapt resource value: 0x7F0D00E9
			public const int SaleClearanceResultsTabletFragment = 2131558633;
			
			// aapt resource value: 0x7F0D00EA
			public const int SaleClearanceResultsTabletItem = 2131558634;
			
			// aapt resource value: 0x7F0D00EB
			public const int SaleClearanceStoreFrontFragment = 2131558635;
			
			// aapt resource value: 0x7F0D00EC
			public const int SaleClearanceStoreFrontTabletFragment = 2131558636;
			
			// aapt resource value: 0x7F0D00ED
			public const int SaveForLaterContent = 2131558637;
			
			// aapt resource value: 0x7F0D00EE
			public const int SaveForLaterFooter = 2131558638;
			
			// aapt resource value: 0x7F0D00EF
			public const int SaveForLaterHeader = 2131558639;
			
			// aapt resource value: 0x7F0D00F0
			public const int SBCDimensionItem = 2131558640;
			
			// aapt resource value: 0x7F0D00F1
			public const int SBCFabricInformationFragment = 2131558641;
			
			// aapt resource value: 0x7F0D00F2
			public const int SBCFabricItem = 2131558642;
			
			// aapt resource value: 0x7F0D00F3
			public const int SBCFabricSectionHeaderItem = 2131558643;
			
			// aapt resource value: 0x7F0D00F4
			public const int SBCFabricSwatch = 2131558644;
			
			// aapt resource value: 0x7F0D00F5
			public const int SBCFeetItem = 2131558645;
			
			// aapt resource value: 0x7F0D00F6
			public const int SBCFurtherInfoFragment = 2131558646;
			
			// aapt resource value: 0x7F0D00F7
			public const int SBCFurtherInfoItem = 2131558647;
			
			// aapt resource value: 0x7F0D00F8
			public const int SBCOptionPaneItem = 2131558648;
			
			// aapt resource value: 0x7F0D00F9
			public const int SBCOptionsFragment = 2131558649;
			
			// aapt resource value: 0x7F0D00FA
			public const int SBCProductPage = 2131558650;
			
			// aapt resource value: 0x7F0D00FB
			public const int SBCSectionHeaderItem = 2131558651;
			
			// aapt resource value: 0x7F0D00FC
			public const int SBCSizeAndDescriptionItem = 2131558652;
			
			// aapt resource value: 0x7F0D00FD
			public const int SearchCategoriesDividerItem = 2131558653;
			
			// aapt resource value: 0x7F0D00FE
			public const int SearchCategoriesFragment = 2131558654;
			
			// aapt resource value: 0x7F0D00FF
			public const int SearchCategoriesItem = 2131558655;
			
			// aapt resource value: 0x7F0D0100
			public const int SearchResultsFilterFragment = 2131558656;
			
			// aapt resource value: 0x7F0D0101
			public const int SearchResultsFilterListGroup = 2131558657;
			
			// aapt resource value: 0x7F0D0102
			public const int SearchResultsFilterListItem = 2131558658;
			
			// aapt resource value: 0x7F0D0103
			public const int SearchResultsPhoneFragment = 2131558659;
			
			// aapt resource value: 0x7F0D0104
			public const int SearchResultsTabletFragment = 2131558660;
			
			// aapt resource value: 0x7F0D0105
			public const int SearchSuggestionsItem = 2131558661;
			
			// aapt resource value: 0x7F0D0106
			public const int select_country_info_fragment = 2131558662;
			
			// aapt resource value: 0x7F0D0107
			public const int select_dialog_item_material = 2131558663;
			
			// aapt resource value: 0x7F0D0108
			public const int select_dialog_multichoice_material = 2131558664;
			
			// aapt resource value: 0x7F0D0109
			public const int select_dialog_singlechoice_material = 2131558665;
			
			// aapt resource value: 0x7F0D010A
			public const int ServicesFragment = 2131558666;
			
			// aapt resource value: 0x7F0D010B
			public const int ShellContent = 2131558667;
			
			// aapt resource value: 0x7F0D010C
			public const int ShoppingBagPhoneFragment = 2131558668;
			
			// aapt resource value: 0x7F0D010D
			public const int ShoppingBagPhoneItem = 2131558669;
			
			// aapt resource value: 0x7F0D010E
			public const int ShoppingBagTabletFragment = 2131558670;
			
			// aapt resource value: 0x7F0D010F
			public const int ShoppingBagTabletItem = 2131558671;
			
			// aapt resource value: 0x7F0D0115
			public const int SizingGuideFragment = 2131558677;
			
			// aapt resource value: 0x7F0D0116
			public const int SizingGuideRowCellLayout = 2131558678;
			
			// aapt resource value: 0x7F0D0117
			public const int SizingGuideWebFragment = 2131558679;
			
			// aapt resource value: 0x7F0D0118
			public const int SizingGuideWebPhoneFragment = 2131558680;
			
			// aapt resource value: 0x7F0D0110
			public const int sizing_guide_controls = 2131558672;
			
			// aapt resource value: 0x7F0D0111
			public const int sizing_guide_hero_image = 2131558673;
			
			// aapt resource value: 0x7F0D0112
			public const int sizing_guide_measure_guide = 2131558674;
			
			// aapt resource value: 0x7F0D0113
			public const int sizing_guide_measure_images = 2131558675;
			
			// aapt resource value: 0x7F0D0114
			public const int sizing_guide_table = 2131558676;
			
			// aapt resource value: 0x7F0D0119
			public const int social_actions = 2131558681;
			
			// aapt resource value: 0x7F0D011A
			public const int Splash = 2131558682;
			
			// aapt resource value: 0x7F0D011B
			public const int StartPhone = 2131558683;
			
			// aapt resource value: 0x7F0D011C
			public const int StartPhoneActivityLoadingSpinner = 2131558684;
			
			// aapt resource value: 0x7F0D011D
			public const int StoreLocatorOpeningTimeItem = 2131558685;
			
			// aapt resource value: 0x7F0D011E
			public const int StoreLocatorPhoneFragment = 2131558686;
			
			// aapt resource value: 0x7F0D011F
			public const int StoreLocatorRowView = 2131558687;
			
			// aapt resource value: 0x7F0D0120
			public const int StoreLocatorServicesItem = 2131558688;
			
			// aapt resource value: 0x7F0D0121
			public const int StoreLocatorStoreViewHeader = 2131558689;
			
			// aapt resource value: 0x7F0D0122
			public const int StoreLocatorStoreViewPhoneFragment = 2131558690;
			
			// aapt resource value: 0x7F0D0123
			public const int support_simple_spinner_dropdown_item = 2131558691;
			
			// aapt resource value: 0x7F0D0124
			public const int Tabbar = 2131558692;
			
			// aapt resource value: 0x7F0D0125
			public const int TabbedFilterFragment = 2131558693;
			
			// aapt resource value: 0x7F0D0126
			public const int TabbedFiltersCategoryItemView = 2131558694;
			
			// aapt resource value: 0x7F0D0127
			public const int TabbedFilterSearchBarView = 2131558695;
			
			// aapt resource value: 0x7F0D0128
			public const int TabletHeaderInclude = 2131558696;
			
			// aapt resource value: 0x7F0D0129
			public const int test_action_chip = 2131558697;
			
			// aapt resource value: 0x7F0D012A
			public const int test_chip_zero_corner_radius = 2131558698;
			
			// aapt resource value: 0x7F0D012B
			public const int test_design_checkbox = 2131558699;
			
			// aapt resource value: 0x7F0D012C
			public const int test_design_radiobutton = 2131558700;
			
			// aapt resource value: 0x7F0D012D
			public const int test_reflow_chipgroup = 2131558701;
			
			// aapt resource value: 0x7F0D012E
			public const int test_toolbar = 2131558702;
			
			// aapt resource value: 0x7F0D012F
			public const int test_toolbar_custom_background = 2131558703;
			
			// aapt resource value: 0x7F0D0130
			public const int test_toolbar_elevation = 2131558704;
			
			// aapt resource value: 0x7F0D0131
			public const int test_toolbar_surface = 2131558705;
			
			// aapt resource value: 0x7F0D0132
			public const int text_view_with_line_height_from_appearance = 2131558706;
			
			// aapt resource value: 0x7F0D0133
			public const int text_view_with_line_height_from_layout = 2131558707;
			
			// aapt resource value: 0x7F0D0134
			public const int text_view_with_line_height_from_style = 2131558708;
			
			// aapt resource value: 0x7F0D0135
			public const int text_view_with_theme_line_height = 2131558709;
			
			// aapt resource value: 0x7F0D0136
			public const int text_view_without_line_height = 2131558710;
			
			// aapt resource value: 0x7F0D0137
			public const int TextViewCompatAutoSize = 2131558711;
			
			// aapt resource value: 0x7F0D0138
			public const int Toolbar = 2131558712;
			
			// aapt resource value: 0x7F0D0139
			public const int ToolbarHeader = 2131558713;
			
			// aapt resource value: 0x7F0D013A
			public const int WebviewFragment = 2131558714;
			
			// aapt resource value: 0x7F0D013B
			public const int zxingscanneractivitylayout = 2131558715;
			
			// aapt resource value: 0x7F0D013C
			public const int zxingscannerfragmentlayout = 2131558716;
			
			static Layout()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout()
			{
			}
		}
		
		public partial class Raw
		{
			
			// aapt resource value: 0x7F0F0000
			public const int amu_ballon_gx_prefix = 2131689472;
			
			// aapt resource value: 0x7F0F0001
			public const int amu_basic_folder = 2131689473;
			
			// aapt resource value: 0x7F0F0002
			public const int amu_basic_placemark = 2131689474;
			
			// aapt resource value: 0x7F0F0003
			public const int amu_cdata = 2131689475;
			
			// aapt resource value: 0x7F0F0004
			public const int amu_default_balloon = 2131689476;
			
			// aapt resource value: 0x7F0F0005
			public const int amu_document_nest = 2131689477;
			
			// aapt resource value: 0x7F0F0006
			public const int amu_draw_order_ground_overlay = 2131689478;
			
			// aapt resource value: 0x7F0F0007
			public const int amu_extended_data = 2131689479;
			
			// aapt resource value: 0x7F0F0008
			public const int amu_ground_overlay = 2131689480;
			
			// aapt resource value: 0x7F0F0009
			public const int amu_ground_overlay_color = 2131689481;
			
			// aapt resource value: 0x7F0F000A
			public const int amu_inline_style = 2131689482;
			
			// aapt resource value: 0x7F0F000B
			public const int amu_multigeometry_placemarks = 2131689483;
			
			// aapt resource value: 0x7F0F000C
			public const int amu_multiple_placemarks = 2131689484;
			
			// aapt resource value: 0x7F0F000D
			public const int amu_nested_folders = 2131689485;
			
			// aapt resource value: 0x7F0F000E
			public const int amu_nested_multigeometry = 2131689486;
			
			// aapt resource value: 0x7F0F000F
			public const int amu_poly_style_boolean_alpha = 2131689487;
			
			// aapt resource value: 0x7F0F0010
			public const int amu_poly_style_boolean_numeric = 2131689488;
			
			// aapt resource value: 0x7F0F0011
			public const int amu_unknwown_folder = 2131689489;
			
			// aapt resource value: 0x7F0F0012
			public const int amu_unsupported = 2131689490;
			
			// aapt resource value: 0x7F0F0013
			public const int amu_visibility_ground_overlay = 2131689491;
			
			static Raw()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Raw()
			{
			}
		}
		
		public partial class Plurals
		{
			
			// aapt resource value: 0x7F0E0000
			public const int mtrl_badge_content_description = 2131623936;
			
			static Plurals()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Plurals()
			{
			}
		}
	}
}
#pragma warning restore 1591
