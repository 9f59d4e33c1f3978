#pragma warning disable 1591

namespace NorviVio {

    public partial class Resource {

        public partial class Id {

            // aapt resource value: 0x7f0a02e5
            public const int accelerate = 2131362533;

            // aapt resource value: 0x7f0a02e6
            public const int accessibility_action_clickable_span = 2131362534;

            // aapt resource value: 0x7f0a02e7
            public const int accessibility_custom_action_0 = 2131362535;

            // aapt resource value: 0x7f0a02e8
            public const int accessibility_custom_action_1 = 2131362536;

            // aapt resource value: 0x7f0a02e9
            public const int accessibility_custom_action_10 = 2131362537;

            // aapt resource value: 0x7f0a02ea
            public const int accessibility_custom_action_11 = 2131362538;

            // aapt resource value: 0x7f0a02eb
            public const int accessibility_custom_action_12 = 2131362539;

            // aapt resource value: 0x7f0a02ec
            public const int accessibility_custom_action_13 = 2131362540;

            // aapt resource value: 0x7f0a02ed
            public const int accessibility_custom_action_14 = 2131362541;

            // aapt resource value: 0x7f0a02ee
            public const int accessibility_custom_action_15 = 2131362542;

            // aapt resource value: 0x7f0a02ef
            public const int accessibility_custom_action_16 = 2131362543;

            // aapt resource value: 0x7f0a02f0
            public const int accessibility_custom_action_17 = 2131362544;

            // aapt resource value: 0x7f0a02f1
            public const int accessibility_custom_action_18 = 2131362545;

            // aapt resource value: 0x7f0a02f2
            public const int accessibility_custom_action_19 = 2131362546;

            // aapt resource value: 0x7f0a02f3
            public const int accessibility_custom_action_2 = 2131362547;

            // aapt resource value: 0x7f0a02f4
            public const int accessibility_custom_action_20 = 2131362548;

            // aapt resource value: 0x7f0a02f5
            public const int accessibility_custom_action_21 = 2131362549;

            // aapt resource value: 0x7f0a02f6
            public const int accessibility_custom_action_22 = 2131362550;

            // aapt resource value: 0x7f0a02f7
            public const int accessibility_custom_action_23 = 2131362551;

            // aapt resource value: 0x7f0a02f8
            public const int accessibility_custom_action_24 = 2131362552;

            // aapt resource value: 0x7f0a02f9
            public const int accessibility_custom_action_25 = 2131362553;

            // aapt resource value: 0x7f0a02fa
            public const int accessibility_custom_action_26 = 2131362554;

            // aapt resource value: 0x7f0a02fb
            public const int accessibility_custom_action_27 = 2131362555;

            // aapt resource value: 0x7f0a02fc
            public const int accessibility_custom_action_28 = 2131362556;

            // aapt resource value: 0x7f0a02fd
            public const int accessibility_custom_action_29 = 2131362557;

            // aapt resource value: 0x7f0a02fe
            public const int accessibility_custom_action_3 = 2131362558;

            // aapt resource value: 0x7f0a02ff
            public const int accessibility_custom_action_30 = 2131362559;

            // aapt resource value: 0x7f0a0300
            public const int accessibility_custom_action_31 = 2131362560;

            // aapt resource value: 0x7f0a0301
            public const int accessibility_custom_action_4 = 2131362561;

            // aapt resource value: 0x7f0a0302
            public const int accessibility_custom_action_5 = 2131362562;

            // aapt resource value: 0x7f0a0303
            public const int accessibility_custom_action_6 = 2131362563;

            // aapt resource value: 0x7f0a0304
            public const int accessibility_custom_action_7 = 2131362564;

            // aapt resource value: 0x7f0a0305
            public const int accessibility_custom_action_8 = 2131362565;

            // aapt resource value: 0x7f0a0306
            public const int accessibility_custom_action_9 = 2131362566;

            // aapt resource value: 0x7f0a0307
            public const int action0 = 2131362567;

            // aapt resource value: 0x7f0a0308
            public const int actionBar = 2131362568;

            // aapt resource value: 0x7f0a031a
            public const int actions = 2131362586;

            // aapt resource value: 0x7f0a0309
            public const int action_bar = 2131362569;

            // aapt resource value: 0x7f0a030a
            public const int action_bar_activity_content = 2131362570;

            // aapt resource value: 0x7f0a030b
            public const int action_bar_container = 2131362571;

            // aapt resource value: 0x7f0a030c
            public const int action_bar_root = 2131362572;

            // aapt resource value: 0x7f0a030d
            public const int action_bar_spinner = 2131362573;

            // aapt resource value: 0x7f0a030e
            public const int action_bar_subtitle = 2131362574;

            // aapt resource value: 0x7f0a030f
            public const int action_bar_title = 2131362575;

            // aapt resource value: 0x7f0a0310
            public const int action_container = 2131362576;

            // aapt resource value: 0x7f0a0311
            public const int action_context_bar = 2131362577;

            // aapt resource value: 0x7f0a0312
            public const int action_divider = 2131362578;

            // aapt resource value: 0x7f0a0313
            public const int action_image = 2131362579;

            // aapt resource value: 0x7f0a0314
            public const int action_menu_divider = 2131362580;

            // aapt resource value: 0x7f0a0315
            public const int action_menu_presenter = 2131362581;

            // aapt resource value: 0x7f0a0316
            public const int action_mode_bar = 2131362582;

            // aapt resource value: 0x7f0a0317
            public const int action_mode_bar_stub = 2131362583;

            // aapt resource value: 0x7f0a0318
            public const int action_mode_close_button = 2131362584;

            // aapt resource value: 0x7f0a0319
            public const int action_text = 2131362585;

            // aapt resource value: 0x7f0a031b
            public const int activity_chooser_view_content = 2131362587;

            // aapt resource value: 0x7f0a031c
            public const int add = 2131362588;

            // aapt resource value: 0x7f0a0001
            public const int AddToBagBarrier = 2131361793;

            // aapt resource value: 0x7f0a0002
            public const int AddToBagButton = 2131361794;

            // aapt resource value: 0x7f0a0004
            public const int AddToBagContainer = 2131361796;

            // aapt resource value: 0x7f0a0003
            public const int AddToBagCTA = 2131361795;

            // aapt resource value: 0x7f0a0005
            public const int AddToBagFineTopBorder = 2131361797;

            // aapt resource value: 0x7f0a0006
            public const int AddToBagInnerRelativeLayout = 2131361798;

            // aapt resource value: 0x7f0a0007
            public const int AddToBagLoadingSpinner = 2131361799;

            // aapt resource value: 0x7f0a0008
            public const int AddToBagNoOfItemsTextView = 2131361800;

            // aapt resource value: 0x7f0a0009
            public const int AddToBagPopupImage = 2131361801;

            // aapt resource value: 0x7f0a000a
            public const int AddToBagPopupPrice = 2131361802;

            // aapt resource value: 0x7f0a000b
            public const int AddToBagPopupSize = 2131361803;

            // aapt resource value: 0x7f0a000c
            public const int AddToBagPopupSpecialEvent = 2131361804;

            // aapt resource value: 0x7f0a000d
            public const int AddToBagPopupStockStatus = 2131361805;

            // aapt resource value: 0x7f0a000e
            public const int AddToBagPopupTitle = 2131361806;

            // aapt resource value: 0x7f0a000f
            public const int AddToBagRelativeLayout = 2131361807;

            // aapt resource value: 0x7f0a031d
            public const int adjust_height = 2131362589;

            // aapt resource value: 0x7f0a031e
            public const int adjust_width = 2131362590;

            // aapt resource value: 0x7f0a031f
            public const int alertTitle = 2131362591;

            // aapt resource value: 0x7f0a0320
            public const int aligned = 2131362592;

            // aapt resource value: 0x7f0a0321
            public const int all = 2131362593;

            // aapt resource value: 0x7f0a0000
            public const int ALT = 2131361792;

            // aapt resource value: 0x7f0a0322
            public const int always = 2131362594;

            // aapt resource value: 0x7f0a0323
            public const int amu_text = 2131362595;

            // aapt resource value: 0x7f0a0324
            public const int animateToEnd = 2131362596;

            // aapt resource value: 0x7f0a0325
            public const int animateToStart = 2131362597;

            // aapt resource value: 0x7f0a0326
            public const int applicationOutputCell = 2131362598;

            // aapt resource value: 0x7f0a0327
            public const int applicationOutputConstraintLayout = 2131362599;

            // aapt resource value: 0x7f0a0328
            public const int applicationOutputRecyclerView = 2131362600;

            // aapt resource value: 0x7f0a0329
            public const int applicationOutputTextView = 2131362601;

            // aapt resource value: 0x7f0a032a
            public const int applyButton = 2131362602;

            // aapt resource value: 0x7f0a032b
            public const int arrowImageview = 2131362603;

            // aapt resource value: 0x7f0a032c
            public const int asConfigured = 2131362604;

            // aapt resource value: 0x7f0a032d
            public const int async = 2131362605;

            // aapt resource value: 0x7f0a032e
            public const int auto = 2131362606;

            // aapt resource value: 0x7f0a032f
            public const int autoComplete = 2131362607;

            // aapt resource value: 0x7f0a0330
            public const int autoCompleteToEnd = 2131362608;

            // aapt resource value: 0x7f0a0331
            public const int autoCompleteToStart = 2131362609;

            // aapt resource value: 0x7f0a0010
            public const int AutoSizeTextView = 2131361808;

            // aapt resource value: 0x7f0a0332
            public const int availableCreditTextView = 2131362610;

            // aapt resource value: 0x7f0a0011
            public const int AverageCustomerReviewsTitle = 2131361809;

            // aapt resource value: 0x7f0a0012
            public const int AverageCustomerReviewsTitleLayout = 2131361810;

            // aapt resource value: 0x7f0a0013
            public const int AverageProductTitle = 2131361811;

            // aapt resource value: 0x7f0a0014
            public const int AverageReviewSummaryGrid = 2131361812;

            // aapt resource value: 0x7f0a0017
            public const int BackButtonContainer = 2131361815;

            // aapt resource value: 0x7f0a0333
            public const int backButtonWrapper = 2131362611;

            // aapt resource value: 0x7f0a0336
            public const int backgroundLoadingFrame = 2131362614;

            // aapt resource value: 0x7f0a0019
            public const int BackgroundView = 2131361817;

            // aapt resource value: 0x7f0a0337
            public const int backgroundView = 2131362615;

            // aapt resource value: 0x7f0a0334
            public const int backIcon = 2131362612;

            // aapt resource value: 0x7f0a0335
            public const int backTextView = 2131362613;

            // aapt resource value: 0x7f0a0018
            public const int BackToTopButton = 2131361816;

            // aapt resource value: 0x7f0a0338
            public const int bagCloseButtonContainer = 2131362616;

            // aapt resource value: 0x7f0a001a
            public const int BagControlsRelativeLayout = 2131361818;

            // aapt resource value: 0x7f0a001b
            public const int BagItemContainer = 2131361819;

            // aapt resource value: 0x7f0a001c
            public const int BagItemsRecyclerView = 2131361820;

            // aapt resource value: 0x7f0a001d
            public const int BagNotificationMessageCloseButton = 2131361821;

            // aapt resource value: 0x7f0a001e
            public const int BagNotificationMessageTextView = 2131361822;

            // aapt resource value: 0x7f0a001f
            public const int BannerContainer = 2131361823;

            // aapt resource value: 0x7f0a0020
            public const int BannerContainerEmptyBag = 2131361824;

            // aapt resource value: 0x7f0a0021
            public const int BannerImageView = 2131361825;

            // aapt resource value: 0x7f0a0022
            public const int BarcodeImageView = 2131361826;

            // aapt resource value: 0x7f0a0023
            public const int BarcodeInstructionsLayout = 2131361827;

            // aapt resource value: 0x7f0a0024
            public const int BarcodeInstructionsTextView = 2131361828;

            // aapt resource value: 0x7f0a0025
            public const int BarcodeNumberEditText = 2131361829;

            // aapt resource value: 0x7f0a0026
            public const int BarcodeNumberSubTitleText = 2131361830;

            // aapt resource value: 0x7f0a0027
            public const int BarcodeScannerAreaImageView = 2131361831;

            // aapt resource value: 0x7f0a0028
            public const int BarcodeScannerFrameLayout = 2131361832;

            // aapt resource value: 0x7f0a0029
            public const int BarcodeScannerHeaderTitle = 2131361833;

            // aapt resource value: 0x7f0a002a
            public const int BarcodeScannerLayout = 2131361834;

            // aapt resource value: 0x7f0a002b
            public const int BarcodeScannerToolbar = 2131361835;

            // aapt resource value: 0x7f0a0339
            public const int barrier = 2131362617;

            // aapt resource value: 0x7f0a033a
            public const int baseline = 2131362618;

            // aapt resource value: 0x7f0a002c
            public const int BckButton = 2131361836;

            // aapt resource value: 0x7f0a033c
            public const int beginning = 2131362620;

            // aapt resource value: 0x7f0a033b
            public const int beginOnFirstDraw = 2131362619;

            // aapt resource value: 0x7f0a033d
            public const int blocking = 2131362621;

            // aapt resource value: 0x7f0a033e
            public const int bodyTextView = 2131362622;

            // aapt resource value: 0x7f0a033f
            public const int bottom = 2131362623;

            // aapt resource value: 0x7f0a0340
            public const int bottomBorder = 2131362624;

            // aapt resource value: 0x7f0a002d
            public const int BottomBorder = 2131361837;

            // aapt resource value: 0x7f0a0341
            public const int bottomPaddingSpace = 2131362625;

            // aapt resource value: 0x7f0a0342
            public const int bottomtab_navarea = 2131362626;

            // aapt resource value: 0x7f0a0343
            public const int bottomtab_tabbar = 2131362627;

            // aapt resource value: 0x7f0a0015
            public const int BOTTOM_END = 2131361813;

            // aapt resource value: 0x7f0a0016
            public const int BOTTOM_START = 2131361814;

            // aapt resource value: 0x7f0a0344
            public const int bounce = 2131362628;

            // aapt resource value: 0x7f0a002e
            public const int BrandMarkdownEventTextView = 2131361838;

            // aapt resource value: 0x7f0a0345
            public const int brandsBanner = 2131362629;

            // aapt resource value: 0x7f0a0348
            public const int brandsbannerImage = 2131362632;

            // aapt resource value: 0x7f0a0346
            public const int brandsContainer = 2131362630;

            // aapt resource value: 0x7f0a0347
            public const int brandsImagePane = 2131362631;

            // aapt resource value: 0x7f0a002f
            public const int BrowseCollectionImageHolder = 2131361839;

            // aapt resource value: 0x7f0a0349
            public const int browser_actions_header_text = 2131362633;

            // aapt resource value: 0x7f0a034c
            public const int browser_actions_menu_items = 2131362636;

            // aapt resource value: 0x7f0a034a
            public const int browser_actions_menu_item_icon = 2131362634;

            // aapt resource value: 0x7f0a034b
            public const int browser_actions_menu_item_text = 2131362635;

            // aapt resource value: 0x7f0a034d
            public const int browser_actions_menu_view = 2131362637;

            // aapt resource value: 0x7f0a0030
            public const int BtnAddToBag = 2131361840;

            // aapt resource value: 0x7f0a0031
            public const int BtnNotify = 2131361841;

            // aapt resource value: 0x7f0a0032
            public const int BtnSizeGuide = 2131361842;

            // aapt resource value: 0x7f0a034e
            public const int button0 = 2131362638;

            // aapt resource value: 0x7f0a034f
            public const int button1 = 2131362639;

            // aapt resource value: 0x7f0a0350
            public const int button2 = 2131362640;

            // aapt resource value: 0x7f0a0351
            public const int button3 = 2131362641;

            // aapt resource value: 0x7f0a0352
            public const int button4 = 2131362642;

            // aapt resource value: 0x7f0a0353
            public const int button5 = 2131362643;

            // aapt resource value: 0x7f0a0354
            public const int button6 = 2131362644;

            // aapt resource value: 0x7f0a0355
            public const int button7 = 2131362645;

            // aapt resource value: 0x7f0a0356
            public const int button8 = 2131362646;

            // aapt resource value: 0x7f0a0357
            public const int button9 = 2131362647;

            // aapt resource value: 0x7f0a0358
            public const int buttonContainer = 2131362648;

            // aapt resource value: 0x7f0a0359
            public const int buttonPanel = 2131362649;

            // aapt resource value: 0x7f0a035a
            public const int buttonTabView = 2131362650;

            // aapt resource value: 0x7f0a035b
            public const int buttonTabViewSeperator = 2131362651;

            // aapt resource value: 0x7f0a035d
            public const int cachedCard = 2131362653;

            // aapt resource value: 0x7f0a035c
            public const int cache_measures = 2131362652;

            // aapt resource value: 0x7f0a0037
            public const int CallChargesTextView = 2131361847;

