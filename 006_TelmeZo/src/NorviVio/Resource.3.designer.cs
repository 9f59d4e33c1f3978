#pragma warning disable 1591

namespace NorviVio
{
    
    
    public partial class Resource
    {
        
        public partial class String
        {
            
            public const int abc_action_bar_home_description = 2131755161;
            
            public const int abc_action_bar_up_description = 2131755162;
            
            public const int abc_action_menu_overflow_description = 2131755163;
            
            public const int abc_action_mode_done = 2131755164;
            
            public const int abc_activity_chooser_view_see_all = 2131755165;
            
            public const int abc_activitychooserview_choose_application = 2131755166;
            
            public const int abc_capital_off = 2131755167;
            
            public const int abc_capital_on = 2131755168;
            
            public const int abc_menu_alt_shortcut_label = 2131755169;
            
            public const int abc_menu_ctrl_shortcut_label = 2131755170;
            
            public const int abc_menu_delete_shortcut_label = 2131755171;
            
            public const int abc_menu_enter_shortcut_label = 2131755172;
            
            public const int abc_menu_function_shortcut_label = 2131755173;
            
            public const int abc_menu_meta_shortcut_label = 2131755174;
            
            public const int abc_menu_shift_shortcut_label = 2131755175;
            
            public const int abc_menu_space_shortcut_label = 2131755176;
            
            public const int abc_menu_sym_shortcut_label = 2131755177;
            
            public const int abc_prepend_shortcut_label = 2131755178;
            
            public const int abc_search_hint = 2131755179;
            
            public const int abc_searchview_description_clear = 2131755180;
            
            public const int abc_searchview_description_query = 2131755181;
            
            public const int abc_searchview_description_search = 2131755182;
            
            public const int abc_searchview_description_submit = 2131755183;
            
            public const int abc_searchview_description_voice = 2131755184;
            
            public const int abc_shareactionprovider_share_with = 2131755185;
            
            public const int abc_shareactionprovider_share_with_application = 2131755186;
            
            public const int abc_toolbar_collapse_description = 2131755187;
            
            public const int AddToBagButtonText = 2131755008;
            
            public const int appbar_scrolling_view_behavior = 2131755189;
            
            public const int AppName = 2131755009;
            
            public const int app_name = 2131755188;
            
            public const int BarcodeEnterManually = 2131755010;
            
            public const int BarcodeEnterManually2 = 2131755011;
            
            public const int BarcodeInstructions = 2131755012;
            
            public const int BarcodeItemNotFound = 2131755013;
            
            public const int BarcodeManualEntry = 2131755014;
            
            public const int BarcodeNoRecentItems = 2131755015;
            
            public const int BarcodeNotFound = 2131755016;
            
            public const int BarcodeRecentlyScanned = 2131755017;
            
            public const int BarcodeRescan = 2131755018;
            
            public const int BarcodeTorch = 2131755019;
            
            public const int bottom_sheet_behavior = 2131755190;
            
            public const int branch_key = 2131755191;
            
            public const int branch_key_Test = 2131755192;
            
            public const int CallChargesText = 2131755020;
            
            public const int CallNumber = 2131755021;
            
            public const int CallNumberMessage = 2131755022;
            
            public const int cancel = 2131755193;
            
            public const int CancelPrompt = 2131755023;
            
            public const int character_counter_content_description = 2131755194;
            
            public const int character_counter_overflowed_content_description = 2131755195;
            
            public const int character_counter_pattern = 2131755196;
            
            public const int CheckoutBtn = 2131755024;
            
            public const int CheckoutTitle = 2131755025;
            
            public const int chip_text = 2131755197;
            
            public const int ClearAll = 2131755026;
            
            public const int ClearPrompt = 2131755027;
            
            public const int clear_text_end_icon_content_description = 2131755198;
            
            public const int CloseButtonText = 2131755028;
            
            public const int com_crashlytics_android_build_id = 2131755199;
            
            public const int common_google_play_services_enable_button = 2131755200;
            
