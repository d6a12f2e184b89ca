/*
 * Shows the last page of a wizard in a fixed-size dialog. On load it skins the window and both
 * buttons and fills the title bar and three labels with localized text. Next hands the page to the
 * shared form manager's GetNext, then hides and closes the form. Cancel just closes it. A close
 * that begins while the form is still visible goes to the manager's CloseWizard instead.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using ADODB;

namespace bratelin
{
	public class AP_Fin : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button bt_cancel;
		private System.Windows.Forms.Button bt_next;
		private System.Windows.Forms.Label lb_title;
		private System.Windows.Forms.Label lb_info1;
		private System.Windows.Forms.Label lb_info2;

		#region Windows Form designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.bt_cancel = new System.Windows.Forms.Button();
			this.bt_next = new System.Windows.Forms.Button();
			this.lb_title = new System.Windows.Forms.Label();
			this.lb_info1 = new System.Windows.Forms.Label();
			this.lb_info2 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// bt_cancel
			// 
			this.bt_cancel.Location = new System.Drawing.Point(224, 486);
			this.bt_cancel.Name = "bt_cancel";
			this.bt_cancel.Size = new System.Drawing.Size(45, 45);
			this.bt_cancel.TabIndex = 2;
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
			// lb_title
			// 
			this.lb_title.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F);
			this.lb_title.Location = new System.Drawing.Point(245, 50);
			this.lb_title.Name = "lb_title";
			this.lb_title.Size = new System.Drawing.Size(484, 68);
			this.lb_title.TabIndex = 0;
			this.lb_title.Text = "label1";
			// 
			// lb_info1
			// 
			this.lb_info1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
			this.lb_info1.Location = new System.Drawing.Point(248, 118);
			this.lb_info1.Name = "lb_info1";
			this.lb_info1.Size = new System.Drawing.Size(484, 84);
			this.lb_info1.TabIndex = 0;
			this.lb_info1.Text = "label1";
			// 
			// lb_info2
			// 
			this.lb_info2.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
			this.lb_info2.Location = new System.Drawing.Point(248, 240);
			this.lb_info2.Name = "lb_info2";
			this.lb_info2.Size = new System.Drawing.Size(484, 92);
			this.lb_info2.TabIndex = 0;
			this.lb_info2.Text = "label1";
			// 
			// AP_Fin
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = global::bratelin.Properties.Resources.fondo_ajustado;
			this.ClientSize = new System.Drawing.Size(779, 544);
			this.Controls.Add(this.lb_info2);
			this.Controls.Add(this.lb_info1);
			this.Controls.Add(this.lb_title);
			this.Controls.Add(this.bt_next);
			this.Controls.Add(this.bt_cancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AP_Fin";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Form1";
			this.Load += new System.EventHandler(this.AP_Fin_Load_1);
			this.MouseEnter += new System.EventHandler(this.AP_Fin_MouseEnter_1);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AP_Fin_FormClosing_1);
			this.ResumeLayout(false);

		}
		#endregion


		public AP_Fin()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		private void AP_Fin_Load_1(object sender, System.EventArgs e)
		{
			DMSoft.SkinCrafter dmsc = new DMSoft.SkinCrafter();
			
			dmsc.SetCustomSkinWnd(this.Handle.ToInt32(), "AP_Background", false);
			dmsc.SetCustomSkinWnd(bt_cancel.Handle.ToInt32(), "AP_BCancel", false);
			dmsc.SetCustomSkinWnd(bt_next.Handle.ToInt32(), "AP_BOk", false);

			this.Text = AP_Wizard.AP_Locale.AP_FORM_TITLEBAR;
			lb_title.Text = AP_Wizard.AP_Locale.AP_FIN_TITLE;
			lb_info1.Text = AP_Wizard.AP_Locale.AP_FIN_INFO1;
			lb_info2.Text = AP_Wizard.AP_Locale.AP_FIN_INFO2;
		}

		private void bt_cancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void AP_Fin_FormClosing_1(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// Next hides the form before closing it, so Visible is false there and CloseWizard is
			// skipped. Only cancel or the title-bar close reach it.
			if (this.Visible)
			{
				AP_FormManager frm = AP_FormManager.GetInstance();
				frm.CloseWizard(this);
			}
		}

		private void AP_Fin_MouseEnter_1(object sender, System.EventArgs e)
		{
			// Brings this dialog to the front whenever the pointer enters it.
			Activate();
		}

	

		private void bt_next_Click(object sender, System.EventArgs e)
		{
			AP_FormManager frmManager = AP_FormManager.GetInstance();
			frmManager.GetNext(this);
			// Hiding must come before Close; otherwise the FormClosing handler would also call
			// CloseWizard after GetNext.
			this.Hide();
			this.Close();
		}

	}
}