            // aapt resource value: 0x7f0a0038
            public const int CallNumberTextView = 2131361848;

            // aapt resource value: 0x7f0a035e
            public const int cameratexture = 2131362654;

            // aapt resource value: 0x7f0a0039
            public const int CancelBtn = 2131361849;

            // aapt resource value: 0x7f0a035f
            public const int cancelBtn = 2131362655;

            // aapt resource value: 0x7f0a003a
            public const int CancelTextView = 2131361850;

            // aapt resource value: 0x7f0a0360
            public const int cancel_action = 2131362656;

            // aapt resource value: 0x7f0a0361
            public const int cancel_button = 2131362657;

            // aapt resource value: 0x7f0a0362
            public const int cardLogoImageView = 2131362658;

            // aapt resource value: 0x7f0a0363
            public const int cardNumberTextView = 2131362659;

            // aapt resource value: 0x7f0a003b
            public const int CardView = 2131361851;

            // aapt resource value: 0x7f0a0364
            public const int card_container = 2131362660;

            // aapt resource value: 0x7f0a003c
            public const int CategoryDropDownIcon = 2131361852;

            // aapt resource value: 0x7f0a003d
            public const int CategoryFilter = 2131361853;

            // aapt resource value: 0x7f0a003e
            public const int CategoryItem = 2131361854;

            // aapt resource value: 0x7f0a003f
            public const int CategoryListView = 2131361855;

            // aapt resource value: 0x7f0a0365
            public const int categorySpinner = 2131362661;

            // aapt resource value: 0x7f0a0040
            public const int CategoryText = 2131361856;

            // aapt resource value: 0x7f0a0041
            public const int CategoryTitle = 2131361857;

            // aapt resource value: 0x7f0a0366
            public const int category_text = 2131362662;

            // aapt resource value: 0x7f0a0042
            public const int CellRowTitle = 2131361858;

            // aapt resource value: 0x7f0a0043
            public const int CellTitleTextView = 2131361859;

            // aapt resource value: 0x7f0a0367
            public const int center = 2131362663;

            // aapt resource value: 0x7f0a0368
            public const int center_horizontal = 2131362664;

            // aapt resource value: 0x7f0a0369
            public const int center_vertical = 2131362665;

            // aapt resource value: 0x7f0a036a
            public const int centreGuideline = 2131362666;

            // aapt resource value: 0x7f0a036b
            public const int chain = 2131362667;

            // aapt resource value: 0x7f0a036c
            public const int chains = 2131362668;

            // aapt resource value: 0x7f0a036d
            public const int chatLayout = 2131362669;

            // aapt resource value: 0x7f0a036e
            public const int chatRecyclerView = 2131362670;

            // aapt resource value: 0x7f0a036f
            public const int chatSendBackground = 2131362671;

            // aapt resource value: 0x7f0a0370
            public const int chatSendImageButton = 2131362672;

            // aapt resource value: 0x7f0a0371
            public const int chatTextEntryBox = 2131362673;

            // aapt resource value: 0x7f0a0372
            public const int checkbox = 2131362674;

            // aapt resource value: 0x7f0a0373
            public const int @checked = 2131362675;

            // aapt resource value: 0x7f0a0044
            public const int CheckoutButton = 2131361860;

            // aapt resource value: 0x7f0a0045
            public const int CheckoutControlsRelativeLayout = 2131361861;

            // aapt resource value: 0x7f0a0046
            public const int CheckoutLoadingSpinner = 2131361862;

            // aapt resource value: 0x7f0a0047
            public const int ChevronImage = 2131361863;

            // aapt resource value: 0x7f0a0374
            public const int chip = 2131362676;

            // aapt resource value: 0x7f0a0375
            public const int chip1 = 2131362677;

            // aapt resource value: 0x7f0a0376
            public const int chip2 = 2131362678;

            // aapt resource value: 0x7f0a0377
            public const int chip3 = 2131362679;

            // aapt resource value: 0x7f0a0378
            public const int chip_group = 2131362680;

            // aapt resource value: 0x7f0a0379
            public const int chronometer = 2131362681;

            // aapt resource value: 0x7f0a0048
            public const int ClearAllBtn = 2131361864;

            // aapt resource value: 0x7f0a0049
            public const int ClearAllButtonTablet = 2131361865;

            // aapt resource value: 0x7f0a004a
            public const int ClearAllTextView = 2131361866;

            // aapt resource value: 0x7f0a004b
            public const int ClearBtn = 2131361867;

            // aapt resource value: 0x7f0a004c
            public const int ClearItemCodeImageView = 2131361868;

            // aapt resource value: 0x7f0a004d
            public const int ClearItemContainer = 2131361869;

            // aapt resource value: 0x7f0a004e
            public const int ClearTextIcon = 2131361870;

            // aapt resource value: 0x7f0a037a
            public const int clearTextView = 2131362682;

            // aapt resource value: 0x7f0a037b
            public const int clear_text = 2131362683;

            // aapt resource value: 0x7f0a037c
            public const int clip_horizontal = 2131362684;

            // aapt resource value: 0x7f0a037d
            public const int clip_vertical = 2131362685;

            // aapt resource value: 0x7f0a037e
            public const int closeBagButton = 2131362686;

            // aapt resource value: 0x7f0a037f
            public const int closeButton = 2131362687;

            // aapt resource value: 0x7f0a004f
            public const int CloseButton = 2131361871;

            // aapt resource value: 0x7f0a0380
            public const int closeButtonContainer = 2131362688;

            // aapt resource value: 0x7f0a0050
            public const int CloseIcon = 2131361872;

            // aapt resource value: 0x7f0a0381
            public const int closeMenuImagewView = 2131362689;

            // aapt resource value: 0x7f0a0033
            public const int CMSStorefrontWebView = 2131361843;

            // aapt resource value: 0x7f0a0034
            public const int CMSWebView = 2131361844;

            // aapt resource value: 0x7f0a0035
            public const int CMSWebViewPlaceHolderImageView = 2131361845;

            // aapt resource value: 0x7f0a0382
            public const int collapseActionView = 2131362690;

            // aapt resource value: 0x7f0a0383
            public const int collectionHeadersCarosuel = 2131362691;

            // aapt resource value: 0x7f0a0051
            public const int CollectionItemImageFirst = 2131361873;

            // aapt resource value: 0x7f0a0052
            public const int CollectionItemImageSecond = 2131361874;

            // aapt resource value: 0x7f0a0053
            public const int CollectionItemImageThird = 2131361875;

            // aapt resource value: 0x7f0a0384
            public const int collectionLowerCarosuel = 2131362692;

            // aapt resource value: 0x7f0a0385
            public const int collectionsMenuItemName = 2131362693;

            // aapt resource value: 0x7f0a0386
            public const int collectionsMenuItemSelectedIndicator = 2131362694;

            // aapt resource value: 0x7f0a0387
            public const int collectionsSideNavigation = 2131362695;

            // aapt resource value: 0x7f0a0388
            public const int colorSwatch = 2131362696;

            // aapt resource value: 0x7f0a0389
            public const int colourChipContainer = 2131362697;

            // aapt resource value: 0x7f0a038a
            public const int colourChipImageView = 2131362698;

            // aapt resource value: 0x7f0a0054
            public const int ColourHeaderTextView = 2131361876;

            // aapt resource value: 0x7f0a0055
            public const int ColourLayout = 2131361877;

            // aapt resource value: 0x7f0a0056
            public const int ColourLayoutForChips = 2131361878;

            // aapt resource value: 0x7f0a038b
            public const int confirmButton = 2131362699;

            // aapt resource value: 0x7f0a038c
            public const int confirm_button = 2131362700;

            // aapt resource value: 0x7f0a038d
            public const int constraintLayout = 2131362701;

            // aapt resource value: 0x7f0a038e
            public const int container = 2131362702;

            // aapt resource value: 0x7f0a0057
            public const int Container = 2131361879;

            // aapt resource value: 0x7f0a038f
            public const int content = 2131362703;

            // aapt resource value: 0x7f0a0390
            public const int contentFrame = 2131362704;

            // aapt resource value: 0x7f0a0058
            public const int ContentFrame = 2131361880;

            // aapt resource value: 0x7f0a0391
            public const int contentPanel = 2131362705;

            // aapt resource value: 0x7f0a0392
            public const int contentView = 2131362706;

            // aapt resource value: 0x7f0a0059
            public const int ContingencyImage = 2131361881;

            // aapt resource value: 0x7f0a0393
            public const int continueAsGuestButton = 2131362707;

            // aapt resource value: 0x7f0a005a
            public const int ContinueShoppingButton = 2131361882;

            // aapt resource value: 0x7f0a005b
            public const int ContinueShoppingPopup = 2131361883;

            // aapt resource value: 0x7f0a0394
            public const int continueTextView = 2131362708;

            // aapt resource value: 0x7f0a005c
            public const int ControlLayout = 2131361884;

            // aapt resource value: 0x7f0a005d
            public const int ControlLinearLayout = 2131361885;

            // aapt resource value: 0x7f0a0395
            public const int coordinator = 2131362709;

            // aapt resource value: 0x7f0a005e
            public const int CoordinatorLayout = 2131361886;

            // aapt resource value: 0x7f0a0396
            public const int cos = 2131362710;

            // aapt resource value: 0x7f0a005f
            public const int CountDownLeadingText = 2131361887;

            // aapt resource value: 0x7f0a0062
            public const int CountdownTimerIcon = 2131361890;

            // aapt resource value: 0x7f0a0063
            public const int CountdownTimersFragment = 2131361891;

            // aapt resource value: 0x7f0a0060
            public const int CountDownTimerTermsAndConditionsText = 2131361888;

            // aapt resource value: 0x7f0a0061
            public const int CountDownTimerText = 2131361889;

            // aapt resource value: 0x7f0a0064
            public const int CountryBackgroundImageView = 2131361892;

            // aapt resource value: 0x7f0a0397
            public const int countryFlagImageView = 2131362711;

            // aapt resource value: 0x7f0a0065
            public const int CountryFlagImageView = 2131361893;

            // aapt resource value: 0x7f0a0066
            public const int CountryImageView = 2131361894;

            // aapt resource value: 0x7f0a0398
            public const int countryLabel = 2131362712;

            // aapt resource value: 0x7f0a0399
            public const int countryLetterBottomDivider = 2131362713;

            // aapt resource value: 0x7f0a039a
            public const int countryLetterTopDivider = 2131362714;

            // aapt resource value: 0x7f0a039b
            public const int countryRecyclerView = 2131362715;

            // aapt resource value: 0x7f0a039c
            public const int countrySelectorDivider = 2131362716;

            // aapt resource value: 0x7f0a039d
            public const int countrySelectorIndicatorImageView = 2131362717;

            // aapt resource value: 0x7f0a0067
            public const int CountryTextView = 2131361895;

            // aapt resource value: 0x7f0a0036
            public const int CTRL = 2131361846;

            // aapt resource value: 0x7f0a039e
            public const int currentBuildVersionText = 2131362718;

            // aapt resource value: 0x7f0a039f
            public const int custom = 2131362719;

            // aapt resource value: 0x7f0a03a1
            public const int customerNameTextView = 2131362721;

            // aapt resource value: 0x7f0a03a0
            public const int customPanel = 2131362720;

            // aapt resource value: 0x7f0a03a2
            public const int cut = 2131362722;

            // aapt resource value: 0x7f0a03a3
            public const int dark = 2131362723;

            // aapt resource value: 0x7f0a0068
            public const int DateHeaderTextView = 2131361896;

            // aapt resource value: 0x7f0a0069
            public const int DateTextView = 2131361897;

            // aapt resource value: 0x7f0a03a4
            public const int date_picker_actions = 2131362724;

            // aapt resource value: 0x7f0a03a5
            public const int debugToolBinIcon = 2131362725;

            // aapt resource value: 0x7f0a03a6
            public const int debugToolCloseIcon = 2131362726;

            // aapt resource value: 0x7f0a03a7
            public const int debugToolContainerConstraintLayout = 2131362727;

            // aapt resource value: 0x7f0a03a8
            public const int debugToolPager = 2131362728;

            // aapt resource value: 0x7f0a03a9
            public const int debugToolSubTitle = 2131362729;

            // aapt resource value: 0x7f0a03aa
            public const int debugToolTabLayout = 2131362730;

            // aapt resource value: 0x7f0a03ab
            public const int debugToolTitle = 2131362731;

            // aapt resource value: 0x7f0a03ac
            public const int decelerate = 2131362732;

            // aapt resource value: 0x7f0a03ad
            public const int decelerateAndComplete = 2131362733;

            // aapt resource value: 0x7f0a03ae
            public const int decor_content_parent = 2131362734;

            // aapt resource value: 0x7f0a03af
            public const int default_activity_button = 2131362735;

            // aapt resource value: 0x7f0a03b0
            public const int deleteBtn = 2131362736;

            // aapt resource value: 0x7f0a006a
            public const int DeliveryTextView = 2131361898;

            // aapt resource value: 0x7f0a03b1
            public const int deltaRelative = 2131362737;

            // aapt resource value: 0x7f0a006b
            public const int DepartmentDropDownIcon = 2131361899;

            // aapt resource value: 0x7f0a006c
            public const int DepartmentFilter = 2131361900;

            // aapt resource value: 0x7f0a006d
            public const int DepartmentKeywordSwitchFilter = 2131361901;

            // aapt resource value: 0x7f0a006e
            public const int DepartmentKeywordSwitchFilterFooter = 2131361902;

            // aapt resource value: 0x7f0a03b2
            public const int departmentSpinner = 2131362738;

            // aapt resource value: 0x7f0a006f
            public const int DepartmentText = 2131361903;

            // aapt resource value: 0x7f0a03b3
            public const int department_text = 2131362739;

            // aapt resource value: 0x7f0a03b4
            public const int dependency_ordering = 2131362740;

            // aapt resource value: 0x7f0a0070
            public const int Description = 2131361904;

            // aapt resource value: 0x7f0a03b5
            public const int descriptionContentContainer = 2131362741;

            // aapt resource value: 0x7f0a0071
            public const int DescriptionTextView = 2131361905;

            // aapt resource value: 0x7f0a03b6
            public const int design_bottom_sheet = 2131362742;

            // aapt resource value: 0x7f0a03b7
            public const int design_menu_item_action_area = 2131362743;

            // aapt resource value: 0x7f0a03b8
            public const int design_menu_item_action_area_stub = 2131362744;

            // aapt resource value: 0x7f0a03b9
            public const int design_menu_item_text = 2131362745;

            // aapt resource value: 0x7f0a03ba
            public const int design_navigation_view = 2131362746;

            // aapt resource value: 0x7f0a0072
            public const int DetailOptionsBackgroundImageView = 2131361906;

            // aapt resource value: 0x7f0a0073
            public const int DetailsProductCost = 2131361907;

            // aapt resource value: 0x7f0a0074
            public const int DetailsProductTitle = 2131361908;

            // aapt resource value: 0x7f0a03bb
            public const int dialogActivity_dialog_button = 2131362747;

            // aapt resource value: 0x7f0a03bc
            public const int dialogActivity_dialog_message = 2131362748;

            // aapt resource value: 0x7f0a03bd
            public const int dialogActivity_dialog_progressBar = 2131362749;

            // aapt resource value: 0x7f0a03be
            public const int dialogActivity_dialog_title = 2131362750;

            // aapt resource value: 0x7f0a03bf
            public const int dialog_button = 2131362751;

            // aapt resource value: 0x7f0a03c0
            public const int dimensions = 2131362752;

            // aapt resource value: 0x7f0a0075
            public const int DimensionsTextView = 2131361909;

            // aapt resource value: 0x7f0a03c1
            public const int direct = 2131362753;

            // aapt resource value: 0x7f0a03c2
            public const int disableHome = 2131362754;

            // aapt resource value: 0x7f0a03c3
            public const int disablePostScroll = 2131362755;

            // aapt resource value: 0x7f0a03c4
            public const int disableScroll = 2131362756;

            // aapt resource value: 0x7f0a0076
            public const int Divider = 2131361910;

            // aapt resource value: 0x7f0a03c5
            public const int divider = 2131362757;

            // aapt resource value: 0x7f0a03c6
            public const int divider1 = 2131362758;

            // aapt resource value: 0x7f0a0077
            public const int DoneEditingTextView = 2131361911;

            // aapt resource value: 0x7f0a03c7
            public const int dragDown = 2131362759;

            // aapt resource value: 0x7f0a03c8
            public const int dragEnd = 2131362760;

            // aapt resource value: 0x7f0a03c9
            public const int dragLeft = 2131362761;

            // aapt resource value: 0x7f0a03ca
            public const int dragRight = 2131362762;

            // aapt resource value: 0x7f0a03cb
            public const int dragStart = 2131362763;

            // aapt resource value: 0x7f0a03cc
            public const int dragUp = 2131362764;

            // aapt resource value: 0x7f0a03cd
            public const int drawer_layout = 2131362765;