            public const int common_google_play_services_enable_text = 2131755201;
            
            public const int common_google_play_services_enable_title = 2131755202;
            
            public const int common_google_play_services_install_button = 2131755203;
            
            public const int common_google_play_services_install_text = 2131755204;
            
            public const int common_google_play_services_install_title = 2131755205;
            
            public const int common_google_play_services_notification_channel_name = 2131755206;
            
            public const int common_google_play_services_notification_ticker = 2131755207;
            
            public const int common_google_play_services_unknown_issue = 2131755208;
            
            public const int common_google_play_services_unsupported_text = 2131755209;
            
            public const int common_google_play_services_update_button = 2131755210;
            
            public const int common_google_play_services_update_text = 2131755211;
            
            public const int common_google_play_services_update_title = 2131755212;
            
            public const int common_google_play_services_updating_text = 2131755213;
            
            public const int common_google_play_services_wear_update_text = 2131755214;
            
            public const int common_open_on_phone = 2131755215;
            
            public const int common_signin_button_text = 2131755216;
            
            public const int common_signin_button_text_long = 2131755217;
            
            public const int ContingencyPhoneFragment = 2131755029;
            
            public const int ContinueShoppingBtn = 2131755030;
            
            public const int copy_toast_msg = 2131755218;
            
            public const int Date = 2131755031;
            
            public const int default_dialog_message = 2131755219;
            
            public const int default_dialog_title = 2131755220;
            
            public const int default_web_client_id = 2131755221;
            
            public const int DoneButtonText = 2131755032;
            
            public const int EditButtonText = 2131755033;
            
            public const int EmailErrorText = 2131755034;
            
            public const int error_icon_content_description = 2131755222;
            
            public const int exposed_dropdown_menu_content_description = 2131755223;
            
            public const int fab_transformation_scrim_behavior = 2131755224;
            
            public const int fab_transformation_sheet_behavior = 2131755225;
            
            public const int fallback_menu_item_copy_link = 2131755226;
            
            public const int fallback_menu_item_open_in_browser = 2131755227;
            
            public const int fallback_menu_item_share_link = 2131755228;
            
            public const int FavouritesCountHeader = 2131755035;
            
            public const int FavouritesErrorUpdatingBody = 2131755036;
            
            public const int FavouritesErrorUpdatingButtonClose = 2131755037;
            
            public const int FavouritesErrorUpdatingTitle = 2131755038;
            
            public const int FavouritesExceededNotificationBody = 2131755039;
            
            public const int FavouritesExceededNotificationTitle = 2131755040;
            
            public const int FavouritesFooterMessage = 2131755041;
            
            public const int FavouritesHeader = 2131755042;
            
            public const int FavouritesItemText = 2131755043;
            
            public const int FavouritesLoginRegister = 2131755044;
            
            public const int FavouritesLogout = 2131755045;
            
            public const int FavouritesMaximumCount = 2131755050;
            
            public const int FavouritesMaxLimitBody = 2131755046;
            
            public const int FavouritesMaxLimitButtonCancel = 2131755047;
            
            public const int FavouritesMaxLimitButtonManageFavourites = 2131755048;
            
            public const int FavouritesMaxLimitTitle = 2131755049;
            
            public const int FavouritesSignInNotificationBody = 2131755051;
            
            public const int FavouritesSignInNotificationTitle = 2131755052;
            
            public const int fcm_fallback_notification_channel_label = 2131755229;
            
            public const int firebase_database_url = 2131755230;
            
            public const int gcm_defaultSenderId = 2131755231;
            
            public const int google_api_key = 2131755232;
            
            public const int google_app_id = 2131755233;
            
            public const int google_crash_reporting_api_key = 2131755234;
            
            public const int google_storage_bucket = 2131755235;
            
            public const int hide_bottom_view_on_scroll_behavior = 2131755236;
            
            public const int icon_content_description = 2131755237;
            
            public const int FooterMessageWithItems = 2131755053;
            
