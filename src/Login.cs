/*
 * Signs a user in against the usu_usuario table and opens the main window. Pressing Enter in
 * either text box, or clicking the enter button, runs LoginCheck, which returns the user ID and
 * whether the user's profile maps to 1. For such users a Suplantador dialog may replace that ID
 * with a chosen user's ID before it is stored in GlobalParams.UserID. Closing this form ends the
 * whole application, so after a successful login the form is only hidden.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace bratelin
{
	public partial class Login : Form
	{
		private System.ComponentModel.IContainer components;
		private Label lb_user;
		private Label lb_pass;
		private TextBox tb_user;
		private TextBox tb_pass;
		private Label lb_err;
		private Button bt_enter;
		private Button bt_exit;

		public Login()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();

		}
		
		/// <summary>
		/// Skins the window through its handle, then fills the title and captions from GlobalParams
		/// and GEN_Locale, replacing the designer placeholder texts.
		/// </summary>
		void Login_Load(object sender, EventArgs e)
		{
			DMSoft.SkinCrafter sc;
			sc = new DMSoft.SkinCrafter();
			
			sc.SetCustomSkinWnd(Handle.ToInt32(), "PopFrame", true);
			sc.SetCustomSkinWnd(Handle.ToInt32(), "PopBackground", false);
			
			this.Icon = bratelin.Properties.Resources.icono;
			
			this.Text = GlobalParams.AppName;
			
			lb_user.Text = GEN_Locale.LG_USERNAME;
			lb_pass.Text = GEN_Locale.LG_PASSWORD;
			
			bt_enter.Text = GEN_Locale.LG_ENTER;
			bt_exit.Text = GEN_Locale.LG_EXIT;
		}
		
		void bt_exit_Click(object sender, EventArgs e)
		{
			Application.Exit();
		}
		
		/// <summary>
		/// When nothing matches, LoginCheck returns -1 and leaves Admin false, so the ID check
		/// below fails and the error text is shown. If the impersonation dialog is not confirmed
		/// with OK, the admin's own ID is kept.
		/// </summary>
		void bt_enter_Click(object sender, EventArgs e)
		{
			lb_err.Text = "";
			
			bool Admin = false;
			long TryUserID = LoginCheck(ref Admin);
			
			if(Admin)
			{
				Suplantador s = new Suplantador();
				s.Text = GlobalParams.AppName;
				s.Owner = this;
				s.GetUsers(TryUserID);
				if(s.ShowDialog() == DialogResult.OK)
				{
					CboxID i = s.cb_user.SelectedItem as CboxID;
					TryUserID = i.Value;
				}
			}
			
			GlobalParams.UserID = TryUserID;
			
			if (GlobalParams.UserID > 0) 
			{
				// The form is hidden rather than closed because closing would run
				// Login_FormClosing and exit the application.
				this.Hide();
				Main_FormManager.GetInstance().main.Show();
				Main_FormManager.GetInstance().main.BringToFront();
			}
			else
			{
				lb_err.Text = GEN_Locale.LG_ERRPASS;
			}
		}
		
		
		
		
		
		/// <summary>
		/// The ? placeholders are positional, so the login parameter must be appended before the
		/// password one. The password is hashed by the database's md5 function, not in this code.
		/// Each size is at least 1, so an empty box still gives a positive parameter size. If
		/// several rows match, the current row supplies usu_id and per_id. Returns -1 when no row
		/// matches.
		/// </summary>
		int LoginCheck(ref bool Admin)
		{
			ADODB.Connection cn = new ADODB.Connection();
			ADODB.Recordset rs = new ADODB.Recordset();
			ADODB.Command cmd = new ADODB.Command();
			string strsql;
			int UserID = -1;
			
			strsql = "Select * From usu_usuario ";
			strsql += "where usu_login = ? and usu_password = md5(?) ;";
			
			cn.Open(GlobalParams.ConnStr, null, null, 0);
			cmd.ActiveConnection = cn;
			cmd.CommandText = strsql;
			cmd.Parameters.Append(cmd.CreateParameter("usu_login", ADODB.DataTypeEnum.adVarChar, ADODB.ParameterDirectionEnum.adParamInput, Math.Max(1, tb_user.Text.Length), tb_user.Text));
			cmd.Parameters.Append(cmd.CreateParameter("usu_password", ADODB.DataTypeEnum.adVarChar, ADODB.ParameterDirectionEnum.adParamInput, Math.Max(1, tb_pass.Text.Length), tb_pass.Text));
			rs.Open(cmd, Type.Missing, ADODB.CursorTypeEnum.adOpenKeyset, ADODB.LockTypeEnum.adLockOptimistic, -1);
			if (rs.RecordCount > 0) 
			{
				UserID = (int)rs.Fields["usu_id"].Value;
				
				int perfil = (int)rs.Fields["per_id"].Value;
				if (GlobalParams.ID2Perfil(perfil) == 1) 
				{
					Admin = true;
				}
				else
				{
					Admin = false;
				}
			}
			rs.Close();
			cn.Close();
			
			return UserID;
		}

		void Login_FormClosed(object sender, FormClosedEventArgs e)
		{

		}

		/// <summary>
		/// Any close, including the title-bar button, exits the application.
		/// </summary>
		void Login_FormClosing(object sender, FormClosingEventArgs e)
		{
			Application.Exit();
		}
		
		
		void tb_user_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar == (char)13) {
				bt_enter.PerformClick();
			}
		}
		
		void tb_pass_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar == (char)13) {
				bt_enter.PerformClick();
			}
		}

		void cb_sede_SelectedIndexChanged(object sender, EventArgs e)
		{

		}

		void lb_err_Click(object sender, EventArgs e)
		{
		}

		void Login_VisibleChanged(object sender, EventArgs e)
		{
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
			this.lb_user = new System.Windows.Forms.Label();
			this.lb_pass = new System.Windows.Forms.Label();
			this.tb_user = new System.Windows.Forms.TextBox();
			this.tb_pass = new System.Windows.Forms.TextBox();
			this.lb_err = new System.Windows.Forms.Label();
			this.bt_enter = new System.Windows.Forms.Button();
			this.bt_exit = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lb_user
			// 
			this.lb_user.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lb_user.Location = new System.Drawing.Point(23, 29);
			this.lb_user.Name = "lb_user";
			this.lb_user.Size = new System.Drawing.Size(182, 23);
			this.lb_user.TabIndex = 0;
			this.lb_user.Text = "label1";
			// 
			// lb_pass
			// 
			this.lb_pass.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lb_pass.Location = new System.Drawing.Point(23, 74);
			this.lb_pass.Name = "lb_pass";
			this.lb_pass.Size = new System.Drawing.Size(182, 23);
			this.lb_pass.TabIndex = 1;
			this.lb_pass.Text = "label1";
			// 
			// tb_user
			// 
			this.tb_user.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tb_user.Location = new System.Drawing.Point(225, 29);
			this.tb_user.Name = "tb_user";
			this.tb_user.Size = new System.Drawing.Size(239, 24);
			this.tb_user.TabIndex = 1;
			this.tb_user.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tb_user_KeyPress);
			// 
			// tb_pass
			// 
			this.tb_pass.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tb_pass.Location = new System.Drawing.Point(225, 74);
			this.tb_pass.Name = "tb_pass";
			this.tb_pass.Size = new System.Drawing.Size(239, 24);
			this.tb_pass.TabIndex = 2;
			this.tb_pass.UseSystemPasswordChar = true;
			this.tb_pass.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tb_pass_KeyPress);
			// 
			// lb_err
			// 
			this.lb_err.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lb_err.Location = new System.Drawing.Point(26, 110);
			this.lb_err.Name = "lb_err";
			this.lb_err.Size = new System.Drawing.Size(438, 23);
			this.lb_err.TabIndex = 7;
			this.lb_err.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lb_err.Click += new System.EventHandler(this.lb_err_Click);
			// 
			// bt_enter
			// 
			this.bt_enter.Location = new System.Drawing.Point(360, 144);
			this.bt_enter.Name = "bt_enter";
			this.bt_enter.Size = new System.Drawing.Size(104, 47);
			this.bt_enter.TabIndex = 3;
			this.bt_enter.Text = "button1";
			this.bt_enter.UseVisualStyleBackColor = true;
			this.bt_enter.Click += new System.EventHandler(this.bt_enter_Click);
			// 
			// bt_exit
			// 
			this.bt_exit.Location = new System.Drawing.Point(225, 144);
			this.bt_exit.Name = "bt_exit";
			this.bt_exit.Size = new System.Drawing.Size(104, 47);
			this.bt_exit.TabIndex = 4;
			this.bt_exit.Text = "button2";
			this.bt_exit.UseVisualStyleBackColor = true;
			this.bt_exit.Click += new System.EventHandler(this.bt_exit_Click);
			// 
			// Login
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(496, 210);
			this.Controls.Add(this.bt_exit);
			this.Controls.Add(this.bt_enter);
			this.Controls.Add(this.lb_err);
			this.Controls.Add(this.tb_pass);
			this.Controls.Add(this.tb_user);
			this.Controls.Add(this.lb_pass);
			this.Controls.Add(this.lb_user);
			this.Name = "Login";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Load += new System.EventHandler(this.Login_Load);
			this.VisibleChanged += new System.EventHandler(this.Login_VisibleChanged);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Login_FormClosed);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Login_FormClosing);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
