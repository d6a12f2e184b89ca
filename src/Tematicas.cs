/*
 * Saves a classification record (name, description, level and user) to clp_clasif_preg through
 * ADO, and sets the parent link of a classification in pcl_parentesco_clasif. Each method opens
 * its own connection from GlobalParams.ConnStr, runs its statements inside one transaction, then
 * commits and closes. Name and description are bound as positional parameters, while the numeric
 * values are written into the SQL text.
 */
using System;
using System.Linq;
using ADODB;
namespace bratelin
{
    class Tematicas
    {
        public Tematicas() { }

        public long ID { get; set; }
        public long UsuarioID { get; set; }

        public string Nombre { get; set; }

        public string Descripcion { get; set; }


        /// <summary>
        /// Works on the passed tm rather than on this instance: an ID above zero selects an UPDATE
        /// of that row, and zero or a negative ID selects an INSERT. It returns tm.ID after an
        /// update, and the new identity after an insert.
        /// </summary>
        public long InsertUpdate( Tematicas tm,int nivel)
        {
            Recordset rs = new Recordset();
            Connection cnx = new Connection();
            Command cmd = new Command();
            var missing = System.Type.Missing;
            string qry = "";
            long valretorno = -1;

            cnx.Open(GlobalParams.ConnStr, null, null, 0);
            cnx.BeginTrans();

            if (tm.ID > 0)
            {
                qry = "update clp_clasif_preg set ";
                qry = qry + "clp_nombre=?,";
                qry = qry + "clp_descr=?,";
                // The two ? placeholders are bound in the order the parameters are appended, so
                // Nombre must be appended before Descripcion.
                qry = qry + "clp_nivel=" + nivel.ToString() + ",";
                qry = qry + "usu_id=" + tm.UsuarioID.ToString() + " ";
                qry = qry + "WHERE clp_id = " + tm.ID.ToString() + " ";
                
                cmd.ActiveConnection = cnx;
                cmd.CommandText = qry;
                AddTextParameter(cmd, tm.Nombre);
                AddTextParameter(cmd, tm.Descripcion);
                cmd.Execute(out missing, ref missing, 0);
                valretorno = tm.ID;
            }
            else
            {
                qry = "insert into clp_clasif_preg ( ";
                qry = qry + "clp_nombre,clp_descr,clp_nivel,usu_id) values ( ";
                qry = qry + "?,";
                qry = qry + "?,";
                qry = qry + nivel.ToString() + ",";
                qry = qry + tm.UsuarioID.ToString() + " ";
                qry = qry + "); ";

                cmd.ActiveConnection = cnx;
                cmd.CommandText = qry;
                AddTextParameter(cmd, tm.Nombre);
                AddTextParameter(cmd, tm.Descripcion);
                cmd.Execute(out missing, ref missing, 0);
                // Stays 0 if the identity query returns no row.
                valretorno = 0;

                // The new identifier is read as the last identity generated on this connection,
                // which is the row just inserted.
                qry = "Select @@IDENTITY as ID;";
                // A keyset cursor is used so that RecordCount reports the real row count; a
                // forward-only cursor would report -1.
                rs.Open(qry,cnx,CursorTypeEnum.adOpenKeyset,LockTypeEnum.adLockOptimistic,-1);
                if (rs.RecordCount > 0)
                {
                    valretorno = Convert.ToInt64(rs.Fields["ID"].Value);
                }
                rs.Close();
            }



            cnx.CommitTrans();
            cnx.Close();

            return valretorno;
        }

        /// <summary>
        /// A null value is sent as an empty string. The size is kept at least 1, so "abc" gets size
        /// 3 and "" gets size 1.
        /// </summary>
        private static void AddTextParameter(Command cmd, string value)
        {
            string v = value ?? "";
            cmd.Parameters.Append(cmd.CreateParameter("", DataTypeEnum.adVarWChar, ParameterDirectionEnum.adParamInput, Math.Max(1, v.Length), v));
        }


        /// <summary>
        /// Replaces the parent of IDhijo by deleting every existing link row for that child. A new
        /// link is inserted only when IDpadre is above zero, so passing 0 leaves the child with no
        /// parent.
        /// </summary>
        public void DetParentesco(long IDpadre, long IDhijo)
        {
            Recordset rs = new Recordset();
            Connection cnx = new Connection();
            Command cmd = new Command();
            var missing = System.Type.Missing;
            string qry = "";

            cnx.Open(GlobalParams.ConnStr, null, null, 0);
            cnx.BeginTrans();
            
            qry = "delete from pcl_parentesco_clasif where pcl_hijo = " + IDhijo.ToString() + ";";
            cmd.ActiveConnection = cnx;
            cmd.CommandText = qry;
            cmd.Execute(out missing, ref missing, 0);
            if (IDpadre > 0)
            {
                qry = "insert into pcl_parentesco_clasif (pcl_padre,pcl_hijo) values (" + IDpadre.ToString() + "," + IDhijo.ToString() + ");";
                cmd.ActiveConnection = cnx;
                cmd.CommandText = qry;
                cmd.Execute(out missing, ref missing, 0);
            }


            cnx.CommitTrans();
            cnx.Close();


        }

    }
}
