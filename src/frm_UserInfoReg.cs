/*
 * Lets a user register a name, serial number and licence key from the trial, and heads the dialog
 * with the remaining days passed in. On registering, a licence key of one to eighteen characters,
 * or any multi-byte character in the serial or key, is refused and the dialog stays open.
 * Otherwise the values pass through TrialLimit.SetUserInfo, then UserInfoFileCreate, and the
 * dialog closes with OK. Enter acts as 登録; Esc or 閉じる close it with Cancel.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace ShopInfoGetter
{
	/// <summary>
	/// ユーザー登録。試用期間の残り日数を表示し、ユーザー名・シリアル番号・ライセンスキーを試用ファイルに登録します。
	/// </summary>
	public class frm_UserInfoReg : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label Lbl_RestDay;
		private System.Windows.Forms.Label Lbl_UserName;
		private System.Windows.Forms.Label Lbl_SerialNo;
		private System.Windows.Forms.Label Lbl_LicenceKey;
		private System.Windows.Forms.TextBox txt_UserName;
		private System.Windows.Forms.TextBox txt_SerialNo;
		private System.Windows.Forms.TextBox txt_LicenceKey;
		private System.Windows.Forms.Button btn_Regist;
		private System.Windows.Forms.Button btn_Close;

		public frm_UserInfoReg(int nMode, int nRestDay)
		{
			InitializeComponent();
			// The day count is shown unchanged: 20 gives 試用期間の残り日数：20日.
			Lbl_RestDay.Text = "試用期間の残り日数：" + nRestDay.ToString() + "日";
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.Lbl_RestDay = new System.Windows.Forms.Label();
			this.Lbl_UserName = new System.Windows.Forms.Label();
			this.Lbl_SerialNo = new System.Windows.Forms.Label();
			this.Lbl_LicenceKey = new System.Windows.Forms.Label();
			this.txt_UserName = new System.Windows.Forms.TextBox();
			this.txt_SerialNo = new System.Windows.Forms.TextBox();
			this.txt_LicenceKey = new System.Windows.Forms.TextBox();
			this.btn_Regist = new System.Windows.Forms.Button();
			this.btn_Close = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// Lbl_RestDay
			// 
			this.Lbl_RestDay.AutoSize = true;
			this.Lbl_RestDay.Location = new System.Drawing.Point(12, 12);
			this.Lbl_RestDay.Name = "Lbl_RestDay";
			this.Lbl_RestDay.TabIndex = 0;
			// 
			// Lbl_UserName
			// 
			this.Lbl_UserName.AutoSize = true;
			this.Lbl_UserName.Location = new System.Drawing.Point(12, 44);
			this.Lbl_UserName.Name = "Lbl_UserName";
			this.Lbl_UserName.TabIndex = 1;
			this.Lbl_UserName.Text = "ユーザー名";
			// 
			// txt_UserName
			// 
			this.txt_UserName.Location = new System.Drawing.Point(110, 41);
			this.txt_UserName.Name = "txt_UserName";
			this.txt_UserName.Size = new System.Drawing.Size(220, 19);
			this.txt_UserName.TabIndex = 2;
			// 
			// Lbl_SerialNo
			// 
			this.Lbl_SerialNo.AutoSize = true;
			this.Lbl_SerialNo.Location = new System.Drawing.Point(12, 72);
			this.Lbl_SerialNo.Name = "Lbl_SerialNo";
			this.Lbl_SerialNo.TabIndex = 3;
			this.Lbl_SerialNo.Text = "シリアル番号";
			// 
			// txt_SerialNo
			// 
			this.txt_SerialNo.Location = new System.Drawing.Point(110, 69);
			this.txt_SerialNo.Name = "txt_SerialNo";
			this.txt_SerialNo.Size = new System.Drawing.Size(220, 19);
			this.txt_SerialNo.TabIndex = 4;
			// 
			// Lbl_LicenceKey
			// 
			this.Lbl_LicenceKey.AutoSize = true;
			this.Lbl_LicenceKey.Location = new System.Drawing.Point(12, 100);
			this.Lbl_LicenceKey.Name = "Lbl_LicenceKey";
			this.Lbl_LicenceKey.TabIndex = 5;
			this.Lbl_LicenceKey.Text = "ライセンスキー";
			// 
			// txt_LicenceKey
			// 
			this.txt_LicenceKey.Location = new System.Drawing.Point(110, 97);
			this.txt_LicenceKey.Name = "txt_LicenceKey";
			this.txt_LicenceKey.Size = new System.Drawing.Size(220, 19);
			this.txt_LicenceKey.TabIndex = 6;
			// 
			// btn_Regist
			// 
			this.btn_Regist.Location = new System.Drawing.Point(174, 132);
			this.btn_Regist.Name = "btn_Regist";
			this.btn_Regist.Size = new System.Drawing.Size(75, 23);
			this.btn_Regist.TabIndex = 7;
			this.btn_Regist.Text = "登録";
			this.btn_Regist.UseVisualStyleBackColor = true;
			this.btn_Regist.Click += new System.EventHandler(this.btn_Regist_Click);
			// 
			// btn_Close
			// 
			this.btn_Close.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btn_Close.Location = new System.Drawing.Point(255, 132);
			this.btn_Close.Name = "btn_Close";
			this.btn_Close.Size = new System.Drawing.Size(75, 23);
			this.btn_Close.TabIndex = 8;
			this.btn_Close.Text = "閉じる";
			this.btn_Close.UseVisualStyleBackColor = true;
			// 
			// frm_UserInfoReg
			// 
			this.AcceptButton = this.btn_Regist;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btn_Close;
			this.ClientSize = new System.Drawing.Size(344, 167);
			this.Controls.Add(this.Lbl_RestDay);
			this.Controls.Add(this.Lbl_UserName);
			this.Controls.Add(this.txt_UserName);
			this.Controls.Add(this.Lbl_SerialNo);
			this.Controls.Add(this.txt_SerialNo);
			this.Controls.Add(this.Lbl_LicenceKey);
			this.Controls.Add(this.txt_LicenceKey);
			this.Controls.Add(this.btn_Regist);
			this.Controls.Add(this.btn_Close);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frm_UserInfoReg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "ユーザー登録";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		// 登録
		private void btn_Regist_Click(object sender, System.EventArgs e)
		{
			// UserInfoFileCreate empties the trial file and then reads 19 single-byte characters of
			// a licence key that is not empty, so a shorter key or a wider character would lose
			// the file: such input is not handed on.
			string strCheck = txt_SerialNo.Text + txt_LicenceKey.Text;
			// For example, "SHORTKEY" (8 characters) is refused, 19 ASCII letters pass, and so do
			// an empty key or a longer one. A full-width character is 3 UTF-8 bytes but 1 char, so
			// the counts differ.
			if ((txt_LicenceKey.Text.Length > 0 && txt_LicenceKey.Text.Length < 19) || Encoding.UTF8.GetByteCount(strCheck) != strCheck.Length)
			{
				MessageBox.Show(this, "ライセンスキーは半角19文字、シリアル番号は半角で入力して下さい。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			TrialLimit tl = new TrialLimit(false, false);
			tl.SetUserInfo(txt_UserName.Text, txt_SerialNo.Text, txt_LicenceKey.Text);
			tl.UserInfoFileCreate();
			this.DialogResult = DialogResult.OK;
			Close();
		}
	}
}
