/*
 * Shows the running assembly's name and its four-part version, such as バージョン 1.1.1.203. btn_OK is
 * both accept and cancel button, so Enter, Esc and the button all close the dialog with OK.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace ShopInfoGetter
{
	/// <summary>
	/// バージョン情報。プログラム名とバージョンをアセンブリから表示します。
	/// </summary>
	public class frm_VerInfo : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label Lbl_Name;
		private System.Windows.Forms.Label Lbl_Version;
		private System.Windows.Forms.Button btn_OK;

		public frm_VerInfo(bool nFlg)
		{
			InitializeComponent();
			AssemblyName an = Assembly.GetExecutingAssembly().GetName();
			Lbl_Name.Text = an.Name;
			Lbl_Version.Text = "バージョン " + an.Version.ToString();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.Lbl_Name = new System.Windows.Forms.Label();
			this.Lbl_Version = new System.Windows.Forms.Label();
			this.btn_OK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// Lbl_Name
			// 
			this.Lbl_Name.AutoSize = true;
			this.Lbl_Name.Location = new System.Drawing.Point(12, 15);
			this.Lbl_Name.Name = "Lbl_Name";
			this.Lbl_Name.TabIndex = 0;
			// 
			// Lbl_Version
			// 
			this.Lbl_Version.AutoSize = true;
			this.Lbl_Version.Location = new System.Drawing.Point(12, 40);
			this.Lbl_Version.Name = "Lbl_Version";
			this.Lbl_Version.TabIndex = 1;
			// 
			// btn_OK
			// 
			this.btn_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btn_OK.Location = new System.Drawing.Point(177, 70);
			this.btn_OK.Name = "btn_OK";
			this.btn_OK.Size = new System.Drawing.Size(75, 23);
			this.btn_OK.TabIndex = 2;
			this.btn_OK.Text = "OK";
			this.btn_OK.UseVisualStyleBackColor = true;
			// 
			// frm_VerInfo
			// 
			this.AcceptButton = this.btn_OK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btn_OK;
			this.ClientSize = new System.Drawing.Size(264, 105);
			this.Controls.Add(this.Lbl_Name);
			this.Controls.Add(this.Lbl_Version);
			this.Controls.Add(this.btn_OK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frm_VerInfo";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "バージョン情報";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
