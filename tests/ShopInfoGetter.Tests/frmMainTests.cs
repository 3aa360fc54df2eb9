/*
 * Drives frmMain end to end through the harness: each test opens a fresh Main against the shared
 * Site and reaches private controls and handlers by name. Modal boxes are answered by a Dialogs
 * timer while the click that opened them waits in their message loop. The tests then check grid
 * cells, Lbl_Count, the browser's address, the CSV written, and what xdg-open or the help viewer
 * handed the recorder.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace ShopInfoGetter.Tests
{
	/// <summary>
	/// The collection shares one Site, and parallel runs are off, because every test uses the same
	/// port, trial file, recorder and environment variables.
	/// </summary>
	[Collection("gui")]
	public class frmMainTests
	{
		private Site site;
		/// <summary>
		/// This sits beside the recorder in the tests' temp folder; Export deletes it first, so a
		/// file left from an earlier test cannot pass for a new one.
		/// </summary>
		private static readonly string strPath = Path.Combine(Path.GetTempPath(), "ShopInfoGetter.Tests", "shops.csv");

		public frmMainTests(Site site)
		{
			this.site = site;
		}

		/// <summary>
		/// The column index comes from a nested frmMain enum looked up by name. Rows are in display
		/// order, so after a Sort, row 0 is the top row.
		/// </summary>
		private static object Cell(DataGridView grid, int nRow, string strEnum, string strName)
		{
			return grid.Rows[nRow].Cells[Main.Col(strEnum, strName)].Value;
		}

		/// <summary>
		/// Builds a left double-click on column 2 of the given row, as the grids'
		/// CellMouseDoubleClick handlers receive it.
		/// </summary>
		private static DataGridViewCellMouseEventArgs RowDoubleClick(int nRow)
		{
			return new DataGridViewCellMouseEventArgs(2, nRow, 0, 0, new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0));
		}

		[Fact]
		public void StartsInTrialAfterTheRegistrationDialog()
		{
			using (Main m = new Main(site))
			{
				// Dialogs records a form as its title, a colon, then its labels' texts joined by
				// commas in Controls order. Starting with no trial file therefore shows the
				// registration dialog with 20 days; its default answer, Cancel, leaves the program
				// in trial.
				Assert.Contains("ユーザー登録:試用期間の残り日数：20日,ユーザー名,シリアル番号,ライセンスキー", m.StartTexts);
				Assert.EndsWith("Ver1.1.1.203  (試用版)", m.f.Text);
				Assert.True(m.Get<ToolStripMenuItem>("ToolStripMenuItem_Help_UserRegist").Available);
			}
		}

		[Fact]
		public void GenreTreeIsBuiltFromTheCategoryIndex()
		{
			using (Main m = new Main(site))
			{
				TreeView tv = m.Get<TreeView>("treeViewPref");
				Assert.Equal(new[] { "ファッション-レディースファッション", "ファッション-メンズファッション", "食品・飲料-食品", "食品・飲料-家電" },
					tv.Nodes.Cast<TreeNode>().Select(n => n.Text));
				// A root's Name holds its listing address, starting at ?b=0; DoubleClick and the
				// context menu navigate to it.
				Assert.Equal(site.strURL + "category/2494/stores/?b=0", tv.Nodes[0].Name);
				Assert.True(tv.Enabled);
			}
		}

		[Fact]
		public void DoubleClickingARootLoadsItsSubCategoriesOnce()
		{
			using (Main m = new Main(site))
			{
				TreeNode root = m.Node("ファッション-レディースファッション");
				// The first double-click adds five sub-categories, each named "parent - child"
				// except the parents themselves.
				m.DoubleClick(root);
				Assert.Equal(new[] { "トップス", "トップス - Tシャツ", "トップス - ブラウス", "ボトムス", "ボトムス - スカート" },
					root.Nodes.Cast<TreeNode>().Select(n => n.Text));
				Assert.Equal(site.strURL + "category/249411/stores/?b=0", root.Nodes[1].Name);
				// A second double-click must not load the children again: the count stays at 5,
				// not 10.
				m.DoubleClick(root);
				Assert.Equal(5, root.Nodes.Count);
			}
		}

		[Fact]
		public void DoubleClickOrContextMenuShowsTheListing()
		{
			using (Main m = new Main(site))
			{
				AxSHDocVw.AxWebBrowser ax = m.Get<AxSHDocVw.AxWebBrowser>("axWebBrowser1");
				// Adding stays disabled until a listing is shown in the browser tab.
				Assert.False(m.Get<Button>("btn_SelectAdd").Enabled);
				TreeNode root = m.Node("ファッション-レディースファッション");
				m.DoubleClick(root);
				m.DoubleClick(m.Node("トップス - Tシャツ"));
				Assert.Equal(site.strURL + "category/249411/stores/?b=0", ax.LocationURL);
				Assert.True(m.Get<Button>("btn_SelectAdd").Enabled);
				m.DoubleClick(root);
				Assert.Equal(root.Name, ax.LocationURL);
				// The context menu browses the selected node, not the last one double-clicked.
				m.Get<TreeView>("treeViewPref").SelectedNode = m.Node("食品・飲料-食品");
				m.Get<ToolStripMenuItem>("ToolStripMenuItem_treeViewPref_CategoryBrowse").PerformClick();
				Assert.Equal(site.strURL + "category/2498/stores/?b=0", ax.LocationURL);
			}
		}

		[Fact]
		public void SelectAddQueuesTheListingWithItsNamesFiltersAndCount()
		{
			using (Main m = new Main(site))
			{
				DataGridView grid = m.Get<DataGridView>("dataGridViewSelect");
				// The query's pst value is read back decoded, and include_desc=1 becomes its
				// label. Of the payment flags, only cd and bk are set, so only those two columns
				// hold ○.
				m.Queue(site.strURL + "category/2494/stores/?b=0&pst=%E3%83%96&include_desc=1&cd=1&bk=1");
				m.Queue(site.strURL + "category/249411/stores/?b=0");
				Assert.Equal("レディースファッション", Cell(grid, 0, "SelectList_YahooShopping", "CategoryName"));
				Assert.Equal("", Cell(grid, 0, "SelectList_YahooShopping", "CategorySubName"));
				Assert.Equal("ブ", Cell(grid, 0, "SelectList_YahooShopping", "pst"));
				Assert.Equal("ストア紹介文を含める", Cell(grid, 0, "SelectList_YahooShopping", "include_desc"));
				Assert.Equal(new[] { "", "○", "○", "" }, new[] { "wl", "cd", "bk", "db" }.Select(c => Cell(grid, 0, "SelectList_YahooShopping", "elPayment_" + c)));
				Assert.Equal(1, Cell(grid, 0, "SelectList_YahooShopping", "ShopCount"));
				Assert.Equal("トップス - Tシャツ", Cell(grid, 1, "SelectList_YahooShopping", "CategorySubName"));
				Assert.Equal(55, Cell(grid, 1, "SelectList_YahooShopping", "ShopCount"));
				// 56 = 1 shop from the first listing + 55 from the Tシャツ listing; both rows are
				// checked on adding.
				Assert.Equal("チェックONショップ情報件数:56件 / チェックON件数:2件 / ショップ情報全件数:56件 / リスト全件数:2件", m.Get<Label>("Lbl_Count").Text);
			}
		}

		[Fact]
		public void SelectionListButtonsChecksSortAndDoubleClick()
		{
			using (Main m = new Main(site))
			using (new Dialogs())
			{
				DataGridView grid = m.Get<DataGridView>("dataGridViewSelect");
				Label lbl = m.Get<Label>("Lbl_Count");
				m.Queue(site.strURL + "category/2498/stores/?b=0");
				m.Queue(site.strURL + "category/249411/stores/?b=0");
				m.Get<Button>("btn_CheckAllOffSelect").PerformClick();
				// With every check off, the totals still count 57 shops: 2 in the 食品 listing plus
				// 55 in the Tシャツ listing.
				Assert.Equal("チェックONショップ情報件数:0件 / チェックON件数:0件 / ショップ情報全件数:57件 / リスト全件数:2件", lbl.Text);
				// A click leaves the check as an uncommitted edit of the current cell.
				grid.CurrentCell = grid.Rows[1].Cells[0];
				grid.BeginEdit(false);
				((IDataGridViewEditingCell)grid.CurrentCell).EditingCellFormattedValue = true;
				grid.NotifyCurrentCellDirty(true);
				// The handler counts row 1 only if it commits the pending edit first, hence 55
				// shops with 1 row checked.
				m.Call("dataGridViewSelect_CellContentClick", null, new DataGridViewCellEventArgs(0, 1));
				Assert.Equal("チェックONショップ情報件数:55件 / チェックON件数:1件 / ショップ情報全件数:57件 / リスト全件数:2件", lbl.Text);
				m.Get<Button>("btn_CheckAllOnSelect").PerformClick();
				Assert.Equal("チェックONショップ情報件数:57件 / チェックON件数:2件 / ショップ情報全件数:57件 / リスト全件数:2件", lbl.Text);

				grid.Sort(grid.Columns[Main.Col("SelectList_YahooShopping", "CategoryName")], System.ComponentModel.ListSortDirection.Descending);
				// Descending order puts 食品 above レディースファッション.
				Assert.Equal("食品", Cell(grid, 0, "SelectList_YahooShopping", "CategoryName"));

				// Clears anything recorded earlier without waiting, so the next Recorded() sees
				// only this double-click.
				site.Recorded(false);
				m.Call("dataGridViewSelect_CellMouseDoubleClick", null, RowDoubleClick(0));
				// Double-clicking a queued row opens its listing address with the desktop's
				// handler, which the recorder stands in for.
				Assert.Equal(new[] { site.strURL + "category/2498/stores/?b=0" }, site.Recorded());

				m.Get<Button>("btn_ClearSelect").PerformClick();
				Assert.Equal(0, grid.RowCount);
				// Emptying the list also disables fetching, since there is nothing to fetch.
				Assert.False(m.Get<Button>("btn_GetShopInfo").Enabled);
			}
		}

		[Fact]
		public void GetShopInfoPagesThroughTheListingAndReadsBothLayouts()
		{
			using (Main m = new Main(site))
			{
				m.Queue(site.strURL + "category/2494/stores/?b=0");
				using (Dialogs d = new Dialogs())
				{
					m.Get<Button>("btn_GetShopInfo").PerformClick();
					// The first message is the Yes/No confirmation, which Dialogs answers Yes; the
					// second is the completion notice.
					Assert.Equal(new[] { "ショップ名取得を行います。よろしいですか？", "ショップ名取得を行いました。" }, d.Texts);
				}
				DataGridView grid = m.Get<DataGridView>("dataGridViewShopName");
				Assert.Equal(57, grid.RowCount);
				// Single throws if a store name is missing or appears twice, so each row lookup
				// also checks that names are unique.
				Func<string, int> row = s => grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[Main.Col("ShopList_YahooShopping", "StoreName")].Value == s).Index;
				Assert.Equal(site.strURL + "tshirt55/", Cell(grid, row("Tシャツ工房55"), "ShopList_YahooShopping", "URL"));

				int nBlouse = row("ブラウス館");
				Assert.Equal("有限会社ブラウス館", Cell(grid, nBlouse, "ShopList_YahooShopping", "Company"));
				Assert.Equal("鈴木花子", Cell(grid, nBlouse, "ShopList_YahooShopping", "Auther"));
				// Related stores are joined with a newline, one per line.
				Assert.Equal("スカート屋\nジャケットハウス", Cell(grid, nBlouse, "ShopList_YahooShopping", "ConnectionStore"));
				Assert.Equal("通販部", Cell(grid, nBlouse, "ShopList_YahooShopping", "Reception"));
				Assert.Equal("年中無休 9:00-21:00", Cell(grid, nBlouse, "ShopList_YahooShopping", "ReceptionOpenDayTime"));

				int nSkirt = row("スカート屋");
				// In this layout the company name lands in Reception and Company stays empty,
				// unlike ブラウス館 above.
				Assert.Equal("スカート屋株式会社", Cell(grid, nSkirt, "ShopList_YahooShopping", "Reception"));
				Assert.Equal("佐藤次郎", Cell(grid, nSkirt, "ShopList_YahooShopping", "Auther"));
				Assert.Equal("460-0001", Cell(grid, nSkirt, "ShopList_YahooShopping", "ReceptionZipCode"));
				Assert.Equal("mail@skirt.example", Cell(grid, nSkirt, "ShopList_YahooShopping", "ReceptionEMail"));
				Assert.Equal("月-金 10:00-17:00", Cell(grid, nSkirt, "ShopList_YahooShopping", "ReceptionOpenDayTime"));
				Assert.Equal("", Cell(grid, nSkirt, "ShopList_YahooShopping", "Company"));
			}
		}

		[Fact]
		public void StopEndsTheFetchKeepingTheRowsSoFar()
		{
			using (Main m = new Main(site))
			using (Timer t = new Timer())
			{
				m.Queue(site.strURL + "category/249411/stores/?b=0");
				t.Interval = 1500;
				// Fires while the fetch runs inside PerformClick below. Stopping keeps whatever
				// rows were read so far.
				t.Tick += (s, e) => m.Get<Button>("btn_Stop").PerformClick();
				t.Start();
				using (new Dialogs())
				{
					m.Get<Button>("btn_GetShopInfo").PerformClick();
				}
				int nRows = m.Get<DataGridView>("dataGridViewShopName").RowCount;
				// The range allows for timing, but the upper bound shows the fetch stopped well
				// before the listing's 55 shops.
				Assert.InRange(nRows, 1, 20);
			}
		}

		[Fact]
		public void ShopListButtonsSortAndDoubleClick()
		{
			using (Main m = new Main(site))
			using (new Dialogs())
			{
				m.Queue(site.strURL + "category/2498/stores/?b=0");
				m.Get<Button>("btn_GetShopInfo").PerformClick();
				DataGridView grid = m.Get<DataGridView>("dataGridViewShopName");
				Assert.Equal("りんご農園", Cell(grid, 0, "ShopList_YahooShopping", "StoreName"));

				grid.Sort(grid.Columns[Main.Col("ShopList_YahooShopping", "StoreName")], System.ComponentModel.ListSortDirection.Ascending);
				// Ascending text order puts お茶の老舗 before りんご農園, reversing the fetch order.
				Assert.Equal("お茶の老舗", Cell(grid, 0, "ShopList_YahooShopping", "StoreName"));

				m.Get<Button>("btn_CheckAllOffShopInfoList").PerformClick();
				// The buttons set the check cell to the boxed bools false and true, which
				// Assert.Equal compares by value.
				Assert.All(grid.Rows.Cast<DataGridViewRow>(), r => Assert.Equal(false, r.Cells[0].Value));
				m.Get<Button>("btn_CheckAllOnShopInfoList").PerformClick();
				Assert.All(grid.Rows.Cast<DataGridViewRow>(), r => Assert.Equal(true, r.Cells[0].Value));

				site.Recorded(false);
				m.Call("dataGridViewShopName_CellMouseDoubleClick", null, RowDoubleClick(0));
				// A shop row's double-click opens the shop's own URL.
				Assert.Equal(new[] { site.strURL + "tea/" }, site.Recorded());

				m.Get<Button>("btn_ClearShopInfoList").PerformClick();
				Assert.Equal(0, grid.RowCount);
				// With no rows left there is nothing to export, so the export button is disabled.
				Assert.False(m.Get<Button>("btn_ExportCsvFileShopInfoList").Enabled);
			}
		}

		[Fact]
		public void SortCompareOrdersNumbersByValueAndTextAsText()
		{
			using (Main m = new Main(site))
			{
				foreach (string strGrid in new[] { "dataGridViewSelect", "dataGridViewShopName" })
				{
					DataGridViewColumn col = m.Get<DataGridView>(strGrid).Columns[1];
					Func<object, object, DataGridViewSortCompareEventArgs> compare = (o1, o2) =>
					{
						DataGridViewSortCompareEventArgs e = new DataGridViewSortCompareEventArgs(col, o1, o2, 0, 1);
						m.Call(strGrid + "_SortCompare", null, e);
						return e;
					};
					// Numbers with thousands separators compare by value: 1200 > 950, though "1"
					// sorts before "9" as text.
					Assert.True(compare("1,200", "950").SortResult > 0);
					Assert.True(compare("お茶の老舗", "りんご農園").SortResult < 0);
					Assert.True(compare("食品", "レディースファッション").SortResult > 0);
					// Non-string values are left unhandled, so DataGridView's own comparison
					// applies.
					Assert.False(compare(true, false).Handled);
				}
			}
		}

		// Exports through the button, saving to strPath; gives the messages shown.
		private static string[] Export(Main m)
		{
			// A file left behind could otherwise be mistaken for this export's output.
			File.Delete(strPath);
			SaveFileDialog sfd = m.Get<SaveFileDialog>("saveFileDialog1");
			// The save dialog is a form whose type is named DialogForm. It is answered by typing
			// strPath into its private name box and clicking its save button; Main.Get walks base
			// types to reach those fields.
			using (Dialogs d = new Dialogs(f =>
			{
				if (f.GetType().Name == "DialogForm")
				{
					((ComboBox)Main.Get(sfd, "fileNameComboBox")).Text = strPath;
					((Button)Main.Get(sfd, "openSaveButton")).PerformClick();
				}
				else
				{
					Dialogs.Default(f);
				}
			}))
			{
				m.Get<Button>("btn_ExportCsvFileShopInfoList").PerformClick();
				return d.Texts.ToArray();
			}
		}

		[Fact]
		public void CsvHoldsTwentyRowsInTrialAndCheckedRowsInProduct()
		{
			using (Main m = new Main(site))
			{
				using (Dialogs d = new Dialogs())
				{
					// Called directly with an empty list, export returns -1 after asking for a
					// fetch first.
					Assert.Equal(-1, m.Call("ExportCsvFileShopInfoList"));
					Assert.Equal(new[] { "[ショップ名取得]を行って下さい。" }, d.Texts);
				}

				DataGridView grid = m.Get<DataGridView>("dataGridViewShopName");
				grid.RowCount = 25;
				for (int i = 0; i < 25; i++)
				{
					// Rows 0, 10 and 20 are checked; every other cell holds "r<row>c<column>".
					grid.Rows[i].Cells[0].Value = i % 10 == 0;
					for (int c = 1; c < grid.ColumnCount; c++)
					{
						grid.Rows[i].Cells[c].Value = "r" + i + "c" + c;
					}
				}
				m.Call("ControlEnable", true);
				m.Get<TabControl>("tabControl1").SelectedIndex = 1;
				grid.Rows[10].Cells[5].Value = "20\"TV";

				Assert.Contains("試用版では先頭から20件まで取得します。", Export(m));
				string[] strLines = File.ReadAllLines(strPath, Encoding.GetEncoding(932));
				// In trial only the first 20 rows are written, checked or not: 1 header line plus
				// 20 rows gives 21 lines.
				Assert.Equal(21, strLines.Length);
				Assert.StartsWith("URL,カテゴリー,", strLines[0]);
				Assert.All(strLines, l => Assert.Equal(19, l.Split(',').Length));
				// Field i holds grid column i+1, so the check column is not exported: column 19 of
				// row 19 is the last field. Values are quoted.
				Assert.Equal("\"r19c19\"", strLines[20].Split(',')[18]);
				Assert.Equal("\"20\"\"TV\"", strLines[11].Split(',')[4]);

				m.Set("nTrialMode", 1);
				Export(m);
				// With nTrialMode 1, only checked rows are written, in grid order.
				Assert.Equal(new[] { "\"r0c1\"", "\"r10c1\"", "\"r20c1\"" }, File.ReadAllLines(strPath).Skip(1).Select(l => l.Split(',')[0]));
				Assert.Equal("\"20\"\"TV\"", File.ReadAllLines(strPath)[2].Split(',')[4]);
			}
		}

		[Fact]
		public void CsvIsRefusedOnceTheTrialHasEnded()
		{
			TrialLimit tl = new TrialLimit(false, false);
			tl.SetLastCount(20);
			// A trial that began 25 days ago and ended 5 days ago, with a last count of 20; Main
			// writes it to the trial file before the form starts.
			tl.drs = new TrialLimit.DateRegStruct(DateTime.Now.AddDays(-25), DateTime.Now.AddDays(-5));
			using (Main m = new Main(site, tl))
			{
				Assert.Contains("ユーザー登録:試用期間の残り日数：0日,ユーザー名,シリアル番号,ライセンスキー", m.StartTexts);
				m.Queue(site.strURL + "category/2498/stores/?b=0");
				using (new Dialogs())
				{
					m.Get<Button>("btn_GetShopInfo").PerformClick();
				}
				// The confirmation is answered Yes, then export is refused and no file is written.
				Assert.Equal(new[] { "ショップ情報一覧をCSVファイルに出力します。よろしいですか？", "ご試用期限を越えたので使用できません。" }, Export(m));
				Assert.False(File.Exists(strPath));
			}
		}

		[Fact]
		public void HelpOpensTheHelpFileInTheViewer()
		{
			using (Main m = new Main(site))
			{
				site.Recorded(false);
				m.Get<ToolStripMenuItem>("ToolStripMenuItem_Help_Help").PerformClick();
				string[] strArgs = site.Recorded();
				// Help hands the .chm path under the startup folder to the viewer named by
				// MONO_HELP_VIEWER, here the recorder.
				Assert.Equal(new[] { Application.StartupPath + "/ShopRakuToruRakuten.chm" }, strArgs);
				Assert.True(File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ShopRakuToruRakuten.chm")));
			}
		}

		[Fact]
		public void VersionDialogShowsTheAssemblyVersion()
		{
			using (Main m = new Main(site))
			using (Dialogs d = new Dialogs())
			{
				m.Get<ToolStripMenuItem>("ToolStripMenuItem_Help_VerInfo").PerformClick();
				Assert.Equal(new[] { "バージョン情報:ShopInfoGetter,バージョン 1.1.1.203" }, d.Texts);
			}
		}

		[Fact]
		public void RegistrationRefusesAShortKeyAndWritesTheTrialFileKeepingItsDates()
		{
			using (Main m = new Main(site))
			{
				// The dates are read before registering, so they can be compared with the file
				// written afterwards.
				TrialLimit.DateRegStruct drs = m.Get<TrialLimit>("tl").drs;
				bool bOpenAfterShortKey = false;
				using (Dialogs d = new Dialogs(f =>
				{
					if (f is frm_UserInfoReg)
					{
						((TextBox)Main.Get(f, "txt_SerialNo")).Text = "SN123456789";
						((TextBox)Main.Get(f, "txt_LicenceKey")).Text = "SHORTKEY";
						((Button)Main.Get(f, "btn_Regist")).PerformClick();
						// Still visible means the short key was refused and the dialog did not
						// close.
						bOpenAfterShortKey = f.Visible;
						((TextBox)Main.Get(f, "txt_LicenceKey")).Text = "ABCDEFGHIJKLMNOPQRS";
						((Button)Main.Get(f, "btn_Regist")).PerformClick();
					}
					else
					{
						Dialogs.Default(f);
					}
				}))
				{
					m.Get<ToolStripMenuItem>("ToolStripMenuItem_Help_UserRegist").PerformClick();
					Assert.Contains("ライセンスキーは半角19文字、シリアル番号は半角で入力して下さい。", d.Texts);
				}
				Assert.True(bOpenAfterShortKey);
				TrialLimit tl = new TrialLimit(false, false);
				// A new TrialLimit reads the file just written, so the serial and the unchanged
				// dates come from disk, not from the form's own instance.
				Assert.Equal(1, tl.LimitCheck());
				Assert.Equal("SN123456789", tl.str_Pub_SerialNo);
				Assert.Equal(drs, tl.drs);
				// Registering alone leaves the title in trial.
				Assert.EndsWith(" (試用版)", m.f.Text);
			}
		}

		[Fact]
		public void CloseClosesTheWindow()
		{
			using (Main m = new Main(site))
			{
				m.Get<ToolStripMenuItem>("ToolStripMenuItem_File_Close").PerformClick();
				Assert.True(m.f.IsDisposed);
			}
		}

		[Fact]
		public void KeyOrMouseReleaseOnEitherGridEmptiesTheClipboard()
		{
			using (Main m = new Main(site))
			{
				foreach (string strHandler in new[] { "dataGridViewShopName_KeyUp", "dataGridViewSelect_KeyUp", "dataGridViewShopName_MouseUp", "dataGridViewSelect_MouseUp" })
				{
					Clipboard.SetText("コピー");
					// Each handler is run on its own after text is put on the clipboard; the
					// handler name labels any failing assertion.
					m.Call(strHandler, null, strHandler.EndsWith("KeyUp") ? (object)new KeyEventArgs(Keys.Control | Keys.C) : new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
					Assert.False(Clipboard.ContainsText(), strHandler);
				}
			}
		}
	}
}