            public const int FooterMessageZeroItems = 2131755054;
            
            public const int FragmentTagMyAccount = 2131755055;
            
            public const int FragmentTagProductDescription = 2131755056;
            
            public const int FragmentTagProductPage = 2131755057;
            
            public const int FragmentTagSBCProductMoreInfoPage = 2131755058;
            
            public const int FragmentTagSBCProductOptionsPage = 2131755059;
            
            public const int FragmentTagSBCProductPage = 2131755060;
            
            public const int item_view_role_description = 2131755238;
            
            public const int IntellRecBagPageTitle = 2131755061;
            
            public const int IntellRecPDPTitle = 2131755062;
            
            public const int Item = 2131755063;
            
            public const int Items = 2131755064;
            
            public const int LessOptions = 2131755065;
            
            public const int library_name = 2131755239;
            
            public const int ll_app_key = 2131755240;
            
            public const int ll_default_places_channel_description = 2131755241;
            
            public const int ll_default_places_channel_id = 2131755242;
            
            public const int ll_default_places_channel_name = 2131755243;
            
            public const int ll_default_push_channel_description = 2131755244;
            
            public const int ll_default_push_channel_id = 2131755245;
            
            public const int ll_default_push_channel_name = 2131755246;
            
            public const int ll_gcm_sender_id = 2131755247;
            
            public const int ll_package_name = 2131755248;
            
            public const int material_slider_range_end = 2131755249;
            
            public const int material_slider_range_start = 2131755250;
            
            public const int ModalApplyButtonText = 2131755066;
            
            public const int ModalCancelButtonText = 2131755067;
            
            public const int MoreOptions = 2131755068;
            
            public const int MoveToBagButtonText = 2131755069;
            
            public const int MoveToBagHeader = 2131755070;
            
            public const int mtrl_badge_numberless_content_description = 2131755251;
            
            public const int mtrl_chip_close_icon_content_description = 2131755252;
            
            public const int mtrl_exceed_max_badge_number_content_description = 2131755253;
            
            public const int mtrl_exceed_max_badge_number_suffix = 2131755254;
            
            public const int mtrl_picker_a11y_welvalin_month = 2131755255;
            
            public const int mtrl_picker_a11y_prev_month = 2131755256;
            
            public const int mtrl_picker_announce_current_selection = 2131755257;
            
            public const int mtrl_picker_cancel = 2131755258;
            
            public const int mtrl_picker_confirm = 2131755259;
            
            public const int mtrl_picker_date_header_selected = 2131755260;
            
            public const int mtrl_picker_date_header_title = 2131755261;
            
            public const int mtrl_picker_date_header_unselected = 2131755262;
            
            public const int mtrl_picker_day_of_week_column_header = 2131755263;
            
            public const int mtrl_picker_invalid_format = 2131755264;
            
            public const int mtrl_picker_invalid_format_example = 2131755265;
            
            public const int mtrl_picker_invalid_format_use = 2131755266;
            
            public const int mtrl_picker_invalid_range = 2131755267;
            
            public const int mtrl_picker_navigate_to_year_description = 2131755268;
            
            public const int mtrl_picker_out_of_range = 2131755269;
            
            public const int mtrl_picker_range_header_only_end_selected = 2131755270;
            
            public const int mtrl_picker_range_header_only_start_selected = 2131755271;
            
            public const int mtrl_picker_range_header_selected = 2131755272;
            
            public const int mtrl_picker_range_header_title = 2131755273;
            
            public const int mtrl_picker_range_header_unselected = 2131755274;
            
            public const int mtrl_picker_save = 2131755275;
            
            public const int mtrl_picker_text_input_date_hint = 2131755276;
            
            public const int mtrl_picker_text_input_date_range_end_hint = 2131755277;
            
            public const int mtrl_picker_text_input_date_range_start_hint = 2131755278;
            
            public const int mtrl_picker_text_input_day_abbr = 2131755279;
            
            public const int mtrl_picker_text_input_month_abbr = 2131755280;
            
