using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace 备案批量查询
{
	public class FormLogin : Form
	{
		private Point mouseOffset;

		private bool isMouseDown = false;

		private IContainer components = null;

		private Button BTN_Exit;

		private CheckBox CB_AutoLogin;

		private Button BTN_Login;

		private PictureBox PB_Banner;

		private Label LB_State;

		private CheckBox CB_Rember;

		private TextBox TB_PassWord;

		private GroupBox groupBox1;

		private TextBox TB_UserName;

		private Label label2;

		private Label label1;

		private LinkLabel linkLabel1;

		public FormLogin()
		{
			InitializeComponent();
		}

		private void BTN_Login_Click(object sender, EventArgs e)
		{
			CheckLogin(TB_UserName.Text, TB_PassWord.Text);
		}

		private void CheckLogin(string adminname, string adminpwd)
		{
			// DoEvents lets the status text repaint before the blocking request.
			LB_State.Text = StringResources.StringLookup.GetString(952);
			Application.DoEvents();
			stockClass stock = new stockClass();
			if (adminname == "" || adminpwd == "")
			{
				LB_State.Text = StringResources.StringLookup.GetString(976);
				return;
			}
			// A true result from validate rejects the name. The same test is then applied to the
			// password.
			if (stock.validate(adminname))
			{
				LB_State.Text = StringResources.StringLookup.GetString(1002);
				return;
			}
			if (stock.validate(adminpwd))
			{
				LB_State.Text = StringResources.StringLookup.GetString(1028);
				return;
			}
			// The button stays disabled while the request runs and is re-enabled after it,
			// whatever the outcome.
			BTN_Login.Enabled = false;
			try
			{
				ClassGetHtmlCode htmlCode = new ClassGetHtmlCode();
				string url = string.Concat(new string[]
				{
					StringResources.StringLookup.GetString(1054),
					adminname.Trim(),
					StringResources.StringLookup.GetString(1154),
					adminpwd,
					StringResources.StringLookup.GetString(1176),
					DateTime.Now.ToShortTimeString()
				});
				string result = htmlCode.GetHtmlCode(url, StringResources.StringLookup.GetString(1202));
				// Replies shorter than 4 characters are shown as they are. Otherwise the first 4
				// characters choose the branch, and the first branch shows the rest of the reply.
				if (result.Length < 4)
				{
					LB_State.Text = StringResources.StringLookup.GetString(1218) + result;
				}
				else if (result.Substring(0, 4) == StringResources.StringLookup.GetString(1238))
				{
					LB_State.Text = result.Substring(4, result.Length - 4);
				}
				else if (result.Substring(0, 4) == StringResources.StringLookup.GetString(1250))
				{
					// The login succeeds only if the reply contains the password's MD5 at an index
					// above 0. A match at index 0 does not count.
					if (result.ToLower().IndexOf(stock.MD5(adminpwd).ToLower()) > 0)
					{
						SaveIni();
						LB_State.Text = StringResources.StringLookup.GetString(1262);
						Application.DoEvents();
						FormMain.FM.sUserName = adminname;
						// If extracting the account details fails, the failure is swallowed. The
						// settings are already saved, and the form still closes.
						try
						{
							string info = string.Concat(
								StringResources.StringLookup.GetString(1294),
								adminname,
								StringResources.StringLookup.GetString(1302),
								result.Substring(
									result.ToUpper().IndexOf(StringResources.StringLookup.GetString(1308)) + 8,
									result.Length - result.ToUpper().IndexOf(StringResources.StringLookup.GetString(1328)) - 8));
							FormMain.FM.TS_LoginInfo.Text = info;
							FormMain.FM.AddLogInvok(info);
							FormMain.FM.TrayIcon.ShowBalloonTip(5, StringResources.StringLookup.GetString(1348), info, ToolTipIcon.Info);
						}
						catch
						{
						}
						Close();
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(StringResources.StringLookup.GetString(1378) + ex.Message, StringResources.StringLookup.GetString(1408), MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			BTN_Login.Enabled = true;
		}

		/// <summary>
		/// Saved settings are loaded first, so auto-login uses the stored name and password.
		/// </summary>
		private void FormLogin_Load(object sender, EventArgs e)
		{
			LoadIni();
			if (CB_AutoLogin.Checked)
			{
				BTN_Login_Click(null, null);
			}
		}

		public void LoadIni()
		{
			try
			{
				Ini ini = new Ini(Directory.GetCurrentDirectory() + StringResources.StringLookup.GetString(1424));
				TB_UserName.Text = ini.ReadValue(StringResources.StringLookup.GetString(1450), StringResources.StringLookup.GetString(1468));
				TB_PassWord.Text = ini.ReadValue(StringResources.StringLookup.GetString(1494), StringResources.StringLookup.GetString(1512));
				CB_Rember.Checked = Convert.ToBoolean(Convert.ToInt32(ini.ReadValue(StringResources.StringLookup.GetString(1538), StringResources.StringLookup.GetString(1556))));
				CB_AutoLogin.Checked = Convert.ToBoolean(Convert.ToInt32(ini.ReadValue(StringResources.StringLookup.GetString(1578), StringResources.StringLookup.GetString(1596))));
			}
			catch
			{
				// Any read failure, such as a missing file or a non-numeric flag, rewrites the
				// file from the current controls.
				SaveIni();
			}
		}

		public void SaveIni()
		{
			Ini ini = new Ini(Directory.GetCurrentDirectory() + StringResources.StringLookup.GetString(1624));
			ini.Writue(StringResources.StringLookup.GetString(1650), StringResources.StringLookup.GetString(1668), TB_UserName.Text);
			ini.Writue(StringResources.StringLookup.GetString(1694), StringResources.StringLookup.GetString(1712), TB_PassWord.Text);
			ini.Writue(StringResources.StringLookup.GetString(1738), StringResources.StringLookup.GetString(1756), Convert.ToInt32(CB_Rember.Checked).ToString());
			ini.Writue(StringResources.StringLookup.GetString(1778), StringResources.StringLookup.GetString(1796), Convert.ToInt32(CB_AutoLogin.Checked).ToString());
		}

		private void BTN_Exit_Click(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Auto-login needs the saved password, so it forces Remember on and locks that box until
		/// auto-login is cleared.
		/// </summary>
		private void CB_AutoLogin_CheckedChanged(object sender, EventArgs e)
		{
			if (CB_AutoLogin.Checked)
			{
				CB_Rember.Checked = true;
				CB_Rember.Enabled = false;
			}
			else
			{
				CB_Rember.Enabled = true;
			}
		}

		private void FormLogin_FormClosing(object sender, FormClosingEventArgs e)
		{
			// sUserName is set only by a successful login. Closing before then ends the whole
			// process.
			if (FormMain.FM.sUserName == "")
			{
				Environment.Exit(0);
			}
		}

		private void TB_UserName_TextChanged(object sender, EventArgs e)
		{
		}

		private void TB_UserName_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar == '\r')
			{
				TB_PassWord.Focus();
			}
		}

		private void TB_PassWord_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar == '\r')
			{
				BTN_Login_Click(null, null);
			}
		}

		private void PB_Banner_MouseMove(object sender, MouseEventArgs e)
		{
			if (!isMouseDown)
			{
				return;
			}
			Point position = Control.MousePosition;
			position.Offset(mouseOffset.X, mouseOffset.Y);
			Location = position;
		}

		private void PB_Banner_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Left)
			{
				return;
			}
			// The offset is the negated click point, so the grabbed spot stays under the cursor
			// while the borderless form is dragged.
			mouseOffset = new Point(-e.X, -e.Y);
			isMouseDown = true;
		}

		private void PB_Banner_MouseUp(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				isMouseDown = false;
			}
		}

		private void TB_PassWord_TextChanged(object sender, EventArgs e)
		{
		}

		private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			Process.Start(StringResources.StringLookup.GetString(1824));
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(FormLogin));
			BTN_Exit = new Button();
			CB_AutoLogin = new CheckBox();
			BTN_Login = new Button();
			LB_State = new Label();
			CB_Rember = new CheckBox();
			TB_PassWord = new TextBox();
			groupBox1 = new GroupBox();
			linkLabel1 = new LinkLabel();
			TB_UserName = new TextBox();
			label2 = new Label();
			label1 = new Label();
			PB_Banner = new PictureBox();
			groupBox1.SuspendLayout();
			((ISupportInitialize)PB_Banner).BeginInit();
			SuspendLayout();
			BTN_Exit.Location = new Point(172, 43);
			BTN_Exit.Name = StringResources.StringLookup.GetString(1898);
			BTN_Exit.Size = new Size(53, 23);
			BTN_Exit.TabIndex = 7;
			BTN_Exit.Text = StringResources.StringLookup.GetString(1918);
			BTN_Exit.UseVisualStyleBackColor = true;
			BTN_Exit.Click += new EventHandler(BTN_Exit_Click);
			CB_AutoLogin.AutoSize = true;
			CB_AutoLogin.Location = new Point(147, 69);
			CB_AutoLogin.Name = StringResources.StringLookup.GetString(1926);
			CB_AutoLogin.Size = new Size(72, 16);
			CB_AutoLogin.TabIndex = 5;
			CB_AutoLogin.Text = StringResources.StringLookup.GetString(1954);
			CB_AutoLogin.UseVisualStyleBackColor = true;
			CB_AutoLogin.CheckedChanged += new EventHandler(CB_AutoLogin_CheckedChanged);
			BTN_Login.Location = new Point(172, 11);
			BTN_Login.Name = StringResources.StringLookup.GetString(1966);
			BTN_Login.Size = new Size(53, 23);
			BTN_Login.TabIndex = 6;
			BTN_Login.Text = StringResources.StringLookup.GetString(1988);
			BTN_Login.UseVisualStyleBackColor = true;
			BTN_Login.Click += new EventHandler(BTN_Login_Click);
			LB_State.Font = new Font(StringResources.StringLookup.GetString(1996), 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)134);
			LB_State.ForeColor = Color.Red;
			LB_State.Location = new Point(6, 153);
			LB_State.Name = StringResources.StringLookup.GetString(2004);
			LB_State.Size = new Size(228, 33);
			LB_State.TabIndex = 10;
			LB_State.Text = StringResources.StringLookup.GetString(2024);
			CB_Rember.AutoSize = true;
			CB_Rember.Location = new Point(72, 70);
			CB_Rember.Name = StringResources.StringLookup.GetString(2048);
			CB_Rember.Size = new Size(72, 16);
			CB_Rember.TabIndex = 4;
			CB_Rember.Text = StringResources.StringLookup.GetString(2070);
			CB_Rember.UseVisualStyleBackColor = true;
			TB_PassWord.Location = new Point(51, 45);
			TB_PassWord.Name = StringResources.StringLookup.GetString(2082);
			TB_PassWord.PasswordChar = '*';
			TB_PassWord.Size = new Size(115, 21);
			TB_PassWord.TabIndex = 2;
			TB_PassWord.TextChanged += new EventHandler(TB_PassWord_TextChanged);
			TB_PassWord.KeyPress += new KeyPressEventHandler(TB_PassWord_KeyPress);
			groupBox1.Controls.Add(linkLabel1);
			groupBox1.Controls.Add(BTN_Exit);
			groupBox1.Controls.Add(BTN_Login);
			groupBox1.Controls.Add(CB_AutoLogin);
			groupBox1.Controls.Add(CB_Rember);
			groupBox1.Controls.Add(TB_PassWord);
			groupBox1.Controls.Add(TB_UserName);
			groupBox1.Controls.Add(label2);
			groupBox1.Controls.Add(label1);
			groupBox1.Location = new Point(2, 60);
			groupBox1.Name = StringResources.StringLookup.GetString(2108);
			groupBox1.Size = new Size(231, 90);
			groupBox1.TabIndex = 9;
			groupBox1.TabStop = false;
			groupBox1.Text = StringResources.StringLookup.GetString(2130);
			linkLabel1.AutoSize = true;
			linkLabel1.Location = new Point(3, 71);
			linkLabel1.Name = StringResources.StringLookup.GetString(2142);
			linkLabel1.Size = new Size(53, 12);
			linkLabel1.TabIndex = 8;
			linkLabel1.TabStop = true;
			linkLabel1.Text = StringResources.StringLookup.GetString(2166);
			linkLabel1.LinkClicked += new LinkLabelLinkClickedEventHandler(linkLabel1_LinkClicked);
			TB_UserName.Location = new Point(51, 14);
			TB_UserName.Name = StringResources.StringLookup.GetString(2178);
			TB_UserName.Size = new Size(115, 21);
			TB_UserName.TabIndex = 1;
			TB_UserName.KeyPress += new KeyPressEventHandler(TB_UserName_KeyPress);
			label2.AutoSize = true;
			label2.Location = new Point(3, 48);
			label2.Name = StringResources.StringLookup.GetString(2204);
			label2.Size = new Size(53, 12);
			label2.TabIndex = 1;
			label2.Text = StringResources.StringLookup.GetString(2220);
			label1.AutoSize = true;
			label1.Location = new Point(3, 16);
			label1.Name = StringResources.StringLookup.GetString(2232);
			label1.Size = new Size(53, 12);
			label1.TabIndex = 0;
			label1.Text = StringResources.StringLookup.GetString(2248);
			PB_Banner.Image = (Image)resources.GetObject(StringResources.StringLookup.GetString(2260));
			PB_Banner.Location = new Point(0, 1);
			PB_Banner.Name = StringResources.StringLookup.GetString(2294);
			PB_Banner.Size = new Size(234, 53);
			PB_Banner.TabIndex = 11;
			PB_Banner.TabStop = false;
			PB_Banner.MouseMove += new MouseEventHandler(PB_Banner_MouseMove);
			PB_Banner.MouseDown += new MouseEventHandler(PB_Banner_MouseDown);
			PB_Banner.MouseUp += new MouseEventHandler(PB_Banner_MouseUp);
			AutoScaleDimensions = new SizeF(6f, 12f);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(234, 185);
			Controls.Add(PB_Banner);
			Controls.Add(LB_State);
			Controls.Add(groupBox1);
			FormBorderStyle = FormBorderStyle.None;
			Icon = (Icon)resources.GetObject(StringResources.StringLookup.GetString(2316));
			Name = StringResources.StringLookup.GetString(2340);
			StartPosition = FormStartPosition.CenterScreen;
			Text = StringResources.StringLookup.GetString(2362);
			Load += new EventHandler(FormLogin_Load);
			FormClosing += new FormClosingEventHandler(FormLogin_FormClosing);
			MouseUp += new MouseEventHandler(PB_Banner_MouseUp);
			MouseDown += new MouseEventHandler(PB_Banner_MouseDown);
			MouseMove += new MouseEventHandler(PB_Banner_MouseMove);
			groupBox1.ResumeLayout(false);
			groupBox1.PerformLayout();
			((ISupportInitialize)PB_Banner).EndInit();
			ResumeLayout(false);
		}
	}
}
