/*
 * Holds one set of general grading parameters (grade range, passing grade, score range, decimal
 * counts, id length) and writes it to the pg_parametros_generales table through ADODB.
 * InsertUpdatePG decides between an UPDATE and an INSERT, builds the SQL text by joining the
 * values into a string, and runs it in a transaction on a connection it opens from
 * GlobalParams.ConnStr. It returns the id of the row written.
 */
using System;
using System.Linq;
using System.Data.OleDb;
using System.Windows.Forms;


namespace bratelin
{
    class Params
    {
        public Params() {

        }
        public Int64 SedeID { get; set; }
        public Int64 ParametroID { get; set; }
        public Decimal NotaMinima { get; set; }
        public Decimal NotaMaxima { get; set; }
        public Decimal NotaAprobacion { get; set; }
        public Decimal NotaPorcentajeEv { get; set; }
        public Decimal NotaNumDecimales { get; set; }
        public Decimal PuntajeMinimo { get; set; }
        public Decimal PuntajeMaximo { get; set; }
        public Decimal PuntajeCastigo { get; set; }
        public Decimal PuntajeNumDecimales { get; set; }
        public Decimal PorcentajeNumDecimales { get; set; }
        public Decimal LargoID { get; set; }
        /// <summary>
        /// Reads every value from par, not from this instance. Nothing here catches exceptions, so
        /// a failure at any step passes the exception to the caller before the commit.
        /// </summary>
        public Int64 InsertUpdatePG(Params par) {
            ADODB.Recordset rs = new ADODB.Recordset();
            ADODB.Connection cnn = new ADODB.Connection();
            ADODB.Command cmm = new ADODB.Command();
            object RecordsAffected = Type.Missing;
            String sql = "";
            Int64 Id = -1;
            cnn.Open(GlobalParams.ConnStr, null, null, 0);
            cnn.BeginTrans();

            // A positive ParametroID targets an existing row; zero or a negative value takes the
            // insert branch.
            if (par.ParametroID > 0)
            {
                sql = "update pg_parametros_generales set ";
                // Decimal.ToString() follows the current culture, so the comma is swapped for a
                // dot to give a SQL numeric literal; for example 3,5 becomes 3.5.
                sql = sql + "pg_nota_min=" + par.NotaMinima.ToString().Replace(",", ".") + ",";
                sql = sql + "pg_nota_max=" + par.NotaMaxima.ToString().Replace(",", ".") + ",";
                sql = sql + "pg_nota_app=" + par.NotaAprobacion.ToString().Replace(",", ".") + ",";
                sql = sql + "pg_nota_porc=" + par.NotaPorcentajeEv.ToString().Replace(",", ".") + ",";
                sql = sql + "pg_ndec_nota=" + par.NotaNumDecimales.ToString().Replace(",", ".") + ",";
                sql = sql + "pg_ndec_ptje=" + par.PuntajeNumDecimales.ToString().Replace(",", ".") + ",";
                sql = sql + "pg_ndec_porc=" + par.PorcentajeNumDecimales.ToString().Replace(",", ".") + ",";
                sql = sql + "pg_puntaje_min=" + par.PuntajeMinimo.ToString().Replace(",", ".") + ",";
                sql = sql + "pg_puntaje_max=" + par.PuntajeMaximo.ToString().Replace(",", ".") + ",";
                sql = sql + "pg_puntaje_div=" + par.PuntajeCastigo.ToString().Replace(",", ".") + ",";
                // This value ends with a space instead of a comma so the WHERE clause can follow.
                sql = sql + "pg_largo_id=" + par.LargoID.ToString().Replace(",", ".") + " ";
                sql = sql + "WHERE pg_id = " + par.ParametroID.ToString() + " ";
                cmm.ActiveConnection = cnn;
                cmm.CommandText = sql;
                cmm.Execute(out RecordsAffected, ref RecordsAffected, 0);
                // The passed id is returned as is, without checking whether any row matched.
                Id = par.ParametroID;
            }
            else {
                sql = "insert into pg_parametros_generales ( ";
                sql += "pg_nota_min,pg_nota_max,pg_nota_app,pg_nota_porc,pg_ndec_nota,pg_ndec_ptje,";
                sql += "pg_ndec_porc,pg_puntaje_min,pg_puntaje_max,pg_puntaje_div,pg_largo_id) values ( ";
                // Values must follow the column order given just above, where pg_ndec_ptje comes
                // before pg_ndec_porc and the score limits come after them. Moving a value without
                // moving its column stores it in the wrong field.
                sql = sql + par.NotaMinima.ToString().Replace(",", ".") + ",";
                sql = sql + par.NotaMaxima.ToString().Replace(",", ".") + ",";
                sql = sql + par.NotaAprobacion.ToString().Replace(",", ".") + ",";
                sql = sql + par.NotaPorcentajeEv.ToString().Replace(",", ".") + ",";
                sql = sql + par.NotaNumDecimales.ToString().Replace(",", ".") + ",";
                sql = sql + par.PuntajeNumDecimales.ToString().Replace(",", ".") + ",";
                sql = sql + par.PorcentajeNumDecimales.ToString().Replace(",", ".") + ",";
                sql = sql + par.PuntajeMinimo.ToString().Replace(",", ".") + ",";
                sql = sql + par.PuntajeMaximo.ToString().Replace(",", ".") + ",";
                sql = sql + par.PuntajeCastigo.ToString().Replace(",", ".") + ",";
                sql = sql + par.LargoID.ToString().Replace(",", ".") + ") ";
                cmm.ActiveConnection = cnn;
                cmm.CommandText = sql;
                cmm.Execute(out RecordsAffected, ref RecordsAffected, 0);
                // If the id query returns no row, the method returns 0.
                Id = 0;
                // The new id is read on the same connection inside the
                // open transaction.
                sql = "Select @@IDENTITY as ID;";
                // A keyset cursor is used so that RecordCount gives a real count; a forward-only
                // cursor would report -1.
                rs.Open(sql, cnn, ADODB.CursorTypeEnum.adOpenKeyset, ADODB.LockTypeEnum.adLockOptimistic);
                if (rs.RecordCount > 0)
                {
                    Id = Convert.ToInt64(rs.Fields["ID"].Value);
                }
                rs.Close();
            }

            // Committing makes the insert and the id read final together. The connection is then
            // closed, so each call opens its own.
            cnn.CommitTrans();
            cnn.Close();
            return Id;
        }
    }
}