            public const int mtrl_picker_text_input_year_abbr = 2131755281;
            
            public const int mtrl_picker_toggle_to_calendar_input_mode = 2131755282;
            
            public const int mtrl_picker_toggle_to_day_selection = 2131755283;
            
            public const int mtrl_picker_toggle_to_text_input_mode = 2131755284;
            
            public const int mtrl_picker_toggle_to_year_selection = 2131755285;
            
            public const int NavDrawerClose = 2131755071;
            
            public const int NavDrawerOpen = 2131755072;
            
            public const int BraritraCardFragment = 2131755073;
            
            public const int BraritraExperianFragment = 2131755074;
            
            public const int BraritraPinFragment = 2131755075;
            
            public const int BraritraWebViewFragment = 2131755076;
            
            public const int notification_error_ssl_cert_invalid = 2131755286;
            
            public const int offline_notification_text = 2131755287;
            
            public const int offline_notification_title = 2131755288;
            
            public const int offline_opt_in_confirm = 2131755289;
            
            public const int offline_opt_in_confirmation = 2131755290;
            
            public const int offline_opt_in_decline = 2131755291;
            
            public const int offline_opt_in_message = 2131755292;
            
            public const int offline_opt_in_title = 2131755293;
            
            public const int OKPrompt = 2131755077;
            
            public const int overflow_tab_title = 2131755294;
            
            public const int password_toggle_content_description = 2131755295;
            
            public const int path_password_eye = 2131755296;
            
            public const int path_password_eye_mask_strike_through = 2131755297;
            
            public const int path_password_eye_mask_visible = 2131755298;
            
            public const int path_password_strike_through = 2131755299;
            
            public const int Price = 2131755078;
            
            public const int PriceHistory = 2131755079;
            
            public const int project_id = 2131755300;
            
            public const int QtyText = 2131755080;
            
            public const int QuickshopFindingProduct = 2131755081;
            
            public const int QuickshopHintText = 2131755082;
            
            public const int QuickshopInvalidItemNumber = 2131755083;
            
            public const int QuickshopItemNotRecognised = 2131755084;
            
            public const int QuickshopMaximumReached = 2131755085;
            
            public const int QuickshopNoContentOr = 2131755086;
            
            public const int QuickshopNoContentPlease = 2131755087;
            
            public const int QuickshopNoContentRemoveItem = 2131755088;
            
            public const int QuickshopNoContentTryAgain = 2131755089;
            
            public const int QuickshopNoSizeSelectedMessage = 2131755090;
            
            public const int QuickshopPleaseSelectSize = 2131755091;
            
            public const int QuickshopSoldOutMessagePlural = 2131755092;
            
            public const int QuickshopSoldOutMessageSingular = 2131755093;
            
            public const int QuickshopSpecialCharacter = 2131755094;
            
            public const int QuickshopSubtitleText = 2131755095;
            
            public const int RemoveButtonText = 2131755096;
            
            public const int ReplaceCharacter = 2131755097;
            
            public const int s1 = 2131755301;
            
            public const int s2 = 2131755302;
            
            public const int s3 = 2131755303;
            
            public const int s4 = 2131755304;
            
            public const int s5 = 2131755305;
            
            public const int s6 = 2131755306;
            
            public const int s7 = 2131755307;
            
            public const int SaleClearanceFilterCancelBtnText = 2131755101;
            
            public const int SaleClearanceFilterClearBtnText = 2131755102;
            
            public const int SaleClearanceFilterLessOptionsBtnText = 2131755103;
            
            public const int SaleClearanceFilterMoreOptionsBtnText = 2131755104;
            
            public const int SaleClearanceFilterSearchBtnText = 2131755105;
            
            public const int SaveForLaterButtonText = 2131755106;
            
            public const int SaveForLaterHeader = 2131755107;
            
            public const int SaveForLaterPopupToBag = 2131755108;
            
            public const int SaveForLaterPopupToSavedBag = 2131755109;
            
