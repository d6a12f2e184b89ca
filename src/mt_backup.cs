/*
 * Form with two parts: one creates a backup file at a chosen destination and the other restores
 * from a chosen source file. Both paths come only from file dialogs, because the two text boxes
 * are disabled. Creating passes tx_dest to Functions.Dump. Restoring asks for confirmation, checks
 * tx_org with Functions.CheckFile and then calls Functions.Restore. Each outcome is shown in a
 * ClickOKMsg, and a return value of zero or more counts as success.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace bratelin
{
    public class MT_BackUp : Form
    {
        private IContainer components;
        private Label lb_resp;
        /// <summary>
        /// Disabled and out of the tab order, so only bt_dest_Click fills it; public, so other code
        /// can also read or set it.
        /// </summary>
        public TextBox tx_dest;
        private Label lb_dest;
        private Button bt_dest;
        private Button bt_genresp;
        private Button bt_recup;
        private Button bt_org;
        public TextBox tx_org;
        private Label lb_org;
        private Label lb_recup;


        public MT_BackUp()
        {
            InitializeComponent();

        }


        /// <summary>
        /// Applies the named custom skin to this window, then replaces the designer's placeholder
        /// captions with localized strings.
        /// </summary>
        private void MT_Load(object sender, EventArgs e)
        {
            DMSoft.SkinCrafter sk = new DMSoft.SkinCrafter();
            sk.SetCustomSkinWnd(this.Handle.ToInt32(), "MT_Background", false);
            
            
            lb_resp.Text = GEN_Locale.MT_BACKUP_LB_DUMP;
            lb_dest.Text = GEN_Locale.MT_BACKUP_DEST;
            lb_org.Text = GEN_Locale.MT_BACKUP_SOURCE;
            lb_recup.Text = GEN_Locale.MT_BACKUP_LB_RESTORE;

            bt_genresp.Text = GEN_Locale.MT_BACKUP_CREATE;
            bt_recup.Text = GEN_Locale.MT_BACKUP_RESTORE;

            // A new ToolTip is built on each load, with timings taken from GlobalParams; only the
            // two folder buttons get tips.
            ToolTip tToolTip = new System.Windows.Forms.ToolTip();

            tToolTip.AutoPopDelay = GlobalParams.TT_AutoPopDelay;
            tToolTip.InitialDelay = GlobalParams.TT_InitialDelay;
            tToolTip.ReshowDelay = GlobalParams.TT_ReshowDelay;
            tToolTip.ShowAlways = GlobalParams.TT_ShowAlways;

            tToolTip.SetToolTip(this.bt_dest, GEN_Locale.MT_BACKUP_SEL_DESTFOLDER);
            tToolTip.SetToolTip(this.bt_org, GEN_Locale.MT_BACKUP_SEL_SOURCEFILE);

        }


        private void bt_dest_Click(object sender, EventArgs e)
        {

            // A hidden form, passed to ExcludeWnd, becomes the owner of the save dialog below.
            Form Frm2 = new Form();

            Frm2.Visible = false;
            DMSoft.SkinCrafter sk = new DMSoft.SkinCrafter();
            sk.ExcludeWnd(Frm2.Handle.ToInt32(), true);
 
            SaveFileDialog opFile1 = new SaveFileDialog();

            // The filter pairs the localized description with the *.backup pattern, giving one
            // entry, so FilterIndex 1 selects it.
            opFile1.Filter = GEN_Locale.BACKUP_FILTER + "|*.backup";
            opFile1.FilterIndex = 1;
            opFile1.RestoreDirectory = true;

            Frm2.BringToFront();

            // Cancelling leaves tx_dest unchanged; either way BringToFront afterwards raises this
            // form again.
            if (opFile1.ShowDialog(Frm2) == System.Windows.Forms.DialogResult.OK)
            {
                tx_dest.Text = opFile1.FileName;
            }

            BringToFront();
 
        }

        /// <summary>
        /// Same pattern as bt_dest_Click, but with an OpenFileDialog whose result goes to tx_org.
        /// </summary>
        private void bt_org_Click(object sender, EventArgs e)
        {
            Form Frm2 = new Form();

            Frm2.Visible = false;
            DMSoft.SkinCrafter sk = new DMSoft.SkinCrafter();
            sk.ExcludeWnd(Frm2.Handle.ToInt32(), true);

            OpenFileDialog opFile1 = new OpenFileDialog();
            opFile1.Filter = GEN_Locale.BACKUP_FILTER + "|*.backup";
            opFile1.FilterIndex = 1;
            opFile1.RestoreDirectory = true;

            Frm2.BringToFront();
            
            if (opFile1.ShowDialog(Frm2) == System.Windows.Forms.DialogResult.OK)
            {
                tx_org.Text = opFile1.FileName;
            }


            BringToFront();

        }


        private void bt_genresp_Click(object sender, EventArgs e)
        {
            int res = 0;
         

            // A blank or whitespace-only destination returns silently, with no message.
            if (tx_dest.Text.Trim().Length <= 0)
                return;

                this.Cursor = Cursors.WaitCursor;

                // Dump runs on the UI thread, so the wait cursor on this form stays until it
                // returns; a negative result is failure.
                res = Functions.Dump(tx_dest.Text);

                this.Cursor = Cursors.Default;

                        ClickOKMsg aFrm = new ClickOKMsg();
                        aFrm.Owner = this;
                        aFrm.Text = "";
                        
                        if (res >= 0)
                            aFrm.lb_main.Text = GEN_Locale.MT_BACKUP_DUMPSUCCESS;
                        else
                            aFrm.lb_main.Text = GEN_Locale.MT_BACKUP_DUMPFAIL;

                        aFrm.ShowDialog();

        }

        /// <summary>
        /// Restore flow: returns unless the warning dialog answers OK, shows an error and stops if
        /// CheckFile rejects tx_org, otherwise runs Restore and reports it.
        /// </summary>
        private void bt_recup_Click(object sender, EventArgs e)
        {
            int res = 0;

            WarningMsg bw = new WarningMsg();  
            bw.Owner = this;  
            bw.Text = "";  
            bw.lb_main.Text = GEN_Locale.MT_BACKUP_RESTOREWAR;  


            if (bw.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;

            if (!Functions.CheckFile(tx_org.Text))
            {
                ClickOKMsg aFrm1 = new ClickOKMsg();
                aFrm1.Owner = this;
                aFrm1.Text = "";
                aFrm1.lb_main.Text = GEN_Locale.MT_BACKUP_RESTORE_ERR_FILE;
                
                aFrm1.ShowDialog();


                return;
            }


            ClickOKMsg aFrm = new ClickOKMsg();
            aFrm.Owner = this;
            aFrm.Text = "";

            this.Cursor = Cursors.WaitCursor;

            res = Functions.Restore(tx_org.Text);

            this.Cursor = Cursors.Default;

            // Same success rule as backup creation: zero or more is success, negative is failure.
            if (res >= 0)
                aFrm.lb_main.Text = GEN_Locale.MT_BACKUP_RESTORESUCCESS;
            else
                aFrm.lb_main.Text = GEN_Locale.MT_BACKUP_RESTOREFAIL;

            aFrm.ShowDialog();
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Designer layout; the label and button texts here are placeholders that MT_Load
        /// overwrites with localized strings.
        /// </summary>
        private void InitializeComponent()
        {
            this.lb_resp = new System.Windows.Forms.Label();
            this.tx_dest = new System.Windows.Forms.TextBox();
            this.lb_dest = new System.Windows.Forms.Label();
            this.bt_genresp = new System.Windows.Forms.Button();
            this.bt_dest = new System.Windows.Forms.Button();
            this.bt_recup = new System.Windows.Forms.Button();
            this.bt_org = new System.Windows.Forms.Button();
            this.tx_org = new System.Windows.Forms.TextBox();
            this.lb_org = new System.Windows.Forms.Label();
            this.lb_recup = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lb_resp
            // 
            this.lb_resp.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_resp.Location = new System.Drawing.Point(33, 22);
            this.lb_resp.Name = "lb_resp";
            this.lb_resp.Size = new System.Drawing.Size(450, 24);
            this.lb_resp.TabIndex = 12;
            this.lb_resp.Text = "Generar una copia de seguridad";
            // 
            // tx_dest
            // 
            this.tx_dest.Enabled = false;
            this.tx_dest.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tx_dest.Location = new System.Drawing.Point(211, 85);
            this.tx_dest.Name = "tx_dest";
            this.tx_dest.Size = new System.Drawing.Size(299, 24);
            this.tx_dest.TabIndex = 0;
            this.tx_dest.TabStop = false;
            // 
            // lb_dest
            // 
            this.lb_dest.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_dest.Location = new System.Drawing.Point(54, 85);
            this.lb_dest.Name = "lb_dest";
            this.lb_dest.Size = new System.Drawing.Size(151, 24);
            this.lb_dest.TabIndex = 17;
            this.lb_dest.Text = "Destino";
            // 
            // bt_genresp
            // 
            this.bt_genresp.Location = new System.Drawing.Point(379, 136);
            this.bt_genresp.Name = "bt_genresp";
            this.bt_genresp.Size = new System.Drawing.Size(131, 53);
            this.bt_genresp.TabIndex = 2;
            this.bt_genresp.Text = "Generar";
            this.bt_genresp.UseVisualStyleBackColor = true;
            this.bt_genresp.Click += new System.EventHandler(this.bt_genresp_Click);
            // 
            // bt_dest
            // 
            this.bt_dest.Image = global::bratelin.Properties.Resources.folder;
            this.bt_dest.Location = new System.Drawing.Point(516, 75);
            this.bt_dest.Name = "bt_dest";
            this.bt_dest.Size = new System.Drawing.Size(40, 40);
            this.bt_dest.TabIndex = 1;
            this.bt_dest.UseVisualStyleBackColor = true;
            this.bt_dest.Click += new System.EventHandler(this.bt_dest_Click);
            // 
            // bt_recup
            // 
            this.bt_recup.Location = new System.Drawing.Point(379, 360);
            this.bt_recup.Name = "bt_recup";
            this.bt_recup.Size = new System.Drawing.Size(131, 53);
            this.bt_recup.TabIndex = 4;
            this.bt_recup.Text = "Generar";
            this.bt_recup.UseVisualStyleBackColor = true;
            this.bt_recup.Click += new System.EventHandler(this.bt_recup_Click);
            // 
            // bt_org
            // 
            this.bt_org.Image = global::bratelin.Properties.Resources.folder;
            this.bt_org.Location = new System.Drawing.Point(516, 299);
            this.bt_org.Name = "bt_org";
            this.bt_org.Size = new System.Drawing.Size(40, 40);
            this.bt_org.TabIndex = 3;
            this.bt_org.UseVisualStyleBackColor = true;
            this.bt_org.Click += new System.EventHandler(this.bt_org_Click);
            // 
            // tx_org
            // 
            this.tx_org.Enabled = false;
            this.tx_org.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tx_org.Location = new System.Drawing.Point(211, 309);
            this.tx_org.Name = "tx_org";
            this.tx_org.Size = new System.Drawing.Size(299, 24);
            this.tx_org.TabIndex = 23;
            this.tx_org.TabStop = false;
            // 
            // lb_org
            // 
            this.lb_org.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_org.Location = new System.Drawing.Point(54, 309);
            this.lb_org.Name = "lb_org";
            this.lb_org.Size = new System.Drawing.Size(151, 24);
            this.lb_org.TabIndex = 22;
            this.lb_org.Text = "Destino";
            // 
            // lb_recup
            // 
            this.lb_recup.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_recup.Location = new System.Drawing.Point(33, 246);
            this.lb_recup.Name = "lb_recup";
            this.lb_recup.Size = new System.Drawing.Size(450, 24);
            this.lb_recup.TabIndex = 21;
            this.lb_recup.Text = "Generar una copia de seguridad";
            // 
            // MT_BackUp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoSize = true;
            this.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ClientSize = new System.Drawing.Size(608, 564);
            this.Controls.Add(this.bt_recup);
            this.Controls.Add(this.bt_org);
            this.Controls.Add(this.tx_org);
            this.Controls.Add(this.lb_org);
            this.Controls.Add(this.lb_recup);
            this.Controls.Add(this.bt_genresp);
            this.Controls.Add(this.bt_dest);
            this.Controls.Add(this.tx_dest);
            this.Controls.Add(this.lb_dest);
            this.Controls.Add(this.lb_resp);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "MT_BackUp";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "MT_Users";
            this.Load += new System.EventHandler(this.MT_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

      
    }
}