            // aapt resource value: 0x7f0a0078
            public const int DropDownIcon = 2131361912;

            // aapt resource value: 0x7f0a03ce
            public const int dropdown_menu = 2131362766;

            // aapt resource value: 0x7f0a03cf
            public const int easeIn = 2131362767;

            // aapt resource value: 0x7f0a03d0
            public const int easeInOut = 2131362768;

            // aapt resource value: 0x7f0a03d1
            public const int easeOut = 2131362769;

            // aapt resource value: 0x7f0a0079
            public const int EditItemTextView = 2131361913;

            // aapt resource value: 0x7f0a007a
            public const int EditSizeTextView = 2131361914;

            // aapt resource value: 0x7f0a03d2
            public const int editTextView = 2131362770;

            // aapt resource value: 0x7f0a03d3
            public const int edit_query = 2131362771;

            // aapt resource value: 0x7f0a007b
            public const int EmailAddressEditTextView = 2131361915;

            // aapt resource value: 0x7f0a007c
            public const int EmailEditText = 2131361916;

            // aapt resource value: 0x7f0a007d
            public const int EmailErrorText = 2131361917;

            // aapt resource value: 0x7f0a007e
            public const int EmptyBagLinearLayout = 2131361918;

            // aapt resource value: 0x7f0a03d4
            public const int emptyBagTextView = 2131362772;

            // aapt resource value: 0x7f0a03d5
            public const int emptyView = 2131362773;

            // aapt resource value: 0x7f0a03d6
            public const int end = 2131362774;

            // aapt resource value: 0x7f0a007f
            public const int EndBorder = 2131361919;

            // aapt resource value: 0x7f0a03d7
            public const int end_padder = 2131362775;

            // aapt resource value: 0x7f0a03d8
            public const int enterAlways = 2131362776;

            // aapt resource value: 0x7f0a03d9
            public const int enterAlwaysCollapsed = 2131362777;

            // aapt resource value: 0x7f0a03da
            public const int environmentCTA = 2131362778;

            // aapt resource value: 0x7f0a0080
            public const int ErrorButton = 2131361920;

            // aapt resource value: 0x7f0a03db
            public const int errorInfoTextView = 2131362779;

            // aapt resource value: 0x7f0a0081
            public const int ErrorLayout = 2131361921;

            // aapt resource value: 0x7f0a0082
            public const int ErrorMessage = 2131361922;

            // aapt resource value: 0x7f0a03dc
            public const int errorPageConstraintLayout = 2131362780;

            // aapt resource value: 0x7f0a0083
            public const int ErrorTextView = 2131361923;

            // aapt resource value: 0x7f0a0084
            public const int ErrorTitle = 2131361924;

            // aapt resource value: 0x7f0a03dd
            public const int errorTitleTextView = 2131362781;

            // aapt resource value: 0x7f0a03de
            public const int error_card_text = 2131362782;

            // aapt resource value: 0x7f0a03df
            public const int error_card_text_extra = 2131362783;

            // aapt resource value: 0x7f0a03e0
            public const int error_card_title = 2131362784;

            // aapt resource value: 0x7f0a0085
            public const int ExampleBarcodeImageView = 2131361925;

            // aapt resource value: 0x7f0a0086
            public const int ExcludingDelTextView = 2131361926;

            // aapt resource value: 0x7f0a0087
            public const int ExcludingTextView = 2131361927;

            // aapt resource value: 0x7f0a0088
            public const int ExcludingTextViewBelow = 2131361928;

            // aapt resource value: 0x7f0a03e1
            public const int exitUntilCollapsed = 2131362785;

            // aapt resource value: 0x7f0a0089
            public const int ExpandedFilter = 2131361929;

            // aapt resource value: 0x7f0a008a
            public const int ExpandedFilterLevel1 = 2131361930;

            // aapt resource value: 0x7f0a008b
            public const int ExpandedFilterLevel2 = 2131361931;

            // aapt resource value: 0x7f0a03e3
            public const int expanded_menu = 2131362787;

            // aapt resource value: 0x7f0a03e2
            public const int expand_activities_button = 2131362786;

            // aapt resource value: 0x7f0a03e4
            public const int expiryTextView = 2131362788;

            // aapt resource value: 0x7f0a008d
            public const int FabricColourTextView = 2131361933;

            // aapt resource value: 0x7f0a008e
            public const int FabricNameTextView = 2131361934;

            // aapt resource value: 0x7f0a03e5
            public const int fade = 2131362789;

            // aapt resource value: 0x7f0a008f
            public const int FavouriteBackground = 2131361935;

            // aapt resource value: 0x7f0a0090
            public const int FavouriteButtonContainer = 2131361936;

            // aapt resource value: 0x7f0a0091
            public const int FavouriteContainer = 2131361937;

            // aapt resource value: 0x7f0a0092
            public const int FavouriteImageView = 2131361938;

            // aapt resource value: 0x7f0a0093
            public const int FavouriteProductCost = 2131361939;

            // aapt resource value: 0x7f0a0094
            public const int FavouriteProductImage = 2131361940;

            // aapt resource value: 0x7f0a0095
            public const int FavouriteProductTitle = 2131361941;

            // aapt resource value: 0x7f0a0097
            public const int FavouritesAmount = 2131361943;

            // aapt resource value: 0x7f0a03e6
            public const int favouritesAnimationContainer = 2131362790;

            // aapt resource value: 0x7f0a0098
            public const int FavouritesButton = 2131361944;

            // aapt resource value: 0x7f0a0099
            public const int FavouritesCounterHeaderTextView = 2131361945;

            // aapt resource value: 0x7f0a009a
            public const int FavouritesDescriptionText = 2131361946;

            // aapt resource value: 0x7f0a009b
            public const int FavouritesExist = 2131361947;

            // aapt resource value: 0x7f0a009d
            public const int FavouritesFooterlLayout = 2131361949;

            // aapt resource value: 0x7f0a009c
            public const int FavouritesFooterTitleTextView = 2131361948;

            // aapt resource value: 0x7f0a009e
            public const int FavouritesHeaderRLayout = 2131361950;

            // aapt resource value: 0x7f0a009f
            public const int FavouritesHeaderText = 2131361951;

            // aapt resource value: 0x7f0a00a0
            public const int FavouritesLeftHeaderTextView = 2131361952;

            // aapt resource value: 0x7f0a00a1
            public const int FavouritesOutline = 2131361953;

            // aapt resource value: 0x7f0a00a2
            public const int FavouritesRecyclerView = 2131361954;

            // aapt resource value: 0x7f0a00a3
            public const int FavouritesRightHeaderButton = 2131361955;

            // aapt resource value: 0x7f0a03e7
            public const int favouritesSigninRegisterAlert = 2131362791;

            // aapt resource value: 0x7f0a0096
            public const int FavouriteTextView = 2131361942;

            // aapt resource value: 0x7f0a00a4
            public const int FeatureStateTextView = 2131361956;

            // aapt resource value: 0x7f0a00a5
            public const int FeatureTextView = 2131361957;

            // aapt resource value: 0x7f0a03e8
            public const int feefoImgContainer = 2131362792;

            // aapt resource value: 0x7f0a03e9
            public const int fill = 2131362793;

            // aapt resource value: 0x7f0a03ec
            public const int filled = 2131362796;

            // aapt resource value: 0x7f0a03ea
            public const int fill_horizontal = 2131362794;

            // aapt resource value: 0x7f0a03eb
            public const int fill_vertical = 2131362795;

            // aapt resource value: 0x7f0a00a6
            public const int Filter = 2131361958;

            // aapt resource value: 0x7f0a00a7
            public const int FilterBackground = 2131361959;

            // aapt resource value: 0x7f0a00a8
            public const int FilterBackgroundView = 2131361960;

            // aapt resource value: 0x7f0a00a9
            public const int FilterBrandsSearchBarEditText = 2131361961;

            // aapt resource value: 0x7f0a00aa
            public const int FilterCategoriesRecyclerView = 2131361962;

            // aapt resource value: 0x7f0a00ab
            public const int FilterCategoryBackgroundImageView = 2131361963;

            // aapt resource value: 0x7f0a00ac
            public const int FilterContainer = 2131361964;

            // aapt resource value: 0x7f0a00ad
            public const int FilterHeader = 2131361965;

            // aapt resource value: 0x7f0a00ae
            public const int FilterHeaderDivide = 2131361966;

            // aapt resource value: 0x7f0a00af
            public const int FilterIndicator = 2131361967;

            // aapt resource value: 0x7f0a00b0
            public const int FilterList = 2131361968;

            // aapt resource value: 0x7f0a00b1
            public const int FilterLoadingSpinner = 2131361969;

            // aapt resource value: 0x7f0a00b2
            public const int FilterMenusDividerGuideLine = 2131361970;

            // aapt resource value: 0x7f0a00b3
            public const int FilterOptionsRecyclerView = 2131361971;

            // aapt resource value: 0x7f0a00b4
            public const int FilterPanel = 2131361972;

            // aapt resource value: 0x7f0a00b5
            public const int FilterPanelOptions = 2131361973;

            // aapt resource value: 0x7f0a00b6
            public const int FilterScrollView = 2131361974;

            // aapt resource value: 0x7f0a00b7
            public const int FilterSortToolbar = 2131361975;

            // aapt resource value: 0x7f0a00b8
            public const int FilterTextView = 2131361976;

            // aapt resource value: 0x7f0a00b9
            public const int FindingProductLinearLayout = 2131361977;

            // aapt resource value: 0x7f0a00ba
            public const int FindingProductTextView = 2131361978;

            // aapt resource value: 0x7f0a00bb
            public const int FitHeaderTextView = 2131361979;

            // aapt resource value: 0x7f0a00bc
            public const int FitLayout = 2131361980;

            // aapt resource value: 0x7f0a00bd
            public const int FitLayoutForChips = 2131361981;

            // aapt resource value: 0x7f0a03ed
            public const int fitToContents = 2131362797;

            // aapt resource value: 0x7f0a00be
            public const int FiveStarProgressBar = 2131361982;

            // aapt resource value: 0x7f0a00bf
            public const int FiveStarRatingBlank = 2131361983;

            // aapt resource value: 0x7f0a03ee
            public const int @fixed = 2131362798;

            // aapt resource value: 0x7f0a03ef
            public const int flip = 2131362799;

            // aapt resource value: 0x7f0a03f0
            public const int floating = 2131362800;

            // aapt resource value: 0x7f0a03f1
            public const int floatingContentFrame = 2131362801;

            // aapt resource value: 0x7f0a03f2
            public const int flyoutcontent_appbar = 2131362802;

            // aapt resource value: 0x7f0a00c0
            public const int FooterBannerLinearLayout = 2131361984;

            // aapt resource value: 0x7f0a03f3
            public const int forever = 2131362803;

            // aapt resource value: 0x7f0a00c1
            public const int FoundItemsRecyclerView = 2131361985;

            // aapt resource value: 0x7f0a00c2
            public const int FourStarProgressBar = 2131361986;

            // aapt resource value: 0x7f0a00c3
            public const int FourStarRatingBlank = 2131361987;

            // aapt resource value: 0x7f0a03f4
            public const int fragment_container_view_tag = 2131362804;

            // aapt resource value: 0x7f0a00c4
            public const int FrameContainerLayout = 2131361988;

            // aapt resource value: 0x7f0a00c5
            public const int FullScreenContainer = 2131361989;

            // aapt resource value: 0x7f0a00c6
            public const int FullUrlTextView = 2131361990;

            // aapt resource value: 0x7f0a00c7
            public const int FullUrlValueTextView = 2131361991;

            // aapt resource value: 0x7f0a008c
            public const int FUNCTION = 2131361932;

            // aapt resource value: 0x7f0a00c8
            public const int FurtherInfoContainer = 2131361992;

            // aapt resource value: 0x7f0a00c9
            public const int FurtherInfoPane = 2131361993;

            // aapt resource value: 0x7f0a00ca
            public const int FurtherReductionsImage = 2131361994;

            // aapt resource value: 0x7f0a03f5
            public const int ghost_view = 2131362805;

            // aapt resource value: 0x7f0a03f6
            public const int ghost_view_holder = 2131362806;

            // aapt resource value: 0x7f0a03f7
            public const int glide_custom_view_target_tag = 2131362807;

            // aapt resource value: 0x7f0a03f8
            public const int gone = 2131362808;

            // aapt resource value: 0x7f0a00cc
            public const int GoogleAdContainer = 2131361996;

            // aapt resource value: 0x7f0a00cd
            public const int GoogleNativeAdImageView = 2131361997;

            // aapt resource value: 0x7f0a00cb
            public const int GoToShoppingBagPopup = 2131361995;

            // aapt resource value: 0x7f0a03f9
            public const int graph = 2131362809;

            // aapt resource value: 0x7f0a03fa
            public const int graph_wrap = 2131362810;

            // aapt resource value: 0x7f0a00ce
            public const int GrayLineForSuit = 2131361998;

            // aapt resource value: 0x7f0a00cf
            public const int GroupIndicator = 2131361999;

            // aapt resource value: 0x7f0a03fc
            public const int grouping = 2131362812;

            // aapt resource value: 0x7f0a03fd
            public const int groups = 2131362813;

            // aapt resource value: 0x7f0a03fb
            public const int group_divider = 2131362811;

            // aapt resource value: 0x7f0a03fe
            public const int guideline = 2131362814;

            // aapt resource value: 0x7f0a03ff
            public const int guideline2 = 2131362815;

            // aapt resource value: 0x7f0a0400
            public const int guideline3 = 2131362816;

            // aapt resource value: 0x7f0a0401
            public const int guideline4 = 2131362817;

            // aapt resource value: 0x7f0a0402
            public const int guideline50percent = 2131362818;

            // aapt resource value: 0x7f0a0403
            public const int guidelineLandscapeBreak = 2131362819;

            // aapt resource value: 0x7f0a00d0
            public const int Header = 2131362000;

            // aapt resource value: 0x7f0a00d1
            public const int HeaderBackgroundImageView = 2131362001;

            // aapt resource value: 0x7f0a00d2
            public const int HeaderBannerLinearLayout = 2131362002;

            // aapt resource value: 0x7f0a0404
            public const int headerContentContainer = 2131362820;

            // aapt resource value: 0x7f0a00d3
            public const int HeaderDivide = 2131362003;

            // aapt resource value: 0x7f0a00d4
            public const int HeaderLayout = 2131362004;

            // aapt resource value: 0x7f0a00d5
            public const int HeaderLine = 2131362005;

            // aapt resource value: 0x7f0a0405
            public const int headerView = 2131362821;

            // aapt resource value: 0x7f0a00d6
            public const int HelpInfoTextView = 2131362006;

            // aapt resource value: 0x7f0a00d7
            public const int HelpTopicArrow = 2131362007;

            // aapt resource value: 0x7f0a00d8
            public const int HelpTopicNameText = 2131362008;

            // aapt resource value: 0x7f0a00d9
            public const int HelpTopicSectionHtmlContentText = 2131362009;

            // aapt resource value: 0x7f0a00da
            public const int HelpTopicSectionListView = 2131362010;

            // aapt resource value: 0x7f0a00db
            public const int HelpTopicSectionTitleText = 2131362011;

            // aapt resource value: 0x7f0a00dc
            public const int HelpTopicsList = 2131362012;

            // aapt resource value: 0x7f0a0406
            public const int hideable = 2131362822;

            // aapt resource value: 0x7f0a00dd
            public const int HideText = 2131362013;

            // aapt resource value: 0x7f0a00de
            public const int HighlightedIndicatorBarImageView = 2131362014;

            // aapt resource value: 0x7f0a00df
            public const int HighlightedIndicatorDotImageView = 2131362015;

            // aapt resource value: 0x7f0a00e0
            public const int HintLinearLayout = 2131362016;

            // aapt resource value: 0x7f0a00e1
            public const int HintTextView = 2131362017;

            // aapt resource value: 0x7f0a00e2
            public const int HistoryIcon = 2131362018;

            // aapt resource value: 0x7f0a0407
            public const int home = 2131362823;

            // aapt resource value: 0x7f0a0408
            public const int homeAsUp = 2131362824;

            // aapt resource value: 0x7f0a00e3
            public const int HomeCategoryBarFrame = 2131362019;

            // aapt resource value: 0x7f0a00e4
            public const int HomeFooterBarFrame = 2131362020;

            // aapt resource value: 0x7f0a00e5
            public const int HomeFragmentLinearLayout = 2131362021;

            // aapt resource value: 0x7f0a00e6
            public const int HomeFragmentScrollView = 2131362022;

            // aapt resource value: 0x7f0a00ee
            public const int HomepageImageView = 2131362030;

            // aapt resource value: 0x7f0a00ef
            public const int HomepageMinimisedView = 2131362031;

            // aapt resource value: 0x7f0a00e7
            public const int HomeSignoutBarFrame = 2131362023;

