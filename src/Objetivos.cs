/*
 * Saves objective records (name, description, level and two ids) to obj_objetivo through ADODB,
 * and stores a child objective's parent link in pob_parentesco_obj. InsertUpdate picks update or
 * insert by whether ID is positive. The two text fields are bound as positional parameters, while
 * the numeric values are concatenated into the SQL. On insert it reads the new key back on the
 * same connection. Each method opens its own connection and transaction and commits before
 * closing.
 */
using System;

namespace bratelin
{
    class Objetivos
    {
        public Objetivos() { }
        public Int64 ID { get; set; }
        public Int64 UsuarioID { get; set; }
        public Int64 NivelID { get; set; }
        public string Nombre { get; set; }
        public string Descripcion { get; set; }

        /// <summary>
        /// Returns ob.ID on update, or the new identity on insert. The -1 start value is always
        /// overwritten. The nivel argument goes to obj_nivel, separate from ob.NivelID, which goes
        /// to niv_id.
        /// </summary>
        public Int64 InsertUpdate(Objetivos ob, int nivel)
        {
            ADODB.Recordset RS = new ADODB.Recordset();
            ADODB.Connection conn = new ADODB.Connection();
            ADODB.Command comm = new ADODB.Command();
            Object o = System.Type.Missing;
            string sql = "";
            Int64 retorno = -1;
            conn.Open(GlobalParams.ConnStr, null, null, 0);
            conn.BeginTrans();

            if (ob.ID > 0)
            {
                sql = "update obj_objetivo set ";
                sql += "obj_nombre=?,";
                sql += "obj_descr=?,";
                sql += "obj_nivel=" + nivel.ToString() + ",";
                sql += "niv_id=" + ob.NivelID.ToString() + ",";
                sql += "usu_id=" + ob.UsuarioID.ToString() + " ";
                sql += "WHERE obj_id = " + ob.ID.ToString() + " ";
                comm.ActiveConnection = conn;
                comm.CommandText = sql;
                // ADODB binds parameters by position, so they must be appended in the same order
                // as the ? placeholders.
                comm.Parameters.Append(TextParam(comm, "obj_nombre", ob.Nombre));
                comm.Parameters.Append(TextParam(comm, "obj_descr", ob.Descripcion));
                comm.Execute(out o, ref o, 0);
                retorno = ob.ID;
            }
            else
            {
                sql = "insert into obj_objetivo ( ";
                sql += "obj_nombre,obj_descr,obj_nivel,niv_id,usu_id) values ( ";
                sql += "?,";
                sql += "?,";
                sql += nivel.ToString() + ",";
                sql += ob.NivelID.ToString() + ",";
                sql += ob.UsuarioID.ToString() + " ";
                sql += "); ";
                comm.ActiveConnection = conn;
                comm.CommandText = sql;
                comm.Parameters.Append(TextParam(comm, "obj_nombre", ob.Nombre));
                comm.Parameters.Append(TextParam(comm, "obj_descr", ob.Descripcion));
                comm.Execute(out o, ref o, 0);
                // Stays 0 if the id query returns no row.
                retorno = 0;
                //obtengo el id.
                sql = "Select @@IDENTITY as ID;";
                // The identity is queried on the same connection and inside the same transaction
                // as the insert, so it is read before the commit.
                RS.Open(sql, conn, ADODB.CursorTypeEnum.adOpenStatic, ADODB.LockTypeEnum.adLockOptimistic, -1);
                if (RS.RecordCount > 0)
                {
                    retorno = Convert.ToInt64(RS.Fields["ID"].Value);
                }
                RS.Close();
            }

            conn.CommitTrans();
            conn.Close();
            return retorno;
        }

        /// <summary>
        /// A null value becomes an empty string, and the size has a floor of 1, so "abc" gives size
        /// 3 and "" gives size 1.
        /// </summary>
        private static ADODB.Parameter TextParam(ADODB.Command comm, string nombre, string valor)
        {
            string v = valor ?? "";
            return comm.CreateParameter(nombre, ADODB.DataTypeEnum.adVarWChar, ADODB.ParameterDirectionEnum.adParamInput, Math.Max(v.Length, 1), v);
        }

        /// <summary>
        /// Clears every existing parent row for the child, then inserts at most one. An IDpadre of
        /// 0 or less only removes the link.
        /// </summary>
        public void DetParentesco(Int64 IDpadre,Int64 IDhijo)
        {
            ADODB.Recordset RS = new ADODB.Recordset();
            ADODB.Connection conn = new ADODB.Connection();
            ADODB.Command comm = new ADODB.Command();
            Object o = System.Type.Missing;
            string sql = "";

            conn.Open(GlobalParams.ConnStr, null, null, 0);
            conn.BeginTrans();
            sql = "delete from pob_parentesco_obj where pob_hijo = " + IDhijo.ToString() + ";";
            comm.ActiveConnection = conn;
            comm.CommandText = sql;
            comm.Execute(out o, ref o, 0);
           
            
            if (IDpadre > 0)
            {
                sql = "insert into pob_parentesco_obj (pob_padre,pob_hijo) values (" + IDpadre.ToString() + "," + IDhijo.ToString() + ");";
                comm.ActiveConnection = conn;
                comm.CommandText = sql;
                comm.Execute(out o, ref o, 0);
            }
            conn.CommitTrans();
            conn.Close();
        }
    }
}
