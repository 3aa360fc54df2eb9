/*
 * Collects store details from a shopping site's category pages into a grid and exports the checked
 * or allowed rows as a Shift-JIS CSV file. On load the form works out the license and trial state
 * and builds the category tree from the site's category page. It then lays out the two grids. The
 * user opens a category in the visible browser and adds that page's URL, filters and store count
 * to the selection grid. The fetch then pages through each checked category 50 stores at a time
 * and opens every store's info page in a second, hidden browser. The strYahooShopping_* fields act
 * as one shared scratch record: GetStreamStoreInfo fills them and SetStoreListInfo copies them
 * into a new row straight after, so those two calls must stay in that order. Long loops pump
 * messages with Application.DoEvents so the Stop button can set nStop, which each loop polls, and
 * ControlEnable(false)/ControlEnable(true) bracket every operation.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.IO;

namespace ShopInfoGetter
{
	/// <summary>
	/// frmMain の概要の説明です。
	/// </summary>
	public class frmMain : System.Windows.Forms.Form
    {

		/// <summary>
		/// Designer container whose components are released in Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Shop result grid; its column order is defined by ShopList_YahooShopping and built in
		/// InitList, and the CSV export reads it by column index.
		/// </summary>
		private System.Windows.Forms.DataGridView dataGridViewShopName;
		private System.Windows.Forms.StatusStrip statusStrip;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private System.Windows.Forms.MenuStrip menuStrip;
		private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_File;
		private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_File_Close;
		private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_Help;
		private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_Help_UserRegist;
		private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_Help_VerInfo;
		private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_Help_Help;
		/// <summary>
		/// Selection grid; one row per category page to fetch, with column order defined by
		/// SelectList_YahooShopping.
		/// </summary>
		private System.Windows.Forms.DataGridView dataGridViewSelect;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage_Browser;
		private System.Windows.Forms.TabPage tabPage_ShopInfoList;
		private System.Windows.Forms.GroupBox grpBox_List;
		private System.Windows.Forms.Panel panel1;
		/// <summary>
		/// Visible browser on the Browser tab; SetSelectList reads its current LocationURL and
		/// Document, and ControlEnable enables the add button only once it shows an http page.
		/// </summary>
		private AxSHDocVw.AxWebBrowser axWebBrowser1;
		private System.Windows.Forms.GroupBox grpBox_Select;
		private System.Windows.Forms.GroupBox grpBox_Pref;
		private System.Windows.Forms.Label Lbl_Count;
		/// <summary>
		/// Progress bar for the fetch and export; its Maximum is set by GetShopInfo or
		/// ExportCsvFileShopInfoList before each run.
		/// </summary>
		private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar1;
		private System.Windows.Forms.Button btn_Stop;
		private System.Windows.Forms.Button btn_CheckAllOffShopInfoList;
		private System.Windows.Forms.Button btn_CheckAllOnShopInfoList;
		private System.Windows.Forms.Button btn_ExportCsvFileShopInfoList;
		private System.Windows.Forms.Button btn_CheckAllOffSelect;
		private System.Windows.Forms.Button btn_CheckAllOnSelect;
		private System.Windows.Forms.Button btn_ClearSelect;
		private System.Windows.Forms.Button btn_GetShopInfo;
		private System.Windows.Forms.Button btn_SelectAdd;
		private System.Windows.Forms.Button btn_ClearShopInfoList;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.SplitContainer splitContainer2;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip_treeViewPref;
		private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_treeViewPref_CategoryBrowse;
		private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_AccessBetween;
		/// <summary>
		/// Delay between store-list page loads; the selected index is the number of seconds,
		/// because frmMain_Load fills it in order from 0 to 11.
		/// </summary>
		private System.Windows.Forms.ToolStripComboBox toolStripCmbBox_AccessBetween;
		/// <summary>
		/// Category tree: each node's Name holds a page URL and its Text the label. On a top-level
		/// node, Tag "1" marks that its child categories have already been loaded.
		/// </summary>
		private System.Windows.Forms.TreeView treeViewPref;
		private System.Windows.Forms.Button btn_SelectAddAll;
		private System.Windows.Forms.Button button1;
		/// <summary>
		/// Hidden browser inside the genre group, used by every background page load: category
		/// list, subcategories, store counts, store-list pages and store info pages.
		/// </summary>
		private System.Windows.Forms.WebBrowser webBrowserYahoo;

		private const string strTabeLogURL	= "http://r.tabelog.com";
		/// <summary>
		/// Title pieces joined by SetFormTitle; the trial and product suffixes already start with a
		/// space.
		/// </summary>
		private string strAppTitle			= "SHOP情報楽とる。for Yahoo!ショッピング";
		private string strVersion			= "1.1.1.203";
		private string strTrial				= " (試用版)";
		private string strProduct			= " (製品版)";
		private const string strRakutenURL			= "";
		/// <summary>
		/// Base URL read from the application config key "ShoppingSiteURL". GetStreamStoreListInfo
		/// appends a relative path to it directly, so the configured value needs a trailing slash.
		/// </summary>
		private string strYahooShoppingURL			= System.Configuration.ConfigurationManager.AppSettings["ShoppingSiteURL"];

		/// <summary>
		/// Category labels set by tree clicks. SetSelectList clears them and derives them again
		/// from the loaded page before writing them into a selection row.
		/// </summary>
		private string strNodeCategoryName		= "";
		private string strNodeCategorySubName	= "";
		private string[] strSubCategoryData =
		{
				"レディースファッション,レディース、婦人服,http://shopping.yahoo.co.jp/stores/category/1451/"
		};
		private TorbetixOriginal.StringCtrl sc = new TorbetixOriginal.StringCtrl();
		private TrialLimit tl = new TrialLimit(false, false);
		private int nLimitDay = 20;
		/// <summary>
		/// Stays -1 until SetEnebleTrialOffLimitDay sets it to nTrialMode_TrialOffLimitDay;
		/// ExportCsvFileShopInfoList then refuses to run. Nothing in this form resets it.
		/// </summary>
		private int nLimitCheck = -1;
		/// <summary>
		/// Holds one of the four nTrialMode_* codes below. frmMain_Load sets it first and
		/// CheckLicense may change it; it decides the export row limit.
		/// </summary>
		private int nTrialMode;
		/// <summary>
		/// Plain int codes compared by value against nTrialMode.
		/// </summary>
		private int nTrialMode_Product				= 1;
		private int nTrialMode_TrialOnLimitDay		= 2;
		private int nTrialMode_TrialOffLimitDay		= 3;
		private int nTrialMode_ProductInJustice		= 4;
		/// <summary>
		/// License state; CheckTrial and CheckLicense set it, and SetFormTitle and ShowUserInfoReg
		/// read it.
		/// </summary>
		enum enumSerialFlg
		{
			Trial = 1,
			Product = 2,
		}
		/// <summary>
		/// Starts as Trial, so the title and menus show trial until a check proves the product
		/// license.
		/// </summary>
		private enumSerialFlg nSerialFlg= enumSerialFlg.Trial;
		/// <summary>
		/// When true: shows button1, shows the URL columns and writes HTML dumps and URL lists to
		/// text files.
		/// </summary>
		private bool nTestMode					= false;
		/// <summary>
		/// By-ref arguments that AxWebBrowser.Navigate requires; every caller resets them to null
		/// before navigating.
		/// </summary>
		private object obj1, obj2, obj3, obj4;
		/// <summary>
		/// Set by the Stop button and polled inside every long loop. ControlEnable resets it to
		/// false, so a stop request only lasts until the next ControlEnable call.
		/// </summary>
		private bool nStop = false;

		private struct stCategoryName
		{
			public string strCategorySubName;
			public string strCategorySubName2;
		}
		private stCategoryName[] CategoryName;

		private string	strRakuten_Company			= "";
		private string	strRakuten_ZipCode			= "";
		private string	strRakuten_Address			= "";
		private string	strRakuten_Tel				= "";
		private string	strRakuten_Fax				= "";
		private string	strRakuten_Auther			= "";
		private string	strRakuten_SecurityAuther	= "";
		private string	strRakuten_EMail			= "";

		private string	strGuruNavi_ShopName		= "";
		private string	strGuruNavi_ZipCode			= "";
		private string	strGuruNavi_Address			= "";
		private string	strGuruNavi_Tel				= "";
		private string	strGuruNavi_Fax				= "";
		private string	strGuruNavi_SalesTime		= "";
		private string	strGuruNavi_Holiday			= "";
		private string	strGuruNavi_MailAddress		= "";
		private string	strGuruNavi_HomePage		= "";
		private string	strGuruNavi_PriceRange		= "";
		private string	strGuruNavi_CreditCard		= "";
		private string	strGuruNavi_PeopleCount		= "";
		private string	strGuruNavi_MaxPeopleCount	= "";
		private string	strGuruNavi_TabakoOk		= "";
		private string	strGuruNavi_CarCount		= "";
		private string	strGuruNavi_PetOK			= "";
		private string	strGuruNavi_OneRoom			= "";
		private string	strGuruNavi_ChildOk			= "";
		private string	strGuruNavi_Note			= "";

		private string	strTabeLog_ShopName			= "";
		private string	strTabeLog_Genre			= "";
		private string	strTabeLog_Tel				= "";
		private string	strTabeLog_Address			= "";
		private string	strTabeLog_Access			= "";
		private string	strTabeLog_SalesTime		= "";
		private string	strTabeLog_Holiday			= "";
		private string	strTabeLog_PriceAverage		= "";
		private string	strTabeLog_CarCount			= "";
		private string	strTabeLog_Reserve			= "";
		private string	strTabeLog_Card				= "";
		private string	strTabeLog_OneRoom			= "";
		private string	strTabeLog_PeopleCount		= "";
		private string	strTabeLog_Reservations		= "";
		private string	strTabeLog_TabakoOk			= "";
		private string	strTabeLog_CarParking		= "";
		private string	strTabeLog_Food				= "";
		private string	strTabeLog_KeitaiTel		= "";
		private string	strTabeLog_PriceService		= "";
		private string	strTabeLog_Drink			= "";
		private string	strTabeLog_FreeDrink		= "";
		private string	strTabeLog_Course			= "";
		private string	strTabeLog_Location			= "";
		private string	strTabeLog_Space			= "";
		private string	strTabeLog_Service			= "";
		private string	strTabeLog_HomePage			= "";
		private string	strTabeLog_Note				= "";
		private string	strTabeLog_Youto			= "";
		private string	strTabeLog_Point			= "";
		private string	strTabeLog_PointDinner		= "";
		private string	strTabeLog_PointLunch		= "";
		private string	strTabeLog_KuchiKomi		= "";
		private string	strTabeLog_CountAcees		= "";
		private string	strTabeLog_CountFavarite	= "";
		private string	strTabeLog_CountGo			= "";
		private string	strTabeLog_PointRyori		= "";
		private string	strTabeLog_PointService		= "";
		private string	strTabeLog_PointFuniki		= "";
		private string	strTabeLog_PointCP			= "";
		private string	strTabeLog_PointDrink		= "";

		/// <summary>
		/// Scratch values for one store. GetStreamStoreInfo clears them all first, so a store whose
		/// page lacks an item gets a blank instead of the previous store's value.
		/// </summary>
		private string	strYahooShopping_Company				= "";
		private string	strYahooShopping_StoreName				= "";
		private string	strYahooShopping_StoreNote				= "";
		private string	strYahooShopping_ZipCode				= "";
		private string	strYahooShopping_Address				= "";
		private string	strYahooShopping_Tel					= "";
		private string	strYahooShopping_Fax					= "";
		private string	strYahooShopping_Auther					= "";
		private string	strYahooShopping_ConnectionStore		= "";
		private string	strYahooShopping_Reception				= "";
		private string	strYahooShopping_ReceptionZipCode		= "";
		private string	strYahooShopping_ReceptionAddress		= "";
		private string	strYahooShopping_ReceptionTel			= "";
		private string	strYahooShopping_ReceptionFax			= "";
		private string	strYahooShopping_ReceptionEMail			= "";
		private string	strYahooShopping_ReceptionOpenDayTime	= "";

		enum CategoryList
		{
			Check,
			CategoryName,	// カテゴリー名
			URL,			// カテゴリーURL
		};
		enum CategorySubList
		{
			Check,
			CategoryName,			// カテゴリー名
			CategorySubName,		// カテゴリーサブ名
			URL,					// カテゴリーURL
			Count,					// 店舗件数
		};
		enum SelectList_Rakuten
		{
			Check,
			URL,			// カテゴリーURL
			CategoryName,	// カテゴリー名
			CategorySubName,// カテゴリーサブ名
			sitemFilter,
			sitemFilter2,
			nitem,
			priceMinMax,	// 価格
			sort,
			filter,			// フィルター
			ShopCount,		// 件数
		};
		enum SelectList_TabeLog
		{
			Check,
			URL,			// カテゴリーURL
			CategoryName,	// カテゴリー名
			CategorySubName,// カテゴリーサブ名
			ShopCount,		// 件数
			LstRange,		// 指定
			RdoCosTp,
			LstCos,			// 指定もしくは下限額
			LstCosT,		// 上限額
			LstRev,			// 前後１ヶ月
			Sunday,			// 定休日含む
			ChkRoom,		// 個室あり
			ChkParking,		// 駐車場あり
			ChkCoupon,		// クーポンあり
			ChkPremiumCoupon,// プレミアムクーポンあり
			ChkNomihoudai,	// 飲み放題コースあり
			LstSmoking,		// はい・いいえ
		};
		/// <summary>
		/// Column indexes of dataGridViewSelect. They are cast to int and used as cell indexes, so
		/// the order must match the Columns.Add sequence in InitList.
		/// </summary>
		enum SelectList_YahooShopping
		{
			Check,
			URL,			// カテゴリーURL
			CategoryName,	// カテゴリー名
			CategorySubName,// カテゴリーサブ名
			pst,			// ストア名
			include_desc,	// ストア紹介文を含める
			elLetter,		// 頭文字
			elKind,			// 特徴
			elPayment_wl,	// Yahoo!ウォレット
			elPayment_cd,	// クレジットカード
			elPayment_bk,	// 銀行振込
			elPayment_db,	// 商品代引
			elPayment_yf,	// 郵便振替
			elPayment_sc,	// モバイルSuica
			elPayment_cb,	// コンビニ
			elPayment_bw,	// ペイジー
			elPayment_do,	// ドコモケータイ払い
			elPayment_au,	// auかんたん決済
			elPayment_sb,	// ソフトバンクまとめて支払い
			ShopCount,		// 件数
		};
		/// <summary>
		/// Only Check is used here, at index 0, which is the check column in both grids.
		/// </summary>
		enum ShopList
		{
			Check,
			CategoryName,	// カテゴリー名
			CategorySubName,// カテゴリーサブ名
			ShopName,		// ショップ名
			URL,			// URL
			Point,			// 総合評価
			PointDinner,	// 夜の総合評価
			PointLunch,		// 昼の総合評価
			KuchiKomi,		// クチコミ
		};
		enum ShopList_Rakuten
		{
			Check,					// チェック
			URL,					// URL
			CategoryName,			// カテゴリー名
			CategorySubName,		// カテゴリーサブ名
			ShopName,				// ショップ名
			Company,				// 会社名
			ZipCode,				// 郵便番号
			Address,				// 住所
			Tel,					// 電話番号
			Fax,					// FAX番号
			Auther,					// 販売責任者
			SecurityAuther,			// セキュリティー責任者
			EMail,					// メールアドレス
		};
		/// <summary>
		/// Only Check (0) and URL (1) are used here; they match the positions of the same members
		/// in ShopList_YahooShopping, so they address the shop grid correctly.
		/// </summary>
		enum ShopList_TabeLog
		{
			Check,					// チェック
			URL,					// URL
			CategoryName,			// カテゴリー名
			CategorySubName,		// カテゴリーサブ名
			ShopName,				// ショップ名
			Genre,					// ジャンル（ハウツー）
			Tel,					// 電話番号
			Address,				// 住所
			Access,					// アクセス
			SalesTime,				// 営業時間
			Holiday,				// 定休日
			PriceAverage,			// 平均単価
			CarCount,				// 座席数
			Reserve,				// 予約可否
			Card,					// カードCD
			OneRoom,				// 個室有無
			PeopleCount,			// ◯〜◯人
			Reservations,			// 特典
			TabakoOk,				// 禁煙/禁煙
			CarParking,				// 駐車場
			KeitaiTel,				// 携帯電話番号
			PriceService,			// 料金/サービス情報
			Drink,					// 飲み放題あり
			FreeDrink,				// 飲み放題（フリードリンク）
			Course,					// コース
			Food,					// こだわりの料理
			Location,				// 立地条件
			Space,					// 開放的
			Service,				// サービス
			HomePage,				// ホームページURL
			Note,					// お店からの一言
			Youto,					// 用途
			Point,					// 総合評価
			PointDinner,			// 夜の総合評価
			PointLunch,				// 昼の総合評価
			KuchiKomi,				// クチコミ
			CountAcees,				// アクセス
			CountFavarite,			// お気に入り
			CountGo,				// 行った
			PointRyori,				// 料理・味
			PointService,			// サービス
			PointFuniki,			// 雰囲気
			PointCP,				// CP
			PointDrink,				// ドリンク
		};
		/// <summary>
		/// Column indexes of dataGridViewShopName as built in InitList. The CSV export writes
		/// columns 1 through 19 in this order, matching its header line.
		/// </summary>
		enum ShopList_YahooShopping
		{
			Check,					// チェック
			URL,					// URL
			CategoryName,			// カテゴリー名
			CategorySubName,		// カテゴリーサブ名
			Company,				// 会社名
			StoreName,				// ストア名
			StoreNote,				// ストア紹介
			ZipCode,				// 郵便番号
			Address,				// 住所
			Tel,					// 電話番号
			Fax,					// FAX番号
			Auther,					// 販売責任者
			ConnectionStore,		// 関連ストア
			Reception,				// お問い合わせ窓口
			ReceptionZipCode,		// 郵便番号
			ReceptionAddress,		// 住所
			ReceptionTel,			// お問い合わせ電話番号
			ReceptionFax,			// お問い合わせファックス番号
			ReceptionEMail,			// お問い合わせメールアドレス
			ReceptionOpenDayTime,	// ストア営業日/時間
		};

		/// <summary>
		/// Created anew and disposed each time ShowUserInfoReg shows the registration dialog.
		/// </summary>
		private frm_UserInfoReg frmUserInfoReg;
		/// <summary>
		/// Remaining trial days from GetRestDay, passed to the registration dialog. A value below 1
		/// in a non-product mode lets SetEnebleTrialOffLimitDay lock the export.
		/// </summary>
		private int nRestDay = 0;

		public frmMain()
		{
			//
			// Windows Form デザイナ サポートに必要です。
			//
			InitializeComponent();
		}

		/// <summary>
		/// Standard designer disposal: releases the component container, then the form.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Designer-generated layout and event wiring; every handler named here must exist in this
		/// class.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
			this.dataGridViewShopName = new System.Windows.Forms.DataGridView();
			this.statusStrip = new System.Windows.Forms.StatusStrip();
			this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
			this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.menuStrip = new System.Windows.Forms.MenuStrip();
			this.ToolStripMenuItem_File = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItem_File_Close = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItem_Help = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItem_Help_Help = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItem_Help_VerInfo = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItem_Help_UserRegist = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItem_AccessBetween = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripCmbBox_AccessBetween = new System.Windows.Forms.ToolStripComboBox();
			this.grpBox_Pref = new System.Windows.Forms.GroupBox();
			this.webBrowserYahoo = new System.Windows.Forms.WebBrowser();
			this.treeViewPref = new System.Windows.Forms.TreeView();
			this.contextMenuStrip_treeViewPref = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.ToolStripMenuItem_treeViewPref_CategoryBrowse = new System.Windows.Forms.ToolStripMenuItem();
			this.btn_SelectAddAll = new System.Windows.Forms.Button();
			this.grpBox_Select = new System.Windows.Forms.GroupBox();
			this.button1 = new System.Windows.Forms.Button();
			this.Lbl_Count = new System.Windows.Forms.Label();
			this.btn_Stop = new System.Windows.Forms.Button();
			this.btn_ClearSelect = new System.Windows.Forms.Button();
			this.btn_CheckAllOffSelect = new System.Windows.Forms.Button();
			this.btn_CheckAllOnSelect = new System.Windows.Forms.Button();
			this.btn_GetShopInfo = new System.Windows.Forms.Button();
			this.dataGridViewSelect = new System.Windows.Forms.DataGridView();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage_Browser = new System.Windows.Forms.TabPage();
			this.panel1 = new System.Windows.Forms.Panel();
			this.axWebBrowser1 = new AxSHDocVw.AxWebBrowser();
			this.btn_SelectAdd = new System.Windows.Forms.Button();
			this.tabPage_ShopInfoList = new System.Windows.Forms.TabPage();
			this.btn_CheckAllOffShopInfoList = new System.Windows.Forms.Button();
			this.btn_CheckAllOnShopInfoList = new System.Windows.Forms.Button();
			this.btn_ExportCsvFileShopInfoList = new System.Windows.Forms.Button();
			this.btn_ClearShopInfoList = new System.Windows.Forms.Button();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.splitContainer2 = new System.Windows.Forms.SplitContainer();
			this.grpBox_List = new System.Windows.Forms.GroupBox();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewShopName)).BeginInit();
			this.statusStrip.SuspendLayout();
			this.menuStrip.SuspendLayout();
			this.grpBox_Pref.SuspendLayout();
			this.contextMenuStrip_treeViewPref.SuspendLayout();
			this.grpBox_Select.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewSelect)).BeginInit();
			this.tabControl1.SuspendLayout();
			this.tabPage_Browser.SuspendLayout();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.axWebBrowser1)).BeginInit();
			this.tabPage_ShopInfoList.SuspendLayout();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.splitContainer2.Panel1.SuspendLayout();
			this.splitContainer2.Panel2.SuspendLayout();
			this.splitContainer2.SuspendLayout();
			this.grpBox_List.SuspendLayout();
			this.SuspendLayout();
			// 
			// dataGridViewShopName
			// 
			this.dataGridViewShopName.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.dataGridViewShopName.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridViewShopName.Location = new System.Drawing.Point(6, 35);
			this.dataGridViewShopName.Name = "dataGridViewShopName";
			this.dataGridViewShopName.RowTemplate.Height = 21;
			this.dataGridViewShopName.Size = new System.Drawing.Size(853, 387);
			this.dataGridViewShopName.TabIndex = 4;
			this.dataGridViewShopName.SortCompare += new System.Windows.Forms.DataGridViewSortCompareEventHandler(this.dataGridViewShopName_SortCompare);
			this.dataGridViewShopName.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dataGridViewShopName_RowPostPaint);
			this.dataGridViewShopName.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dataGridViewShopName_MouseUp);
			this.dataGridViewShopName.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridViewShopName_CellMouseDoubleClick);
			this.dataGridViewShopName.MouseEnter += new System.EventHandler(this.dataGridViewShopName_MouseEnter);
			this.dataGridViewShopName.KeyUp += new System.Windows.Forms.KeyEventHandler(this.dataGridViewShopName_KeyUp);
			// 
			// statusStrip
			// 
			this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripStatusLabel1,
			this.toolStripProgressBar1,
			this.toolStripStatusLabel2});
			this.statusStrip.Location = new System.Drawing.Point(0, 755);
			this.statusStrip.Name = "statusStrip";
			this.statusStrip.Size = new System.Drawing.Size(1264, 23);
			this.statusStrip.TabIndex = 2;
			// 
			// toolStripStatusLabel1
			// 
			this.toolStripStatusLabel1.AutoSize = false;
			this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
			this.toolStripStatusLabel1.Size = new System.Drawing.Size(200, 18);
			// 
			// toolStripProgressBar1
			// 
			this.toolStripProgressBar1.AutoSize = false;
			this.toolStripProgressBar1.Name = "toolStripProgressBar1";
			this.toolStripProgressBar1.Size = new System.Drawing.Size(400, 17);
			// 
			// toolStripStatusLabel2
			// 
			this.toolStripStatusLabel2.AutoSize = false;
			this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
			this.toolStripStatusLabel2.Size = new System.Drawing.Size(100, 18);
			this.toolStripStatusLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// menuStrip
			// 
			this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.ToolStripMenuItem_File,
			this.ToolStripMenuItem_Help,
			this.ToolStripMenuItem_AccessBetween,
			this.toolStripCmbBox_AccessBetween});
			this.menuStrip.Location = new System.Drawing.Point(0, 0);
			this.menuStrip.Name = "menuStrip";
			this.menuStrip.Size = new System.Drawing.Size(1264, 27);
			this.menuStrip.TabIndex = 0;
			this.menuStrip.Text = "menuStrip1";
			// 
			// ToolStripMenuItem_File
			// 
			this.ToolStripMenuItem_File.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.ToolStripMenuItem_File_Close});
			this.ToolStripMenuItem_File.Name = "ToolStripMenuItem_File";
			this.ToolStripMenuItem_File.Size = new System.Drawing.Size(53, 23);
			this.ToolStripMenuItem_File.Text = "ファイル";
			// 
			// ToolStripMenuItem_File_Close
			// 
			this.ToolStripMenuItem_File_Close.Name = "ToolStripMenuItem_File_Close";
			this.ToolStripMenuItem_File_Close.Size = new System.Drawing.Size(104, 22);
			this.ToolStripMenuItem_File_Close.Text = "閉じる";
			this.ToolStripMenuItem_File_Close.Click += new System.EventHandler(this.ToolStripMenuItem_File_Close_Click);
			// 
			// ToolStripMenuItem_Help
			// 
			this.ToolStripMenuItem_Help.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.ToolStripMenuItem_Help_Help,
			this.ToolStripMenuItem_Help_VerInfo,
			this.ToolStripMenuItem_Help_UserRegist});
			this.ToolStripMenuItem_Help.Name = "ToolStripMenuItem_Help";
			this.ToolStripMenuItem_Help.Size = new System.Drawing.Size(48, 23);
			this.ToolStripMenuItem_Help.Text = "ヘルプ";
			// 
			// ToolStripMenuItem_Help_Help
			// 
			this.ToolStripMenuItem_Help_Help.Name = "ToolStripMenuItem_Help_Help";
			this.ToolStripMenuItem_Help_Help.Size = new System.Drawing.Size(142, 22);
			this.ToolStripMenuItem_Help_Help.Text = "ヘルプ";
			this.ToolStripMenuItem_Help_Help.Click += new System.EventHandler(this.ToolStripMenuItem_Help_Help_Click);
			// 
			// ToolStripMenuItem_Help_VerInfo
			// 
			this.ToolStripMenuItem_Help_VerInfo.Name = "ToolStripMenuItem_Help_VerInfo";
			this.ToolStripMenuItem_Help_VerInfo.Size = new System.Drawing.Size(142, 22);
			this.ToolStripMenuItem_Help_VerInfo.Text = "バージョン情報";
			this.ToolStripMenuItem_Help_VerInfo.Click += new System.EventHandler(this.ToolStripMenuItem_Help_VerInfo_Click);
			// 
			// ToolStripMenuItem_Help_UserRegist
			// 
			this.ToolStripMenuItem_Help_UserRegist.Name = "ToolStripMenuItem_Help_UserRegist";
			this.ToolStripMenuItem_Help_UserRegist.Size = new System.Drawing.Size(142, 22);
			this.ToolStripMenuItem_Help_UserRegist.Text = "ユーザー登録";
			this.ToolStripMenuItem_Help_UserRegist.Click += new System.EventHandler(this.ToolStripMenuItem_Help_UserRegist_Click);
			// 
			// ToolStripMenuItem_AccessBetween
			// 
			this.ToolStripMenuItem_AccessBetween.Name = "ToolStripMenuItem_AccessBetween";
			this.ToolStripMenuItem_AccessBetween.Size = new System.Drawing.Size(80, 23);
			this.ToolStripMenuItem_AccessBetween.Text = "アクセス間隔";
			// 
			// toolStripCmbBox_AccessBetween
			// 
			this.toolStripCmbBox_AccessBetween.Name = "toolStripCmbBox_AccessBetween";
			this.toolStripCmbBox_AccessBetween.Size = new System.Drawing.Size(121, 23);
			// 
			// grpBox_Pref
			// 
			this.grpBox_Pref.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.grpBox_Pref.Controls.Add(this.treeViewPref);
			this.grpBox_Pref.Controls.Add(this.btn_SelectAddAll);
			this.grpBox_Pref.Controls.Add(this.webBrowserYahoo);
			this.grpBox_Pref.Location = new System.Drawing.Point(3, 3);
			this.grpBox_Pref.Name = "grpBox_Pref";
			this.grpBox_Pref.Size = new System.Drawing.Size(333, 717);
			this.grpBox_Pref.TabIndex = 0;
			this.grpBox_Pref.TabStop = false;
			this.grpBox_Pref.Text = "ジャンル一覧";
			// 
			// webBrowserYahoo
			// 
			this.webBrowserYahoo.Location = new System.Drawing.Point(6, 423);
			this.webBrowserYahoo.MinimumSize = new System.Drawing.Size(20, 20);
			this.webBrowserYahoo.Name = "webBrowserYahoo";
			this.webBrowserYahoo.Size = new System.Drawing.Size(321, 288);
			this.webBrowserYahoo.TabIndex = 3;
			// 
			// treeViewPref
			// 
			this.treeViewPref.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.treeViewPref.ContextMenuStrip = this.contextMenuStrip_treeViewPref;
			this.treeViewPref.Location = new System.Drawing.Point(6, 18);
			this.treeViewPref.Name = "treeViewPref";
			this.treeViewPref.Size = new System.Drawing.Size(321, 699);
			this.treeViewPref.TabIndex = 1;
			this.treeViewPref.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeViewPref_NodeMouseDoubleClick);
			// 
			// contextMenuStrip_treeViewPref
			// 
			this.contextMenuStrip_treeViewPref.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.ToolStripMenuItem_treeViewPref_CategoryBrowse});
			this.contextMenuStrip_treeViewPref.Name = "contextMenuStrip_treeViewPref";
			this.contextMenuStrip_treeViewPref.Size = new System.Drawing.Size(224, 26);
			// 
			// ToolStripMenuItem_treeViewPref_CategoryBrowse
			// 
			this.ToolStripMenuItem_treeViewPref_CategoryBrowse.Name = "ToolStripMenuItem_treeViewPref_CategoryBrowse";
			this.ToolStripMenuItem_treeViewPref_CategoryBrowse.Size = new System.Drawing.Size(223, 22);
			this.ToolStripMenuItem_treeViewPref_CategoryBrowse.Text = "カテゴリーページをブラウザに表示";
			this.ToolStripMenuItem_treeViewPref_CategoryBrowse.Click += new System.EventHandler(this.ToolStripMenuItem_treeViewPref_CategoryBrowse_Click);
			// 
			// btn_SelectAddAll
			// 
			this.btn_SelectAddAll.Location = new System.Drawing.Point(6, 18);
			this.btn_SelectAddAll.Name = "btn_SelectAddAll";
			this.btn_SelectAddAll.Size = new System.Drawing.Size(123, 23);
			this.btn_SelectAddAll.TabIndex = 0;
			this.btn_SelectAddAll.Text = "展開を選択に追加";
			this.btn_SelectAddAll.UseVisualStyleBackColor = true;
			// 
			// grpBox_Select
			// 
			this.grpBox_Select.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.grpBox_Select.BackColor = System.Drawing.SystemColors.Control;
			this.grpBox_Select.Controls.Add(this.button1);
			this.grpBox_Select.Controls.Add(this.Lbl_Count);
			this.grpBox_Select.Controls.Add(this.btn_Stop);
			this.grpBox_Select.Controls.Add(this.btn_ClearSelect);
			this.grpBox_Select.Controls.Add(this.btn_CheckAllOffSelect);
			this.grpBox_Select.Controls.Add(this.btn_CheckAllOnSelect);
			this.grpBox_Select.Controls.Add(this.btn_GetShopInfo);
			this.grpBox_Select.Controls.Add(this.dataGridViewSelect);
			this.grpBox_Select.Location = new System.Drawing.Point(3, 3);
			this.grpBox_Select.Name = "grpBox_Select";
			this.grpBox_Select.Size = new System.Drawing.Size(885, 226);
			this.grpBox_Select.TabIndex = 0;
			this.grpBox_Select.TabStop = false;
			this.grpBox_Select.Text = "選択";
			// 
			// button1
			// 
			this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.button1.Location = new System.Drawing.Point(545, 182);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(75, 23);
			this.button1.TabIndex = 7;
			this.button1.Text = "button1";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// Lbl_Count
			// 
			this.Lbl_Count.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.Lbl_Count.AutoSize = true;
			this.Lbl_Count.Location = new System.Drawing.Point(16, 208);
			this.Lbl_Count.Name = "Lbl_Count";
			this.Lbl_Count.Size = new System.Drawing.Size(35, 12);
			this.Lbl_Count.TabIndex = 6;
			this.Lbl_Count.Text = "label1";
			// 
			// btn_Stop
			// 
			this.btn_Stop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btn_Stop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
			this.btn_Stop.Location = new System.Drawing.Point(663, 182);
			this.btn_Stop.Name = "btn_Stop";
			this.btn_Stop.Size = new System.Drawing.Size(75, 23);
			this.btn_Stop.TabIndex = 4;
			this.btn_Stop.Text = "中止";
			this.btn_Stop.UseVisualStyleBackColor = false;
			this.btn_Stop.Click += new System.EventHandler(this.btn_Stop_Click);
			// 
			// btn_ClearSelect
			// 
			this.btn_ClearSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btn_ClearSelect.Location = new System.Drawing.Point(16, 182);
			this.btn_ClearSelect.Name = "btn_ClearSelect";
			this.btn_ClearSelect.Size = new System.Drawing.Size(137, 23);
			this.btn_ClearSelect.TabIndex = 1;
			this.btn_ClearSelect.Text = "選択初期化";
			this.btn_ClearSelect.UseVisualStyleBackColor = true;
			this.btn_ClearSelect.Click += new System.EventHandler(this.btn_ClearSelect_Click);
			// 
			// btn_CheckAllOffSelect
			// 
			this.btn_CheckAllOffSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btn_CheckAllOffSelect.Location = new System.Drawing.Point(295, 182);
			this.btn_CheckAllOffSelect.Name = "btn_CheckAllOffSelect";
			this.btn_CheckAllOffSelect.Size = new System.Drawing.Size(95, 23);
			this.btn_CheckAllOffSelect.TabIndex = 3;
			this.btn_CheckAllOffSelect.Text = "チェック全解除";
			this.btn_CheckAllOffSelect.UseVisualStyleBackColor = true;
			this.btn_CheckAllOffSelect.Click += new System.EventHandler(this.btn_CheckAllOffSelect_Click);
			// 
			// btn_CheckAllOnSelect
			// 
			this.btn_CheckAllOnSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btn_CheckAllOnSelect.Location = new System.Drawing.Point(194, 182);
			this.btn_CheckAllOnSelect.Name = "btn_CheckAllOnSelect";
			this.btn_CheckAllOnSelect.Size = new System.Drawing.Size(95, 23);
			this.btn_CheckAllOnSelect.TabIndex = 2;
			this.btn_CheckAllOnSelect.Text = "チェック全選択";
			this.btn_CheckAllOnSelect.UseVisualStyleBackColor = true;
			this.btn_CheckAllOnSelect.Click += new System.EventHandler(this.btn_CheckAllOnSelect_Click);
			// 
			// btn_GetShopInfo
			// 
			this.btn_GetShopInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btn_GetShopInfo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.btn_GetShopInfo.Location = new System.Drawing.Point(760, 182);
			this.btn_GetShopInfo.Name = "btn_GetShopInfo";
			this.btn_GetShopInfo.Size = new System.Drawing.Size(119, 23);
			this.btn_GetShopInfo.TabIndex = 5;
			this.btn_GetShopInfo.Text = "ショップ情報取得";
			this.btn_GetShopInfo.UseVisualStyleBackColor = false;
			this.btn_GetShopInfo.Click += new System.EventHandler(this.btn_GetShopInfo_Click);
			// 
			// dataGridViewSelect
			// 
			this.dataGridViewSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.dataGridViewSelect.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridViewSelect.Location = new System.Drawing.Point(6, 18);
			this.dataGridViewSelect.Name = "dataGridViewSelect";
			this.dataGridViewSelect.RowTemplate.Height = 21;
			this.dataGridViewSelect.Size = new System.Drawing.Size(873, 158);
			this.dataGridViewSelect.TabIndex = 0;
			this.dataGridViewSelect.SortCompare += new System.Windows.Forms.DataGridViewSortCompareEventHandler(this.dataGridViewSelect_SortCompare);
			this.dataGridViewSelect.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dataGridViewSelect_RowPostPaint);
			this.dataGridViewSelect.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dataGridViewSelect_MouseUp);
			this.dataGridViewSelect.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridViewSelect_CellMouseDoubleClick);
			this.dataGridViewSelect.MouseEnter += new System.EventHandler(this.dataGridViewSelect_MouseEnter);
			this.dataGridViewSelect.KeyUp += new System.Windows.Forms.KeyEventHandler(this.dataGridViewSelect_KeyUp);
			this.dataGridViewSelect.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewSelect_CellContentClick);
			// 
			// tabControl1
			// 
			this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.tabControl1.Controls.Add(this.tabPage_Browser);
			this.tabControl1.Controls.Add(this.tabPage_ShopInfoList);
			this.tabControl1.Location = new System.Drawing.Point(6, 18);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(873, 454);
			this.tabControl1.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
			this.tabControl1.TabIndex = 0;
			// 
			// tabPage_Browser
			// 
			this.tabPage_Browser.Controls.Add(this.panel1);
			this.tabPage_Browser.Controls.Add(this.btn_SelectAdd);
			this.tabPage_Browser.Location = new System.Drawing.Point(4, 22);
			this.tabPage_Browser.Name = "tabPage_Browser";
			this.tabPage_Browser.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage_Browser.Size = new System.Drawing.Size(865, 428);
			this.tabPage_Browser.TabIndex = 0;
			this.tabPage_Browser.Text = "ブラウザ";
			this.tabPage_Browser.UseVisualStyleBackColor = true;
			// 
			// panel1
			// 
			this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel1.Controls.Add(this.axWebBrowser1);
			this.panel1.Location = new System.Drawing.Point(6, 35);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(853, 387);
			this.panel1.TabIndex = 3;
			// 
			// axWebBrowser1
			// 
			this.axWebBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.axWebBrowser1.Enabled = true;
			this.axWebBrowser1.Location = new System.Drawing.Point(0, 0);
			this.axWebBrowser1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axWebBrowser1.OcxState")));
			this.axWebBrowser1.Size = new System.Drawing.Size(849, 383);
			this.axWebBrowser1.TabIndex = 0;
			// 
			// btn_SelectAdd
			// 
			this.btn_SelectAdd.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.btn_SelectAdd.Location = new System.Drawing.Point(6, 6);
			this.btn_SelectAdd.Name = "btn_SelectAdd";
			this.btn_SelectAdd.Size = new System.Drawing.Size(92, 23);
			this.btn_SelectAdd.TabIndex = 0;
			this.btn_SelectAdd.Text = "選択に追加";
			this.btn_SelectAdd.UseVisualStyleBackColor = false;
			this.btn_SelectAdd.Click += new System.EventHandler(this.btn_SelectAdd_Click);
			// 
			// tabPage_ShopInfoList
			// 
			this.tabPage_ShopInfoList.Controls.Add(this.btn_CheckAllOffShopInfoList);
			this.tabPage_ShopInfoList.Controls.Add(this.btn_CheckAllOnShopInfoList);
			this.tabPage_ShopInfoList.Controls.Add(this.btn_ExportCsvFileShopInfoList);
			this.tabPage_ShopInfoList.Controls.Add(this.btn_ClearShopInfoList);
			this.tabPage_ShopInfoList.Controls.Add(this.dataGridViewShopName);
			this.tabPage_ShopInfoList.Location = new System.Drawing.Point(4, 22);
			this.tabPage_ShopInfoList.Name = "tabPage_ShopInfoList";
			this.tabPage_ShopInfoList.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage_ShopInfoList.Size = new System.Drawing.Size(865, 428);
			this.tabPage_ShopInfoList.TabIndex = 1;
			this.tabPage_ShopInfoList.Text = "ショップ情報一覧";
			this.tabPage_ShopInfoList.UseVisualStyleBackColor = true;
			// 
			// btn_CheckAllOffShopInfoList
			// 
			this.btn_CheckAllOffShopInfoList.Location = new System.Drawing.Point(283, 6);
			this.btn_CheckAllOffShopInfoList.Name = "btn_CheckAllOffShopInfoList";
			this.btn_CheckAllOffShopInfoList.Size = new System.Drawing.Size(95, 23);
			this.btn_CheckAllOffShopInfoList.TabIndex = 2;
			this.btn_CheckAllOffShopInfoList.Text = "チェック全解除";
			this.btn_CheckAllOffShopInfoList.UseVisualStyleBackColor = true;
			this.btn_CheckAllOffShopInfoList.Click += new System.EventHandler(this.btn_CheckAllOffShopInfoList_Click);
			// 
			// btn_CheckAllOnShopInfoList
			// 
			this.btn_CheckAllOnShopInfoList.Location = new System.Drawing.Point(182, 6);
			this.btn_CheckAllOnShopInfoList.Name = "btn_CheckAllOnShopInfoList";
			this.btn_CheckAllOnShopInfoList.Size = new System.Drawing.Size(95, 23);
			this.btn_CheckAllOnShopInfoList.TabIndex = 1;
			this.btn_CheckAllOnShopInfoList.Text = "チェック全選択";
			this.btn_CheckAllOnShopInfoList.UseVisualStyleBackColor = true;
			this.btn_CheckAllOnShopInfoList.Click += new System.EventHandler(this.btn_CheckAllOnShopInfoList_Click);
			// 
			// btn_ExportCsvFileShopInfoList
			// 
			this.btn_ExportCsvFileShopInfoList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btn_ExportCsvFileShopInfoList.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.btn_ExportCsvFileShopInfoList.Location = new System.Drawing.Point(740, 6);
			this.btn_ExportCsvFileShopInfoList.Name = "btn_ExportCsvFileShopInfoList";
			this.btn_ExportCsvFileShopInfoList.Size = new System.Drawing.Size(119, 23);
			this.btn_ExportCsvFileShopInfoList.TabIndex = 3;
			this.btn_ExportCsvFileShopInfoList.Text = "CSVファイル出力";
			this.btn_ExportCsvFileShopInfoList.UseVisualStyleBackColor = false;
			this.btn_ExportCsvFileShopInfoList.Click += new System.EventHandler(this.btn_ExportCsvFileShopInfoList_Click);
			// 
			// btn_ClearShopInfoList
			// 
			this.btn_ClearShopInfoList.Location = new System.Drawing.Point(6, 6);
			this.btn_ClearShopInfoList.Name = "btn_ClearShopInfoList";
			this.btn_ClearShopInfoList.Size = new System.Drawing.Size(137, 23);
			this.btn_ClearShopInfoList.TabIndex = 0;
			this.btn_ClearShopInfoList.Text = "ショップ情報一覧初期化";
			this.btn_ClearShopInfoList.UseVisualStyleBackColor = true;
			this.btn_ClearShopInfoList.Click += new System.EventHandler(this.btn_ClearShopInfoList_Click);
			// 
			// splitContainer1
			// 
			this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.splitContainer1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.splitContainer1.Location = new System.Drawing.Point(12, 29);
			this.splitContainer1.Name = "splitContainer1";
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.BackColor = System.Drawing.SystemColors.Control;
			this.splitContainer1.Panel1.Controls.Add(this.grpBox_Pref);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.BackColor = System.Drawing.SystemColors.Control;
			this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
			this.splitContainer1.Size = new System.Drawing.Size(1240, 723);
			this.splitContainer1.SplitterDistance = 339;
			this.splitContainer1.TabIndex = 0;
			// 
			// splitContainer2
			// 
			this.splitContainer2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.splitContainer2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.splitContainer2.Location = new System.Drawing.Point(3, 3);
			this.splitContainer2.Name = "splitContainer2";
			this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainer2.Panel1
			// 
			this.splitContainer2.Panel1.BackColor = System.Drawing.SystemColors.Control;
			this.splitContainer2.Panel1.Controls.Add(this.grpBox_Select);
			// 
			// splitContainer2.Panel2
			// 
			this.splitContainer2.Panel2.BackColor = System.Drawing.SystemColors.Control;
			this.splitContainer2.Panel2.Controls.Add(this.grpBox_List);
			this.splitContainer2.Size = new System.Drawing.Size(891, 717);
			this.splitContainer2.SplitterDistance = 232;
			this.splitContainer2.TabIndex = 0;
			// 
			// grpBox_List
			// 
			this.grpBox_List.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.grpBox_List.BackColor = System.Drawing.SystemColors.Control;
			this.grpBox_List.Controls.Add(this.tabControl1);
			this.grpBox_List.Location = new System.Drawing.Point(3, 3);
			this.grpBox_List.Name = "grpBox_List";
			this.grpBox_List.Size = new System.Drawing.Size(885, 475);
			this.grpBox_List.TabIndex = 0;
			this.grpBox_List.TabStop = false;
			// 
			// frmMain
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1264, 778);
			this.Controls.Add(this.splitContainer1);
			this.Controls.Add(this.statusStrip);
			this.Controls.Add(this.menuStrip);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(1000, 600);
			this.Name = "frmMain";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Load += new System.EventHandler(this.frmMain_Load);
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewShopName)).EndInit();
			this.statusStrip.ResumeLayout(false);
			this.statusStrip.PerformLayout();
			this.menuStrip.ResumeLayout(false);
			this.menuStrip.PerformLayout();
			this.grpBox_Pref.ResumeLayout(false);
			this.contextMenuStrip_treeViewPref.ResumeLayout(false);
			this.grpBox_Select.ResumeLayout(false);
			this.grpBox_Select.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewSelect)).EndInit();
			this.tabControl1.ResumeLayout(false);
			this.tabPage_Browser.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.axWebBrowser1)).EndInit();
			this.tabPage_ShopInfoList.ResumeLayout(false);
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.ResumeLayout(false);
			this.splitContainer2.Panel1.ResumeLayout(false);
			this.splitContainer2.Panel2.ResumeLayout(false);
			this.splitContainer2.ResumeLayout(false);
			this.grpBox_List.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Startup order matters: license state first, then the title, delay choices, grid columns
		/// and the category tree. The final ControlEnable(true) enables only the parts that have
		/// content.
		/// </summary>
		private void frmMain_Load(object sender, System.EventArgs e)
		{

			// button1 runs a developer-only XML dump, so it is shown only in test mode.
			if (nTestMode == false)
			{
				button1.Visible = false;
			}
			else
			{
				button1.Visible = true;
			}
			//NTP時刻同期
			TimeSync.NTPClient ntp	 = new TimeSync.NTPClient(System.Configuration.ConfigurationManager.AppSettings["NtpServer"]);
			ntp.Connect(true);	//NTP時刻同期
			// Silent stops the visible browser from popping up script error dialogs during
			// automated navigation.
			axWebBrowser1.Silent = true;

			// ライセンス認証現在の日付が、データベース取得日付以前ならトライアル版
			nTrialMode	=	nTrialMode_TrialOnLimitDay;
			// スピードキー処理用に製品コードを指定、、、sigrakv1000
			tl.strProduct1	=	"sigrakv1000";
			// ファンクションキー処理用に製品コードを指定、、、sigrakv2000
			tl.strProduct2	=	"sigrakv2000";
			// ライセンス認証初期化
			LisenceActivation();
			// ------------------------------------------
			//ライセンスの処理
			ShowUserInfoReg();
			// Runs after ShowUserInfoReg so the title reflects the license state as it stands
			// after the registration dialog.
			SetFormTitle();
			// ------------------------------------------

			// HP確認期間
			toolStripCmbBox_AccessBetween.Items.Clear();
			// Adds 12 entries, "0秒" to "11秒"; index k equals k seconds, which SetStoreListInfo
			// multiplies by 1000.
			for (int k =0; k <= 11; k++)
			{
				toolStripCmbBox_AccessBetween.Items.Add(k.ToString() + "秒");
			}
			// Index 0 makes SetStoreListInfo use its 100 ms minimum delay.
			toolStripCmbBox_AccessBetween.SelectedIndex = 0;

			// ------------------------------------------
			//一覧の初期化
			InitList();

			//ショップ情報一覧の初期化
			InitShopNameList();

			// ------------------------------------------
			saveFileDialog1.Filter	= "CSVファイル (*.csv)|*.csv";
			saveFileDialog1.Title	= "ファイルを保存";

			// ------------------------------------------
			this.Cursor = Cursors.WaitCursor;
			// Lets the wait cursor paint before the blocking page load below.
			Application.DoEvents();

			string strHTML = "";
			// If the category page cannot be read, the tree stays empty, and ControlEnable then
			// leaves it disabled.
			if (GetStreamStoreListInfo(ref strHTML))
			{
				if (nTestMode == true)
				{
					// Test-mode dump of the category page, written with code page 932.
					StreamWriter sw = new StreamWriter("storehtml.txt", false, Encoding.GetEncoding(932));
					sw.Write(strHTML);
					sw.Close();
				}
				SetCategoryListStoreListInfo(strHTML);
			}
			// The selection grid is still empty here, so the count label shows all zeros.
			CountSelectList();
			this.Cursor = Cursors.Default;

			ControlEnable(true);

		}

		private void SetFormTitle()
		{
			if(nSerialFlg == enumSerialFlg.Product)
			{
				this.Text = strAppTitle + " Ver" + strVersion + " " + strProduct;
			}
			else
			{
				this.Text = strAppTitle + " Ver" + strVersion + " " + strTrial;
			}
		}

		/// <summary>
		/// Returns the raw LimitCheck code. Only 2 means product; any other code, or an exception,
		/// leaves the state as trial.
		/// </summary>
		private int CheckTrial()
		{
			// Returned when LimitCheck throws, since the catch below does not change this value.
			int nFlg = 1;
			try
			{
				// 期間チェック
				nFlg = tl.LimitCheck();

				switch (nFlg)
				{
					case 2:
						nSerialFlg = enumSerialFlg.Product;
						break;
						// 製品版
					default:
						nSerialFlg = enumSerialFlg.Trial;
						// 試用版
						break;
				}
			}
			catch
			{
				nSerialFlg = enumSerialFlg.Trial;
				// 試用版
			}
			return nFlg;

		}

		// ライセンス認証データのアクティベイト
		private int LisenceActivation()
		{
			// Runs LimitCheck and CheckLicense to settle nSerialFlg. Only a non-trial result
			// builds an activation with the serial and license flag; the method returns its
			// result, or 0 for trial.
			tl.LimitCheck();
			CheckLicense();
			// The enum has only Trial and Product, so inside this branch the flag is Product and
			// nLicense is set to true.
			if (nSerialFlg != enumSerialFlg.Trial)
			{
					TorbetixOriginal.CheckLicense chk = new TorbetixOriginal.CheckLicense();
					chk.strSerial = tl.str_Pub_SerialNo;
					if (nSerialFlg == enumSerialFlg.Product)
					{
						chk.nLicense = true;
					}
					else
					{
						chk.nLicense = false;
					}
					int k = chk.LisenceActivation(TorbetixOriginal.CheckLicense.enumLisenceActivationMode.LisenceFileName, false);
					return k;
			}
			return 0;
		}

		// ライセンス認証チェック
		private enumSerialFlg CheckLicense()
		{
			// Decides nSerialFlg and nTrialMode from the activation result L, LimitCheck and the
			// serial check. It can show error boxes, so each call site may show them again.
			TorbetixOriginal.CheckLicense chk = new TorbetixOriginal.CheckLicense();
			chk.strSerial = tl.str_Pub_SerialNo;
			int L = chk.CheckLisenceActivation(TorbetixOriginal.CheckLicense.enumLisenceActivationMode.LisenceFileName);
			// When the info file is missing, nothing is changed and the current flag is returned
			// as it is.
			if (File.Exists(tl.strInfoFileName))
			{
				// Fallback end date of yesterday: if the stored date cannot be built, DateTime.Now
				// > dt holds and any trial demotion below counts as expired.
				DateTime dt = DateTime.Now.AddDays(-1);
				try	
				{
					// DateTime's constructor throws for out-of-range parts such as month 0; the
					// empty catch then keeps the fallback date.
					dt	= new DateTime((Int32)tl.drs.nYearE, (Int32)tl.drs.nMonthE, (Int32)tl.drs.nDayE);
				}
				catch
				{
				}
				// Negative L always demotes to trial. Only -1 and -2 show a message first, and
				// other negative values demote silently.
				if (L < 0)
				{
					if (L == -1)
					{
						MessageBox.Show("ライセンス認証を行ったパソコンではありません。",strAppTitle,MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
					else if (L == -2)
					{
						MessageBox.Show("ライセンス認証を行ったパソコンの申し込み番号が正しくありません。",strAppTitle,MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
					nSerialFlg = enumSerialFlg.Trial;
					// Each demotion picks the expired or the active trial mode by comparing now
					// with the stored end date, and shows the registration menu item.
					if(DateTime.Now > dt)
					{
						nTrialMode = nTrialMode_TrialOffLimitDay;
						ToolStripMenuItem_Help_UserRegist.Visible = true;
					}
					else
					{
						nTrialMode = nTrialMode_TrialOnLimitDay;
						ToolStripMenuItem_Help_UserRegist.Visible = true;
					}
				}
				else if (L == 0)
				{
					// L == 0: LimitCheck alone decides at first. If it reports trial, nTrialMode
					// is left as it was, which at startup is nTrialMode_TrialOnLimitDay.
					CheckTrial();
					if(nSerialFlg == enumSerialFlg.Product)
					{
						// A product result from LimitCheck is confirmed only when CheckSerial
						// returns 2; otherwise the state becomes trial with an error box.
						int nRtn = chk.CheckSerial();
						if(nRtn == 2)
						{
							nSerialFlg = enumSerialFlg.Product;
							nTrialMode = nTrialMode_Product;
						}
						else
						{
							nSerialFlg = enumSerialFlg.Trial;
							MessageBox.Show("ライセンス認証データに登録されておりません。",strAppTitle,MessageBoxButtons.OK, MessageBoxIcon.Error);
							if (DateTime.Now > dt)
							{
								nTrialMode = nTrialMode_TrialOffLimitDay;
								ToolStripMenuItem_Help_UserRegist.Visible = true;
							}
							else
							{
								nTrialMode = nTrialMode_TrialOnLimitDay;
								ToolStripMenuItem_Help_UserRegist.Visible = true;
							}
						}
					}
				}
				else
				{
					// Positive L: product requires both CheckSerial returning 2 and chk.nLicense
					// being true. A true serial with nLicense false is treated as trial without a
					// message.
					int n = chk.CheckSerial();
					if(n == 2)
					{
						if (chk.nLicense)
						{
							nSerialFlg = enumSerialFlg.Product;
							nTrialMode = nTrialMode_Product;
						}
						else
						{
							nSerialFlg = enumSerialFlg.Trial;
							if (DateTime.Now > dt)
							{
								nTrialMode = nTrialMode_TrialOffLimitDay;
								ToolStripMenuItem_Help_UserRegist.Visible = true;
							}
							else
							{
								nTrialMode = nTrialMode_TrialOnLimitDay;
								ToolStripMenuItem_Help_UserRegist.Visible = true;
							}
						}
					}
					else
					{
						nSerialFlg = enumSerialFlg.Trial;
						MessageBox.Show("ライセンス認証データに登録されておりません。",strAppTitle,MessageBoxButtons.OK, MessageBoxIcon.Error);
						if (DateTime.Now > dt)
						{
							nTrialMode = nTrialMode_TrialOffLimitDay;
							ToolStripMenuItem_Help_UserRegist.Visible = true;
						}
						else
						{
							nTrialMode = nTrialMode_TrialOnLimitDay;
							ToolStripMenuItem_Help_UserRegist.Visible = true;
						}
					}
				}
			}
			// Returns the field, so callers get the state as it stands after all the branches
			// above.
			return nSerialFlg;
		}

		// ユーザー登録
		private enumSerialFlg ShowUserInfoReg()
		{
			// ライセンス認証チェック
			CheckLicense();
			// A non-product user gets the registration dialog with the remaining days.
			// CheckLicense runs again afterwards so a registration made in the dialog takes effect
			// at once.
			if(nSerialFlg != enumSerialFlg.Product)
			{
				nRestDay	= tl.GetRestDay();
				frmUserInfoReg = new frm_UserInfoReg(1, nRestDay);
				frmUserInfoReg.ShowDialog(this);
				frmUserInfoReg.Dispose();

				// ライセンス認証チェック
				CheckLicense();
			}
			// The registration menu item is hidden only for Product.
			switch(nSerialFlg)
			{
				case enumSerialFlg.Product:
					ToolStripMenuItem_Help_UserRegist.Visible = false;
					break;
				default:
					// ユーザー登録
					ToolStripMenuItem_Help_UserRegist.Visible = true;
					break;
			}
			return nSerialFlg;
		}

		// コントロールのEnable制御
		private void ControlEnable(bool nFlg)
		{
			// nFlg true means idle and false means busy. Grids and their buttons stay disabled
			// whenever the grid has no rows, whatever nFlg is, and Stop is enabled only while
			// busy.
			if (nFlg)
			{
				 this.Cursor = Cursors.Default;
			}
			else
			{
				this.Cursor = Cursors.WaitCursor;
			}
			// ジャンル一覧
			if (treeViewPref.Nodes.Count < 1)
			{
				// An empty tree, for example after the category page failed to load, stays
				// disabled.
				treeViewPref.Enabled					= false;
			}
			else
			{
				treeViewPref.Enabled					= true;
			}

			// 選択Datagridview
			if (dataGridViewSelect.RowCount < 1)
			{
				// With no rows there is nothing to clear, check or fetch, so these stay off even
				// when idle.
				dataGridViewSelect.Enabled				= false;
				btn_ClearSelect.Enabled					= false;
				btn_CheckAllOnSelect.Enabled			= false;
				btn_CheckAllOffSelect.Enabled			= false;
				btn_GetShopInfo.Enabled					= false;
			}
			else
			{
				dataGridViewSelect.Enabled				= nFlg;
				btn_ClearSelect.Enabled					= nFlg;
				btn_CheckAllOnSelect.Enabled			= nFlg;
				btn_CheckAllOffSelect.Enabled			= nFlg;
				btn_GetShopInfo.Enabled					= nFlg;
			}
			// The whole genre group, including the tree, is disabled while busy, so no second tree
			// action can start mid-operation.
			grpBox_Pref.Enabled							= nFlg;
			btn_Stop.Enabled							= !nFlg;
			// Cleared on both entry and exit of an operation, so a Stop click before an operation
			// starts does not cancel it.
			nStop = false;

			// 選択ボタン
			if (axWebBrowser1.LocationURL == null || axWebBrowser1.LocationURL.IndexOf("http") <0)
			{
				// Adding a selection needs a real page: a null URL or one without "http", such as
				// about:blank, keeps the add button disabled.
				btn_SelectAdd.Enabled					= false;
			}
			else
			{
				btn_SelectAdd.Enabled					= nFlg;
			}
			axWebBrowser1.Enabled						= nFlg;

			// ショップタブ
			// ショップDatagridview
			if (dataGridViewShopName.RowCount < 1)
			{
				// Export and list buttons follow the shop grid's row count in the same way.
				dataGridViewShopName.Enabled			= false;
				btn_ClearShopInfoList.Enabled			= false;
				btn_CheckAllOnShopInfoList.Enabled		= false;
				btn_CheckAllOffShopInfoList.Enabled		= false;
				btn_ExportCsvFileShopInfoList.Enabled	= false;
			}
			else
			{
				dataGridViewShopName.Enabled			= nFlg;
				btn_ClearShopInfoList.Enabled			= nFlg;
				btn_CheckAllOnShopInfoList.Enabled		= nFlg;
				btn_CheckAllOffShopInfoList.Enabled		= nFlg;
				btn_ExportCsvFileShopInfoList.Enabled	= nFlg;
			}

			// The help menu can reopen the license dialog, so it is also blocked while busy.
			ToolStripMenuItem_Help.Enabled				= nFlg;

		}

		private void btnTest_Click(object sender, System.EventArgs e)
		{
			string strHTML = "";
			// Fetches two fixed store pages through GetStreamStoreInfo. Both writes go to
			// html2.txt with overwrite, so only the second page's HTML remains.
			if (GetStreamStoreInfo("http://www.rakuten.co.jp/tennis24/",ref strHTML))
			{
				StreamWriter sw = new StreamWriter("html2.txt", false, Encoding.GetEncoding(81932));
				sw.Write(strHTML);
				sw.Close();
			}
			if (GetStreamStoreInfo("http://www.rakuten.co.jp/la-foresta/",ref strHTML))
			{
				StreamWriter sw = new StreamWriter("html2.txt", false, Encoding.GetEncoding(81932));
				sw.Write(strHTML);
				sw.Close();
			}
		}

		/// <summary>
		/// Taking focus on hover lets the mouse wheel scroll this grid without a click.
		/// </summary>
		private void dataGridViewSelect_MouseEnter(object sender, System.EventArgs e)
		{
			dataGridViewSelect.Focus();
		}

		private void dataGridViewShopName_MouseEnter(object sender, System.EventArgs e)
		{
			dataGridViewShopName.Focus();
		}

		/// <summary>
		/// Draws 1-based row numbers in the row header, right-aligned; row index 0 shows "1". The
		/// header width less 4 px keeps the text off the border.
		/// </summary>
		private void dataGridViewShopName_RowPostPaint(object sender, System.Windows.Forms.DataGridViewRowPostPaintEventArgs e)
		{
			// 行ヘッダーに行番号を表示
			Rectangle RectangleRowHeaderBounds;
			RectangleRowHeaderBounds	= new Rectangle(e.RowBounds.Location.X, e.RowBounds.Location.Y,
										dataGridViewShopName.RowHeadersWidth - 4, e.RowBounds.Height);
			TextRenderer.DrawText(e.Graphics, (e.RowIndex + 1).ToString(),
				dataGridViewShopName.RowHeadersDefaultCellStyle.Font,
				RectangleRowHeaderBounds, dataGridViewShopName.RowHeadersDefaultCellStyle.ForeColor,
				TextFormatFlags.Right | TextFormatFlags.VerticalCenter);
		}

		private void dataGridViewSelect_RowPostPaint(object sender, System.Windows.Forms.DataGridViewRowPostPaintEventArgs e)
		{
			// 行ヘッダーに行番号を表示
			Rectangle RectangleRowHeaderBounds;
			RectangleRowHeaderBounds	= new Rectangle(e.RowBounds.Location.X, e.RowBounds.Location.Y,
				dataGridViewSelect.RowHeadersWidth - 4, e.RowBounds.Height);
			TextRenderer.DrawText(e.Graphics, (e.RowIndex + 1).ToString(),
				dataGridViewSelect.RowHeadersDefaultCellStyle.Font,
				RectangleRowHeaderBounds, dataGridViewSelect.RowHeadersDefaultCellStyle.ForeColor,
				TextFormatFlags.Right | TextFormatFlags.VerticalCenter);

		}

		/// <summary>
		/// Loads a top-level category page in the hidden browser and adds one child node per link
		/// in its "SIDE CHILD CATEGORY" block.
		/// </summary>
		private void CategorySubSetData(TreeNode node)
		{
			this.Cursor = Cursors.WaitCursor;
			int nCount = 0;
			string strURL = "";
			// Undoes the link rewrite done when the tree was built; for example
			// ".../category/1451/stores/?b=0" becomes ".../category/1451/recommend". A Name
			// without "http" leaves the URL empty.
			if(node.Name.IndexOf("http") >= 0)
			{
				strURL = node.Name.Replace("stores/?b=0", "recommend");
			}
			
			StreamWriter sw = null;
			if (nTestMode)
			{
				sw = new StreamWriter("store_category_sub_url.txt", false, Encoding.GetEncoding(932));
			}
			if(nStop)
			{
				this.Cursor = Cursors.Default;
				return;
			}

			webBrowserYahoo.Navigate(strURL);
			// Busy wait that ends only when the hidden browser reports Complete; DoEvents keeps
			// the UI responsive meanwhile.
			while(webBrowserYahoo.ReadyState != WebBrowserReadyState.Complete)
			{
				Application.DoEvents();
			}
			HtmlDocument doc	= this.webBrowserYahoo.Document;
			Application.DoEvents();
			// Short pause after Complete before the body is read.
			System.Threading.Thread.Sleep(100);

			string strHTML		= doc.Body.OuterHtml;

			if (strHTML.Length > 0)
			{
				if (nStop)
				{
					this.Cursor = Cursors.Default;
					return;
				}
				Application.DoEvents();
				if (nTestMode)
				{
					StreamWriter sw1 = new StreamWriter("html1.txt", false, Encoding.GetEncoding(932));
					sw1.Write(strHTML);
					sw1.Close();
				}

				// Requires the marker past index 0; without it no children are added, and the
				// caller still marks the node as loaded.
				if (strHTML.IndexOf("SIDE CHILD CATEGORY") > 0)
				{
					int nFrom = strHTML.IndexOf("SIDE CHILD CATEGORY");
					int nTo = 0;
					// Narrows the HTML to the child category block before scanning its links.
					strHTML = sc.StringIndexOf(strHTML, "SIDE CHILD CATEGORY", "/SIDE CHILD CATEGORY", ref nFrom, ref nTo, false, false);

					int nFrom1 = 0;
					int nTo1 = 0;
					string strTag = "";
					while (true)
					{
						if (nStop)
						{
							this.Cursor = Cursors.Default;
							return;
						}
						// Each pass takes the next href; an empty result ends the scan. nFrom1 is
						// moved to nTo1 after each lookup so the next search starts past the last
						// match.
						string strHref = sc.StringIndexOf(strHTML, " href=\"", "\"", ref nFrom1, ref nTo1, true, false);
						if (strHref.Length < 1)
						{
							break;
						}
						// Rewrites child links to the store-list form, the same as top-level
						// links, so navigating a child shows its store list.
						if(strHref.IndexOf("recommend") >= 0)
						{
							strHref = strHref.Replace("recommend","stores/?b=0");
						}
						else if(strHref.IndexOf("list") >= 0)
						{
							strHref = strHref.Replace("list", "stores/?b=0");
						}
						nFrom1 = nTo1;
						// Link text containing <b> is a heading: it becomes strTag and is added
						// alone. Plain links are added as "heading - text"; for example heading
						// "A" then link "B" gives "A" and "A - B".
						string strText = sc.StringIndexOf(strHTML, ">", "</a", ref nFrom1, ref nTo1, true, false);
						if (strText.IndexOf("<b>") >= 0)
						{
							strTag = sc.DeleteTag(strText).Trim();
							node.Nodes.Add(strHref, strTag);
							if (nTestMode)
							{
								sw.WriteLine(strHref + "\t" + strTag);
							}
							nCount++;
						}
						else
						{
							strText = sc.DeleteTag(strText).Trim();
							node.Nodes.Add(strHref, strTag + " - " + strText);
							if (nTestMode)
							{
								sw.WriteLine(strHref + "\t" + strTag + " - " + strText);
							}
							nCount++;
						}
						nFrom1 = nTo1;
					}
				}
			}
			if (nTestMode)
			{
				sw.Close();
			}
			this.Cursor = Cursors.Default;

		}

		/// <summary>
		/// Locks the export once the user is not on the product license and has under one day left;
		/// nothing in this form unlocks it.
		/// </summary>
		private void SetEnebleTrialOffLimitDay()
		{
			if (nTrialMode != nTrialMode_Product && nRestDay < 1)
			{
				nLimitCheck = nTrialMode_TrialOffLimitDay;
			}
		}

		/// <summary>
		/// Returns 0 for an empty URL without navigating, and also when the page has no "elCount".
		/// </summary>
		private int GetStoreListCount(string strURL)
		{
			if (strURL.Length < 1)
			{
				return 0;
			}

			this.Cursor = Cursors.WaitCursor;
			int nCount = 0;

			webBrowserYahoo.Navigate(strURL);
			while(webBrowserYahoo.ReadyState != WebBrowserReadyState.Complete)
			{
				Application.DoEvents();
			}
			HtmlDocument doc	= this.webBrowserYahoo.Document;
			string strHTML		= doc.Body.OuterHtml;

			if (strHTML.Length > 0)
			{
				if (strHTML.IndexOf("elCount") >= 0)
				{
					int nFrom = strHTML.IndexOf("elCount");
					int nTo = 0;
					// The count sits between "該当件数" and "件". Tags and commas are removed before
					// conversion, so text reading 1,234 becomes 1234.
					nCount = sc.ConvertToInt32(sc.DeleteTag(sc.StringIndexOf(strHTML, "該当件数", "件", ref nFrom, ref nTo, true, false)).Replace(",","").Trim());
				}
			}

			this.Cursor = Cursors.Default;
			return nCount;
		}

		/// <summary>
		/// Fetches every store for one selection row: its count, then each 50-store list page, then
		/// each store's info page, adding one shop row per store. It returns false on an empty URL,
		/// a zero count or a stop.
		/// </summary>
		private bool SetStoreListInfo(int nRowIndex , string strURL)
		{
			if (strURL.Length < 1)
			{
				return false;
			}
			this.Cursor = Cursors.WaitCursor;

			// Category labels come from the selection row and are copied into every shop row
			// fetched for it.
			string strCategoryName = sc.ConvertToString(dataGridViewSelect.Rows[nRowIndex].Cells[Convert.ToInt32(SelectList_YahooShopping.CategoryName)].Value);
			string strCategorySubName = sc.ConvertToString(dataGridViewSelect.Rows[nRowIndex].Cells[Convert.ToInt32(SelectList_YahooShopping.CategorySubName)].Value);
			// The visible browser also shows the category so the user can see where the fetch is;
			// the loop waits for READYSTATE_COMPLETE.
			axWebBrowser1.Navigate(strURL);
			do
			{
				Application.DoEvents();
			} while (axWebBrowser1.ReadyState != SHDocVw.tagREADYSTATE.READYSTATE_COMPLETE);
			axWebBrowser1.Refresh();
			if (nStop)
			{
				this.Cursor = Cursors.Default;
				return false;
			}

			// The count decides how many list pages are requested; 0 ends the row without adding
			// anything.
			int nCount = GetStoreListCount(strURL);
			if (nCount < 1)
			{
				return false;
			}
			int nPageCount = nCount / 50;

			// Page offsets go into the "b=" parameter; for example "...stores/?b=0" becomes
			// "...stores/?b=%page%" and then "...stores/?b=50". A URL without "b=0" loads the same
			// page on every pass.
			string strAddURL = strURL.Replace("b=0", "b=%page%");
			if (nStop)
			{
				this.Cursor = Cursors.Default;
				return false;
			}
			// Delay per page in ms: index 3 gives 3000; index 0 gives 0, which is raised to 100.
			int nSleep = toolStripCmbBox_AccessBetween.SelectedIndex * 1000;
			if (nSleep == 0)
			{
				nSleep = 100;
			}
			// Offsets run 0, 50, 100 and so on while not above nCount: a count of 120 requests
			// offsets 0, 50 and 100, and so does a count of 100.
			for (int ii = 0; ii <= nCount; ii += 50)
			{
				if (nStop)
				{
					this.Cursor = Cursors.Default;
					return false;
				}

				string strAddURL2 = strAddURL.Replace("%page%", ii.ToString());
				webBrowserYahoo.Navigate(strAddURL2);
				while(webBrowserYahoo.ReadyState != WebBrowserReadyState.Complete)
				{
					if (nStop)
					{
						this.Cursor = Cursors.Default;
						return false;
					}
					Application.DoEvents();
				}
				HtmlDocument doc	= this.webBrowserYahoo.Document;
				string strHTML		= doc.Body.OuterHtml;

				// The delay follows each page load, so it applies once per list page; store info
				// pages have their own 200 ms pauses.
				System.Threading.Thread.Sleep(nSleep);
				if (strHTML.Length > 0)
				{
					if (nStop)
					{
						this.Cursor = Cursors.Default;
						return false;
					}
					if (strHTML.IndexOf("mdStoreList") > 0)
					{
						int nFromOut = 0;
						int nToOut = 0;
						// Limits parsing to the store list block so links elsewhere on the page
						// are not taken as stores.
						string strOutHTML = sc.StringIndexOf(strHTML, "mdStoreList" , "/storeList" , ref nFromOut , ref nToOut, true, false);
						if (strOutHTML.Length > 0)
						{
							int nFrom = 0;
							int nTo = 0;
							while (true)
							{
								if (nStop)
								{
									this.Cursor = Cursors.Default;
									return false;
								}
								// URLの取得
								string strURL2 = sc.StringIndexOf(strOutHTML, " href=\"", "\"", ref nFrom, ref nTo, true, false);
								if (strURL2.Length < 1)
								{
									break;
								}
								nFrom = nTo;

								// ストア名
								string strStoreName = sc.DeleteTag(sc.StringIndexOf2(strOutHTML, "elStoreName", ">", "</", ref nFrom, ref nTo, true, false));
								if (strStoreName.Length < 1)
								{
									break;
								}
								nFrom = nTo;

								// ストア情報取得
								string strStoreInfoHTML = "";
								// Fills the strYahooShopping_* fields for this store. The boolean
								// result is not checked; a failed load leaves them blank because
								// the method clears them first.
								GetStreamStoreInfo(strURL2, ref strStoreInfoHTML);

								// -------------------------------------  
								dataGridViewShopName.RowCount++;
								int nRow = dataGridViewShopName.RowCount - 1;
								dataGridViewShopName.Rows[nRow].Cells[Convert.ToInt32(ShopList_YahooShopping.Check)].Value				= true;
								dataGridViewShopName.Rows[nRow].Cells[Convert.ToInt32(ShopList_YahooShopping.URL)].Value				= strURL2;
								dataGridViewShopName.Rows[nRow].Cells[Convert.ToInt32(ShopList_YahooShopping.CategoryName)].Value		= strCategoryName;
								dataGridViewShopName.Rows[nRow].Cells[Convert.ToInt32(ShopList_YahooShopping.CategorySubName)].Value	= strCategorySubName;
					
								dataGridViewShopName.Rows[nRow].Cells[Convert.ToInt32(ShopList_YahooShopping.Company)].Value			= strYahooShopping_Company;
								// The store name comes from the list page, not from the value
								// GetStreamStoreInfo parsed.
								dataGridViewShopName.Rows[nRow].Cells[Convert.ToInt32(ShopList_YahooShopping.StoreName)].Value			= strStoreName;
								dataGridViewShopName.Rows[nRow].Cells[Convert.ToInt32(ShopList_YahooShopping.StoreNote)].Value			= strYahooShopping_StoreNote;
								dataGridViewShopName.Rows[nRow].Cells[Convert.ToInt32(ShopList_YahooShopping.ZipCode)].Value			= strYahooShopping_ZipCode;
								dataGridViewShopName.Rows[nRow].Cells[Convert.ToInt32(ShopList_YahooShopping.Address)].Value			= strYahooShopping_Address;
								dataGridViewShopName.Rows[nRow].Cells[Convert.ToInt32(ShopList_YahooShopping.Tel)].Value				= strYahooShopping_Tel;
								dataGridViewShopName.Rows[nRow].Cells[Convert.ToInt32(ShopList_YahooShopping.Fax)].Value				= strYahooShopping_Fax;
								dataGridViewShopName.Rows[nRow].Cells[Convert.ToInt32(ShopList_YahooShopping.Auther)].Value				= strYahooShopping_Auther;
								dataGridViewShopName.Rows[nRow].Cells[Convert.ToInt32(ShopList_YahooShopping.ConnectionStore)].Value	= strYahooShopping_ConnectionStore;
								dataGridViewShopName.Rows[nRow].Cells[Convert.ToInt32(ShopList_YahooShopping.Reception)].Value			= strYahooShopping_Reception;
								dataGridViewShopName.Rows[nRow].Cells[Convert.ToInt32(ShopList_YahooShopping.ReceptionZipCode)].Value	= strYahooShopping_ReceptionZipCode;
								dataGridViewShopName.Rows[nRow].Cells[Convert.ToInt32(ShopList_YahooShopping.ReceptionAddress)].Value	= strYahooShopping_ReceptionAddress;
								dataGridViewShopName.Rows[nRow].Cells[Convert.ToInt32(ShopList_YahooShopping.ReceptionTel)].Value		= strYahooShopping_ReceptionTel;
								dataGridViewShopName.Rows[nRow].Cells[Convert.ToInt32(ShopList_YahooShopping.ReceptionFax)].Value		= strYahooShopping_ReceptionFax;
								dataGridViewShopName.Rows[nRow].Cells[Convert.ToInt32(ShopList_YahooShopping.ReceptionEMail)].Value		= strYahooShopping_ReceptionEMail;
								dataGridViewShopName.Rows[nRow].Cells[Convert.ToInt32(ShopList_YahooShopping.ReceptionOpenDayTime)].Value	= strYahooShopping_ReceptionOpenDayTime;
								// Moves to the next store block marked "elMain". Not found (-1),
								// or found at index 0, ends this page.
								nFrom = strOutHTML.IndexOf("\"elMain\"", nFrom);
								if (nFrom < 1)
								{
									break;
								}

								// The bar's Maximum is the count summed from the selection grid
								// and can be below the stores actually found. Value++ past Maximum
								// throws, and the empty catch keeps the loop running with the bar
								// full.
								try
								{
									toolStripProgressBar1.Value++;
								}
								catch
								{
								}
								toolStripStatusLabel2.Text = toolStripProgressBar1.Value.ToString() + " / " + toolStripProgressBar1.Maximum.ToString();
								statusStrip.Refresh();
							}
						}
					}
					// Test-mode dump of each list page, overwriting the same file each time.
					if (nTestMode)
					{
						StreamWriter sw = new StreamWriter("storedata_html.txt", false, Encoding.GetEncoding(932));
						sw.Write(strHTML);
						sw.Close();
					}
				}
			}
			this.Cursor = Cursors.Default;
			return true;
		}

		/// <summary>
		/// Builds both grids' columns in enum order; cell writes elsewhere depend on these
		/// positions.
		/// </summary>
		private void InitList()
		{
			//選択一覧
			dataGridViewSelect.ReadOnly							= false;						//読み込み専用設定
			dataGridViewSelect.MultiSelect						= true;							//複数行選択
			dataGridViewSelect.SelectionMode					= DataGridViewSelectionMode.RowHeaderSelect;	//フォーカス
			dataGridViewSelect.ColumnHeadersHeight				= 20;							//ヘッダーの高さ
			dataGridViewSelect.RowHeadersVisible				= true;							//ヘッダーの表示
			dataGridViewSelect.AllowUserToAddRows				= false;						//ボタンの表示
			dataGridViewSelect.AllowUserToResizeRows			= true;							//縦サイズ変更
			dataGridViewSelect.AllowUserToResizeColumns			= true;							//横サイズ変更
			dataGridViewSelect.RowsDefaultCellStyle.BackColor	= Color.White;					//奇数行
			dataGridViewSelect.AlternatingRowsDefaultCellStyle.BackColor	= Color.LemonChiffon;	//偶数行

			// Rows and columns are cleared before adding, so a second call does not duplicate
			// columns.
			dataGridViewSelect.Rows.Clear();
			dataGridViewSelect.Columns.Clear();

			//チェックボックス列の作成
			DataGridViewCheckBoxColumn cb = new DataGridViewCheckBoxColumn(false);
			cb.Width 											= 20;
			cb.ReadOnly 										= false;
			dataGridViewSelect.Columns.Add(cb);

			//URL
			DataGridViewTextBoxColumn dtxt_select_URL				= new DataGridViewTextBoxColumn();
			dtxt_select_URL.HeaderText								= "URL";
			dtxt_select_URL.Width									= 60;
			dtxt_select_URL.ReadOnly								= true;
			// Hidden outside test mode but still filled; the fetch and the double-click read their
			// URL from it.
			dtxt_select_URL.Visible									= nTestMode;
			dataGridViewSelect.Columns.Add(dtxt_select_URL);

			//カテゴリー名
			DataGridViewTextBoxColumn dtxt_select_CategoryName		= new DataGridViewTextBoxColumn();
			dtxt_select_CategoryName.HeaderText						= "カテゴリー";
			dtxt_select_CategoryName.Width							= 100;
			dtxt_select_CategoryName.ReadOnly						= true;
			dataGridViewSelect.Columns.Add(dtxt_select_CategoryName);

			//カテゴリーサブ名
			DataGridViewTextBoxColumn dtxt_select_CategorySubName	= new DataGridViewTextBoxColumn();
			dtxt_select_CategorySubName.HeaderText					= "カテゴリーサブ";
			dtxt_select_CategorySubName.Width						= 160;
			dtxt_select_CategorySubName.ReadOnly					= true;
			dataGridViewSelect.Columns.Add(dtxt_select_CategorySubName);

			//ストア名
			DataGridViewTextBoxColumn dtxt_select_pst				= new DataGridViewTextBoxColumn();
			dtxt_select_pst.HeaderText								= "ストア名で絞る";
			dtxt_select_pst.Width									= 110;
			dtxt_select_pst.ReadOnly								= true;
			dataGridViewSelect.Columns.Add(dtxt_select_pst);

			//ストア紹介文を含める
			DataGridViewTextBoxColumn dtxt_select_include_desc		= new DataGridViewTextBoxColumn();
			dtxt_select_include_desc.HeaderText						= "ストア紹介文を含める";
			dtxt_select_include_desc.Width							= 90;
			dtxt_select_include_desc.ReadOnly						= true;
			dataGridViewSelect.Columns.Add(dtxt_select_include_desc);

			//頭文字を指定
			DataGridViewTextBoxColumn dataGridViewSelect_elLetter	= new DataGridViewTextBoxColumn();
			dataGridViewSelect_elLetter.HeaderText					= "頭文字を指定";
			dataGridViewSelect_elLetter.Width						= 80;
			// elLetter and elKind are hidden, and SetSelectList always writes empty strings into
			// them.
			dataGridViewSelect_elLetter.Visible						= false;
			dataGridViewSelect_elLetter.ReadOnly					= true;
			dataGridViewSelect.Columns.Add(dataGridViewSelect_elLetter);

			//特徴を指定
			DataGridViewTextBoxColumn dataGridViewSelect_elKind		= new DataGridViewTextBoxColumn();
			dataGridViewSelect_elKind.HeaderText					= "特徴を指定";
			dataGridViewSelect_elKind.Width							= 80;
			dataGridViewSelect_elKind.ReadOnly						= true;
			dataGridViewSelect_elKind.Visible						= false;
			dataGridViewSelect.Columns.Add(dataGridViewSelect_elKind);

			//支払い方法で絞る[Yahoo!ウォレット]
			DataGridViewTextBoxColumn dataGridViewSelect_elPayment_wl	= new DataGridViewTextBoxColumn();
			dataGridViewSelect_elPayment_wl.HeaderText				= "支払い方法で絞る[Yahoo!ウォレット]";
			dataGridViewSelect_elPayment_wl.Width					= 100;
			dataGridViewSelect_elPayment_wl.ReadOnly				= true;
			dataGridViewSelect.Columns.Add(dataGridViewSelect_elPayment_wl);

			//支払い方法で絞る[クレジットカード]
			DataGridViewTextBoxColumn dataGridViewSelect_elPayment_cd	= new DataGridViewTextBoxColumn();
			dataGridViewSelect_elPayment_cd.HeaderText				= "支払い方法で絞る[クレジットカード]";
			dataGridViewSelect_elPayment_cd.Width					= 100;
			dataGridViewSelect_elPayment_cd.ReadOnly				= true;
			dataGridViewSelect.Columns.Add(dataGridViewSelect_elPayment_cd);

			//支払い方法で絞る[銀行振込]
			DataGridViewTextBoxColumn dataGridViewSelect_elPayment_bk	= new DataGridViewTextBoxColumn();
			dataGridViewSelect_elPayment_bk.HeaderText				= "支払い方法で絞る[銀行振込]";
			dataGridViewSelect_elPayment_bk.Width					= 100;
			dataGridViewSelect_elPayment_bk.ReadOnly				= true;
			dataGridViewSelect.Columns.Add(dataGridViewSelect_elPayment_bk);

			//支払い方法で絞る[商品代引]
			DataGridViewTextBoxColumn dataGridViewSelect_elPayment_db	= new DataGridViewTextBoxColumn();
			dataGridViewSelect_elPayment_db.HeaderText				= "支払い方法で絞る[商品代引]";
			dataGridViewSelect_elPayment_db.Width					= 100;
			dataGridViewSelect_elPayment_db.ReadOnly				= true;
			dataGridViewSelect.Columns.Add(dataGridViewSelect_elPayment_db);

			//支払い方法で絞る[郵便振替]
			DataGridViewTextBoxColumn dataGridViewSelect_elPayment_yf	= new DataGridViewTextBoxColumn();
			dataGridViewSelect_elPayment_yf.HeaderText				= "支払い方法で絞る[郵便振替]";
			dataGridViewSelect_elPayment_yf.Width					= 100;
			dataGridViewSelect_elPayment_yf.ReadOnly				= true;
			dataGridViewSelect.Columns.Add(dataGridViewSelect_elPayment_yf);

			//支払い方法で絞る[モバイルSuica]
			DataGridViewTextBoxColumn dataGridViewSelect_elPayment_sc	= new DataGridViewTextBoxColumn();
			dataGridViewSelect_elPayment_sc.HeaderText				= "支払い方法で絞る[モバイルSuica]";
			dataGridViewSelect_elPayment_sc.Width					= 100;
			dataGridViewSelect_elPayment_sc.ReadOnly				= true;
			dataGridViewSelect.Columns.Add(dataGridViewSelect_elPayment_sc);

			//支払い方法で絞る[コンビニ]
			DataGridViewTextBoxColumn dataGridViewSelect_elPayment_cb	= new DataGridViewTextBoxColumn();
			dataGridViewSelect_elPayment_cb.HeaderText				= "支払い方法で絞る[コンビニ]";
			dataGridViewSelect_elPayment_cb.Width					= 100;
			dataGridViewSelect_elPayment_cb.ReadOnly				= true;
			dataGridViewSelect.Columns.Add(dataGridViewSelect_elPayment_cb);

			//支払い方法で絞る[ペイジー]
			DataGridViewTextBoxColumn dataGridViewSelect_elPayment_bw	= new DataGridViewTextBoxColumn();
			dataGridViewSelect_elPayment_bw.HeaderText				= "支払い方法で絞る[ペイジー]";
			dataGridViewSelect_elPayment_bw.Width					= 100;
			dataGridViewSelect_elPayment_bw.ReadOnly				= true;
			dataGridViewSelect.Columns.Add(dataGridViewSelect_elPayment_bw);

			//支払い方法で絞る[ドコモケータイ払い]
			DataGridViewTextBoxColumn dataGridViewSelect_elPayment_do	= new DataGridViewTextBoxColumn();
			dataGridViewSelect_elPayment_do.HeaderText				= "支払い方法で絞る[ドコモケータイ払い]";
			dataGridViewSelect_elPayment_do.Width					= 100;
			dataGridViewSelect_elPayment_do.ReadOnly				= true;
			dataGridViewSelect.Columns.Add(dataGridViewSelect_elPayment_do);

			//支払い方法で絞る[auかんたん決済]
			DataGridViewTextBoxColumn dataGridViewSelect_elPayment_au	= new DataGridViewTextBoxColumn();
			dataGridViewSelect_elPayment_au.HeaderText				= "支払い方法で絞る[auかんたん決済]";
			dataGridViewSelect_elPayment_au.Width					= 100;
			dataGridViewSelect_elPayment_au.ReadOnly				= true;
			dataGridViewSelect.Columns.Add(dataGridViewSelect_elPayment_au);

			//支払い方法で絞る[ソフトバンクまとめて支払い]
			DataGridViewTextBoxColumn dataGridViewSelect_elPayment_sb	= new DataGridViewTextBoxColumn();
			dataGridViewSelect_elPayment_sb.HeaderText				= "支払い方法で絞る[ソフトバンクまとめて支払い]";
			dataGridViewSelect_elPayment_sb.Width					= 100;
			dataGridViewSelect_elPayment_sb.ReadOnly				= true;
			dataGridViewSelect.Columns.Add(dataGridViewSelect_elPayment_sb);

			//ショップ数
			DataGridViewTextBoxColumn dtxt_ShopCount		= new DataGridViewTextBoxColumn();
			dtxt_ShopCount.HeaderText						= "件数";
			dtxt_ShopCount.Width							= 40;
			dtxt_ShopCount.ReadOnly							= true;
			// Holds the int from GetStoreListCount; CountSelectList and GetShopInfo sum this
			// column.
			dtxt_ShopCount.DefaultCellStyle.Alignment		= DataGridViewContentAlignment.MiddleRight;
			dataGridViewSelect.Columns.Add(dtxt_ShopCount);


			//ショップ名一覧
			dataGridViewShopName.ReadOnly							= false;						//読み込み専用設定
			dataGridViewShopName.MultiSelect						= true;							//複数行選択
			dataGridViewShopName.SelectionMode					= DataGridViewSelectionMode.RowHeaderSelect;	//フォーカス
			dataGridViewShopName.ColumnHeadersHeight				= 20;							//ヘッダーの高さ
			dataGridViewShopName.RowHeadersVisible				= true;							//ヘッダーの表示
			dataGridViewShopName.AllowUserToAddRows				= false;						//ボタンの表示
			dataGridViewShopName.AllowUserToResizeRows			= true;							//縦サイズ変更
			dataGridViewShopName.AllowUserToResizeColumns			= true;							//横サイズ変更
			dataGridViewShopName.RowsDefaultCellStyle.BackColor	= Color.White;					//奇数行
			dataGridViewShopName.AlternatingRowsDefaultCellStyle.BackColor	= Color.LemonChiffon;	//偶数行

			// Same reset-then-add pattern as the selection grid.
			dataGridViewShopName.Rows.Clear();
			dataGridViewShopName.Columns.Clear();

			//チェックボックス列の作成
			DataGridViewCheckBoxColumn cb2 = new DataGridViewCheckBoxColumn(false);
			cb2.Width 											= 20;
			cb2.ReadOnly 										= false;
			// Index 0; ExportCsvFileShopInfoList checks this cell in product mode and skips it
			// when writing columns.
			dataGridViewShopName.Columns.Add(cb2);

			//URL
			DataGridViewTextBoxColumn dtxt_URL					= new DataGridViewTextBoxColumn();
			dtxt_URL.Width										= 100;
			dtxt_URL.Visible									= nTestMode;
			dataGridViewShopName.Columns.Add(dtxt_URL);

			//カテゴリー名
			DataGridViewTextBoxColumn dtxt_CategoryName			= new DataGridViewTextBoxColumn();
			dtxt_CategoryName.HeaderText						= "カテゴリー";
			dtxt_CategoryName.Width								= 100;
			dtxt_CategoryName.ReadOnly							= true;
			dataGridViewShopName.Columns.Add(dtxt_CategoryName);

			//カテゴリーサブ名
			DataGridViewTextBoxColumn dtxt_CategorySubName		= new DataGridViewTextBoxColumn();
			dtxt_CategorySubName.HeaderText						= "カテゴリーサブ";
			dtxt_CategorySubName.Width							= 160;
			dtxt_CategorySubName.ReadOnly						= true;
			dataGridViewShopName.Columns.Add(dtxt_CategorySubName);

			//会社名
			DataGridViewTextBoxColumn dtxt_Company					= new DataGridViewTextBoxColumn();
			dtxt_Company.HeaderText								= "会社名";
			dtxt_Company.Width										= 200;
			dtxt_Company.ReadOnly									= true;
			dataGridViewShopName.Columns.Add(dtxt_Company);

			//ストア名
			DataGridViewTextBoxColumn dataGridViewShopName_StoreName	= new DataGridViewTextBoxColumn();
			dataGridViewShopName_StoreName.HeaderText					= "ストア名";
			dataGridViewShopName_StoreName.Width						= 200;
			dataGridViewShopName_StoreName.ReadOnly						= true;
			dataGridViewShopName.Columns.Add(dataGridViewShopName_StoreName);

			// DataGridView freezes a column together with every column to its left, so Check
			// through Company also stay fixed while scrolling.
			dataGridViewShopName.Columns[sc.ConvertToInt32(ShopList_YahooShopping.StoreName)].Frozen = true;

			//ストア紹介
			DataGridViewTextBoxColumn dataGridViewShopName_StoreNote	= new DataGridViewTextBoxColumn();
			dataGridViewShopName_StoreNote.HeaderText					= "ストア紹介";
			dataGridViewShopName_StoreNote.Width						= 200;
			dataGridViewShopName_StoreNote.ReadOnly						= true;
			dataGridViewShopName.Columns.Add(dataGridViewShopName_StoreNote);

			//郵便番号
			DataGridViewTextBoxColumn dataGridViewShopName_ZipCode		= new DataGridViewTextBoxColumn();
			dataGridViewShopName_ZipCode.HeaderText						= "郵便番号";
			dataGridViewShopName_ZipCode.Width							= 80;
			dataGridViewShopName_ZipCode.ReadOnly						= true;
			dataGridViewShopName.Columns.Add(dataGridViewShopName_ZipCode);

			//住所
			DataGridViewTextBoxColumn dataGridViewShopName_Address		= new DataGridViewTextBoxColumn();
			dataGridViewShopName_Address.HeaderText						= "住所";
			dataGridViewShopName_Address.Width							= 220;
			dataGridViewShopName_Address.ReadOnly						= true;
			dataGridViewShopName.Columns.Add(dataGridViewShopName_Address);

			//電話番号
			DataGridViewTextBoxColumn dataGridViewShopName_Tel			= new DataGridViewTextBoxColumn();
			dataGridViewShopName_Tel.HeaderText							= "電話番号";
			dataGridViewShopName_Tel.Width								= 70;
			dataGridViewShopName_Tel.ReadOnly							= true;
			dataGridViewShopName.Columns.Add(dataGridViewShopName_Tel);

			//FAX番号
			DataGridViewTextBoxColumn dataGridViewShopName_Fax			= new DataGridViewTextBoxColumn();
			dataGridViewShopName_Fax.HeaderText							= "FAX番号";
			dataGridViewShopName_Fax.Width								= 70;
			dataGridViewShopName_Fax.ReadOnly							= true;
			dataGridViewShopName.Columns.Add(dataGridViewShopName_Fax);

			//販売責任者
			DataGridViewTextBoxColumn dataGridViewShopName_Auther			= new DataGridViewTextBoxColumn();
			dataGridViewShopName_Auther.HeaderText							= "販売責任者";
			dataGridViewShopName_Auther.Width								= 120;
			dataGridViewShopName_Auther.ReadOnly							= true;
			dataGridViewShopName.Columns.Add(dataGridViewShopName_Auther);

			//関連ストア
			DataGridViewTextBoxColumn dataGridViewShopName_ConnectionStore	= new DataGridViewTextBoxColumn();
			dataGridViewShopName_ConnectionStore.HeaderText					= "関連ストア";
			dataGridViewShopName_ConnectionStore.Width						= 120;
			dataGridViewShopName_ConnectionStore.ReadOnly					= true;
			dataGridViewShopName.Columns.Add(dataGridViewShopName_ConnectionStore);

			//お問い合わせ窓口
			DataGridViewTextBoxColumn dataGridViewShopName_Reception				= new DataGridViewTextBoxColumn();
			dataGridViewShopName_Reception.HeaderText								= "お問い合わせ窓口";
			dataGridViewShopName_Reception.Width									= 200;
			dataGridViewShopName_Reception.ReadOnly									= true;
			dataGridViewShopName.Columns.Add(dataGridViewShopName_Reception);

			//郵便番号
			DataGridViewTextBoxColumn dataGridViewShopName_ReceptionZipCode			= new DataGridViewTextBoxColumn();
			dataGridViewShopName_ReceptionZipCode.HeaderText						= "郵便番号";
			dataGridViewShopName_ReceptionZipCode.Width								= 80;
			dataGridViewShopName_ReceptionZipCode.ReadOnly							= true;
			dataGridViewShopName.Columns.Add(dataGridViewShopName_ReceptionZipCode);

			//住所
			DataGridViewTextBoxColumn dataGridViewShopName_ReceptionAddress			= new DataGridViewTextBoxColumn();
			dataGridViewShopName_ReceptionAddress.HeaderText						= "住所";
			dataGridViewShopName_ReceptionAddress.Width								= 220;
			dataGridViewShopName_ReceptionAddress.ReadOnly							= true;
			dataGridViewShopName.Columns.Add(dataGridViewShopName_ReceptionAddress);

			//電話番号
			DataGridViewTextBoxColumn dataGridViewShopName_ReceptionTel				= new DataGridViewTextBoxColumn();
			dataGridViewShopName_ReceptionTel.HeaderText							= "電話番号";
			dataGridViewShopName_ReceptionTel.Width									= 70;
			dataGridViewShopName_ReceptionTel.ReadOnly								= true;
			dataGridViewShopName.Columns.Add(dataGridViewShopName_ReceptionTel);

			//FAX番号
			DataGridViewTextBoxColumn dataGridViewShopName_ReceptionFax				= new DataGridViewTextBoxColumn();
			dataGridViewShopName_ReceptionFax.HeaderText							= "FAX番号";
			dataGridViewShopName_ReceptionFax.Width									= 70;
			dataGridViewShopName_ReceptionFax.ReadOnly								= true;
			dataGridViewShopName.Columns.Add(dataGridViewShopName_ReceptionFax);

			//メールアドレス
			DataGridViewTextBoxColumn dataGridViewShopName_ReceptionEMail			= new DataGridViewTextBoxColumn();
			dataGridViewShopName_ReceptionEMail.HeaderText							= "メールアドレス";
			dataGridViewShopName_ReceptionEMail.Width								= 70;
			dataGridViewShopName_ReceptionEMail.ReadOnly							= true;
			dataGridViewShopName.Columns.Add(dataGridViewShopName_ReceptionEMail);

			//ストア営業日/時間
			DataGridViewTextBoxColumn dataGridViewShopName_ReceptionOpenDayTime		= new DataGridViewTextBoxColumn();
			dataGridViewShopName_ReceptionOpenDayTime.HeaderText					= "ストア営業日/時間";
			dataGridViewShopName_ReceptionOpenDayTime.Width							= 70;
			dataGridViewShopName_ReceptionOpenDayTime.ReadOnly						= true;
			dataGridViewShopName.Columns.Add(dataGridViewShopName_ReceptionOpenDayTime);

		}

		/// <summary>
		/// Empties the shop grid and progress display, then rechecks whether the trial export lock
		/// applies.
		/// </summary>
		private void InitShopNameList()
		{
			dataGridViewShopName.RowCount	= 0;
			toolStripProgressBar1.Value		= 0;
			toolStripStatusLabel2.Text		= "";

			SetEnebleTrialOffLimitDay();
		}

		/// <summary>
		/// Loads the category overview page in the hidden browser and returns its body HTML; true
		/// when that HTML is not empty.
		/// </summary>
		private bool GetStreamStoreListInfo(ref string strHTML)
		{
			strHTML = "";
			webBrowserYahoo.Navigate(strYahooShoppingURL + "category/?sc_i=shp_pc_cate-all_themeLink_category");

			while(webBrowserYahoo.ReadyState != WebBrowserReadyState.Complete)
			{
				Application.DoEvents();
			}
			HtmlDocument doc	= this.webBrowserYahoo.Document;
			strHTML				= doc.Body.OuterHtml;
			if (strHTML.Length > 0)
			{
				return true;
			}
			return false;
		}

		private bool SetCategoryListStoreListInfo(string strHTML)
		{
			// A marker missing (-1) or at index 0 both stop the build, leaving the tree empty.
			if(strHTML.IndexOf("linkCategoryTable") < 1)
			{
				return false;
			}
			int nFromOut = 0;
			int nToOut = 0;
			StreamWriter sw = null;
			if (nTestMode)
			{
				sw = new StreamWriter("store_category_url.txt", false, Encoding.GetEncoding(932));
			}


			// Narrows the HTML to the category table block.
			string strHTML2 = sc.StringIndexOf(strHTML, "linkCategoryTable", "/linkCategoryTable", ref nFromOut, ref nToOut, false, false);
			if (strHTML2.Length < 1)
			{
				return false;
			}
			this.Cursor = Cursors.WaitCursor;
			Application.DoEvents();
			nFromOut = 0;
			nToOut = 0;
			while(true)
			{
				// Each pass takes the next block from "class=\"elCategory" to "</div", one group
				// of links under a heading; an empty result ends the loop.
				string strTag2 = sc.StringIndexOf(strHTML2, "class=\"elCategory", "</div", ref nFromOut, ref nToOut, false, false);
				if(strTag2.Length < 1)
				{
					break;
				}
				// The next block search starts one past the end of this one.
				nFromOut = nToOut + 1;
			
				int nFrom = 0;
				int nTo = 0;

				// The <h2> heading of the block becomes the first part of each node label.
				string strTag = sc.StringIndexOf(strTag2, "<h2>" , "</h2", ref nFrom, ref nTo, true, false);
				strTag = sc.DeleteTag(strTag).Replace("</h2","").Trim();
				nFrom = nTo + 1;

				int nFrom1 = nFrom;
				int nTo1 = 0;
				while(true)
				{
					// Stops when no "</li" remains after the cursor, which is the end of this
					// block's list items.
					if(strTag2.IndexOf("</li", nFrom1) < 1)
					{
						break;
					}

					string strHref = sc.StringIndexOf(strTag2, " href=\"" , "\"", ref nFrom1, ref nTo1, true, false);
					if (strHref.Length < 1)
					{
						break;
					}
					// Link URLs are rewritten to the store-list form; CategorySubSetData reverses
					// the "recommend" rewrite to load the category page.
					if(strHref.IndexOf("recommend") >= 0)
					{
						strHref = strHref.Replace("recommend","stores/?b=0");
					}
					else if(strHref.IndexOf("list") >= 0)
					{
						strHref = strHref.Replace("list", "stores/?b=0");
					}
					nFrom1 = nTo1;
					string strText = sc.StringIndexOf(strTag2, "\">" , "<", ref nFrom1, ref nTo1, true, false);
					nFrom1 = nTo1 + 1;

					// Adds a top-level node keyed by URL with text "heading-text"; for example "X"
					// and "Y" give "X-Y". The Tag stays null, so the first double-click loads its
					// children.
					treeViewPref.Nodes.Add(strHref, strTag + "-" + strText);
					if (nTestMode)
					{
						sw.WriteLine(strHref + "\t" + strTag + "-" + strText);
					}
					// Pumps messages per node so the tree paints while it fills.
					Application.DoEvents();
				}
			}
			if (nTestMode)
			{
				sw.Close();
			}
			this.Cursor = Cursors.Default;
			return true;
		}

		/// <summary>
		/// Returns 1 when the file is written, -1 when refused or cancelled, and -2 when stopped.
		/// </summary>
		private int ExportCsvFileShopInfoList()
		{
			// The lock set by SetEnebleTrialOffLimitDay takes priority over every other check.
			if (nLimitCheck == nTrialMode_TrialOffLimitDay)
			{
				MessageBox.Show(this, "ご試用期限を越えたので使用できません。", strAppTitle);
				return -1;
			}

			if (dataGridViewShopName.RowCount < 1)
			{
				MessageBox.Show(this, "[ショップ名取得]を行って下さい。", strAppTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return -1;
			}
			int nRow = dataGridViewShopName.RowCount;

			// In product mode at least one checked row is needed before the save dialog opens; the
			// scan stops at the first checked row.
			if (nTrialMode == nTrialMode_Product)
			{
				bool nFlg = false;
				for (int ii = 0; ii < nRow; ii++)
				{
					if (nStop)
					{
						return -2;
					}
					if (Convert.ToBoolean(dataGridViewShopName.Rows[ii].Cells[Convert.ToInt32(ShopList_TabeLog.Check)].Value))
					{
						nFlg = true;
						break;
					}
					Application.DoEvents();
				}
				if (nFlg == false)
				{
					MessageBox.Show(this, "情報取得を行うショップ名を選択して下さい。", strAppTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return -1;
				}
			}

			if (nStop)
			{
				return -2;
			}
			if (nTestMode)
			{
				// Test mode pre-fills the file name.
				saveFileDialog1.FileName = "ShopInfoData.csv";
			}
			if (saveFileDialog1.ShowDialog(this) != DialogResult.OK)
			{
				return -1;
			}

			toolStripProgressBar1.Value 			= 0;
			
			// CSVやTXTファイルで保存する場合は、ファイルの水色とは同じ文字セットを使用してください。
			// ここではShift-JISを使用しています。
			StreamWriter	sw						= new StreamWriter(saveFileDialog1.FileName, false , System.Text.Encoding.GetEncoding(932));
			// Header of 19 names matching shop grid columns 1 to 19, URL through store hours; the
			// check column is not exported.
			sw.WriteLine("URL,カテゴリー,カテゴリーサブ,会社名,ストア名,ストア紹介,郵便番号,住所,電話番号,FAX番号,販売責任者,関連ストア,お問い合わせ窓口,郵便番号,住所,お問い合わせ電話番号,お問い合わせファックス番号,お問い合わせメールアドレス,ストア営業日/時間");

			if (nTrialMode == nTrialMode_TrialOnLimitDay)
			{
				System.Windows.Forms.MessageBox.Show(this, "試用版では先頭から20件まで取得します。", strAppTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			// Trial mode writes the first 20 rows whether checked or not: 35 rows give 20, 12 rows
			// give 12.
			if (nTrialMode == nTrialMode_TrialOnLimitDay)
			{
				if (dataGridViewShopName.RowCount < 20)
				{
					toolStripProgressBar1.Maximum = dataGridViewShopName.RowCount;
				}
				else
				{
					toolStripProgressBar1.Maximum = 20;
					nRow = 20;
				}
				toolStripStatusLabel2.Text = toolStripProgressBar1.Value.ToString() + " / " + toolStripProgressBar1.Maximum.ToString();
				statusStrip.Refresh();


				// nColumn is the last column index. Columns 1 to nColumn-1 are written with a
				// trailing comma and the last one ends the line without one.
				int nColumn = dataGridViewShopName.ColumnCount - 1;
				for (int ii = 0; ii < nRow; ii++)
				{
					if (nStop)
					{
						sw.Close();
						return -2;
					}
					int ii2;
					for (ii2 = 1; ii2 < nColumn; ii2++)
					{
						// Every value is quoted with inner quotes doubled, so a"b is written as
						// "a""b".
						sw.Write("\"" + sc.ConvertToString(dataGridViewShopName.Rows[ii].Cells[ii2].Value).Replace("\"", "\"\"") + "\",");
					}
					sw.WriteLine("\"" + sc.ConvertToString(dataGridViewShopName.Rows[ii].Cells[ii2].Value).Replace("\"", "\"\"") + "\"");
					toolStripProgressBar1.Value++;
					toolStripStatusLabel2.Text = toolStripProgressBar1.Value.ToString() + " / " + toolStripProgressBar1.Maximum.ToString();
					statusStrip.Refresh();
					Application.DoEvents();
				}
			}
			else if (nTrialMode == nTrialMode_Product)
			{
				 // Product mode writes only checked rows, but Maximum is the total row count, so
				 // the bar ends short when rows are unchecked. Any other nTrialMode value writes
				 // only the header line.
				 toolStripProgressBar1.Maximum = dataGridViewShopName.RowCount;
				int nColumn = dataGridViewShopName.ColumnCount - 1;
				for (int ii = 0; ii < nRow; ii++)
				{
					if (nStop)
					{
						sw.Close();
						return -2;
					}
					// チェックがONの場合、ファイルに出力
					if (Convert.ToBoolean(dataGridViewShopName.Rows[ii].Cells[Convert.ToInt32(ShopList.Check)].Value))
					{
						int ii2;
						for (ii2 = 1; ii2 < nColumn; ii2++)
						{
							sw.Write("\"" + sc.ConvertToString(dataGridViewShopName.Rows[ii].Cells[ii2].Value).Replace("\"", "\"\"") + "\",");
						}
						sw.WriteLine("\"" + sc.ConvertToString(dataGridViewShopName.Rows[ii].Cells[ii2].Value).Replace("\"", "\"\"") + "\"");
						toolStripProgressBar1.Value++;
						toolStripStatusLabel2.Text = toolStripProgressBar1.Value.ToString() + " / " + dataGridViewShopName.RowCount.ToString();
						statusStrip.Refresh();
						Application.DoEvents();
					}
				}
			}
			// Reached only after a full pass; the stop paths close the writer themselves.
			sw.Close();
			return 1;
		}

		/// <summary>
		/// Loads strURL plus "info.html", so the store URL must end with a slash: ".../store/"
		/// becomes ".../store/info.html". It fills the scratch fields and returns true whenever the
		/// body has any HTML.
		/// </summary>
		private bool GetStreamStoreInfo(string strURL, ref string strHTML)
		{
			// Clears every scratch field before any return, so even an empty URL leaves blanks
			// rather than the previous store's data.
			strYahooShopping_Company				= "";
			strYahooShopping_StoreName				= "";
			strYahooShopping_StoreNote				= "";
			strYahooShopping_ZipCode				= "";
			strYahooShopping_Address				= "";
			strYahooShopping_Tel					= "";
			strYahooShopping_Fax					= "";
			strYahooShopping_Auther					= "";
			strYahooShopping_ConnectionStore		= "";
			strYahooShopping_Reception				= "";
			strYahooShopping_ReceptionZipCode		= "";
			strYahooShopping_ReceptionAddress		= "";
			strYahooShopping_ReceptionTel			= "";
			strYahooShopping_ReceptionFax			= "";
			strYahooShopping_ReceptionEMail			= "";
			strYahooShopping_ReceptionOpenDayTime	= "";

			if (strURL.Length < 1)
			{
				return false;
			}
			strHTML = "";

			webBrowserYahoo.Navigate(strURL + "info.html");
			while(webBrowserYahoo.ReadyState != WebBrowserReadyState.Complete)
			{
				Application.DoEvents();
			}

			HtmlDocument doc	= this.webBrowserYahoo.Document;
			// Pause before the body is read, and another one below before parsing.
			System.Threading.Thread.Sleep(200);

			strHTML				= doc.Body.OuterHtml;
			if (strHTML.Length > 0)
			{
				Application.DoEvents();
				System.Threading.Thread.Sleep(200);
				int nFromOut = 0;
				int nToOut = 0;
				// Table layout: the first "first-child" block holds the company rows and the next
				// one the inquiry rows.
				if (strHTML.IndexOf("CentInfoPage") > 0)
				{
					nFromOut = strHTML.IndexOf("CentInfoPage");
					string strOut = sc.StringIndexOf(strHTML, "\"first-child\"", "</div", ref nFromOut, ref nToOut, true, false);
					if (strOut.Length > 0)
					{
						int nFrom = 0;
						int nTo = 0;

						// Each lookup starts from one past the end of the previous match, so the
						// lookups follow the page's row order.
						strYahooShopping_Company = sc.StringIndexOf2(strOut, "<th>会社名", "<td>", "</td>", ref nFrom, ref nTo, true, false);
						nFrom = nTo + 1;

						strYahooShopping_StoreName = sc.StringIndexOf2(strOut, "<th>ストア名", "<td>", "</td>", ref nFrom, ref nTo, true, false);
						nFrom = nTo + 1;

						strYahooShopping_StoreNote = sc.StringIndexOf2(strOut, "<th>ストア紹介", "<td>", "</td>", ref nFrom, ref nTo, true, false);
						nFrom = nTo + 1;

						strYahooShopping_ZipCode = sc.StringIndexOf2(strOut, "<th>郵便番号", "<td>", "</td>", ref nFrom, ref nTo, true, false);
						nFrom = nTo + 1;

						strYahooShopping_Address = sc.StringIndexOf2(strOut, "<th>住所", "<td>", "</td>", ref nFrom, ref nTo, true, false);
						nFrom = nTo + 1;

						strYahooShopping_Tel = sc.StringIndexOf2(strOut, "<th>電話番号", "<td>", "</td>", ref nFrom, ref nTo, true, false);
						nFrom = nTo + 1;

						strYahooShopping_Fax = sc.StringIndexOf2(strOut, "<th>ファックス番号", "<td>", "</td>", ref nFrom, ref nTo, true, false);
						nFrom = nTo + 1;

						strYahooShopping_Auther = sc.StringIndexOf2(strOut, "<th>販売責任者", "<td>", "</td>", ref nFrom, ref nTo, true, false);
						nFrom = nTo + 1;

						strYahooShopping_ConnectionStore = sc.StringIndexOf2(strOut, "<th>関連ストア", "<td>", "</td>", ref nFrom, ref nTo, true, false);
						// Each <br> between related stores becomes a line break before the tags are
						// stripped.
						strYahooShopping_ConnectionStore = sc.DeleteTag(strYahooShopping_ConnectionStore.Replace("<br>", "\n"));
					}

					// The second block is searched from just after the first one ends.
					nFromOut = nToOut + 1;
					string strOut2 = sc.StringIndexOf(strHTML, "\"first-child\"", "</div", ref nFromOut, ref nToOut, true, false);
					if (strOut2.Length > 0)
					{
						int nFrom3 = 0;
						int nTo3 = 0;

						strYahooShopping_Reception = sc.StringIndexOf2(strOut2, "<th>お問い合わせ窓口", "<td>", "</td>", ref nFrom3, ref nTo3, true, false);
						nFrom3 = nTo3 + 1;

						strYahooShopping_ReceptionZipCode = sc.StringIndexOf2(strOut2, "<th>郵便番号", "<td>", "</td>", ref nFrom3, ref nTo3, true, false);
						nFrom3 = nTo3 + 1;

						strYahooShopping_ReceptionAddress = sc.StringIndexOf2(strOut2, "<th>住所", "<td>", "</td>", ref nFrom3, ref nTo3, true, false);
						nFrom3 = nTo3 + 1;

						strYahooShopping_ReceptionTel = sc.StringIndexOf2(strOut2, "<th>お問い合わせ電話番号", "<td>", "</td>", ref nFrom3, ref nTo3, true, false);
						nFrom3 = nTo3 + 1;

						strYahooShopping_ReceptionFax = sc.StringIndexOf2(strOut2, "<th>お問い合わせファックス番号", "<td>", "</td>", ref nFrom3, ref nTo3, true, false);
						nFrom3 = nTo3 + 1;

						strYahooShopping_ReceptionEMail = sc.StringIndexOf2(strOut2, "<th>お問い合わせメールアドレス", "<td>", "</td>", ref nFrom3, ref nTo3, true, false);
						nFrom3 = nTo3 + 1;

						strYahooShopping_ReceptionOpenDayTime = sc.StringIndexOf2(strOut2, "<th>ストア営業日/時間", "<td>", "</td>", ref nFrom3, ref nTo3, true, false);
					}
				}

				// Alternate "storeAbout" layout; it is parsed after the table layout, so when both
				// exist its values overwrite those fields.
				if (strHTML.IndexOf("storeAbout") > 0)
				{
					nFromOut = nToOut = 0;
					string strOut3 = sc.StringIndexOf(strHTML, "storeAbout", "/storeAbout", ref nFromOut, ref nToOut, true, false);
					if (strOut3.Length > 0)
					{
						int nFrom3 = 0;
						int nTo3 = 0;

						strYahooShopping_StoreName = sc.StringIndexOf(strOut3, "ストア名：", "</p>", ref nFrom3, ref nTo3, true, false).Trim();
						nFrom3 = nTo3 + 1;

						// The business name from this layout is stored in the Reception field.
						strYahooShopping_Reception = sc.StringIndexOf(strOut3, "事業者名：", "<br>", ref nFrom3, ref nTo3, true, false).Trim();
						nFrom3 = nTo3 + 1;

						strYahooShopping_Auther = sc.StringIndexOf(strOut3, "事業責任者：", "<br>", ref nFrom3, ref nTo3, true, false).Trim();
						nFrom3 = nTo3 + 1;

						strYahooShopping_ReceptionZipCode = sc.StringIndexOf(strOut3, "郵便番号：", "<br>", ref nFrom3, ref nTo3, true, false).Trim();
						nFrom3 = nTo3 + 1;

						strYahooShopping_ReceptionAddress = sc.StringIndexOf(strOut3, "住所：", "<br>", ref nFrom3, ref nTo3, true, false).Trim();
						nFrom3 = nTo3 + 1;

						strYahooShopping_ReceptionTel = sc.StringIndexOf(strOut3, "電話：", "<br>", ref nFrom3, ref nTo3, true, false).Trim();
						nFrom3 = nTo3 + 1;

						strYahooShopping_ReceptionFax = sc.StringIndexOf(strOut3, "ファックス番号：", "<br>", ref nFrom3, ref nTo3, true, false).Trim();
						nFrom3 = nTo3 + 1;

						strYahooShopping_ReceptionEMail = sc.StringIndexOf(strOut3, "メール：", "<br>", ref nFrom3, ref nTo3, true, false).Trim();
						nFrom3 = nTo3 + 1;

						strYahooShopping_ReceptionOpenDayTime = sc.StringIndexOf(strOut3, "営業時間：", "</p>", ref nFrom3, ref nTo3, true, false).Trim();

					}
				}
				// Returns true even when neither layout matched; the fields then stay blank.
				return true;
			}
			return false;

		}

		/// <summary>
		/// -------------------------------------- 
		/// Event処理
		/// --------------------------------------
		/// </summary>
		
		// 終了
		private void ToolStripMenuItem_File_Close_Click(object sender, System.EventArgs e)
		{
			// Closing the form ends the application if it is the main form.
			Close();
		}

		// カテゴリー取得
		private void ToolStripMenuItem_Process_CategoryGetData_Click(object sender, System.EventArgs e)
		{
		}

		// カテゴリーサブ取得
		private void ToolStripMenuItem_Process_CategorySubGetData_Click(object sender, System.EventArgs e)
		{
		}

		// ヘルプ
		private void ToolStripMenuItem_Help_Help_Click(object sender, System.EventArgs e)
		{
			// Help.ShowHelp needs a parent control, so a temporary one is made and disposed; the
			// help file is expected in the startup folder.
			Control ctrl = new Control();
			Help.ShowHelp(ctrl, Application.StartupPath + @"\ShopRakuToruRakuten.chm");
			ctrl.Dispose();
		}

		// バージョン情報
		private void ToolStripMenuItem_Help_VerInfo_Click(object sender, System.EventArgs e)
		{
			// Modal version dialog, disposed after it closes.
			frm_VerInfo	frm_VerInfo = new frm_VerInfo(false);
			frm_VerInfo.ShowDialog();
			frm_VerInfo.Dispose();
		}

		private void ToolStripMenuItem_Help_UserRegist_Click(object sender, System.EventArgs e)
		{
			//ライセンスの処理
			ShowUserInfoReg();
			// Repeats the license check and the title update as at startup, so registering from
			// the menu updates both at once.
			SetFormTitle();
		}

		// ジャンル一覧ダブルクリック
		private void treeViewPref_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
		{
			// Enters the busy state first; every path below ends at the ControlEnable(true) at the
			// bottom.
			ControlEnable(false);

			// Top-level node: the first double-click loads its children and sets Tag "1", and
			// later ones navigate the visible browser to the category.
			if (e.Node.Parent == null)
			{
				if (sc.ConvertToString(e.Node.Tag) == "1")
				{
					// **************************
					// カテゴリーT
					// **************************
					// カテゴリーの設定
					strNodeCategoryName		= e.Node.Text;
					strNodeCategorySubName	= "";

					// ブラウザタブ
					tabControl1.SelectedIndex = 0;
					// Waits while the browser is LOADING, so it also returns at INTERACTIVE; Stop
					// ends the wait early.
					obj1 = obj2 = obj3 = obj4 = null;
					axWebBrowser1.Navigate(e.Node.Name, ref obj1, ref obj2, ref obj3, ref obj4);
					Application.DoEvents();
					do
					{
						if (nStop)
						{
							break;
						}
						Application.DoEvents();
					} while (axWebBrowser1.ReadyState == SHDocVw.tagREADYSTATE.READYSTATE_LOADING);
				}
				else
				{
					// Loads the children, expands them, then marks the node so the next
					// double-click navigates instead.
					CategorySubSetData(e.Node);
					e.Node.ExpandAll();
					e.Node.Tag = "1";
				}
			}
			else
			{
				// カテゴリーの設定
				if (e.Node.Text.Length > 0)
				{
					// A parent labelled "X-Y" splits on '-', and piece [1], "Y", becomes the
					// category; with more hyphens only the second piece is kept.
					if (e.Node.Parent.Text.IndexOf("-") >= 0)
					{
						string[] strText = e.Node.Parent.Text.Split('-');
						strNodeCategoryName		= strText[1];
						strNodeCategorySubName	= e.Node.Text;
					}
					else
					{
						strNodeCategoryName		= e.Node.Parent.Text;
						strNodeCategorySubName	= "";
					}
				}

				// ブラウザタブ
				tabControl1.SelectedIndex = 0;
				// Child nodes always navigate; these labels are overwritten later by
				// SetSelectList.
				obj1 = obj2 = obj3 = obj4 = null;
				axWebBrowser1.Navigate(e.Node.Name, ref obj1, ref obj2, ref obj3, ref obj4);
				Application.DoEvents();
				do
				{
					if (nStop)
					{
						break;
					}
					Application.DoEvents();
				} while (axWebBrowser1.ReadyState == SHDocVw.tagREADYSTATE.READYSTATE_LOADING);
			}
			ControlEnable(true);
		}

		private void ToolStripMenuItem_treeViewPref_CategoryBrowse_Click(object sender, EventArgs e)
		{
			// Context menu action: navigates to the selected node's URL whatever its depth, using
			// the node text as the category.
			if (treeViewPref.SelectedNode != null)
			{
				if (sc.ConvertToString(treeViewPref.SelectedNode.Text).Length > 0)
				{
					ControlEnable(false);

					// **************************
					// カテゴリーT
					// **************************
					// カテゴリーの設定
					strNodeCategoryName		= treeViewPref.SelectedNode.Text;
					strNodeCategorySubName	= "";

					// ブラウザタブ
					tabControl1.SelectedIndex = 0;

					obj1 = obj2 = obj3 = obj4 = null;
					axWebBrowser1.Navigate(treeViewPref.SelectedNode.Name, ref obj1, ref obj2, ref obj3, ref obj4);
					Application.DoEvents();
					do
					{
						if (nStop)
						{
							break;
						}
						Application.DoEvents();
					} while (axWebBrowser1.ReadyState == SHDocVw.tagREADYSTATE.READYSTATE_LOADING);
					ControlEnable(true);
				}
			}
		}

		// ショップ情報取得
		private void btn_GetShopInfo_Click(object sender, System.EventArgs e)
		{
			// Nothing to fetch with an empty selection grid; the confirmation comes next.
			if (dataGridViewSelect.RowCount < 1)
			{
				return;
			}
			if (MessageBox.Show(this, "ショップ名取得を行います。よろしいですか？", strAppTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
			{
				return;
			}
			ControlEnable(false);

			// ショップタブ
			tabControl1.SelectedIndex = 1;

			// -----
			Application.DoEvents();
			GetShopInfo();

			// Fills the bar and holds it for one second before resetting it to zero.
			toolStripProgressBar1.Value		= toolStripProgressBar1.Maximum;
			System.Threading.Thread.Sleep(1000);
			toolStripProgressBar1.Value		= 0;
			toolStripStatusLabel2.Text		= "0 / " + dataGridViewShopName.RowCount.ToString();

			// Rechecks the trial export lock after the fetch.
			SetEnebleTrialOffLimitDay();
			ControlEnable(true);
			// The completion message also appears after a stop.
			MessageBox.Show(this, "ショップ名取得を行いました。", strAppTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		// 中止
		private void btn_Stop_Click(object sender, System.EventArgs e)
		{
			// Only sets the flag; it takes effect at the next nStop check inside a running loop,
			// which can run because those loops call DoEvents.
			nStop = true;
		}

		// ショップ情報取得
		private void GetShopInfo()
		{
			int nTrialModeMem = nTrialMode;

			// First pass: sums ShopCount over checked rows for the bar's Maximum; checked rows of
			// 120 and 30 give 150.
			int nRow = dataGridViewSelect.RowCount;
			//チェックがONにされた件数を求める
			int nCount = 0;
			for (int ii = 0; ii < nRow; ii++)
			{
				if (nStop)
				{
					return;
				}
				if (Convert.ToBoolean(dataGridViewSelect.Rows[ii].Cells[sc.ConvertToInt32(SelectList_YahooShopping.Check)].Value))
				{
					nCount += sc.ConvertToInt32(dataGridViewSelect.Rows[ii].Cells[sc.ConvertToInt32(SelectList_YahooShopping.ShopCount)].Value);
				}
				Application.DoEvents();
			}

			toolStripProgressBar1.Value			= 0;
			toolStripProgressBar1.Maximum		= nCount;
			// Second pass: fetches each checked row in grid order; a stop returns before the next
			// row.
			for (int ii = 0; ii < nRow; ii++)
			{
				if (nStop)
				{
					return;
				}
				// チェックがONの場合、ショップ情報を取得
				if (Convert.ToBoolean(dataGridViewSelect.Rows[ii].Cells[sc.ConvertToInt32(SelectList_YahooShopping.Check)].Value))
				{
					SetStoreListInfo(ii, sc.ConvertToString(dataGridViewSelect.Rows[ii].Cells[sc.ConvertToInt32(SelectList_YahooShopping.URL)].Value));

					Application.DoEvents();
				}
			}
		}

		// 選択に追加
		private void btn_SelectAdd_Click(object sender, System.EventArgs e)
		{
			ControlEnable(false);
			// A null node means "use the page already in the visible browser".
			SetSelectList(null);
			CountSelectList();
			ControlEnable(true);
		}

		// 選択一覧T
		// チェック全選択
		private void btn_CheckAllOnSelect_Click(object sender, System.EventArgs e)
		{
			if (MessageBox.Show(this, "選択一覧チェックを全選択します。よろしいですか？", strAppTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
			{
				return;
			}
			int nRow = dataGridViewSelect.RowCount;
			for (int ii = 0; ii < nRow; ii++)
			{
				// Sets the check cell directly, then recounts the label.
				dataGridViewSelect.Rows[ii].Cells[sc.ConvertToInt32(SelectList_YahooShopping.Check)].Value = true;
			}
			CountSelectList();
		}

		// ショップ情報一覧T
		// チェック全選択
		private void btn_CheckAllOnShopInfoList_Click(object sender, System.EventArgs e)
		{
			if (MessageBox.Show(this, "ショップ情報一覧チェックを全選択します。よろしいですか？", strAppTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
			{
				return;
			}
			int nRow = dataGridViewShopName.RowCount;
			for (int ii = 0; ii < nRow; ii++)
			{
				// Check is index 0 in both layouts, so this member addresses the shop grid's check
				// column.
				dataGridViewShopName.Rows[ii].Cells[sc.ConvertToInt32(SelectList_YahooShopping.Check)].Value = true;
			}
		}

		// 選択一覧T
		// チェック全解除
		private void btn_CheckAllOffSelect_Click(object sender, System.EventArgs e)
		{
			if (MessageBox.Show(this, "選択一覧チェックを全解除します。よろしいですか？", strAppTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
			{
				return;
			}
			int nRow = dataGridViewSelect.RowCount;
			for (int ii = 0; ii < nRow; ii++)
			{
				dataGridViewSelect.Rows[ii].Cells[sc.ConvertToInt32(SelectList_YahooShopping.Check)].Value = false;
			}
			CountSelectList();
		}

		// ショップ情報一覧T
		// チェック全解除
		private void btn_CheckAllOffShopInfoList_Click(object sender, System.EventArgs e)
		{
			if (MessageBox.Show(this, "ショップ情報一覧チェックを全解除します。よろしいですか？", strAppTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
			{
				return;
			}
			int nRow = dataGridViewShopName.RowCount;
			for (int ii = 0; ii < nRow; ii++)
			{
				dataGridViewShopName.Rows[ii].Cells[sc.ConvertToInt32(SelectList_YahooShopping.Check)].Value = false;
			}
		}

		// 選択一覧T
		// 選択初期化
		private void btn_ClearSelect_Click(object sender, System.EventArgs e)
		{
			if (MessageBox.Show(this, "選択を初期化します。よろしいですか？", strAppTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
			{
				return;
			}
			// Setting RowCount to 0 removes every row; ControlEnable then disables the emptied
			// grid's buttons.
			dataGridViewSelect.RowCount	= 0;
			CountSelectList();
			ControlEnable(true);
		}

		// ショップ情報一覧T
		// ショップ情報一覧初期化
		private void btn_ClearShopInfoList_Click(object sender, System.EventArgs e)
		{
			if (MessageBox.Show(this, "ショップ情報一覧を初期化します。よろしいですか？", strAppTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
			{
				return;
			}
			// Clears the shop list only; the label counts come from the selection grid, which
			// stays as it is.
			dataGridViewShopName.RowCount	= 0;
			CountSelectList();
			ControlEnable(true);
		}

		// ショップ情報一覧T
		// CSVファイル出力
		private void btn_ExportCsvFileShopInfoList_Click(object sender, System.EventArgs e)
		{
			// Blocks expired trial use before the confirmation; ExportCsvFileShopInfoList
			// separately checks the nLimitCheck lock.
			if (nTrialMode == nTrialMode_TrialOffLimitDay)
			{
				System.Windows.Forms.MessageBox.Show(this, "試用期間を超えました。", strAppTitle, MessageBoxButtons.OK, MessageBoxIcon.Question);
				return;
			}

			if (MessageBox.Show(this, "ショップ情報一覧をCSVファイルに出力します。よろしいですか？", strAppTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
			{
				return;
			}

			ControlEnable(false);
			// The bar is filled, held and reset whatever the result; the success message appears
			// only for 1.
			int nRtn = ExportCsvFileShopInfoList();
			toolStripProgressBar1.Value	= toolStripProgressBar1.Maximum;
			System.Threading.Thread.Sleep(1000);
			toolStripProgressBar1.Value			= 0;
			toolStripStatusLabel2.Text			= "0 / " + dataGridViewShopName.RowCount.ToString();
			ControlEnable(true);
			if (nRtn == 1)
			{
				MessageBox.Show(this, "情報出力を行いました。", strAppTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		// 選択一覧T
		// 選択一覧ダブルクリック処理
		private void dataGridViewSelect_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			// Double-clicking a column header gives RowIndex -1, which is ignored.
			if(e.RowIndex < 0)
			{
				return;
			}

			// Passes the row's hidden URL column to ProcessStart; empty URLs are ignored.
			string strURL = sc.ConvertToString(dataGridViewSelect.Rows[e.RowIndex].Cells[(int)SelectList_YahooShopping.URL].Value);
			if (strURL.Length < 1)
			{
				return;
			}
			TorbetixOriginal.ProcessObj po = new TorbetixOriginal.ProcessObj();
			po.ProcessStart(strURL, 3, false);
			po.Dispose();
		}

		// ショップ情報一覧T
		// ショップ情報一覧ダブルクリック処理
		private void dataGridViewShopName_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			if(e.RowIndex < 0)
			{
				return;
			}

			// ShopList_TabeLog.URL is index 1, the same as the shop grid's URL column.
			string strURL = sc.ConvertToString(dataGridViewShopName.Rows[e.RowIndex].Cells[(int)ShopList_TabeLog.URL].Value);
			if (strURL.Length < 1)
			{
				return;
			}
			TorbetixOriginal.ProcessObj po = new TorbetixOriginal.ProcessObj();
			po.ProcessStart(strURL, 3, false);
			po.Dispose();
		}

		// ショップ情報一覧T
		private void dataGridViewShopName_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Every key release in the grid empties the system clipboard, including right after
			// Ctrl+C.
			Clipboard.Clear();
		}

		// 選択一覧T
		// 選択一覧キー
		private void dataGridViewSelect_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			Clipboard.Clear();
		}

		// 選択一覧T
		// 選択一覧マウス
		private void dataGridViewSelect_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Mouse release clears the clipboard as well, the same as key release.
			Clipboard.Clear();
		}

		// ショップ情報一覧T
		private void dataGridViewShopName_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			Clipboard.Clear();
		}

		// 選択一覧T
		// 選択一覧ソート
		private void dataGridViewSelect_SortCompare(object sender, System.Windows.Forms.DataGridViewSortCompareEventArgs e)
		{
			try
			{
				// Numeric first: commas and spaces are removed and the values compared as ints, so
				// "1,200" sorts after "30".
				string	sVal1	= ((string)e.CellValue1).Replace(",","").Replace(" ","");
				string	sVal2	= ((string)e.CellValue2).Replace(",","").Replace(" ","");
				int		iVal1	= Convert.ToInt32(sVal1);
				int		iVal2	= Convert.ToInt32(sVal2);
				e.SortResult	= iVal1 - iVal2;
				e.Handled = true;

			}
			catch
			{
				// Non-string cells fail the cast here and in the numeric path; Handled then stays
				// false and the grid's default comparison applies.
				try
				{
					// Fallback for non-numeric text: compared as text. Cells that are not
					// strings, such as the check column or the int store count, fail both casts
					// and keep the grid's default comparison.
					string	sVal1	= ((string)e.CellValue1);
					string	sVal2	= ((string)e.CellValue2);
					e.SortResult	= string.Compare(sVal1, sVal2);
					e.Handled = true;
				}
				catch
				{
				}
			}
		}

		// ショップ情報一覧
		// ショップ情報一覧ソート
		private void dataGridViewShopName_SortCompare(object sender, System.Windows.Forms.DataGridViewSortCompareEventArgs e)
		{
			try
			{
				// Same numeric-then-text comparison as the selection grid.
				string	sVal1	= ((string)e.CellValue1).Replace(",","").Replace(" ","");
				string	sVal2	= ((string)e.CellValue2).Replace(",","").Replace(" ","");
				int		iVal1	= Convert.ToInt32(sVal1);
				int		iVal2	= Convert.ToInt32(sVal2);
				e.SortResult	= iVal1 - iVal2;
				e.Handled = true;

			}
			catch
			{
				try
				{
					string	sVal1	= ((string)e.CellValue1);
					string	sVal2	= ((string)e.CellValue2);
					e.SortResult	= string.Compare(sVal1, sVal2);
					e.Handled = true;
				}
				catch
				{
				}
			}
		}

		private void btn_SelectAddAll_Click(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Adds one selection row from the page in the visible browser: its URL, the category read
		/// from the page's search-condition block, filter inputs and the store count. With a node
		/// it navigates there first.
		/// </summary>
		private void SetSelectList(TreeNode pNode)
		{
			string strCategoryName_TabeLog			= "";
			string strCategorySubName_TabeLog		= "";

			// 展開の選択の場合
			if (pNode != null)
			{
				if (pNode.Text.Length > 0)
				{
					// カテゴリーの設定
					string[] strText1 = pNode.Parent.Text.Split('-');
					// Expects the parent text to contain '-', as in "X-Y"; piece [1] is taken as
					// the category.
					strNodeCategoryName		= strText1[1].Trim();
					strNodeCategorySubName	= pNode.Text.Trim();
					obj1 = obj2 = obj3 = obj4 = null;
					axWebBrowser1.Navigate(pNode.Name, ref obj1, ref obj2, ref obj3, ref obj4);
					Application.DoEvents();
					do
					{
						if (nStop)
						{
							break;
						}
						Application.DoEvents();
					} while (axWebBrowser1.ReadyState == SHDocVw.tagREADYSTATE.READYSTATE_LOADING);

					Application.DoEvents();
					System.Threading.Thread.Sleep(80);
					// After loading, messages are pumped for another 500 ms unless Stop is
					// pressed, letting the page finish scripts before it is read.
					int nTime = Environment.TickCount + 500;
					do
					{
						Application.DoEvents();
					} while (nTime >= Environment.TickCount && !nStop);
				}
			}

			// Reads the visible browser's document through the mshtml interop types.
			mshtml.HTMLDocument doc		= (mshtml.HTMLDocument)axWebBrowser1.Document;
			Application.DoEvents();
			System.Threading.Thread.Sleep(80);

			StreamWriter sw = null;

			// 開発用　ElementsByTagNameのHTML取得
			if (nTestMode)
			{
				sw = new StreamWriter(Application.StartupPath + @"\ElementsByTagName.txt", false, Encoding.GetEncoding(932));
				sw.WriteLine(doc.body.innerHTML);
				sw.Close();
			}

			string strHTMLOut = doc.body.innerHTML;

			int nFromOut = 0;
			int nToOut = 0;
			// Labels set by tree clicks are discarded here; the row's category comes only from the
			// page, and is empty when the page has no matching block.
			strNodeCategoryName = "";
			strNodeCategorySubName = "";
			if (strHTMLOut.IndexOf("検索条件") >= 0)
			{
				if (strHTMLOut.IndexOf("elCategory") >= 0)
				{
					if (strHTMLOut.IndexOf("elSelected") >= 0)
					{

						// Searches for "elSelected" only after the "検索条件" heading.
						nFromOut = strHTMLOut.IndexOf("elSelected", strHTMLOut.IndexOf("検索条件"));
						// Each "</li>" becomes a tab and line breaks are removed, so the selected
						// path splits into one piece per list item after the tags are stripped.
						string strSelectedCategory = sc.StringIndexOf(strHTMLOut, "elSelected", "</dd", ref nFromOut, ref nToOut, true, false).Replace("</li>","\t").Replace("\n","").Replace("\r","");
						strSelectedCategory = sc.DeleteTag(strSelectedCategory).Replace(">","");
						string[] strTexts = strSelectedCategory.Split('\t');
						strNodeCategoryName = strTexts[0].Replace("\"","").Trim();
						// The first piece is the category; pieces 1 to Length-2 are joined with "
						// - ", and the last piece is dropped. Example: "A\tB\tC\t" gives category
						// "A" and sub "B - C".
						for (int ii = 1; ii <= (strTexts.Length - 2); ii++)
						{
							strNodeCategorySubName = strNodeCategorySubName + strTexts[ii].Replace("\"","").Trim() + " - ";
						}
						// 最終の - はいらない。
						if (strNodeCategorySubName.Length > 0)
						{
							// Removes the trailing " - " left by the join loop.
							strNodeCategorySubName = strNodeCategorySubName.Remove(strNodeCategorySubName.LastIndexOf(" - "));
						}
					}
				}
			}

			string strStorePartner			= "";	// ストア名で絞る
			string strIncludeDesc			= "";	// ストア紹介文を含める
			string strLetter				= "";	// 頭文字を指定
			string strKind					= "";	// 特徴を指定
			string strPayment_wl			= "";	// 支払い方法で絞る[Yahoo!ウォレット]
			string strPayment_cd			= "";	// 支払い方法で絞る[クレジットカード]
			string strPayment_bk			= "";	// 支払い方法で絞る[銀行振込]
			string strPayment_db			= "";	// 支払い方法で絞る[商品代引]
			string strPayment_yf			= "";	// 支払い方法で絞る[郵便振替]
			string strPayment_sc			= "";	// 支払い方法で絞る[モバイルSuica]
			string strPayment_cb			= "";	// 支払い方法で絞る[コンビニ]
			string strPayment_bw			= "";	// 支払い方法で絞る[ペイジー（Pay-easy）]
			string strPayment_do			= "";	// 支払い方法で絞る[ドコモケータイ払い]
			string strPayment_au			= "";	// 支払い方法で絞る[auかんたん決済]
			string strPayment_sb			= "";	// 支払い方法で絞る[ソフトバンクまとめて支払い]

			foreach (mshtml.HTMLInputElement Inp in doc.getElementsByTagName("input"))
			{
				Application.DoEvents();

				// The store-name filter text comes from the input named "pst".
				if (Inp.name == "pst")
				{
					strStorePartner = sc.ConvertToString(Inp.value);
				}
				// The description option counts only after a non-empty pst value has been seen, so
				// it depends on pst coming first in document order.
				if (strStorePartner.Length > 0)
				{
					// ストア紹介文を含める
					if ( Inp.name == "include_desc" &&  Inp.@checked)
					{
						strIncludeDesc = "ストア紹介文を含める";
					}
				}

				// 支払い方法で絞る[Yahoo!ウォレット]
				if ( Inp.name == "wl" &&  Inp.@checked)
				{
					// Each checked payment filter is marked "○"; unchecked ones stay empty.
					strPayment_wl = "○";
				}
				// 支払い方法で絞る[クレジットカード]
				if ( Inp.name == "cd" &&  Inp.@checked)
				{
					strPayment_cd = "○";
				}
				// 支払い方法で絞る[銀行振込]
				if ( Inp.name == "bk" &&  Inp.@checked)
				{
					strPayment_bk = "○";
				}
				// 支払い方法で絞る[商品代引]
				if ( Inp.name == "db" &&  Inp.@checked)
				{
					strPayment_db = "○";
				}
				// 支払い方法で絞る[郵便振替]
				if ( Inp.name == "yf" &&  Inp.@checked)
				{
					strPayment_yf = "○";
				}

				// 支払い方法で絞る[モバイルSuica]
				if ( Inp.name == "sc" &&  Inp.@checked)
				{
					strPayment_sc = "○";
				}

				// 支払い方法で絞る[コンビニ]
				if ( Inp.name == "cb" &&  Inp.@checked)
				{
					strPayment_cb = "○";
				}

				// 支払い方法で絞る[ペイジー]
				if ( Inp.name == "bw" &&  Inp.@checked)
				{
					strPayment_bw = "○";
				}

				// 支払い方法で絞る[ドコモケータイ払い]
				if ( Inp.name == "do" &&  Inp.@checked)
				{
					strPayment_do = "○";
				}

				// 支払い方法で絞る[auかんたん決済]
				if ( Inp.name == "au" &&  Inp.@checked)
				{
					strPayment_au = "○";
				}

				// 支払い方法で絞る[ソフトバンクまとめて支払い]
				if ( Inp.name == "sb" &&  Inp.@checked)
				{
					strPayment_sb = "○";
				}
			
			}
			// Test mode overwrites the earlier dump with the same HTML.
			if (nTestMode)
			{
				sw = new StreamWriter(Application.StartupPath + @"\ElementsByTagName.txt", false, Encoding.GetEncoding(932));
				sw.WriteLine(strHTMLOut);
				sw.Close();
			}

			// --------------------------------------
			// 選択一覧への登録
			// --------------------------------------
			{
				// Appends one row; nRow is its index.
				dataGridViewSelect.RowCount++;
				int nRow = dataGridViewSelect.RowCount - 1;
				dataGridViewSelect.Rows[nRow].Cells[sc.ConvertToInt32(SelectList_YahooShopping.Check)].Value					= true;
				// The browser's current URL; SetStoreListInfo later turns it into page URLs by
				// replacing "b=0".
				string strURL = axWebBrowser1.LocationURL;
				dataGridViewSelect.Rows[nRow].Cells[sc.ConvertToInt32(SelectList_YahooShopping.URL)].Value						= strURL;
				// strCategoryName_TabeLog stays empty in this method, so the page-derived names
				// are always written.
				if (strCategoryName_TabeLog.Length > 0)
				{
					dataGridViewSelect.Rows[nRow].Cells[sc.ConvertToInt32(SelectList_YahooShopping.CategoryName)].Value			= strCategoryName_TabeLog;
				}
				else
				{
					dataGridViewSelect.Rows[nRow].Cells[sc.ConvertToInt32(SelectList_YahooShopping.CategoryName)].Value			= strNodeCategoryName;
				}
				if (strCategorySubName_TabeLog.Length > 0)
				{
					dataGridViewSelect.Rows[nRow].Cells[sc.ConvertToInt32(SelectList_YahooShopping.CategorySubName)].Value			= strCategorySubName_TabeLog;
				}
				else
				{
					dataGridViewSelect.Rows[nRow].Cells[sc.ConvertToInt32(SelectList_YahooShopping.CategorySubName)].Value			= strNodeCategorySubName;
				}

				dataGridViewSelect.Rows[nRow].Cells[sc.ConvertToInt32(SelectList_YahooShopping.pst)].Value						= strStorePartner;		// ストア名で絞る
				dataGridViewSelect.Rows[nRow].Cells[sc.ConvertToInt32(SelectList_YahooShopping.include_desc)].Value			= strIncludeDesc;		// ストア紹介文を含める
				dataGridViewSelect.Rows[nRow].Cells[sc.ConvertToInt32(SelectList_YahooShopping.elLetter)].Value				= strLetter;			// 頭文字を指定
				dataGridViewSelect.Rows[nRow].Cells[sc.ConvertToInt32(SelectList_YahooShopping.elKind)].Value				= strKind;				// 特徴を指定
				dataGridViewSelect.Rows[nRow].Cells[sc.ConvertToInt32(SelectList_YahooShopping.elPayment_wl)].Value			= strPayment_wl;		// 支払い方法で絞る[Yahoo!ウォレット]
				dataGridViewSelect.Rows[nRow].Cells[sc.ConvertToInt32(SelectList_YahooShopping.elPayment_cd)].Value			= strPayment_cd;		// 支払い方法で絞る[クレジットカード]
				dataGridViewSelect.Rows[nRow].Cells[sc.ConvertToInt32(SelectList_YahooShopping.elPayment_bk)].Value			= strPayment_bk;		// 支払い方法で絞る[銀行振込]
				dataGridViewSelect.Rows[nRow].Cells[sc.ConvertToInt32(SelectList_YahooShopping.elPayment_db)].Value			= strPayment_db;		// 支払い方法で絞る[商品代引]
				dataGridViewSelect.Rows[nRow].Cells[sc.ConvertToInt32(SelectList_YahooShopping.elPayment_yf)].Value			= strPayment_yf;		// 支払い方法で絞る[郵便振替]
				dataGridViewSelect.Rows[nRow].Cells[sc.ConvertToInt32(SelectList_YahooShopping.elPayment_sc)].Value			= strPayment_sc;		// 支払い方法で絞る[モバイルSuica]
				dataGridViewSelect.Rows[nRow].Cells[sc.ConvertToInt32(SelectList_YahooShopping.elPayment_cb)].Value			= strPayment_cb;		// 支払い方法で絞る[コンビニ]
				dataGridViewSelect.Rows[nRow].Cells[sc.ConvertToInt32(SelectList_YahooShopping.elPayment_bw)].Value			= strPayment_bw;		// 支払い方法で絞る[ペイジー]
				dataGridViewSelect.Rows[nRow].Cells[sc.ConvertToInt32(SelectList_YahooShopping.elPayment_do)].Value			= strPayment_do;		// 支払い方法で絞る[ドコモケータイ払い]
				dataGridViewSelect.Rows[nRow].Cells[sc.ConvertToInt32(SelectList_YahooShopping.elPayment_au)].Value			= strPayment_au;		// 支払い方法で絞る[auかんたん決済]
				dataGridViewSelect.Rows[nRow].Cells[sc.ConvertToInt32(SelectList_YahooShopping.elPayment_sb)].Value			= strPayment_sb;		// 支払い方法で絞る[ソフトバンクまとめて支払い]

				// Loads the URL again in the hidden browser to read the count; this blocks until
				// that page completes.
				dataGridViewSelect.Rows[nRow].Cells[sc.ConvertToInt32(SelectList_YahooShopping.ShopCount)].Value				= GetStoreListCount(strURL);
			}
		}

		// 選択一覧Tの件数表示
		private void CountSelectList()
		{
			// Placeholders are replaced with "#,##0" formatting, so 1234 shows as "1,234".
			string strCountText				= "チェックONショップ情報件数:%CheckOnShopCount%件 / チェックON件数:%CheckOnCount%件 / ショップ情報全件数:%ShopAllCount%件 / リスト全件数:%ListAllCount%件";
			//チェックがONにされた件数を求める
			int nCountCheckOnShopInfo	= 0;
			int nCountCheckOn			= 0;
			int nCountShopInfoAll		= 0;
			int nCountAll				= dataGridViewSelect.RowCount;
			// An empty grid shows all four counts as zero.
			if (dataGridViewSelect.RowCount < 1)
			{
				Lbl_Count.Text = strCountText.Replace("%CheckOnShopCount%", nCountCheckOnShopInfo.ToString("#,##0")).
											Replace("%CheckOnCount%", nCountCheckOn.ToString("#,##0")).
											Replace("%ShopAllCount%", nCountShopInfoAll.ToString("#,##0")).
											Replace("%ListAllCount%", nCountAll.ToString("#,##0"));
				return;
			}

			for( int ii = 0; ii < dataGridViewSelect.RowCount; ii++)
			{
				int nShopCount = sc.ConvertToInt32(dataGridViewSelect.Rows[ii].Cells[sc.ConvertToInt32(SelectList_YahooShopping.ShopCount)].Value);
				nCountShopInfoAll += nShopCount;
				// Rows count toward the total store count whether checked or not; only checked
				// rows add to the two check-on counts.
				if (Convert.ToBoolean(dataGridViewSelect.Rows[ii].Cells[sc.ConvertToInt32(SelectList_YahooShopping.Check)].Value))
				{
					nCountCheckOn++;
					nCountCheckOnShopInfo += nShopCount;
				}
			}
			Lbl_Count.Text = strCountText.Replace("%CheckOnShopCount%", nCountCheckOnShopInfo.ToString("#,##0")).
										Replace("%CheckOnCount%", nCountCheckOn.ToString("#,##0")).
										Replace("%ShopAllCount%", nCountShopInfoAll.ToString("#,##0")).
										Replace("%ListAllCount%", nCountAll.ToString("#,##0"));
			return;
		}

		private void dataGridViewSelect_CellContentClick(object sender, DataGridViewCellEventArgs e)
		{
			// A check box click is still an uncommitted edit here; commit it so the count sees it.
			dataGridViewSelect.CommitEdit(DataGridViewDataErrorContexts.Commit);
			CountSelectList();
		}

		private void button1_Click(object sender, EventArgs e)
		{

			// Test-only button: reads a category search XML response and writes a raw node trace
			// to categorySearch.txt and an Id/Url/title list to categoryList.txt.
			StringBuilder urlStr = new StringBuilder();
			urlStr.Append("http://shopping.yahooapis.jp/ShoppingWebService/V1/categorySearch");
			urlStr.Append("?appid=YOUR_APP_ID");
			urlStr.Append("&category_id=1");
			System.Xml.XmlTextReader reader = null;
			try
			{
				reader = new System.Xml.XmlTextReader(urlStr.ToString());
				reader.XmlResolver = null;
			}
			catch
			{
				return;
			}
			if (reader == null)	return;

			StreamWriter sw = new StreamWriter(Application.StartupPath + @"\categorySearch.txt", false);
			StreamWriter sw1 = new StreamWriter(Application.StartupPath + @"\categoryList.txt", false);
			// Flags for whether the reader is inside an Id, Url, Title or Title/Long element.
			bool bId			= false;
			bool bUrl			= false;
			bool bTitle			= false;
			bool bTitle_Long	= false;
			//ノードの検出
			while (reader.Read())
			{
				// Trace line for every node.
				sw.Write("reader.NodeType={0} / ",reader.NodeType);
				sw.Write("reader.Name={0} / ",reader.Name);
				sw.Write("reader.Value={0}",reader.Value);
				sw.WriteLine();
				switch (reader.NodeType)
				{
					case System.Xml.XmlNodeType.Element:	//ノードが要素ならば
						if (reader.Name == "Id")
						{
							bId		= true;
						}
						if (reader.Name == "Url")
						{
							bUrl	= true;
						}
						if (reader.Name == "Title")
						{
							bTitle	= true;
						}
						if (bTitle)
						{
							if (reader.Name == "Long")
							{
								bTitle_Long	= true;
							}
						}
						break;
					case System.Xml.XmlNodeType.Text:	//ノードがテキストならば
						// Text inside Id, Url or Title/Long is written with a trailing comma.
						if (bId)
						{
							sw1.Write(reader.Value + ",");
						}
						if (bUrl)
						{
							sw1.Write(reader.Value + ",");
						}
						if (bTitle)
						{
							if (bTitle_Long)
							{
								sw1.Write(reader.Value + ",");
							}
						}
						break;
					case System.Xml.XmlNodeType.EndElement:	//ノードが終了要素ならば
						if (reader.Name == "Id")
						{
							bId		= false;
						}
						if (reader.Name == "Url")
						{
							bUrl	= false;
						}
						if (reader.Name == "Title")
						{
							bTitle	= false;
						}
						// The end of Long ends the record line, so Id 1, Url u and long title L
						// give "1,u,L,".
						if (reader.Name == "Long")
						{
							sw1.WriteLine();
							bTitle_Long	= false;
						}
						break;
					case System.Xml.XmlNodeType.Attribute:	//ノードがAttributeならば
						break;
				}
			}
			reader.Close();
			sw.Close();
			sw1.Close();
			// Plain message box shown when both files are closed.
			System.Windows.Forms.MessageBox.Show("END");


		}
	}
}