            // aapt resource value: 0x7f0a00e8
            public const int HomeSignoutLinkContainer = 2131362024;

            // aapt resource value: 0x7f0a00e9
            public const int HomeSignoutLinkIcon = 2131362025;

            // aapt resource value: 0x7f0a00ea
            public const int HomeSignoutLinkParentContainer = 2131362026;

            // aapt resource value: 0x7f0a00eb
            public const int HomeSignoutLinkText = 2131362027;

            // aapt resource value: 0x7f0a00ec
            public const int HomeSignoutUsersNameTextView = 2131362028;

            // aapt resource value: 0x7f0a00ed
            public const int HomeSocialButtonsContainer = 2131362029;

            // aapt resource value: 0x7f0a0409
            public const int honorRequest = 2131362825;

            // aapt resource value: 0x7f0a040a
            public const int horizontal = 2131362826;

            // aapt resource value: 0x7f0a00f0
            public const int HorizontalRule = 2131362032;

            // aapt resource value: 0x7f0a00f1
            public const int HowToMeasureContentContainer = 2131362033;

            // aapt resource value: 0x7f0a00f2
            public const int HowToMeasureMainImageView = 2131362034;

            // aapt resource value: 0x7f0a00f3
            public const int HowtoMeasureTitleText = 2131362035;

            // aapt resource value: 0x7f0a00f4
            public const int HsvStyleWith = 2131362036;

            // aapt resource value: 0x7f0a040b
            public const int hybrid = 2131362827;

            // aapt resource value: 0x7f0a040c
            public const int icon = 2131362828;

            // aapt resource value: 0x7f0a040d
            public const int iconImageView = 2131362829;

            // aapt resource value: 0x7f0a040e
            public const int icon_group = 2131362830;

            // aapt resource value: 0x7f0a040f
            public const int icon_only = 2131362831;

            // aapt resource value: 0x7f0a0410
            public const int ifRoom = 2131362832;

            // aapt resource value: 0x7f0a0411
            public const int ignore = 2131362833;

            // aapt resource value: 0x7f0a0412
            public const int ignoreRequest = 2131362834;

            // aapt resource value: 0x7f0a0413
            public const int image = 2131362835;

            // aapt resource value: 0x7f0a0414
            public const int image1 = 2131362836;

            // aapt resource value: 0x7f0a00f5
            public const int ImagePagerBackgroundView = 2131362037;

            // aapt resource value: 0x7f0a00f6
            public const int ImagePagerIndicator = 2131362038;

            // aapt resource value: 0x7f0a00f7
            public const int ImagePane = 2131362039;

            // aapt resource value: 0x7f0a0415
            public const int imageView11 = 2131362837;

            // aapt resource value: 0x7f0a0416
            public const int imageView12 = 2131362838;

            // aapt resource value: 0x7f0a0417
            public const int imageView3 = 2131362839;

            // aapt resource value: 0x7f0a00f8
            public const int ImageZoomCloseImageButton = 2131362040;

            // aapt resource value: 0x7f0a00f9
            public const int ImageZoomItemImageView = 2131362041;

            // aapt resource value: 0x7f0a00fa
            public const int ImageZoomMainImageView = 2131362042;

            // aapt resource value: 0x7f0a00fb
            public const int ImageZoomProductTitleContainerRelativeLayout = 2131362043;

            // aapt resource value: 0x7f0a00fc
            public const int ImageZoomRecyclerView = 2131362044;

            // aapt resource value: 0x7f0a00fd
            public const int ImageZoomThumbnailDownImageButton = 2131362045;

            // aapt resource value: 0x7f0a00fe
            public const int ImageZoomThumbnailUpImageButton = 2131362046;

            // aapt resource value: 0x7f0a00ff
            public const int ImageZoomTitleTextView = 2131362047;

            // aapt resource value: 0x7f0a0100
            public const int InfinateFooter = 2131362048;

            // aapt resource value: 0x7f0a0418
            public const int info = 2131362840;

            // aapt resource value: 0x7f0a0101
            public const int InfoPopupLayout = 2131362049;

            // aapt resource value: 0x7f0a0102
            public const int InfoPopupMessageTextView = 2131362050;

            // aapt resource value: 0x7f0a0103
            public const int InfoPopupTitleTextView = 2131362051;

            // aapt resource value: 0x7f0a0419
            public const int innerBackground = 2131362841;

            // aapt resource value: 0x7f0a0104
            public const int InstructionTextView = 2131362052;

            // aapt resource value: 0x7f0a0105
            public const int IntellRecImage = 2131362053;

            // aapt resource value: 0x7f0a0106
            public const int IntellRecImageFrame = 2131362054;

            // aapt resource value: 0x7f0a0107
            public const int IntellRecItem = 2131362055;

            // aapt resource value: 0x7f0a0108
            public const int IntellRecPrice = 2131362056;

            // aapt resource value: 0x7f0a0109
            public const int IntellRecRecyclerView = 2131362057;

            // aapt resource value: 0x7f0a010a
            public const int IntellRecTitle = 2131362058;

            // aapt resource value: 0x7f0a010b
            public const int InvalidEmailTextView = 2131362059;

            // aapt resource value: 0x7f0a041a
            public const int invisible = 2131362842;

            // aapt resource value: 0x7f0a010c
            public const int IsRecommended = 2131362060;

            // aapt resource value: 0x7f0a041b
            public const int issueNumberTextView = 2131362843;

            // aapt resource value: 0x7f0a041c
            public const int italic = 2131362844;

            // aapt resource value: 0x7f0a010d
            public const int ItemCodeEditText = 2131362061;

            // aapt resource value: 0x7f0a010e
            public const int ItemCodeTextView = 2131362062;

            // aapt resource value: 0x7f0a010f
            public const int ItemCount = 2131362063;

            // aapt resource value: 0x7f0a0110
            public const int ItemDescriptionLayout = 2131362064;

            // aapt resource value: 0x7f0a0111
            public const int ItemDescriptionTextView = 2131362065;

            // aapt resource value: 0x7f0a0112
            public const int ItemNotFoundLayout = 2131362066;

            // aapt resource value: 0x7f0a0113
            public const int ItemNotFoundTextView = 2131362067;

            // aapt resource value: 0x7f0a0114
            public const int ItemNumberText = 2131362068;

            // aapt resource value: 0x7f0a0115
            public const int ItemNumberTextView = 2131362069;

            // aapt resource value: 0x7f0a0116
            public const int ItemPriceTextView = 2131362070;

            // aapt resource value: 0x7f0a0117
            public const int ItemRatings = 2131362071;

            // aapt resource value: 0x7f0a0118
            public const int ItemRatingsCountText = 2131362072;

            // aapt resource value: 0x7f0a0119
            public const int ItemRatingsImage = 2131362073;

            // aapt resource value: 0x7f0a011a
            public const int ItemsInBagRecyclerView = 2131362074;

            // aapt resource value: 0x7f0a041d
            public const int item_touch_helper_previous_elevation = 2131362845;

            // aapt resource value: 0x7f0a011b
            public const int IvProductImage = 2131362075;

            // aapt resource value: 0x7f0a011c
            public const int IvSpreadImage = 2131362076;

            // aapt resource value: 0x7f0a041e
            public const int jumpToEnd = 2131362846;

            // aapt resource value: 0x7f0a041f
            public const int jumpToStart = 2131362847;

            // aapt resource value: 0x7f0a011d
            public const int KeywordText = 2131362077;

            // aapt resource value: 0x7f0a0420
            public const int labeled = 2131362848;

            // aapt resource value: 0x7f0a0421
            public const int landscape = 2131362849;

            // aapt resource value: 0x7f0a0422
            public const int languageLabel = 2131362850;

            // aapt resource value: 0x7f0a0423
            public const int largeLabel = 2131362851;

            // aapt resource value: 0x7f0a0424
            public const int layout = 2131362852;

            // aapt resource value: 0x7f0a0425
            public const int left = 2131362853;

            // aapt resource value: 0x7f0a0426
            public const int leftMarginView = 2131362854;

            // aapt resource value: 0x7f0a0427
            public const int light = 2131362855;

            // aapt resource value: 0x7f0a0428
            public const int line1 = 2131362856;

            // aapt resource value: 0x7f0a0429
            public const int line3 = 2131362857;

            // aapt resource value: 0x7f0a042a
            public const int linear = 2131362858;

            // aapt resource value: 0x7f0a0120
            public const int LinearLayout = 2131362080;

            // aapt resource value: 0x7f0a0121
            public const int LinearLayoutSFLFooter = 2131362081;

            // aapt resource value: 0x7f0a011f
            public const int LinearLIntellRecHeader = 2131362079;

            // aapt resource value: 0x7f0a0122
            public const int ListGroupDivider = 2131362082;

            // aapt resource value: 0x7f0a0123
            public const int ListGroupHeader = 2131362083;

            // aapt resource value: 0x7f0a0124
            public const int ListGroupHeaderTitle = 2131362084;

            // aapt resource value: 0x7f0a0125
            public const int ListItemContainer = 2131362085;

            // aapt resource value: 0x7f0a0126
            public const int ListItemDivider = 2131362086;

            // aapt resource value: 0x7f0a0127
            public const int ListItemOptions = 2131362087;

            // aapt resource value: 0x7f0a0128
            public const int ListMileageTextView = 2131362088;

            // aapt resource value: 0x7f0a042b
            public const int listMode = 2131362859;

            // aapt resource value: 0x7f0a0129
            public const int ListStoreNameTextView = 2131362089;

            // aapt resource value: 0x7f0a042c
            public const int list_item = 2131362860;

            // aapt resource value: 0x7f0a042d
            public const int list_item_section_text = 2131362861;

            // aapt resource value: 0x7f0a012a
            public const int LlBrowseCollections = 2131362090;

            // aapt resource value: 0x7f0a012b
            public const int LlLegalWarnings = 2131362091;

            // aapt resource value: 0x7f0a012c
            public const int LlProductDescription = 2131362092;

            // aapt resource value: 0x7f0a012d
            public const int LlProductLayout = 2131362093;

            // aapt resource value: 0x7f0a012e
            public const int LlProductPageDetails = 2131362094;

            // aapt resource value: 0x7f0a012f
            public const int LlProductPageImagePager = 2131362095;

            // aapt resource value: 0x7f0a0130
            public const int LlReviewContent = 2131362096;

            // aapt resource value: 0x7f0a0131
            public const int LlStyleWithHeader = 2131362097;

            // aapt resource value: 0x7f0a011e
            public const int LLStyleWithItem = 2131362078;

            // aapt resource value: 0x7f0a0132
            public const int LoadingLinearLayout = 2131362098;

            // aapt resource value: 0x7f0a0133
            public const int LoadingSpinner = 2131362099;

            // aapt resource value: 0x7f0a042e
            public const int loadingSpinner = 2131362862;

            // aapt resource value: 0x7f0a0134
            public const int LoadingSpinnerView = 2131362100;

            // aapt resource value: 0x7f0a0135
            public const int LocateMeImageButton = 2131362101;

            // aapt resource value: 0x7f0a0136
            public const int LocateMeImageContainer = 2131362102;

            // aapt resource value: 0x7f0a042f
            public const int logoHolder = 2131362863;

            // aapt resource value: 0x7f0a0430
            public const int logoImage = 2131362864;

            // aapt resource value: 0x7f0a0137
            public const int LogoImage = 2131362103;

            // aapt resource value: 0x7f0a0431
            public const int logoImageView = 2131362865;

            // aapt resource value: 0x7f0a0432
            public const int logoText = 2131362866;

            // aapt resource value: 0x7f0a0138
            public const int LogoView = 2131362104;

            // aapt resource value: 0x7f0a0433
            public const int lstDepartments = 2131362867;

            // aapt resource value: 0x7f0a0438
            public const int mainBagContainer = 2131362872;

            // aapt resource value: 0x7f0a013a
            public const int MainBorder = 2131362106;

            // aapt resource value: 0x7f0a013b
            public const int MainImageViewAsync = 2131362107;

            // aapt resource value: 0x7f0a0434
            public const int main_appbar = 2131362868;

            // aapt resource value: 0x7f0a0435
            public const int main_tablayout = 2131362869;

            // aapt resource value: 0x7f0a0436
            public const int main_toolbar = 2131362870;

            // aapt resource value: 0x7f0a0437
            public const int main_viewpager = 2131362871;

            // aapt resource value: 0x7f0a0439
            public const int manageFavouritesButton = 2131362873;

            // aapt resource value: 0x7f0a013c
            public const int ManualEntryButton = 2131362108;

            // aapt resource value: 0x7f0a013d
            public const int ManualEntryLayout = 2131362109;

            // aapt resource value: 0x7f0a013e
            public const int MapButtonsLinearLayout = 2131362110;

            // aapt resource value: 0x7f0a013f
            public const int MapListImageButton = 2131362111;

            // aapt resource value: 0x7f0a0140
            public const int MapModeImageButton = 2131362112;

            // aapt resource value: 0x7f0a0141
            public const int MapView = 2131362113;

            // aapt resource value: 0x7f0a0142
            public const int MapViewContainerLayout = 2131362114;

            // aapt resource value: 0x7f0a043a
            public const int masked = 2131362874;

            // aapt resource value: 0x7f0a0144
            public const int MaximumReachedTextView = 2131362116;

            // aapt resource value: 0x7f0a0143
            public const int MaxNotificationTextView = 2131362115;

            // aapt resource value: 0x7f0a043b
            public const int media_actions = 2131362875;

            // aapt resource value: 0x7f0a043c
            public const int media_controller_compat_view_tag = 2131362876;

            // aapt resource value: 0x7f0a043d
            public const int message = 2131362877;

            // aapt resource value: 0x7f0a043e
            public const int messageChatBodyText = 2131362878;

            // aapt resource value: 0x7f0a043f
            public const int messageChatTimeText = 2131362879;

            // aapt resource value: 0x7f0a0139
            public const int META = 2131362105;

            // aapt resource value: 0x7f0a0145
            public const int MethodTextView = 2131362117;

            // aapt resource value: 0x7f0a0146
            public const int MethodValueTextView = 2131362118;

            // aapt resource value: 0x7f0a0440
            public const int middle = 2131362880;

            // aapt resource value: 0x7f0a0441
            public const int mini = 2131362881;

            // aapt resource value: 0x7f0a0147
            public const int ModalApplyButton = 2131362119;

            // aapt resource value: 0x7f0a0148
            public const int ModalCancelButton = 2131362120;

            // aapt resource value: 0x7f0a0149
            public const int ModalFooter = 2131362121;

            // aapt resource value: 0x7f0a014a
            public const int ModalHeader = 2131362122;

            // aapt resource value: 0x7f0a014b
            public const int ModalHeaderTitle = 2131362123;

            // aapt resource value: 0x7f0a014c
            public const int MonetateImageView = 2131362124;

            // aapt resource value: 0x7f0a0442
            public const int month_grid = 2131362882;

            // aapt resource value: 0x7f0a0443
            public const int month_navigation_bar = 2131362883;

            // aapt resource value: 0x7f0a0444
            public const int month_navigation_fragment_toggle = 2131362884;

            // aapt resource value: 0x7f0a0445
            public const int month_navigation_welvalin = 2131362885;

            // aapt resource value: 0x7f0a0446
            public const int month_navigation_previous = 2131362886;

            // aapt resource value: 0x7f0a0447
            public const int month_title = 2131362887;

            // aapt resource value: 0x7f0a014d
            public const int MoreOptionsBtn = 2131362125;

            // aapt resource value: 0x7f0a0448
            public const int motion_base = 2131362888;

            // aapt resource value: 0x7f0a014e
            public const int MoveToBagTextView = 2131362126;

            // aapt resource value: 0x7f0a044a
            public const int mtrl_calendar_days_of_week = 2131362890;

            // aapt resource value: 0x7f0a0449
            public const int mtrl_calendar_day_selector_frame = 2131362889;

            // aapt resource value: 0x7f0a044b
            public const int mtrl_calendar_frame = 2131362891;

            // aapt resource value: 0x7f0a044c
            public const int mtrl_calendar_main_pane = 2131362892;

            // aapt resource value: 0x7f0a044d
            public const int mtrl_calendar_months = 2131362893;

            // aapt resource value: 0x7f0a044e
            public const int mtrl_calendar_selection_frame = 2131362894;

            // aapt resource value: 0x7f0a044f
            public const int mtrl_calendar_text_input_frame = 2131362895;

            // aapt resource value: 0x7f0a0450
            public const int mtrl_calendar_year_selector_frame = 2131362896;

            // aapt resource value: 0x7f0a0451
            public const int mtrl_card_checked_layer_id = 2131362897;

            // aapt resource value: 0x7f0a0452
            public const int mtrl_child_content_container = 2131362898;

            // aapt resource value: 0x7f0a0453
            public const int mtrl_internal_children_alpha_tag = 2131362899;

            // aapt resource value: 0x7f0a0454
            public const int mtrl_motion_snapshot_view = 2131362900;