            public const int SBCOptionsFragmentAvailabilityButtonText = 2131755098;
            
            public const int SBCOptionsFragmentSortButtonText = 2131755099;
            
            public const int SFLRemovedHeader = 2131755100;
            
            public const int Search = 2131755110;
            
            public const int SearchByDepartment = 2131755111;
            
            public const int SearchByKeyword = 2131755112;
            
            public const int SearchResultsFilterBtn = 2131755113;
            
            public const int SearchResultsFilterViewLessBtn = 2131755114;
            
            public const int SearchResultsFilterViewMoreBtn = 2131755115;
            
            public const int SearchResultsNoResults = 2131755116;
            
            public const int SearchResultsSortBtn = 2131755117;
            
            public const int SearchResultsSortSpinnerPrompt = 2131755118;
            
            public const int search_menu_title = 2131755308;
            
            public const int SeeAllResults = 2131755119;
            
            public const int ShoppingBagCategory = 2131755120;
            
            public const int ShoppingBagEmptyText = 2131755121;
            
            public const int ShoppingBagExcludingText = 2131755122;
            
            public const int ShoppingBagFullMessage = 2131755123;
            
            public const int ShoppingBagMultibuy = 2131755124;
            
            public const int ShoppingBagOrderValue = 2131755125;
            
            public const int ShoppingBagSubtotal = 2131755126;
            
            public const int ShoppingBagTabletPluralTitle = 2131755127;
            
            public const int ShoppingBagTabletSingularTitle = 2131755128;
            
            public const int ShoppingBagTitle = 2131755129;
            
            public const int SignInRegisterBody = 2131755130;
            
            public const int SignInRegisterButtonRegister = 2131755131;
            
            public const int SignInRegisterButtonSignIn = 2131755132;
            
            public const int SignInRegisterGuest = 2131755133;
            
            public const int SignInRegisterTitle = 2131755134;
            
            public const int SizeGuideFragmentTitle = 2131755135;
            
            public const int SizeNotSelected = 2131755136;
            
            public const int SizeText = 2131755137;
            
            public const int SizingGuide = 2131755138;
            
            public const int SpinnerCategoryPrompt = 2131755139;
            
            public const int SpinnerChooseCategoryPrompt = 2131755140;
            
            public const int SpinnerChooseColourPrompt = 2131755141;
            
            public const int SpinnerChooseDepartmentPrompt = 2131755142;
            
            public const int SpinnerChooseFitPrompt = 2131755143;
            
            public const int SpinnerChoosePricePrompt = 2131755144;
            
            public const int SpinnerChooseSizePrompt = 2131755145;
            
            public const int SpinnerColourPrompt = 2131755146;
            
            public const int SpinnerDepartmentPrompt = 2131755147;
            
            public const int SpinnerFitPrompt = 2131755148;
            
            public const int SpinnerPricePrompt = 2131755149;
            
            public const int SpinnerQtyPrompt = 2131755150;
            
            public const int SpinnerSizePrompt = 2131755151;
            
            public const int SpinnerStoreSortPrompt = 2131755152;
            
            public const int SpinnerStoreTypePrompt = 2131755153;
            
            public const int status_bar_notification_info_overflow = 2131755309;
            
            public const int StockArrivingSoon = 2131755154;
            
            public const int tagmanager_preview_dialog_button = 2131755310;
            
            public const int tagmanager_preview_dialog_message = 2131755311;
            
            public const int tagmanager_preview_dialog_title = 2131755312;
            
            public const int ThanksSubmitEmail = 2131755155;
            
            public const int ThirdPartyAlertBody = 2131755156;
            
            public const int ThirdPartyAlertTitle = 2131755157;
            
            public const int TryAgainPrompt = 2131755158;
            
            public const int UpdateButtonText = 2131755159;
            
            public const int ZeroFavouritesMessage = 2131755160;
            
            static String()
            {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private String()
            {
            }
        }
    }
}
#pragma warning restore 1591
