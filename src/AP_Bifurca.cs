/*
 * A wizard step form with three mutually exclusive radio buttons (rb_add, rb_mod, rb_elim), each
 * with a label beside it. The Next and Back buttons hand this form to the AP_FormManager
 * singleton, which chooses the following step. Closing the form, including through the Cancel
 * button, can be stopped by that manager's CloseWarning. bd_pregs_count runs its own database
 * query and does not depend on the form's controls.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ADODB;

namespace bratelin
{
	public class AP_Bifurca : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button bt_cancel;
		private System.Windows.Forms.Button bt_next;
		private System.Windows.Forms.Button bt_back;
		private System.Windows.Forms.Label lb_title;
		private System.Windows.Forms.Label lb_add;
		/// <summary>
		/// Public so other code can read which choice is checked; all three sit directly on the
		/// form, so checking one unchecks the others.
		/// </summary>
		public System.Windows.Forms.RadioButton rb_add;
		public System.Windows.Forms.RadioButton rb_mod;
		private System.Windows.Forms.Label lb_mod;
		public System.Windows.Forms.RadioButton rb_elim;
		private System.Windows.Forms.Label lb_elim;
		
		// Constructor
		public AP_Bifurca()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Skins the form and its buttons, loads the localized texts, and checks rb_add so a choice
		/// is always selected when the form first shows.
		/// </summary>
		private void AP_Bifurca_Load(object sender, System.EventArgs e)
		{
			DMSoft.SkinCrafter obj = new DMSoft.SkinCrafter();
			obj.SetCustomSkinWnd((int)this.Handle,"AP_Background",false);	
			obj.SetCustomSkinWnd((int)bt_cancel.Handle,"AP_BCancel",false);	
			obj.SetCustomSkinWnd((int)bt_back.Handle,"AP_BBack",false);	
			obj.SetCustomSkinWnd((int)bt_next.Handle,"AP_BNext",false);	

			this.Text = AP_Wizard.AP_Locale.AP_FORM_TITLEBAR;
			lb_title.Text = AP_Wizard.AP_Locale.AP_BIFURCA_TITLE;
			lb_add.Text = AP_Wizard.AP_Locale.AP_BIFURCA_ADD;
			lb_mod.Text = AP_Wizard.AP_Locale.AP_BIFURCA_MOD;
			lb_elim.Text = AP_Wizard.AP_Locale.AP_BIFURCA_ELIM;
			rb_add.Checked = true;
		}

		private void bt_next_Click(object sender, System.EventArgs e)
		{
			AP_FormManager.GetInstance().GetNext(this);
		}

		private void bt_back_Click(object sender, System.EventArgs e)
		{
			AP_FormManager.GetInstance().GetBack(this);
		}

		private void bt_cancel_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void AP_Bifurca_FormClosing_1(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// The warning is asked only while the form is visible, so closing an already hidden
			// form never prompts; setting e.Cancel to true keeps the form open.
			if (this.Visible == true)
			{
				e.Cancel= AP_FormManager.GetInstance().CloseWarning(this);
			}
		}

		private void AP_Bifurca_MouseEnter(object sender, System.EventArgs e)
		{
			Activate();
		}

		/// <summary>
		/// Clicking any of the three labels checks its paired radio button, so the label text can
		/// be clicked too.
		/// </summary>
		private void lb_add_Click(object sender, System.EventArgs e)
		{
		    rb_add.Checked = true;
		}

		private void lb_mod_Click(object sender, System.EventArgs e)
		{
			rb_mod.Checked = true;
		}

		private void lb_elim_Click(object sender, System.EventArgs e)
		{
			rb_elim.Checked = true;
		}

		/// <summary>
		/// Counts the current user's preg_pregunta rows that have no matching
		/// cadpre_caducidad_pregunta row. The left join plus "b.preg_id is null" keeps only
		/// unmatched rows: 5 rows with 2 matched gives 3. It opens and closes its own connection.
		/// </summary>
		public long bd_pregs_count()
		{
			ADODB.Connection connection = new ADODB.Connection();
			ADODB.Recordset recordset = new ADODB.Recordset(); 
			long retorno = 0;

			connection.Open(GlobalParams.ConnStr, null, null, 0);
						
			string SQL = "select count(a.preg_id) ";
			SQL += "from preg_pregunta a ";
			SQL += "left join cadpre_caducidad_pregunta b ";
			SQL += "on a.preg_id=b.preg_id ";
			SQL += "where a.usu_id=" + GlobalParams.UserID + " ";
			SQL += "and b.preg_id is null ";
			
			recordset.Open(SQL, connection,CursorTypeEnum.adOpenStatic,LockTypeEnum.adLockOptimistic,-1);

			// The count is read from the first column and converted through its string form to
			// Int64.
			retorno = Convert.ToInt64((recordset.Fields[0].Value).ToString());
			recordset.Close();
			connection.Close();

			return retorno;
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
			this.bt_cancel = new System.Windows.Forms.Button();
			this.bt_next = new System.Windows.Forms.Button();
			this.bt_back = new System.Windows.Forms.Button();
			this.lb_title = new System.Windows.Forms.Label();
			this.lb_add = new System.Windows.Forms.Label();
			this.rb_add = new System.Windows.Forms.RadioButton();
			this.rb_mod = new System.Windows.Forms.RadioButton();
			this.lb_mod = new System.Windows.Forms.Label();
			this.rb_elim = new System.Windows.Forms.RadioButton();
			this.lb_elim = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// bt_cancel
			// 
			this.bt_cancel.Location = new System.Drawing.Point(224, 486);
			this.bt_cancel.Name = "bt_cancel";
			this.bt_cancel.Size = new System.Drawing.Size(45, 45);
			this.bt_cancel.TabIndex = 5;
			this.bt_cancel.UseVisualStyleBackColor = true;
			this.bt_cancel.Click += new System.EventHandler(this.bt_cancel_Click);
			// 
			// bt_next
			// 
			this.bt_next.Location = new System.Drawing.Point(701, 486);
			this.bt_next.Name = "bt_next";
			this.bt_next.Size = new System.Drawing.Size(45, 45);
			this.bt_next.TabIndex = 1;
			this.bt_next.UseVisualStyleBackColor = true;
			this.bt_next.Click += new System.EventHandler(this.bt_next_Click);
			// 
			// bt_back
			// 
			this.bt_back.Location = new System.Drawing.Point(620, 486);
			this.bt_back.Name = "bt_back";
			this.bt_back.Size = new System.Drawing.Size(45, 45);
			this.bt_back.TabIndex = 6;
			this.bt_back.UseVisualStyleBackColor = true;
			this.bt_back.Click += new System.EventHandler(this.bt_back_Click);
			// 
			// lb_title
			// 
			this.lb_title.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
			this.lb_title.Location = new System.Drawing.Point(238, 58);
			this.lb_title.Name = "lb_title";
			this.lb_title.Size = new System.Drawing.Size(492, 23);
			this.lb_title.TabIndex = 0;
			this.lb_title.Text = "label1";
			// 
			// lb_add
			// 
			this.lb_add.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
			this.lb_add.Location = new System.Drawing.Point(283, 164);
			this.lb_add.Name = "lb_add";
			this.lb_add.Size = new System.Drawing.Size(447, 30);
			this.lb_add.TabIndex = 0;
			this.lb_add.Text = "label1";
			this.lb_add.Click += new System.EventHandler(this.lb_add_Click);
			// 
			// rb_add
			// 
			this.rb_add.Appearance = System.Windows.Forms.Appearance.Button;
			this.rb_add.Location = new System.Drawing.Point(241, 158);
			this.rb_add.Name = "rb_add";
			this.rb_add.Size = new System.Drawing.Size(32, 32);
			this.rb_add.TabIndex = 2;
			this.rb_add.TabStop = true;
			this.rb_add.UseVisualStyleBackColor = true;
			// 
			// rb_mod
			// 
			this.rb_mod.Appearance = System.Windows.Forms.Appearance.Button;
			this.rb_mod.Location = new System.Drawing.Point(241, 253);
			this.rb_mod.Name = "rb_mod";
			this.rb_mod.Size = new System.Drawing.Size(32, 32);
			this.rb_mod.TabIndex = 3;
			this.rb_mod.TabStop = true;
			this.rb_mod.UseVisualStyleBackColor = true;
			// 
			// lb_mod
			// 
			this.lb_mod.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
			this.lb_mod.Location = new System.Drawing.Point(283, 259);
			this.lb_mod.Name = "lb_mod";
			this.lb_mod.Size = new System.Drawing.Size(447, 30);
			this.lb_mod.TabIndex = 0;
			this.lb_mod.Text = "label1";
			this.lb_mod.Click += new System.EventHandler(this.lb_mod_Click);
			// 
			// rb_elim
			// 
			this.rb_elim.Appearance = System.Windows.Forms.Appearance.Button;
			this.rb_elim.Location = new System.Drawing.Point(241, 349);
			this.rb_elim.Name = "rb_elim";
			this.rb_elim.Size = new System.Drawing.Size(32, 32);
			this.rb_elim.TabIndex = 4;
			this.rb_elim.TabStop = true;
			this.rb_elim.UseVisualStyleBackColor = true;
			// 
			// lb_elim
			// 
			this.lb_elim.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
			this.lb_elim.Location = new System.Drawing.Point(283, 355);
			this.lb_elim.Name = "lb_elim";
			this.lb_elim.Size = new System.Drawing.Size(447, 30);
			this.lb_elim.TabIndex = 0;
			this.lb_elim.Text = "label1";
			this.lb_elim.Click += new System.EventHandler(this.lb_elim_Click);
			// 
			// AP_Bifurca
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = Properties.Resources.fondo_ajustado;
			this.ClientSize = new System.Drawing.Size(779, 544);
			this.Controls.Add(this.rb_elim);
			this.Controls.Add(this.lb_elim);
			this.Controls.Add(this.rb_mod);
			this.Controls.Add(this.lb_mod);
			this.Controls.Add(this.rb_add);
			this.Controls.Add(this.lb_add);
			this.Controls.Add(this.lb_title);
			this.Controls.Add(this.bt_back);
			this.Controls.Add(this.bt_next);
			this.Controls.Add(this.bt_cancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AP_Bifurca";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Form1";
			this.Load += new System.EventHandler(this.AP_Bifurca_Load);
			this.MouseEnter += new System.EventHandler(this.AP_Bifurca_MouseEnter);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AP_Bifurca_FormClosing_1);
			this.ResumeLayout(false);
		}
	}
}