            // aapt resource value: 0x7f0a0455
            public const int mtrl_picker_fullscreen = 2131362901;

            // aapt resource value: 0x7f0a0456
            public const int mtrl_picker_header = 2131362902;

            // aapt resource value: 0x7f0a0457
            public const int mtrl_picker_header_selection_text = 2131362903;

            // aapt resource value: 0x7f0a0458
            public const int mtrl_picker_header_title_and_selection = 2131362904;

            // aapt resource value: 0x7f0a0459
            public const int mtrl_picker_header_toggle = 2131362905;

            // aapt resource value: 0x7f0a045a
            public const int mtrl_picker_text_input_date = 2131362906;

            // aapt resource value: 0x7f0a045b
            public const int mtrl_picker_text_input_range_end = 2131362907;

            // aapt resource value: 0x7f0a045c
            public const int mtrl_picker_text_input_range_start = 2131362908;

            // aapt resource value: 0x7f0a045d
            public const int mtrl_picker_title_text = 2131362909;

            // aapt resource value: 0x7f0a014f
            public const int MultibuyTextView = 2131362127;

            // aapt resource value: 0x7f0a0150
            public const int MultibuyValueTextView = 2131362128;

            // aapt resource value: 0x7f0a0151
            public const int MultilineDescriptionTextView = 2131362129;

            // aapt resource value: 0x7f0a045e
            public const int multiply = 2131362910;

            // aapt resource value: 0x7f0a0152
            public const int MyAccountBackgroundImageView = 2131362130;

            // aapt resource value: 0x7f0a0153
            public const int MyAccountImageView = 2131362131;

            // aapt resource value: 0x7f0a0154
            public const int MyAccountTextView = 2131362132;

            // aapt resource value: 0x7f0a0156
            public const int NavigationCollectionsArrow = 2131362134;

            // aapt resource value: 0x7f0a0157
            public const int NavigationDetailsCollectionsImageLayout = 2131362135;

            // aapt resource value: 0x7f0a0158
            public const int NavigationDetailsFragmentLayout = 2131362136;

            // aapt resource value: 0x7f0a0159
            public const int NavigationDetailsLoadingView = 2131362137;

            // aapt resource value: 0x7f0a015a
            public const int NavigationDetailsSpreadImage = 2131362138;

            // aapt resource value: 0x7f0a015b
            public const int NavigationDetailsSpreadImageLayout = 2131362139;

            // aapt resource value: 0x7f0a015c
            public const int NavigationDrawer = 2131362140;

            // aapt resource value: 0x7f0a015d
            public const int NavigationDrawerMenu = 2131362141;

            // aapt resource value: 0x7f0a015e
            public const int NavigationHeaderArrow = 2131362142;

            // aapt resource value: 0x7f0a015f
            public const int NavigationLinkItemContainer = 2131362143;

            // aapt resource value: 0x7f0a0160
            public const int NavigationListItemTableLayout = 2131362144;

            // aapt resource value: 0x7f0a045f
            public const int navigation_department_name = 2131362911;

            // aapt resource value: 0x7f0a0460
            public const int navigation_details_list = 2131362912;

            // aapt resource value: 0x7f0a0461
            public const int navigation_header_container = 2131362913;

            // aapt resource value: 0x7f0a0462
            public const int navigation_layout = 2131362914;

            // aapt resource value: 0x7f0a0161
            public const int NestedScrollView = 2131362145;

            // aapt resource value: 0x7f0a0463
            public const int never = 2131362915;

            // aapt resource value: 0x7f0a0162
            public const int WelvalinLoadingRelativeLayout = 2131362146;

            // aapt resource value: 0x7f0a0163
            public const int WelvalinLoadingSpinner = 2131362147;

            // aapt resource value: 0x7f0a0164
            public const int WelvalinLoadingSpinnerImageView = 2131362148;

            // aapt resource value: 0x7f0a0165
            public const int WelvalinLoadingSpinnerLogo = 2131362149;

            // aapt resource value: 0x7f0a0166
            public const int WelvalinLoadingSpinnerRingView = 2131362150;

            // aapt resource value: 0x7f0a0167
            public const int BrariTraCardIcon = 2131362151;

            // aapt resource value: 0x7f0a0168
            public const int BrariTraCardIconOvalBackground = 2131362152;

            // aapt resource value: 0x7f0a0464
            public const int braritraContainerBackground = 2131362916;

            // aapt resource value: 0x7f0a0465
            public const int braritraFrameLayout = 2131362917;

            // aapt resource value: 0x7f0a0466
            public const int braritraLogo = 2131362918;

            // aapt resource value: 0x7f0a016a
            public const int BraritraSuccessSpinnerRing = 2131362154;

            // aapt resource value: 0x7f0a0467
            public const int braritraSuccessTick = 2131362919;

            // aapt resource value: 0x7f0a0169
            public const int BrariTraToolTipContainer = 2131362153;

            // aapt resource value: 0x7f0a016b
            public const int NoFavouritesExist = 2131362155;

            // aapt resource value: 0x7f0a0469
            public const int none = 2131362921;

            // aapt resource value: 0x7f0a0172
            public const int NonEmptyBagRelativeLayout = 2131362162;

            // aapt resource value: 0x7f0a016c
            public const int NoNetworkMessageText = 2131362156;

            // aapt resource value: 0x7f0a016d
            public const int NoRecentItemsTextView = 2131362157;

            // aapt resource value: 0x7f0a016e
            public const int NoResultsText = 2131362158;

            // aapt resource value: 0x7f0a016f
            public const int NoResultsTextView = 2131362159;

            // aapt resource value: 0x7f0a046a
            public const int normal = 2131362922;

            // aapt resource value: 0x7f0a0468
            public const int noScroll = 2131362920;

            // aapt resource value: 0x7f0a0170
            public const int NoSizeSelectedImageView = 2131362160;

            // aapt resource value: 0x7f0a0171
            public const int NoSizeSelectedTextView = 2131362161;

            // aapt resource value: 0x7f0a0173
            public const int NotFoundLayout = 2131362163;

            // aapt resource value: 0x7f0a0174
            public const int NotifactionBorder = 2131362164;

            // aapt resource value: 0x7f0a0175
            public const int NotificationContainer = 2131362165;

            // aapt resource value: 0x7f0a046b
            public const int notification_background = 2131362923;

            // aapt resource value: 0x7f0a046c
            public const int notification_main_column = 2131362924;

            // aapt resource value: 0x7f0a046d
            public const int notification_main_column_container = 2131362925;

            // aapt resource value: 0x7f0a0176
            public const int NotifyMeLayout = 2131362166;

            // aapt resource value: 0x7f0a0177
            public const int NotifyMeLayoutContainer = 2131362167;

            // aapt resource value: 0x7f0a046e
            public const int notify_thanks_BottomBarrier = 2131362926;

            // aapt resource value: 0x7f0a0155
            public const int NO_DEBUG = 2131362133;

            // aapt resource value: 0x7f0a0178
            public const int NsvProductPage = 2131362168;

            // aapt resource value: 0x7f0a0179
            public const int NumberOfFiveStarRatings = 2131362169;

            // aapt resource value: 0x7f0a017a
            public const int NumberOfFourStarRatings = 2131362170;

            // aapt resource value: 0x7f0a017b
            public const int NumberOfOneStarRatings = 2131362171;

            // aapt resource value: 0x7f0a017c
            public const int NumberOfRatings = 2131362172;

            // aapt resource value: 0x7f0a017d
            public const int NumberOfThreeStarRatings = 2131362173;

            // aapt resource value: 0x7f0a017e
            public const int NumberOfTwoStarRatings = 2131362174;

            // aapt resource value: 0x7f0a046f
            public const int off = 2131362927;

            // aapt resource value: 0x7f0a0470
            public const int on = 2131362928;

            // aapt resource value: 0x7f0a017f
            public const int OneStarProgressBar = 2131362175;

            // aapt resource value: 0x7f0a0180
            public const int OneStarRatingBlank = 2131362176;

            // aapt resource value: 0x7f0a0182
            public const int OpeningTimeDayNameTextView = 2131362178;

            // aapt resource value: 0x7f0a0183
            public const int OpeningTimeOpenCloseTextView = 2131362179;

            // aapt resource value: 0x7f0a0181
            public const int OpenTimesTitleLabel = 2131362177;

            // aapt resource value: 0x7f0a0184
            public const int OptionPaneIcon = 2131362180;

            // aapt resource value: 0x7f0a0185
            public const int OptionPaneTitle = 2131362181;

            // aapt resource value: 0x7f0a0186
            public const int OptionsPane = 2131362182;

            // aapt resource value: 0x7f0a0187
            public const int OrderSwatchLoadingSpinner = 2131362183;

            // aapt resource value: 0x7f0a0188
            public const int OrderSwatchTextView = 2131362184;

            // aapt resource value: 0x7f0a0189
            public const int OrderSwatchView = 2131362185;

            // aapt resource value: 0x7f0a018a
            public const int OrderSwatchViewInclude = 2131362186;

            // aapt resource value: 0x7f0a018b
            public const int OrderTextView = 2131362187;

            // aapt resource value: 0x7f0a018c
            public const int OrderTotalValueTextView = 2131362188;

            // aapt resource value: 0x7f0a018d
            public const int OrderValueLayout = 2131362189;

            // aapt resource value: 0x7f0a018e
            public const int OrderValueTextView = 2131362190;

            // aapt resource value: 0x7f0a018f
            public const int OurSocialNetworks = 2131362191;

            // aapt resource value: 0x7f0a0471
            public const int outerBackground = 2131362929;

            // aapt resource value: 0x7f0a0190
            public const int OuterContainer = 2131362192;

            // aapt resource value: 0x7f0a0472
            public const int outline = 2131362930;

            // aapt resource value: 0x7f0a0191
            public const int OverallRatingStars = 2131362193;

            // aapt resource value: 0x7f0a0473
            public const int overlay_layout = 2131362931;

            // aapt resource value: 0x7f0a0474
            public const int overrideFeaturesConstraintLayout = 2131362932;

            // aapt resource value: 0x7f0a0192
            public const int OverrideFeaturesConstraintLayout = 2131362194;

            // aapt resource value: 0x7f0a0475
            public const int overrideFeaturesRecyclerView = 2131362933;

            // aapt resource value: 0x7f0a0476
            public const int packed = 2131362934;

            // aapt resource value: 0x7f0a0477
            public const int pageTitleTextView = 2131362935;

            // aapt resource value: 0x7f0a0193
            public const int PanelCollapsedMask = 2131362195;

            // aapt resource value: 0x7f0a0194
            public const int PanelHeader = 2131362196;

            // aapt resource value: 0x7f0a0195
            public const int PanelTitle = 2131362197;

            // aapt resource value: 0x7f0a0478
            public const int parallax = 2131362936;

            // aapt resource value: 0x7f0a0479
            public const int parent = 2131362937;

            // aapt resource value: 0x7f0a047a
            public const int parentPanel = 2131362938;

            // aapt resource value: 0x7f0a047b
            public const int parentRelative = 2131362939;

            // aapt resource value: 0x7f0a047c
            public const int parent_matrix = 2131362940;

            // aapt resource value: 0x7f0a047d
            public const int password_toggle = 2131362941;

            // aapt resource value: 0x7f0a047e
            public const int path = 2131362942;

            // aapt resource value: 0x7f0a047f
            public const int pathRelative = 2131362943;

            // aapt resource value: 0x7f0a0196
            public const int PdpConstraintLayout = 2131362198;

            // aapt resource value: 0x7f0a0480
            public const int peekHeight = 2131362944;

            // aapt resource value: 0x7f0a0481
            public const int percent = 2131362945;

            // aapt resource value: 0x7f0a0482
            public const int personalisedItemCustomFields = 2131362946;

            // aapt resource value: 0x7f0a0483
            public const int personalisedItemMainLayout = 2131362947;

            // aapt resource value: 0x7f0a0197
            public const int PersonalisedItemTextView = 2131362199;

            // aapt resource value: 0x7f0a0198
            public const int PersonalisedItemWarningLayout = 2131362200;

            // aapt resource value: 0x7f0a0484
            public const int personalisedItemWebView = 2131362948;

            // aapt resource value: 0x7f0a0199
            public const int PhoneLoadingView = 2131362201;

            // aapt resource value: 0x7f0a0485
            public const int phoneLoadingView = 2131362949;

            // aapt resource value: 0x7f0a0486
            public const int pin = 2131362950;

            // aapt resource value: 0x7f0a0487
            public const int pinConstraintLayout = 2131362951;

            // aapt resource value: 0x7f0a0488
            public const int pinEntryEmptyFour = 2131362952;

            // aapt resource value: 0x7f0a0489
            public const int pinEntryEmptyOne = 2131362953;

            // aapt resource value: 0x7f0a048a
            public const int pinEntryEmptyThree = 2131362954;

            // aapt resource value: 0x7f0a048b
            public const int pinEntryEmptyTwo = 2131362955;

            // aapt resource value: 0x7f0a048c
            public const int pinEntryFillFour = 2131362956;

            // aapt resource value: 0x7f0a048d
            public const int pinEntryFillOne = 2131362957;

            // aapt resource value: 0x7f0a048e
            public const int pinEntryFillThree = 2131362958;

            // aapt resource value: 0x7f0a048f
            public const int pinEntryFillTwo = 2131362959;

            // aapt resource value: 0x7f0a019a
            public const int PleaseTextView = 2131362202;

            // aapt resource value: 0x7f0a0490
            public const int portrait = 2131362960;

            // aapt resource value: 0x7f0a0491
            public const int position = 2131362961;

            // aapt resource value: 0x7f0a0492
            public const int postLayout = 2131362962;

            // aapt resource value: 0x7f0a019b
            public const int PriceDropDownIcon = 2131362203;

            // aapt resource value: 0x7f0a019c
            public const int PriceFilter = 2131362204;

            // aapt resource value: 0x7f0a019d
            public const int PriceHeaderTextView = 2131362205;

            // aapt resource value: 0x7f0a019e
            public const int PriceHistoryListView = 2131362206;

            // aapt resource value: 0x7f0a019f
            public const int PriceHistoryRecyclerView = 2131362207;

            // aapt resource value: 0x7f0a01a0
            public const int PriceSliderResetButton = 2131362208;

            // aapt resource value: 0x7f0a01a1
            public const int PriceSliderTextView = 2131362209;

            // aapt resource value: 0x7f0a01a2
            public const int PriceText = 2131362210;

            // aapt resource value: 0x7f0a01a3
            public const int PriceTextView = 2131362211;

            // aapt resource value: 0x7f0a01a4
            public const int PrimaryNavFrame = 2131362212;

            // aapt resource value: 0x7f0a01a5
            public const int ProductCodeTextView = 2131362213;

            // aapt resource value: 0x7f0a01a6
            public const int ProductDeliveryTime = 2131362214;

            // aapt resource value: 0x7f0a01a7
            public const int ProductDescription = 2131362215;

            // aapt resource value: 0x7f0a01a8
            public const int ProductDescriptionTextView = 2131362216;

            // aapt resource value: 0x7f0a01a9
            public const int ProductImageView = 2131362217;

            // aapt resource value: 0x7f0a01aa
            public const int ProductInfoBackgroundView = 2131362218;

            // aapt resource value: 0x7f0a01ab
            public const int ProductItemCode = 2131362219;

            // aapt resource value: 0x7f0a01ac
            public const int ProductPagerImage = 2131362220;

            // aapt resource value: 0x7f0a01ad
            public const int ProductPagerImageLayout = 2131362221;

            // aapt resource value: 0x7f0a01ae
            public const int ProductPrice = 2131362222;

            // aapt resource value: 0x7f0a01af
            public const int ProductPriceTextView = 2131362223;

            // aapt resource value: 0x7f0a01b0
            public const int ProductReviewTabletLayout = 2131362224;

            // aapt resource value: 0x7f0a01b1
            public const int ProductReviewTitleTextView = 2131362225;

            // aapt resource value: 0x7f0a01b2
            public const int ProductSummaryViewPlaceHolder = 2131362226;

            // aapt resource value: 0x7f0a0493
            public const int productThumbnail = 2131362963;

            // aapt resource value: 0x7f0a01b3
            public const int ProductTitle = 2131362227;

            // aapt resource value: 0x7f0a0494
            public const int progressBar = 2131362964;

            // aapt resource value: 0x7f0a0495
            public const int progress_circular = 2131362965;

            // aapt resource value: 0x7f0a0496
            public const int progress_horizontal = 2131362966;

            // aapt resource value: 0x7f0a0497
            public const int qrImageView = 2131362967;

            // aapt resource value: 0x7f0a01b4
            public const int QuantityRelativeLayout = 2131362228;

            // aapt resource value: 0x7f0a01b5
            public const int QuantitySelectTextView = 2131362229;

            // aapt resource value: 0x7f0a01b6
            public const int QuantityTextView = 2131362230;

