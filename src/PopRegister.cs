/*
 * A registration dialog that checks a serial against the entered e-mail address and, on a match,
 * saves both values. The serial box keeps only letters and digits, and OK is enabled only when its
 * trimmed length equals serial_len. On OK the expected serial is built as follows:
 * GlobalParams.SerialSalt plus the e-mail is hashed with SHA-512, the hex is truncated and
 * uppercased, and then clean_serial_chars maps it onto a restricted alphabet. A match is written
 * to HKLM under GlobalParams.RegPath and mirrored into GlobalParams. A mismatch or a registry
 * failure shows a dialog and keeps the form open.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Data;
using System.Text;
using System.Security.Cryptography;
using System.Security;


namespace bratelin
{
    public partial class PopRegister : Form
    {
        /// <summary>
        /// Sets both the hash truncation and the length check that enables OK; the designer sets
        /// MaxLength to 25 on its own.
        /// </summary>
        int serial_len = 25;
        public PopRegister()
        {
            InitializeComponent();
        }

        private void PopRegister_Load(object sender, EventArgs e)
        {
            DMSoft.SkinCrafter SkinObject = new DMSoft.SkinCrafter();

            this.Text = GEN_Locale.POPREGISTER_FORMTITLE;
            lb_title.Text = GEN_Locale.POPREGISTER_TITLE;
            lb_mail.Text = GEN_Locale.POPREGISTER_EMAIL;
            lb_serial.Text = GEN_Locale.POPREGISTER_SNUMBER;
            bt_ok.Text = GEN_Locale.GEN_OK;
            bt_cancel.Text = GEN_Locale.GEN_CANCEL;
        }

        //Function to Create SHA512 Hash
        public string GetSHA512(string text)
        {
            System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
            byte[] hashValue;
            System.Security.Cryptography.SHA512Managed hashString = new System.Security.Cryptography.SHA512Managed();
            string hex = "";
            text = GlobalParams.SerialSalt + text;
            byte[] message = encoding.GetBytes(text);
            hashValue = hashString.ComputeHash(message);

            foreach (byte x in hashValue)
            {
                hex += String.Format("{0:x2}", x);
            }

            string s = hex.Substring(0, serial_len);
            s=s.ToUpper();
            return s;
        }

        /// <summary>
        /// The output is the same length as the input. A character outside allowed_chars is
        /// replaced by replacement_chars[i % 9]; for example, position 10 uses
        /// replacement_chars[1]. Contains is case-sensitive, so input should already be uppercase.
        /// </summary>
        public string clean_serial_chars(string src)
        {
            string ret_str = "";
            string allowed_chars = "DJKLMNPRTUXY2349";
            string replacement_chars = "XHTLRFMPY";
            int r = 0;
            for (int i = 0; i < src.Length; i++)
            {
                r = i % 9;
                if (!allowed_chars.Contains(src[i].ToString()))
                    ret_str = ret_str + replacement_chars[r].ToString();
                else
                    ret_str = ret_str + src[i];
            }

            return ret_str;
        }

        private void tb_serial_TextChanged(object sender, EventArgs e)
        {
            // Enabling is based on the text before filtering, but reassigning the filtered text
            // raises this event again and rechecks the length.
            if (tb_serial.Text.Trim().Length == serial_len)
            {
                bt_ok.Enabled = true;
            }
            else
            {
                bt_ok.Enabled = false;
            }

            //Filtro para solo Letras y numeros
            String auxString = "";
            bool change = false;

            int c = tb_serial.SelectionStart;
            
            for (int i = 0; i < tb_serial.Text.Length; i++)
            {
                //No caracter especial
                if (Char.IsLetter(tb_serial.Text[i]) || Char.IsNumber(tb_serial.Text[i]))
                    auxString+= tb_serial.Text[i];
                else
                    change = true;
            }

            if (change)
            {
                tb_serial.Text = auxString;
                // Puts the caret back at the same index it had before the removed characters were
                // dropped.
                tb_serial.SelectionStart = c;
            }

        }

        private void bt_ok_Click(object sender, EventArgs e)
        {
            String mail = "";
            String serial = "";

            mail = tb_mail.Text.Trim();
            // The comparison in ValidaSerial is exact, so the entered serial is uppercased to
            // match GetSHA512's output.
            serial = tb_serial.Text.Trim().ToUpper();
            if (ValidaSerial(mail, serial))
            {
                if (PopRegister.registry_activation(mail, serial) == 1)
                {
                    GlobalParams.Registered = true;

                    GlobalParams.RegMail = mail;
                    GlobalParams.RegSer = serial;
                    GlobalParams.RegName = "";
                    MessageBox.Show(GEN_Locale.POPREGISTER_OK_MSG, GEN_Locale.POPREGISTER_OK_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    GlobalParams.Registered = false;
                    ClickOKMsg Dlg2 = new ClickOKMsg();

                    Dlg2.Text = GEN_Locale.POPREGISTER_ERR2_TITLE;
                    Dlg2.lb_main.Text = GEN_Locale.POPREGISTER_ERR2_MSG;

                    Dlg2.ShowDialog();
                    // bt_ok's designer DialogResult would close the form, so resetting it to None
                    // keeps the dialog open for another try.
                    DialogResult = DialogResult.None; 
                }
            }
            else
            {
                this.Cursor = System.Windows.Forms.Cursors.Default;
                ClickOKMsg Dlg = new ClickOKMsg();

                Dlg.Text = GEN_Locale.POPREGISTER_ERR1_TITLE;
                Dlg.lb_main.Text = GEN_Locale.POPREGISTER_ERR1_MSG;

                Dlg.ShowDialog();
                DialogResult = DialogResult.None; 
            }
        }

        /// <summary>
        /// Succeeds only when the derived serial equals the entered one character for character.
        /// </summary>
        private bool ValidaSerial(String mail, String serial)
        {
            bool ret = true;

            String serOK;

            serOK = GetSHA512(mail);

            serOK = clean_serial_chars(serOK);

            if (serOK != serial)
                ret = false;

            return ret;
        }

        /// <summary>
        /// Returns 1 after writing RegMail, RegSer and an empty RegName. Any exception, including a
        /// null key when RegPath does not exist or access is refused, returns 0.
        /// </summary>
        public static int registry_activation(String mail, String serial)
        {
            try
            {
                RegistryKey rkHKLMgx = Registry.LocalMachine.OpenSubKey(GlobalParams.RegPath, true);

                rkHKLMgx.SetValue("RegMail", mail);
                rkHKLMgx.SetValue("RegSer", serial);
                rkHKLMgx.SetValue("RegName", "");

                rkHKLMgx.Close();

                return 1;
            }
            catch {
                return 0; 
            }
        }
        /// <summary>
        /// Closing is handled by the button's DialogResult of No, so the handler needs no code.
        /// </summary>
        private void bt_cancel_Click(object sender, EventArgs e)
        {
            
        }

    }
}
