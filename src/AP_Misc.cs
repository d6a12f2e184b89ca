/*
 * Static helpers: one prepares a per-test folder for results on disk, one loads a file into a byte
 * array, and three each open their own ADODB connection from GlobalParams.ConnStr, run one SQL
 * statement and close it again. expire_qid writes a row inside a transaction, while get_corp_name
 * and get_us_name read values from the first row returned. A constant class at the end re-exports
 * the closed question type.
 */
using System;
using System.IO;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Drawing.Drawing2D;
using System.Security.Cryptography;
using System.Windows.Forms;
using Microsoft.Win32;
using ADODB;
using bratelin;

using System.Reflection;

namespace bratelin
{
    /// <summary>
    /// Holds no state; every member is static, so the constructor does nothing.
    /// </summary>
    public class AP_Misc
    {
        public AP_Misc()
        { }


        /**
         * Las pruebas en pre y en post guardaran resultados en una carpeta
         * con el nombre del tid, dentro de la carpeta data de la aplicacion.
         *
         * La carpeta se borra y se crea de cero, con una subcarpeta para
         * la prueba pre y otra para la prueba post.
         */
        public static int create_data_dir(long tid)
        {
            string data_dir = GlobalParams.AppPath + "\\data\\";
            string pre_dir = "";
            string post_dir = "";

            // With tid 42 the folder becomes AppPath + "\data\42\", and pre and post are created
            // beneath it.
            data_dir = data_dir + System.Convert.ToString(tid) + "\\";

            //Borrando y creando de cero
            if (System.IO.Directory.Exists(data_dir))
            {
                // The recursive delete removes results left by an earlier run with the same tid,
                // so both subfolders start empty.
                System.IO.Directory.Delete(data_dir,true);
            }
            System.IO.Directory.CreateDirectory(data_dir);

            //Carpeta prueba basica
            pre_dir = data_dir + "pre\\";
            System.IO.Directory.CreateDirectory(pre_dir);

            //Carpeta prueba de impacto
            post_dir = data_dir + "post\\";
            System.IO.Directory.CreateDirectory(post_dir);

            // The result is always 0; a failing directory call throws instead of returning a code.
            return 0;
        }

        public static byte[] imgbuf2bytes(string img_file)
        {
            byte[] tob;
            // Reads the whole file into memory in one call.
            tob = System.IO.File.ReadAllBytes(img_file);
            return tob;
        }

        public static int expire_qid(long orig_qid)
        {
            ADODB.Connection adocon;
            ADODB.Command cmd;
            string _sqlcmd = "";
            // Type.Missing fills both the out and ref row-count arguments of Execute; the count is
            // never read.
            object objrowsaffected = Type.Missing;

            adocon = new ADODB.ConnectionClass();

            //Open connection.
            adocon.Open(GlobalParams.ConnStr, null, null, 0);

            //Beguining
            adocon.BeginTrans();

            _sqlcmd = "insert into cadpre_caducidad_pregunta";
            _sqlcmd += "(preg_id,cadpre_fecha) ";
            // orig_qid is appended as decimal text, so 15 gives "values (15,now())"; now() is
            // evaluated by the database, not the client.
            _sqlcmd += "values " + "(" + orig_qid + ",now())";

            //Header and data.
            cmd = new ADODB.CommandClass();
            cmd.ActiveConnection = adocon;
            cmd.CommandText = _sqlcmd;

            //Execute
            cmd.Execute(out objrowsaffected, ref objrowsaffected, 0);

            //End
            adocon.CommitTrans();

            adocon.Close();
            return 0;
        }

        public static string get_corp_name()
        {
            string _sqlcmd = "";
            ADODB.Connection adocon;
            ADODB.Recordset rs;

            string corp_name = "";

            adocon = new ADODB.ConnectionClass();

            //Open connection.
            adocon.Open(GlobalParams.ConnStr, null, null, 0);
            _sqlcmd = "select corp_nombre ";
            _sqlcmd += "from corp_corporacion";

            rs = new ADODB.RecordsetClass();
            rs.Open(_sqlcmd, adocon, ADODB.CursorTypeEnum.adOpenStatic,
                ADODB.LockTypeEnum.adLockOptimistic, -1);

            // Only the first column of the first row is read; any further rows are ignored.
            corp_name = rs.Fields[0].Value.ToString();

            rs.Close();
            adocon.Close();

            return corp_name;
        }

        public static string get_us_name()
        {
            string _sqlcmd = "";
            ADODB.Connection adocon;
            ADODB.Recordset rs;

            string us_name = "";

            adocon = new ADODB.ConnectionClass();

            //Open connection.
            adocon.Open(GlobalParams.ConnStr, null, null, 0);
            _sqlcmd = "select usu_nombre_1,usu_nombre_2,usu_apellido_1,usu_apellido_2 ";
            // The filter uses GlobalParams.UserID, so the name is the one for the user id held
            // there.
            _sqlcmd += "from usu_usuario where usu_id=" + GlobalParams.UserID;

            rs = new ADODB.RecordsetClass();
            rs.Open(_sqlcmd, adocon, ADODB.CursorTypeEnum.adOpenStatic,
                ADODB.LockTypeEnum.adLockOptimistic, -1);

            // The four selected columns are joined in select order with single spaces; a null
            // column becomes empty text, leaving two adjacent spaces.
            us_name = rs.Fields[0].Value.ToString() + " ";
            us_name = us_name + rs.Fields[1].Value.ToString() + " ";
            us_name = us_name + rs.Fields[2].Value.ToString() + " ";
            us_name = us_name + rs.Fields[3].Value.ToString();

            rs.Close();
            adocon.Close();
            
            return us_name;
        }
    }

    public static class AP_CONSTANTS
    {
        /// <summary>
        /// Lets callers name QST_TYP.CLOSED without the QSTV1_Misc prefix.
        /// </summary>
        public const QSTV1_Misc.QST_TYP CLOSED_QUESTION = QSTV1_Misc.QST_TYP.CLOSED;
    }
}