            // aapt resource value: 0x7f0a01b7
            public const int QuickFilterLinearLayout = 2131362231;

            // aapt resource value: 0x7f0a01b8
            public const int QuickFilterRecylerView = 2131362232;

            // aapt resource value: 0x7f0a0498
            public const int quickfilter_layout = 2131362968;

            // aapt resource value: 0x7f0a0499
            public const int quickfilter_name = 2131362969;

            // aapt resource value: 0x7f0a01ba
            public const int QuickshopBackgroundImageView = 2131362234;

            // aapt resource value: 0x7f0a01bb
            public const int QuickshopImageView = 2131362235;

            // aapt resource value: 0x7f0a01b9
            public const int QuickShopTextView = 2131362233;

            // aapt resource value: 0x7f0a049a
            public const int radio = 2131362970;

            // aapt resource value: 0x7f0a01bd
            public const int RatingCountText = 2131362237;

            // aapt resource value: 0x7f0a01be
            public const int RatingImageView = 2131362238;

            // aapt resource value: 0x7f0a049b
            public const int ratio = 2131362971;

            // aapt resource value: 0x7f0a01c3
            public const int RecentlyScannedButton = 2131362243;

            // aapt resource value: 0x7f0a01bf
            public const int RecentRequestCodeConstraintLayout = 2131362239;

            // aapt resource value: 0x7f0a01c0
            public const int RecentRequestDividerLinearLayout = 2131362240;

            // aapt resource value: 0x7f0a049c
            public const int recentRequestsConstraintLayout = 2131362972;

            // aapt resource value: 0x7f0a049d
            public const int recentRequestsRecyclerView = 2131362973;

            // aapt resource value: 0x7f0a01c1
            public const int RecentScansRecyclerView = 2131362241;

            // aapt resource value: 0x7f0a01c2
            public const int RecentSearchesLabel = 2131362242;

            // aapt resource value: 0x7f0a01c4
            public const int RecommendedTick = 2131362244;

            // aapt resource value: 0x7f0a01c5
            public const int RecordCount = 2131362245;

            // aapt resource value: 0x7f0a049e
            public const int rectangles = 2131362974;

            // aapt resource value: 0x7f0a01c6
            public const int RecyclerviewHolder = 2131362246;

            // aapt resource value: 0x7f0a049f
            public const int registerButton = 2131362975;

            // aapt resource value: 0x7f0a04a0
            public const int relativeLayout = 2131362976;

            // aapt resource value: 0x7f0a04a1
            public const int relativeLayout1 = 2131362977;

            // aapt resource value: 0x7f0a01c7
            public const int RemoveFavouriteButton = 2131362247;

            // aapt resource value: 0x7f0a01c8
            public const int RemoveImageButton = 2131362248;

            // aapt resource value: 0x7f0a01c9
            public const int RemoveItemTextView = 2131362249;

            // aapt resource value: 0x7f0a01ca
            public const int RemoveTextView = 2131362250;

            // aapt resource value: 0x7f0a01cb
            public const int RequestDropDownImageView = 2131362251;

            // aapt resource value: 0x7f0a04a2
            public const int requestLogRecyclerView = 2131362978;

            // aapt resource value: 0x7f0a01cc
            public const int RequestTextView = 2131362252;

            // aapt resource value: 0x7f0a01cd
            public const int RescanTextView = 2131362253;

            // aapt resource value: 0x7f0a04a3
            public const int resetButton = 2131362979;

            // aapt resource value: 0x7f0a04a4
            public const int resopnseChatIconBackgroundView = 2131362980;

            // aapt resource value: 0x7f0a04a5
            public const int resopnseChatIconImageView = 2131362981;

            // aapt resource value: 0x7f0a04a6
            public const int responseButtonLinearLayout = 2131362982;

            // aapt resource value: 0x7f0a04a7
            public const int responseChatBodyText = 2131362983;

            // aapt resource value: 0x7f0a04a8
            public const int responseChatBubble = 2131362984;

            // aapt resource value: 0x7f0a04a9
            public const int responseChatTimeText = 2131362985;

            // aapt resource value: 0x7f0a01ce
            public const int ResponseCodeTextView = 2131362254;

            // aapt resource value: 0x7f0a01cf
            public const int ResponseDate = 2131362255;

            // aapt resource value: 0x7f0a01d0
            public const int ResponseFrom = 2131362256;

            // aapt resource value: 0x7f0a01d1
            public const int ResponseText = 2131362257;

            // aapt resource value: 0x7f0a01d2
            public const int ResultsLoadingView = 2131362258;

            // aapt resource value: 0x7f0a01d3
            public const int ResultsPanel = 2131362259;

            // aapt resource value: 0x7f0a04aa
            public const int reverseSawtooth = 2131362986;

            // aapt resource value: 0x7f0a01d4
            public const int ReviewButton = 2131362260;

            // aapt resource value: 0x7f0a01d5
            public const int ReviewDate = 2131362261;

            // aapt resource value: 0x7f0a01db
            public const int ReviewerDetails = 2131362267;

            // aapt resource value: 0x7f0a01dc
            public const int ReviewerUsername = 2131362268;

            // aapt resource value: 0x7f0a01d6
            public const int ReviewNumber = 2131362262;

            // aapt resource value: 0x7f0a01d7
            public const int ReviewRatingStars = 2131362263;

            // aapt resource value: 0x7f0a04ab
            public const int reviewResponseLogo = 2131362987;

            // aapt resource value: 0x7f0a01d8
            public const int ReviewSummaryGrid = 2131362264;

            // aapt resource value: 0x7f0a01d9
            public const int ReviewText = 2131362265;

            // aapt resource value: 0x7f0a01da
            public const int ReviewTitle = 2131362266;

            // aapt resource value: 0x7f0a04ac
            public const int right = 2131362988;

            // aapt resource value: 0x7f0a04ad
            public const int rightAlignedTextView = 2131362989;

            // aapt resource value: 0x7f0a04ae
            public const int right_icon = 2131362990;

            // aapt resource value: 0x7f0a04af
            public const int right_side = 2131362991;

            // aapt resource value: 0x7f0a04b0
            public const int right_toolbar_text = 2131362992;

            // aapt resource value: 0x7f0a04b1
            public const int rootCardConstrainLayout = 2131362993;

            // aapt resource value: 0x7f0a04b2
            public const int rootConstraintLayout = 2131362994;

            // aapt resource value: 0x7f0a01dd
            public const int RootConstraintLayout = 2131362269;

            // aapt resource value: 0x7f0a04b3
            public const int rootFrameContainer = 2131362995;

            // aapt resource value: 0x7f0a01de
            public const int RootRelativeLayout = 2131362270;

            // aapt resource value: 0x7f0a04b4
            public const int rounded = 2131362996;

            // aapt resource value: 0x7f0a04b5
            public const int routeContainer = 2131362997;

            // aapt resource value: 0x7f0a04b6
            public const int row_index_key = 2131362998;

            // aapt resource value: 0x7f0a01bc
            public const int RV = 2131362236;

            // aapt resource value: 0x7f0a0203
            public const int SaleClearanceFilterLoadingView = 2131362307;

            // aapt resource value: 0x7f0a0204
            public const int SaleClearanceImage = 2131362308;

            // aapt resource value: 0x7f0a0205
            public const int SaleClearanceImageLayout = 2131362309;

            // aapt resource value: 0x7f0a0206
            public const int SaleClearanceLayoutHolder = 2131362310;

            // aapt resource value: 0x7f0a0207
            public const int SaleClearanceProductPageViewSegment = 2131362311;

            // aapt resource value: 0x7f0a0208
            public const int SaleClearanceResultsFooterText = 2131362312;

            // aapt resource value: 0x7f0a0209
            public const int SaleClearanceResultsFrameLayout = 2131362313;

            // aapt resource value: 0x7f0a020a
            public const int SaleClearanceResultsItemLayout = 2131362314;

            // aapt resource value: 0x7f0a020b
            public const int SaleClearanceResultsLoadingView = 2131362315;

            // aapt resource value: 0x7f0a020c
            public const int SaleClearanceResultsScrollShadow = 2131362316;

            // aapt resource value: 0x7f0a020d
            public const int SalePriceIndicator = 2131362317;

            // aapt resource value: 0x7f0a020e
            public const int SalePriceIndicatorTextView = 2131362318;

            // aapt resource value: 0x7f0a04b7
            public const int satellite = 2131362999;

            // aapt resource value: 0x7f0a0214
            public const int SavedText = 2131362324;

            // aapt resource value: 0x7f0a020f
            public const int SaveForLaterContentContainer = 2131362319;

            // aapt resource value: 0x7f0a0210
            public const int SaveForLaterInfoTextView = 2131362320;

            // aapt resource value: 0x7f0a0211
            public const int SaveForLaterSeparater = 2131362321;

            // aapt resource value: 0x7f0a0212
            public const int SaveForLaterTextView = 2131362322;

            // aapt resource value: 0x7f0a0213
            public const int SaveForLaterTitleTextView = 2131362323;

            // aapt resource value: 0x7f0a04b8
            public const int save_non_transition_alpha = 2131363000;

            // aapt resource value: 0x7f0a04b9
            public const int save_overlay_view = 2131363001;

            // aapt resource value: 0x7f0a04ba
            public const int sawtooth = 2131363002;

            // aapt resource value: 0x7f0a01df
            public const int SBCChevronUpImageView = 2131362271;

            // aapt resource value: 0x7f0a01e0
            public const int SBCFavouriteImageView = 2131362272;

            // aapt resource value: 0x7f0a01e1
            public const int SBCFilterAndSortGroup = 2131362273;

            // aapt resource value: 0x7f0a01e2
            public const int SBCFurtherInfoConstraintLayout = 2131362274;

            // aapt resource value: 0x7f0a01e3
            public const int SBCFurtherInfoImageView = 2131362275;

            // aapt resource value: 0x7f0a01e4
            public const int SBCFurtherInfoRecyclerView = 2131362276;

            // aapt resource value: 0x7f0a01e5
            public const int SBCFurtherInfoSubTextView = 2131362277;

            // aapt resource value: 0x7f0a01e6
            public const int SBCFurtherInfoTitleTextView = 2131362278;

            // aapt resource value: 0x7f0a01e7
            public const int SBCInformationConstraintLayout = 2131362279;

            // aapt resource value: 0x7f0a01e8
            public const int SBCOptionFragmentRecyclerView = 2131362280;

            // aapt resource value: 0x7f0a01e9
            public const int SBCOptionHeaderBackground = 2131362281;

            // aapt resource value: 0x7f0a01ea
            public const int SBCOptionsFragmentAvailabilityBtn = 2131362282;

            // aapt resource value: 0x7f0a01eb
            public const int SBCOptionsFragmentConstraintLayout = 2131362283;

            // aapt resource value: 0x7f0a01ec
            public const int SBCOptionsFragmentSortBtn = 2131362284;

            // aapt resource value: 0x7f0a01ed
            public const int SBCOptionsItemConstraintLayout = 2131362285;

            // aapt resource value: 0x7f0a01ee
            public const int SBCPriceAndTimeTextView = 2131362286;

            // aapt resource value: 0x7f0a01ef
            public const int SBCProductPageConstraintLayout = 2131362287;

            // aapt resource value: 0x7f0a01f0
            public const int SBCSelectButton = 2131362288;

            // aapt resource value: 0x7f0a01f1
            public const int SBCShareContainer = 2131362289;

            // aapt resource value: 0x7f0a01f2
            public const int SBCShareImageView = 2131362290;

            // aapt resource value: 0x7f0a01f3
            public const int SBCSizeAndDescriptionDepthTextView = 2131362291;

            // aapt resource value: 0x7f0a01f8
            public const int SBCSizeandDescriptionHeightTextView = 2131362296;

            // aapt resource value: 0x7f0a01f4
            public const int SBCSizeAndDescriptionImageView = 2131362292;

            // aapt resource value: 0x7f0a01f5
            public const int SBCSizeAndDescriptionTextView = 2131362293;

            // aapt resource value: 0x7f0a01f6
            public const int SBCSizeAndDescriptionTitleTextView = 2131362294;

            // aapt resource value: 0x7f0a01f7
            public const int SBCSizeAndDescriptionWidthTextView = 2131362295;

            // aapt resource value: 0x7f0a01f9
            public const int SBCSofaImageView = 2131362297;

            // aapt resource value: 0x7f0a01fa
            public const int SBCStyleTextView = 2131362298;

            // aapt resource value: 0x7f0a01fb
            public const int SBCSubtitleTextView = 2131362299;

            // aapt resource value: 0x7f0a04bb
            public const int scale = 2131363003;

            // aapt resource value: 0x7f0a04bc
            public const int screen = 2131363004;

            // aapt resource value: 0x7f0a04bd
            public const int scroll = 2131363005;

            // aapt resource value: 0x7f0a04c1
            public const int scrollable = 2131363009;

            // aapt resource value: 0x7f0a04be
            public const int scrollIndicatorDown = 2131363006;

            // aapt resource value: 0x7f0a04bf
            public const int scrollIndicatorUp = 2131363007;

            // aapt resource value: 0x7f0a04c0
            public const int scrollView = 2131363008;

            // aapt resource value: 0x7f0a0215
            public const int SearchBoxBorderImageView = 2131362325;

            // aapt resource value: 0x7f0a0216
            public const int SearchBtn = 2131362326;

            // aapt resource value: 0x7f0a0217
            public const int SearchCardView = 2131362327;

            // aapt resource value: 0x7f0a0218
            public const int SearchCategoriesRecyclerView = 2131362328;

            // aapt resource value: 0x7f0a0219
            public const int SearchDepartmentButton = 2131362329;

            // aapt resource value: 0x7f0a021a
            public const int SearchEditText = 2131362330;

            // aapt resource value: 0x7f0a04c2
            public const int searchFavouritesTopBar = 2131363010;

            // aapt resource value: 0x7f0a021b
            public const int SearchIcon = 2131362331;

            // aapt resource value: 0x7f0a04c3
            public const int searchIcon = 2131363011;

            // aapt resource value: 0x7f0a021c
            public const int SearchIconContainer = 2131362332;

            // aapt resource value: 0x7f0a021d
            public const int SearchIconImageView = 2131362333;

            // aapt resource value: 0x7f0a021e
            public const int SearchImageView = 2131362334;

            // aapt resource value: 0x7f0a021f
            public const int SearchItemsStatusTextView = 2131362335;

            // aapt resource value: 0x7f0a0220
            public const int SearchKeyword = 2131362336;

            // aapt resource value: 0x7f0a0221
            public const int SearchKeywordButton = 2131362337;

            // aapt resource value: 0x7f0a0222
            public const int SearchKeywordClose = 2131362338;

            // aapt resource value: 0x7f0a0223
            public const int SearchKeywordMicrophone = 2131362339;

            // aapt resource value: 0x7f0a0224
            public const int SearchResults = 2131362340;

            // aapt resource value: 0x7f0a0225
            public const int SearchResultsRecyclerView = 2131362341;

            // aapt resource value: 0x7f0a04c4
            public const int searchSpace2 = 2131363012;

            // aapt resource value: 0x7f0a04c5
            public const int searchSpace3 = 2131363013;

            // aapt resource value: 0x7f0a04c6
            public const int searchSpace4 = 2131363014;

            // aapt resource value: 0x7f0a0226
            public const int SearchStoreContainer = 2131362342;

            // aapt resource value: 0x7f0a0227
            public const int SearchSuggestionsTitleText = 2131362343;

            // aapt resource value: 0x7f0a0228
            public const int SearchSummary = 2131362344;

            // aapt resource value: 0x7f0a0229
            public const int SearchTerm = 2131362345;

            // aapt resource value: 0x7f0a022a
            public const int SearchText = 2131362346;

            // aapt resource value: 0x7f0a022b
            public const int SearchTextView = 2131362347;

            // aapt resource value: 0x7f0a04c7
            public const int search_badge = 2131363015;

            // aapt resource value: 0x7f0a04c8
            public const int search_bar = 2131363016;

            // aapt resource value: 0x7f0a04c9
            public const int search_button = 2131363017;

            // aapt resource value: 0x7f0a04ca
            public const int search_close_btn = 2131363018;

            // aapt resource value: 0x7f0a04cb
            public const int search_edit_frame = 2131363019;

            // aapt resource value: 0x7f0a04cc
            public const int search_go_btn = 2131363020;

            // aapt resource value: 0x7f0a04cd
            public const int search_mag_icon = 2131363021;

            // aapt resource value: 0x7f0a04ce
            public const int search_plate = 2131363022;

            // aapt resource value: 0x7f0a04cf
            public const int search_src_text = 2131363023;

            // aapt resource value: 0x7f0a04d0
            public const int search_voice_btn = 2131363024;

            // aapt resource value: 0x7f0a022c
            public const int SectionHeaderTextView = 2131362348;

            // aapt resource value: 0x7f0a022d
            public const int SeeAllResultsButton = 2131362349;

            // aapt resource value: 0x7f0a022e
            public const int SelectColourButton = 2131362350;

            // aapt resource value: 0x7f0a022f
            public const int SelectColourLabel = 2131362351;

            // aapt resource value: 0x7f0a04d1
            public const int selectCountryTextView = 2131363025;

            // aapt resource value: 0x7f0a04d3
            public const int selected = 2131363027;

            // aapt resource value: 0x7f0a0235
            public const int SelectedIndicatorImageView = 2131362357;

            // aapt resource value: 0x7f0a0236
            public const int SelectedItems = 2131362358;

            // aapt resource value: 0x7f0a0237
            public const int SelectedOptionsTextView = 2131362359;

            // aapt resource value: 0x7f0a0238
            public const int SelectedQuantityTextView = 2131362360;

            // aapt resource value: 0x7f0a0239
            public const int SelectedSizeTextView = 2131362361;

            // aapt resource value: 0x7f0a0230
            public const int SelectFitButton = 2131362352;

            // aapt resource value: 0x7f0a0231
            public const int SelectFitLabel = 2131362353;

            // aapt resource value: 0x7f0a0232
            public const int SelectQuantityButton = 2131362354;

            // aapt resource value: 0x7f0a0233
            public const int SelectSizeButton = 2131362355;

            // aapt resource value: 0x7f0a0234
            public const int SelectSizeLabel = 2131362356;

            // aapt resource value: 0x7f0a04d2
            public const int select_dialog_listview = 2131363026;

            // aapt resource value: 0x7f0a023a
            public const int SeparatorView = 2131362362;

            // aapt resource value: 0x7f0a023b
            public const int SeparatorViewBottom = 2131362363;

            // aapt resource value: 0x7f0a023c
            public const int ServiceAvailableImageView = 2131362364;

            // aapt resource value: 0x7f0a023d
            public const int ServiceNameTextView = 2131362365;

            // aapt resource value: 0x7f0a023e
            public const int SettingButton = 2131362366;

            // aapt resource value: 0x7f0a01fc
            public const int SFLFooterTextView = 2131362300;

            // aapt resource value: 0x7f0a01fd
            public const int SFLHeaderTextView = 2131362301;

            // aapt resource value: 0x7f0a023f
            public const int ShareBackground = 2131362367;

            // aapt resource value: 0x7f0a0240
            public const int ShareButton = 2131362368;

            // aapt resource value: 0x7f0a0241
            public const int ShareContainer = 2131362369;

            // aapt resource value: 0x7f0a0242
            public const int ShareFavouriteContainer = 2131362370;

            // aapt resource value: 0x7f0a0243
            public const int ShareImageView = 2131362371;

            // aapt resource value: 0x7f0a0244
            public const int ShareItemTextCTA = 2131362372;

            // aapt resource value: 0x7f0a0245
            public const int ShareTextView = 2131362373;

            // aapt resource value: 0x7f0a04d4
            public const int shellcontent_appbar = 2131363028;

            // aapt resource value: 0x7f0a04d5
            public const int shellcontent_toolbar = 2131363029;

            // aapt resource value: 0x7f0a01fe
            public const int SHIFT = 2131362302;

            // aapt resource value: 0x7f0a04d6
            public const int shopNow = 2131363030;

            // aapt resource value: 0x7f0a0246
            public const int ShoppingBagDrawer = 2131362374;

            // aapt resource value: 0x7f0a0247
            public const int ShoppingBagFullTextView = 2131362375;

            // aapt resource value: 0x7f0a0248
            public const int ShoppingBagTitleTextView = 2131362376;

            // aapt resource value: 0x7f0a04d7
            public const int shoppingBagTransparentContainer = 2131363031;

            // aapt resource value: 0x7f0a04d8
            public const int shortcut = 2131363032;

            // aapt resource value: 0x7f0a04d9
            public const int showCustom = 2131363033;

            // aapt resource value: 0x7f0a04da
            public const int showHome = 2131363034;

            // aapt resource value: 0x7f0a0249
            public const int ShowText = 2131362377;

            // aapt resource value: 0x7f0a04db
            public const int showTitle = 2131363035;

            // aapt resource value: 0x7f0a01ff
            public const int SHOW_ALL = 2131362303;

            // aapt resource value: 0x7f0a0200
            public const int SHOW_PATH = 2131362304;

            // aapt resource value: 0x7f0a0201
            public const int SHOW_PROGRESS = 2131362305;

            // aapt resource value: 0x7f0a04dc
            public const int signInButton = 2131363036;

            // aapt resource value: 0x7f0a04dd
            public const int sin = 2131363037;

            // aapt resource value: 0x7f0a024a
            public const int SizeDropDownIcon = 2131362378;

            // aapt resource value: 0x7f0a024b
            public const int SizeFilter = 2131362379;

            // aapt resource value: 0x7f0a024c
            public const int SizeGuideRecyclerView = 2131362380;

            // aapt resource value: 0x7f0a024d
            public const int SizeGuideTableContainer = 2131362381;

            // aapt resource value: 0x7f0a024e
            public const int SizeGuideTableTitleText = 2131362382;

            // aapt resource value: 0x7f0a024f
            public const int SizeHeaderTextView = 2131362383;

            // aapt resource value: 0x7f0a04de
            public const int sizeHiddenMarginSpace = 2131363038;

            // aapt resource value: 0x7f0a0250
            public const int SizeLayoutA = 2131362384;

            // aapt resource value: 0x7f0a0251
            public const int SizeLayoutB = 2131362385;

            // aapt resource value: 0x7f0a0252
            public const int SizeLayoutForChips = 2131362386;

            // aapt resource value: 0x7f0a0253
            public const int SizeQuantityLinearLayout = 2131362387;

            // aapt resource value: 0x7f0a0254
            public const int SizeRelativeLayout = 2131362388;

            // aapt resource value: 0x7f0a0255
            public const int SizeSpinner = 2131362389;

            // aapt resource value: 0x7f0a0256
            public const int SizeText = 2131362390;

            // aapt resource value: 0x7f0a0257
            public const int SizeTextView = 2131362391;

            // aapt resource value: 0x7f0a0258
            public const int SizingGuideContentTextView = 2131362392;

            // aapt resource value: 0x7f0a0259
            public const int SizingGuideControlButtonContainer = 2131362393;

            // aapt resource value: 0x7f0a025a
            public const int SizingGuideControlLinkContainer = 2131362394;

            // aapt resource value: 0x7f0a025b
            public const int SizingGuideCountImageView = 2131362395;

            // aapt resource value: 0x7f0a025c
            public const int SizingGuideCountTextView = 2131362396;

            // aapt resource value: 0x7f0a025d
            public const int SizingGuideHeroImageView = 2131362397;

            // aapt resource value: 0x7f0a04df
            public const int sizingGuideTitleTextView = 2131363039;

            // aapt resource value: 0x7f0a04e0
            public const int sizingWebView = 2131363040;

            // aapt resource value: 0x7f0a04e1
            public const int skipCollapsed = 2131363041;

            // aapt resource value: 0x7f0a04e2
            public const int skipTextView = 2131363042;

            // aapt resource value: 0x7f0a04e3
            public const int slide = 2131363043;

            // aapt resource value: 0x7f0a04e4
            public const int sliding_tabs = 2131363044;

            // aapt resource value: 0x7f0a04e5
            public const int smallLabel = 2131363045;

            // aapt resource value: 0x7f0a04e6
            public const int snackbar_action = 2131363046;

            // aapt resource value: 0x7f0a04e7
            public const int snackbar_text = 2131363047;

            // aapt resource value: 0x7f0a04e8
            public const int snap = 2131363048;

            // aapt resource value: 0x7f0a04e9
            public const int snapMargins = 2131363049;

            // aapt resource value: 0x7f0a025e
            public const int SocialActionsInclude = 2131362398;

            // aapt resource value: 0x7f0a025f
            public const int SocialPane = 2131362399;

            // aapt resource value: 0x7f0a0260
            public const int SofaImageViewAsync = 2131362400;

            // aapt resource value: 0x7f0a0261
            public const int SoldOutMessageTextView = 2131362401;

            // aapt resource value: 0x7f0a0262
            public const int SortBackground = 2131362402;

            // aapt resource value: 0x7f0a0263
            public const int SortBarLayout = 2131362403;

            // aapt resource value: 0x7f0a0264
            public const int SortButton = 2131362404;

            // aapt resource value: 0x7f0a0265
            public const int SortButtonContainer = 2131362405;

            // aapt resource value: 0x7f0a0266
            public const int SortButtonLayout = 2131362406;

            // aapt resource value: 0x7f0a0267
            public const int SortByButton = 2131362407;

            // aapt resource value: 0x7f0a0268
            public const int SortIndicator = 2131362408;

            // aapt resource value: 0x7f0a0269
            public const int SortTextView = 2131362409;

            // aapt resource value: 0x7f0a026a
            public const int Space = 2131362410;

            // aapt resource value: 0x7f0a04ea
            public const int space = 2131363050;

            // aapt resource value: 0x7f0a04eb
            public const int space2 = 2131363051;

            // aapt resource value: 0x7f0a026b
            public const int Space2 = 2131362411;

            // aapt resource value: 0x7f0a04ec
            public const int space3 = 2131363052;

            // aapt resource value: 0x7f0a04ed
            public const int space4 = 2131363053;

            // aapt resource value: 0x7f0a026c
            public const int SpaceBelowImagePager = 2131362412;

            // aapt resource value: 0x7f0a026d
            public const int SpaceBelowProductCode = 2131362413;

            // aapt resource value: 0x7f0a026e
            public const int SpaceBelowSocialActions = 2131362414;

            // aapt resource value: 0x7f0a04ee
            public const int spaceBottom = 2131363054;

            // aapt resource value: 0x7f0a04ef
            public const int spacer = 2131363055;

            // aapt resource value: 0x7f0a04f0
            public const int spacerview = 2131363056;

            // aapt resource value: 0x7f0a026f
            public const int SpecialEventText = 2131362415;

            // aapt resource value: 0x7f0a04f1
            public const int special_effects_controller_view_tag = 2131363057;

            // aapt resource value: 0x7f0a0270
            public const int SplashOverlay = 2131362416;

            // aapt resource value: 0x7f0a0271
            public const int SplashRelativeLayout = 2131362417;

            // aapt resource value: 0x7f0a0272
            public const int SplashSpinnerRing = 2131362418;

            // aapt resource value: 0x7f0a04f2
            public const int spline = 2131363058;

            // aapt resource value: 0x7f0a04f3
            public const int split_action_bar = 2131363059;

            // aapt resource value: 0x7f0a04f4
            public const int spread = 2131363060;

            // aapt resource value: 0x7f0a04f5
            public const int spread_inside = 2131363061;

            // aapt resource value: 0x7f0a04f6
            public const int square = 2131363062;

            // aapt resource value: 0x7f0a04f7
            public const int src_atop = 2131363063;

            // aapt resource value: 0x7f0a04f8
            public const int src_in = 2131363064;

            // aapt resource value: 0x7f0a04f9
            public const int src_over = 2131363065;

            // aapt resource value: 0x7f0a04fa
            public const int standard = 2131363066;

            // aapt resource value: 0x7f0a04fb
            public const int start = 2131363067;

            // aapt resource value: 0x7f0a04fc
            public const int startHorizontal = 2131363068;

            // aapt resource value: 0x7f0a0273
            public const int StartPhoneCoordinatorLayout = 2131362419;

            // aapt resource value: 0x7f0a04fd
            public const int startVertical = 2131363069;

            // aapt resource value: 0x7f0a04fe
            public const int staticLayout = 2131363070;

            // aapt resource value: 0x7f0a04ff
            public const int staticPostLayout = 2131363071;

            // aapt resource value: 0x7f0a0500
            public const int status_bar_latest_event_content = 2131363072;

            // aapt resource value: 0x7f0a0274
            public const int StockArrivingSoon = 2131362420;

            // aapt resource value: 0x7f0a0275
            public const int StockArrivingSoonTextView = 2131362421;

            // aapt resource value: 0x7f0a0276
            public const int StockAvailabilityTextView = 2131362422;

            // aapt resource value: 0x7f0a0277
            public const int StockMessageLabel = 2131362423;

            // aapt resource value: 0x7f0a0278
            public const int StockStatusTextView = 2131362424;

            // aapt resource value: 0x7f0a0501
            public const int stop = 2131363073;

            // aapt resource value: 0x7f0a0279
            public const int StoreAddressTextView = 2131362425;

            // aapt resource value: 0x7f0a027a
            public const int StoreBranchNameTextView = 2131362426;

            // aapt resource value: 0x7f0a027b
            public const int StoreDistanceTextView = 2131362427;

            // aapt resource value: 0x7f0a027c
            public const int StoreFrontImageLayout = 2131362428;

            // aapt resource value: 0x7f0a027d
            public const int StoreFrontImageView = 2131362429;

            // aapt resource value: 0x7f0a027e
            public const int StoreGetDirections = 2131362430;

            // aapt resource value: 0x7f0a027f
            public const int StoreLocatorBackgroundImageView = 2131362431;

            // aapt resource value: 0x7f0a0280
            public const int StoreLocatorFrameLayout = 2131362432;

            // aapt resource value: 0x7f0a0281
            public const int StoreLocatorImageView = 2131362433;

            // aapt resource value: 0x7f0a0282
            public const int StoreLocatorLoadingView = 2131362434;

            // aapt resource value: 0x7f0a0283
            public const int StoreLocatorRecyclerView = 2131362435;

            // aapt resource value: 0x7f0a0284
            public const int StoreLocatorTextView = 2131362436;

            // aapt resource value: 0x7f0a0285
            public const int StoreOpeningTimesRecyclerView = 2131362437;

            // aapt resource value: 0x7f0a0286
            public const int StoreOpeningTimesTextLabel = 2131362438;

            // aapt resource value: 0x7f0a0287
            public const int StorePhoneNumberTextView = 2131362439;

            // aapt resource value: 0x7f0a0288
            public const int StoreServicesRecyclerView = 2131362440;

            // aapt resource value: 0x7f0a028c
            public const int StoresFilterView = 2131362444;

            // aapt resource value: 0x7f0a028d
            public const int StoresSortButton = 2131362445;

            // aapt resource value: 0x7f0a028e
            public const int StoresTypeButton = 2131362446;

            // aapt resource value: 0x7f0a0289
            public const int StoreViewCloseImageButton = 2131362441;

            // aapt resource value: 0x7f0a028a
            public const int StoreViewFragmentScrollView = 2131362442;

            // aapt resource value: 0x7f0a028b
            public const int StoreViewLoadingView = 2131362443;

            // aapt resource value: 0x7f0a0502
            public const int stretch = 2131363074;

            // aapt resource value: 0x7f0a028f
            public const int StyleCostText = 2131362447;

            // aapt resource value: 0x7f0a0290
            public const int StyleDescriptionText = 2131362448;

            // aapt resource value: 0x7f0a0291
            public const int StyleWithImage = 2131362449;

            // aapt resource value: 0x7f0a0504
            public const int submenuarrow = 2131363076;

            // aapt resource value: 0x7f0a0505
            public const int submit_area = 2131363077;

            // aapt resource value: 0x7f0a0503
            public const int subTitleTextView = 2131363075;

            // aapt resource value: 0x7f0a0292
            public const int SubtotalTextView = 2131362450;

            // aapt resource value: 0x7f0a0293
            public const int SubtotalValueTextView = 2131362451;

            // aapt resource value: 0x7f0a0506
            public const int swatchGroupRecycler = 2131363078;

            // aapt resource value: 0x7f0a0294
            public const int SwatchImageViewAsync = 2131362452;

            // aapt resource value: 0x7f0a0295
            public const int SwatchMessageImageView = 2131362453;

            // aapt resource value: 0x7f0a0507
            public const int swipeContainer = 2131363079;

            // aapt resource value: 0x7f0a0202
            public const int SYM = 2131362306;

            // aapt resource value: 0x7f0a0298
            public const int TabbedFilterRootConstraintLayout = 2131362456;

            // aapt resource value: 0x7f0a0299
            public const int TabbedFiltersRootConstraintLayout = 2131362457;

            // aapt resource value: 0x7f0a029a
            public const int TabletHeaderInclude = 2131362458;

            // aapt resource value: 0x7f0a029b
            public const int TabletPopupBackButton = 2131362459;

            // aapt resource value: 0x7f0a029c
            public const int TabletPopupChevButton = 2131362460;

            // aapt resource value: 0x7f0a029d
            public const int TabletPopupCloseButton = 2131362461;

            // aapt resource value: 0x7f0a029e
            public const int TabletPopupHeader = 2131362462;

            // aapt resource value: 0x7f0a029f
            public const int TabletPopupTopBar = 2131362463;

            // aapt resource value: 0x7f0a0508
            public const int tabMode = 2131363080;

            // aapt resource value: 0x7f0a0509
            public const int tag_accessibility_actions = 2131363081;

            // aapt resource value: 0x7f0a050a
            public const int tag_accessibility_clickable_spans = 2131363082;

            // aapt resource value: 0x7f0a050b
            public const int tag_accessibility_heading = 2131363083;

            // aapt resource value: 0x7f0a050c
            public const int tag_accessibility_pane_title = 2131363084;

            // aapt resource value: 0x7f0a050d
            public const int tag_screen_reader_focusable = 2131363085;

            // aapt resource value: 0x7f0a050e
            public const int tag_transition_group = 2131363086;

            // aapt resource value: 0x7f0a050f
            public const int tag_unhandled_key_event_manager = 2131363087;

            // aapt resource value: 0x7f0a0510
            public const int tag_unhandled_key_listeners = 2131363088;

            // aapt resource value: 0x7f0a0511
            public const int terrain = 2131363089;

            // aapt resource value: 0x7f0a0512
            public const int test_checkbox_android_button_tint = 2131363090;

            // aapt resource value: 0x7f0a0513
            public const int test_checkbox_app_button_tint = 2131363091;

            // aapt resource value: 0x7f0a0514
            public const int test_radiobutton_android_button_tint = 2131363092;

            // aapt resource value: 0x7f0a0515
            public const int test_radiobutton_app_button_tint = 2131363093;

            // aapt resource value: 0x7f0a0516
            public const int text = 2131363094;

            // aapt resource value: 0x7f0a0517
            public const int text1 = 2131363095;

            // aapt resource value: 0x7f0a0518
            public const int text2 = 2131363096;

            // aapt resource value: 0x7f0a0519
            public const int textAreaView = 2131363097;

            // aapt resource value: 0x7f0a051a
            public const int textEnd = 2131363098;

            // aapt resource value: 0x7f0a052c
            public const int textinput_counter = 2131363116;

            // aapt resource value: 0x7f0a052d
            public const int textinput_error = 2131363117;

            // aapt resource value: 0x7f0a052e
            public const int textinput_helper_text = 2131363118;

            // aapt resource value: 0x7f0a052f
            public const int textinput_placeholder = 2131363119;

            // aapt resource value: 0x7f0a0530
            public const int textinput_prefix_text = 2131363120;

            // aapt resource value: 0x7f0a0531
            public const int textinput_suffix_text = 2131363121;

            // aapt resource value: 0x7f0a051b
            public const int textSpacerNoButtons = 2131363099;

            // aapt resource value: 0x7f0a051c
            public const int textSpacerNoTitle = 2131363100;

            // aapt resource value: 0x7f0a051d
            public const int textStart = 2131363101;

            // aapt resource value: 0x7f0a051e
            public const int textSuccessPIN = 2131363102;

            // aapt resource value: 0x7f0a051f
            public const int textView = 2131363103;

            // aapt resource value: 0x7f0a02a0
            public const int TextView = 2131362464;

            // aapt resource value: 0x7f0a0520
            public const int textView1 = 2131363104;

            // aapt resource value: 0x7f0a0521
            public const int textView11 = 2131363105;

            // aapt resource value: 0x7f0a0522
            public const int textView14 = 2131363106;

            // aapt resource value: 0x7f0a0523
            public const int textView16 = 2131363107;

            // aapt resource value: 0x7f0a0524
            public const int textView17 = 2131363108;

            // aapt resource value: 0x7f0a0525
            public const int textView2 = 2131363109;

            // aapt resource value: 0x7f0a0526
            public const int textView3 = 2131363110;

            // aapt resource value: 0x7f0a0527
            public const int textView4 = 2131363111;

            // aapt resource value: 0x7f0a0528
            public const int textView5 = 2131363112;

            // aapt resource value: 0x7f0a0529
            public const int textView7 = 2131363113;

            // aapt resource value: 0x7f0a02a1
            public const int TextViewIntellRecTitle = 2131362465;

            // aapt resource value: 0x7f0a052a
            public const int text_input_end_icon = 2131363114;

            // aapt resource value: 0x7f0a052b
            public const int text_input_start_icon = 2131363115;

            // aapt resource value: 0x7f0a02a2
            public const int ThanksGreenLine = 2131362466;

            // aapt resource value: 0x7f0a02a3
            public const int ThanksGreenStartBorder = 2131362467;

            // aapt resource value: 0x7f0a02a4
            public const int ThanksGroup = 2131362468;

            // aapt resource value: 0x7f0a02a5
            public const int ThanksText = 2131362469;

            // aapt resource value: 0x7f0a02a6
            public const int ThanksTextView = 2131362470;

            // aapt resource value: 0x7f0a02a7
            public const int ThreeStarProgressBar = 2131362471;

            // aapt resource value: 0x7f0a02a8
            public const int ThreeStarRatingBlank = 2131362472;

            // aapt resource value: 0x7f0a0532
            public const int thumbnailGuideline = 2131363122;

            // aapt resource value: 0x7f0a02a9
            public const int TickImageView = 2131362473;

            // aapt resource value: 0x7f0a0533
            public const int time = 2131363123;

            // aapt resource value: 0x7f0a02aa
            public const int TimeTextView = 2131362474;

            // aapt resource value: 0x7f0a02ab
            public const int TimeValueTextView = 2131362475;

            // aapt resource value: 0x7f0a0534
            public const int title = 2131363124;

            // aapt resource value: 0x7f0a0535
            public const int titleBarrier = 2131363125;

            // aapt resource value: 0x7f0a02ac
            public const int TitleConstraintLayout = 2131362476;

            // aapt resource value: 0x7f0a0536
            public const int titleDividerNoCustom = 2131363126;

            // aapt resource value: 0x7f0a0537
            public const int titleLabel = 2131363127;

            // aapt resource value: 0x7f0a02ad
            public const int TitleSectionBottom = 2131362477;

            // aapt resource value: 0x7f0a02ae
            public const int TitleSpace = 2131362478;

            // aapt resource value: 0x7f0a02af
            public const int TitleText = 2131362479;

            // aapt resource value: 0x7f0a02b0
            public const int TitleTextView = 2131362480;

            // aapt resource value: 0x7f0a0538
            public const int titleTextView = 2131363128;

            // aapt resource value: 0x7f0a0539
            public const int title_template = 2131363129;

            // aapt resource value: 0x7f0a02b1
            public const int TodayTextView = 2131362481;

            // aapt resource value: 0x7f0a053a
            public const int toggle = 2131363130;

            // aapt resource value: 0x7f0a02b2
            public const int TogglePanelBtn = 2131362482;

            // aapt resource value: 0x7f0a053b
            public const int toolBar = 2131363131;

            // aapt resource value: 0x7f0a0542
            public const int toolbar = 2131363138;

            // aapt resource value: 0x7f0a02b3
            public const int Toolbar = 2131362483;

            // aapt resource value: 0x7f0a02b4
            public const int ToolbarHeaderBagIcon = 2131362484;

            // aapt resource value: 0x7f0a02b5
            public const int ToolbarHeaderBagItemCount = 2131362485;

            // aapt resource value: 0x7f0a02b6
            public const int ToolbarHeaderFavouritesIcon = 2131362486;

            // aapt resource value: 0x7f0a02b7
            public const int ToolbarHeaderWelvalinLogo = 2131362487;

            // aapt resource value: 0x7f0a02b8
            public const int ToolbarHeaderSearchIcon = 2131362488;

            // aapt resource value: 0x7f0a02b9
            public const int ToolbarHeaderTrackIcon = 2131362489;

            // aapt resource value: 0x7f0a02ba
            public const int ToolbarLayout = 2131362490;

            // aapt resource value: 0x7f0a0543
            public const int toolbarTitle = 2131363139;

            // aapt resource value: 0x7f0a02bb
            public const int ToolbarTitleText = 2131362491;

            // aapt resource value: 0x7f0a053c
            public const int toolTipBackgroundImageView = 2131363132;

            // aapt resource value: 0x7f0a053d
            public const int toolTipBlackOutBackgroundImageView = 2131363133;

            // aapt resource value: 0x7f0a053e
            public const int toolTipConstraintLayout = 2131363134;

            // aapt resource value: 0x7f0a053f
            public const int toolTipIconImageView = 2131363135;

            // aapt resource value: 0x7f0a0540
            public const int toolTipPointerImageView = 2131363136;

            // aapt resource value: 0x7f0a0541
            public const int toolTipTitleTextView = 2131363137;

            // aapt resource value: 0x7f0a0544
            public const int top = 2131363140;

            // aapt resource value: 0x7f0a02bc
            public const int TopBorder = 2131362492;

            // aapt resource value: 0x7f0a0545
            public const int topPanel = 2131363141;

            // aapt resource value: 0x7f0a0546
            public const int topSelectionMenuBar = 2131363142;

            // aapt resource value: 0x7f0a0547
            public const int topSpace = 2131363143;

            // aapt resource value: 0x7f0a02bd
            public const int TopStickyBannerImageView = 2131362493;

            // aapt resource value: 0x7f0a0296
            public const int TOP_END = 2131362454;

            // aapt resource value: 0x7f0a0297
            public const int TOP_START = 2131362455;

            // aapt resource value: 0x7f0a02be
            public const int TorchButton = 2131362494;

            // aapt resource value: 0x7f0a0548
            public const int touch_outside = 2131363144;

            // aapt resource value: 0x7f0a0549
            public const int transitionToEnd = 2131363145;

            // aapt resource value: 0x7f0a054a
            public const int transitionToStart = 2131363146;

            // aapt resource value: 0x7f0a054b
            public const int transition_current_scene = 2131363147;

            // aapt resource value: 0x7f0a054c
            public const int transition_layout_save = 2131363148;

            // aapt resource value: 0x7f0a054d
            public const int transition_position = 2131363149;

            // aapt resource value: 0x7f0a054e
            public const int transition_scene_layoutid_cache = 2131363150;

            // aapt resource value: 0x7f0a054f
            public const int transition_transform = 2131363151;

            // aapt resource value: 0x7f0a0550
            public const int triangle = 2131363152;

            // aapt resource value: 0x7f0a02bf
            public const int TryAgainTextView = 2131362495;

            // aapt resource value: 0x7f0a02c0
            public const int TvBrowseCollectionsWithContent = 2131362496;

            // aapt resource value: 0x7f0a02c1
            public const int TvCompositionText = 2131362497;

            // aapt resource value: 0x7f0a02c2
            public const int TvDescriptionHeaderText = 2131362498;

            // aapt resource value: 0x7f0a02c3
            public const int TvHeaderContainer = 2131362499;

            // aapt resource value: 0x7f0a02c4
            public const int TvItemNumber = 2131362500;

            // aapt resource value: 0x7f0a02c5
            public const int TvItemPrimaryPrice = 2131362501;

            // aapt resource value: 0x7f0a02c6
            public const int TvItemSpecialPrice = 2131362502;

            // aapt resource value: 0x7f0a02c7
            public const int TvItemTitle = 2131362503;

            // aapt resource value: 0x7f0a02c8
            public const int TvItemWasPrice = 2131362504;

            // aapt resource value: 0x7f0a02c9
            public const int TvOriginalItemPrice = 2131362505;

            // aapt resource value: 0x7f0a02ca
            public const int TvPriceHistory = 2131362506;

            // aapt resource value: 0x7f0a02cb
            public const int TvProductColour = 2131362507;

            // aapt resource value: 0x7f0a02cc
            public const int TvReviewsHeaderText = 2131362508;

            // aapt resource value: 0x7f0a02cd
            public const int TvReviewsText = 2131362509;

            // aapt resource value: 0x7f0a02ce
            public const int TvSaleItemNumber = 2131362510;

            // aapt resource value: 0x7f0a02cf
            public const int TvSizesAvailable = 2131362511;

            // aapt resource value: 0x7f0a02d0
            public const int TvStyleWithContent = 2131362512;

            // aapt resource value: 0x7f0a02d1
            public const int TwoStarProgressBar = 2131362513;

            // aapt resource value: 0x7f0a02d2
            public const int TwoStarRatingBlank = 2131362514;

            // aapt resource value: 0x7f0a0551
            public const int txtSizeGuide = 2131363153;

            // aapt resource value: 0x7f0a0552
            public const int typingImageView = 2131363154;

            // aapt resource value: 0x7f0a0553
            public const int @unchecked = 2131363155;

            // aapt resource value: 0x7f0a0554
            public const int uniform = 2131363156;

            // aapt resource value: 0x7f0a0555
            public const int unlabeled = 2131363157;

            // aapt resource value: 0x7f0a0556
            public const int up = 2131363158;

            // aapt resource value: 0x7f0a02d3
            public const int UpdateButton = 2131362515;

            // aapt resource value: 0x7f0a02d4
            public const int UpdateItemButton = 2131362516;

            // aapt resource value: 0x7f0a0557
            public const int useLogo = 2131363159;

            // aapt resource value: 0x7f0a0558
            public const int validFromTextView = 2131363160;

            // aapt resource value: 0x7f0a02d5
            public const int ValueTextView = 2131362517;

            // aapt resource value: 0x7f0a0559
            public const int vertical = 2131363161;

            // aapt resource value: 0x7f0a055a
            public const int view = 2131363162;

            // aapt resource value: 0x7f0a02d6
            public const int View1 = 2131362518;

            // aapt resource value: 0x7f0a02d7
            public const int View2 = 2131362519;

            // aapt resource value: 0x7f0a055b
            public const int view2 = 2131363163;

            // aapt resource value: 0x7f0a02d8
            public const int ViewBagLoadingSpinner = 2131362520;

            // aapt resource value: 0x7f0a02d9
            public const int ViewDivider = 2131362521;

            // aapt resource value: 0x7f0a055c
            public const int viewHider = 2131363164;

            // aapt resource value: 0x7f0a02da
            public const int ViewItemButton = 2131362522;

            // aapt resource value: 0x7f0a02db
            public const int ViewLessButton = 2131362523;

            // aapt resource value: 0x7f0a02dc
            public const int ViewMoreButton = 2131362524;

            // aapt resource value: 0x7f0a02dd
            public const int ViewMoreLessButtons = 2131362525;

            // aapt resource value: 0x7f0a02de
            public const int ViewResultsButton = 2131362526;

            // aapt resource value: 0x7f0a02df
            public const int ViewResultsContainer = 2131362527;

            // aapt resource value: 0x7f0a055d
            public const int view_offset_helper = 2131363165;

            // aapt resource value: 0x7f0a055e
            public const int view_tree_lifecycle_owner = 2131363166;

            // aapt resource value: 0x7f0a055f
            public const int view_tree_saved_state_registry_owner = 2131363167;

            // aapt resource value: 0x7f0a0560
            public const int view_tree_view_model_store_owner = 2131363168;

            // aapt resource value: 0x7f0a0561
            public const int visible = 2131363169;

            // aapt resource value: 0x7f0a0562
            public const int visible_removing_fragment_view_tag = 2131363170;

            // aapt resource value: 0x7f0a02e0
            public const int WarningImageView = 2131362528;

            // aapt resource value: 0x7f0a02e1
            public const int WasPriceText = 2131362529;

            // aapt resource value: 0x7f0a0569
            public const int webnavbar = 2131363177;

            // aapt resource value: 0x7f0a0563
            public const int webView = 2131363171;

            // aapt resource value: 0x7f0a056a
            public const int webview = 2131363178;

            // aapt resource value: 0x7f0a02e2
            public const int WebViewContainer = 2131362530;

            // aapt resource value: 0x7f0a056b
            public const int webviewHeaderInclude = 2131363179;

            // aapt resource value: 0x7f0a0564
            public const int webView_closeText = 2131363172;

            // aapt resource value: 0x7f0a0565
            public const int webView_leftButton = 2131363173;

            // aapt resource value: 0x7f0a0566
            public const int webView_pageTitle = 2131363174;

            // aapt resource value: 0x7f0a0567
            public const int web_back_button = 2131363175;

            // aapt resource value: 0x7f0a0568
            public const int web_close_button = 2131363176;

            // aapt resource value: 0x7f0a056c
            public const int welcomeTick = 2131363180;

            // aapt resource value: 0x7f0a02e3
            public const int WhiteGradientBackgroundLeft = 2131362531;

            // aapt resource value: 0x7f0a02e4
            public const int WhiteGradientBackgroundRight = 2131362532;

            // aapt resource value: 0x7f0a056d
            public const int wide = 2131363181;

            // aapt resource value: 0x7f0a056e
            public const int window = 2131363182;

            // aapt resource value: 0x7f0a0570
            public const int withinBounds = 2131363184;

            // aapt resource value: 0x7f0a056f
            public const int withText = 2131363183;

            // aapt resource value: 0x7f0a0571
            public const int wrap = 2131363185;

            // aapt resource value: 0x7f0a0572
            public const int wrap_content = 2131363186;

            // aapt resource value: 0x7f0a0573
            public const int zero_corner_chip = 2131363187;
        }
    }
}
#pragma warning restore 1591
