using System;
using System.Collections.Generic;
using System.Data.Odbc;
using ADODB;
using Xunit;

namespace bratelin.Tests
{
    /// <summary>
    /// The database made by db/setup.sh: the server functions on a few rows, and the ADODB stand-in
    /// doing the real work of the classes that save through it.
    /// </summary>
    public class DatabaseTests
    {
        private static int Admin()
        {
            // The admin user from the seeded data; Count is used here to read a single id.
            return (int)TestDb.Count("select usu_id from usu_usuario where usu_login = 'admin'");
        }

        private static string Tag()
        {
            // The first 8 of the 32 hex digits of a new Guid, used to keep this test's names apart
            // from other rows.
            return Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        /// <summary>Runs sql through the stand-in as the program does, on conn.</summary>
        private static void Execute(Connection conn, string sql)
        {
            // The same variable o is passed both as the records-affected output and as the empty
            // parameter argument of Execute.
            object o = Type.Missing;
            Command cmd = new Command();
            cmd.ActiveConnection = conn;
            cmd.CommandText = sql;
            cmd.Execute(out o, ref o, 0);
        }

        private static long Read(Connection conn, string sql)
        {
            Recordset rs = new Recordset();
            // Opens on the caller's connection, so inside a transaction it sees rows that are not
            // yet committed. Only the first field of the first row is read.
            rs.Open(sql, conn, CursorTypeEnum.adOpenKeyset, LockTypeEnum.adLockOptimistic, -1);
            long v = Convert.ToInt64(rs.Fields[0].Value);
            rs.Close();
            return v;
        }

        [Fact]
        public void ParamsInsertsARowThenUpdatesItAndTheValuesReadBack()
        {
            TestDb.Use();
            Params p = new Params { NotaMinima = 2.5m, NotaMaxima = 7m, NotaAprobacion = 4m, NotaPorcentajeEv = 60m, NotaNumDecimales = 1,
                PuntajeNumDecimales = 2, PorcentajeNumDecimales = 3, PuntajeMinimo = 0, PuntajeMaximo = 100, PuntajeCastigo = 4, LargoID = 10 };
            // With ParametroID unset, the call inserts a row and returns its new id, which must be
            // the highest pg_id.
            long id = p.InsertUpdatePG(p);
            try
            {
                Assert.Equal(TestDb.Count("select max(pg_id) from pg_parametros_generales"), id);
                Assert.Equal(2.5m, Convert.ToDecimal(TestDb.Scalar("select pg_nota_min from pg_parametros_generales where pg_id = ?", (int)id)));
                // Checks the four integer settings together in one string: note, score and percent
                // decimals, then the id length.
                Assert.Equal("1 2 3 10", TestDb.Scalar("select concat_ws(' ', pg_ndec_nota, pg_ndec_ptje, pg_ndec_porc, pg_largo_id) from pg_parametros_generales where pg_id = ?", (int)id));

                p.ParametroID = id;
                p.NotaMaxima = 6.5m;
                // With ParametroID set, the same call updates that row and returns the same id.
                Assert.Equal(id, p.InsertUpdatePG(p));
                Assert.Equal(6.5m, Convert.ToDecimal(TestDb.Scalar("select pg_nota_max from pg_parametros_generales where pg_id = ?", (int)id)));
            }
            finally
            {
                // Runs even when an assertion fails, so the row never stays behind.
                TestDb.Exec("delete from pg_parametros_generales where pg_id = ?", (int)id);
            }
        }

        [Fact]
        public void TopicsAndObjectivesSaveAParentAndAChildLinkedToIt()
        {
            TestDb.Use();
            string tag = Tag();
            int admin = Admin();

            Tematicas tema = new Tematicas { UsuarioID = admin, Nombre = "Ñandú " + tag };
            // The second argument is 0 for the parent and 1 for the child here; the parent is then
            // checked to be stored at clp_nivel 0.
            long padre = tema.InsertUpdate(tema, 0);
            Tematicas hijo = new Tematicas { UsuarioID = admin, Nombre = "hijo " + tag, Descripcion = "d" };
            long hijoId = hijo.InsertUpdate(hijo, 1);
            // Writes the pcl_parentesco_clasif row that links the child to the parent.
            tema.DetParentesco(padre, hijoId);
            Assert.Equal(padre, TestDb.Count("select pcl_padre from pcl_parentesco_clasif where pcl_hijo = ?", (int)hijoId));
            // the name keeps its accents and a missing description is stored as ''
            Assert.Equal(1, TestDb.Count("select count(*) from clp_clasif_preg where clp_id = ? and clp_nombre = ? and clp_descr = '' and clp_nivel = 0", (int)padre, "Ñandú " + tag));
            // a parent id of 0 unlinks the child
            tema.DetParentesco(0, hijoId);
            Assert.Equal(0, TestDb.Count("select count(*) from pcl_parentesco_clasif where pcl_hijo = ?", (int)hijoId));

            // A new level row, so the count of objectives under it and admin below is exactly the
            // two saved here.
            int nivel = (int)TestDb.Count("insert into niv_nivel (niv_nombre, niv_jerarquia) values (?, 99) returning niv_id", "n" + tag);
            Objetivos obj = new Objetivos { UsuarioID = admin, NivelID = nivel, Nombre = "obj " + tag, Descripcion = "o" };
            long objPadre = obj.InsertUpdate(obj, 0);
            Objetivos objHijo = new Objetivos { UsuarioID = admin, NivelID = nivel, Nombre = "sub " + tag, Descripcion = "s" };
            long objHijoId = objHijo.InsertUpdate(objHijo, 1);
            obj.DetParentesco(objPadre, objHijoId);
            Assert.Equal(objPadre, TestDb.Count("select pob_padre from pob_parentesco_obj where pob_hijo = ?", (int)objHijoId));
            Assert.Equal(2, TestDb.Count("select count(*) from obj_objetivo where niv_id = ? and usu_id = ?", nivel, admin));
            // saving again with its id updates the row in place
            objHijo.ID = objHijoId;
            objHijo.Nombre = "sub2 " + tag;
            Assert.Equal(objHijoId, objHijo.InsertUpdate(objHijo, 1));
            Assert.Equal("sub2 " + tag, TestDb.Scalar("select obj_nombre from obj_objetivo where obj_id = ?", (int)objHijoId));
        }

        [Fact]
        public void ARolledBackTransactionLeavesNothingAndACommittedOneStays()
        {
            TestDb.Use();
            string tag = Tag();
            Connection conn = new Connection();
            conn.Open(GlobalParams.ConnStr, null, null, 0);
            conn.BeginTrans();
            Execute(conn, "insert into cl_ciclo (cl_nombre) values ('r" + tag + "')");
            // The uncommitted insert is visible on the same connection before the rollback.
            Assert.Equal(1, Read(conn, "select count(*) from cl_ciclo where cl_nombre = 'r" + tag + "'"));
            conn.RollbackTrans();

            conn.BeginTrans();
            Execute(conn, "insert into cl_ciclo (cl_nombre) values ('c" + tag + "')");
            conn.CommitTrans();
            conn.Close();
            // Read through TestDb after the close: the rolled-back name is gone and the committed
            // one remains, and the committed one is then deleted.
            Assert.Equal(0, TestDb.Count("select count(*) from cl_ciclo where cl_nombre = ?", "r" + tag));
            Assert.Equal(1, TestDb.Count("select count(*) from cl_ciclo where cl_nombre = ?", "c" + tag));
            TestDb.Exec("delete from cl_ciclo where cl_nombre = ?", "c" + tag);
        }

        [Fact]
        public void BaseSeedRunsAsOneCommandAndASecondRunChangesNothing()
        {
            TestDb.Use();
            // One total over the four seeded tables, so the second run is judged by the sum, not
            // table by table.
            const string rows = "select (select count(*) from cl_ciclo) + (select count(*) from col_colegio) + (select count(*) from niv_nivel) + (select count(*) from comp_complejidad_pregunta)";
            Connection conn = new Connection();
            conn.Open(GlobalParams.ConnStr, null, null, 0);
            conn.BeginTrans();
            // The whole seed script goes through as a single command text inside one transaction.
            Execute(conn, InsertSQL.BASE);
            conn.CommitTrans();
            long seeded = TestDb.Count(rows);
            foreach (string t in new[] { "cl_ciclo", "col_colegio", "niv_nivel", "comp_complejidad_pregunta" })
                Assert.True(TestDb.Count("select count(*) from " + t) > 0, t);

            conn.BeginTrans();
            Execute(conn, InsertSQL.BASE);
            conn.CommitTrans();
            conn.Close();
            // Running the seed again must add no rows: the total is unchanged.
            Assert.Equal(seeded, TestDb.Count(rows));
        }

        [Fact]
        public void StudentSearchIgnoresAccentsAndCase()
        {
            TestDb.Use();
            string tag = Tag();
            foreach (string name in new[] { "José", "JOSE", "Josefa", "Ana" })
                TestDb.Exec("insert into alu_alumno (alu_nombre_1, alu_apellido_1) values (?, ?)", name, "Ñúñez" + tag);
            // the name test of mt_alumnos.cs and CR_FilAlumno.cs, for the typed word "josé"
            string search = "select count(*) from alu_alumno where alu_apellido_1 = ? and " +
                "unaccent_string(lower(COALESCE(alu_nombre_1, '')) || ' ' || lower(COALESCE(alu_nombre_2, '')) || ' ' || " +
                "lower(COALESCE(alu_apellido_1, '')) || ' ' || lower(COALESCE(alu_apellido_2, '')) ) like unaccent_string(?)";
            // "%josé%" matches José, JOSE and Josefa once lower-cased and unaccented, but not Ana,
            // so 3.
            Assert.Equal(3, TestDb.Count(search, "Ñúñez" + tag, "%josé%"));
            // The unaccented, lower-case surname matches all four rows, since both sides are
            // lowered and unaccented.
            Assert.Equal(4, TestDb.Count(search, "Ñúñez" + tag, "%nunez" + tag + "%"));
            // Letters keep their case: Á becomes A, ñ becomes n and ç becomes c.
            Assert.Equal("AEIOU nc", TestDb.Scalar("select unaccent_string(?)", "ÁÉÍÓÚ ñç"));
            TestDb.Exec("delete from alu_alumno where alu_apellido_1 = ?", "Ñúñez" + tag);
        }

        [Fact]
        public void MarksAndResultCoverOpenMultipleAndOmittedAnswers()
        {
            TestDb.Use();
            int admin = Admin();
            int frm = (int)TestDb.Count("insert into frm_formulario (frm_nombre, usu_id, frm_fecha_rend, frm_tipo) values ('f', ?, now(), 1) returning frm_id", admin);
            int fm = (int)TestDb.Count("insert into fm_forma (frm_id) values (?) returning fm_id", frm);
            int alu = (int)TestDb.Count("insert into alu_alumno (alu_identificador) values (?) returning alu_id", 987654321L);
            // q[0]: key at position 2, marked 2; q[1]: both options marked; q[2]: open, 70 points; q[3]: not marked
            int[] q = new int[4];
            for (int i = 0; i < 4; i++)
            {
                // fp_id 6 for the open question and 2 for the two-option ones, following the
                // convention in Question.
                q[i] = (int)TestDb.Count("insert into preg_pregunta (usu_id, fp_id, tp_id) values (?, ?, 1) returning preg_id", admin, i == 2 ? 6 : 2);
                TestDb.Exec("insert into fm_forma_preg_pregunta_frm_formulario (fm_id, preg_id, frm_id, fpf_pos) values (?, ?, ?, ?)", fm, q[i], frm, i + 1);
                if (i == 2)
                    continue;
                for (int pos = 1; pos <= 2; pos++)
                {
                    int op = (int)TestDb.Count("insert into op_opcion (preg_id, op_valor) values (?, ?) returning op_id", q[i], pos == 2 ? 100 : 0);
                    // pof_pos sets where each option sits on this form; the option at position 2
                    // carries op_valor 100, so it is the key.
                    TestDb.Exec("insert into pof_pos_opcion_form (op_id, fm_id, preg_id, frm_id, pof_pos) values (?, ?, ?, ?, ?)", op, fm, q[i], frm, pos);
                    // q[0] gets a mark only on position 2, q[1] on both positions, and q[3] on
                    // none.
                    if ((i == 0 && pos == 2) || i == 1)
                        TestDb.Exec("insert into ma_marca_alumno (fm_id, frm_id, preg_id, alu_id, op_id) values (?, ?, ?, ?, ?)", fm, frm, q[i], alu, op);
                }
            }
            // The open question is scored by the teacher's mark rather than by an option.
            TestDb.Exec("insert into mp_marca_profe (fm_id, frm_id, preg_id, alu_id, mp_valor) values (?, ?, ?, ?, 70)", fm, frm, q[2], alu);

            List<string> marks = new List<string>();
            using (OdbcConnection conn = new OdbcConnection(GlobalParams.ConnStr))
            {
                conn.Open();
                // The function returns one row per question, so it is read with a data reader
                // rather than as a scalar.
                using (OdbcDataReader r = new OdbcCommand("select getmark_aluid(" + fm + "," + alu + ")", conn).ExecuteReader())
                    while (r.Read())
                        marks.Add(r.GetString(0));
            }
            // Each row is "question id,marks": the marked positions joined together ("12" for
            // both), the teacher's value for the open question, and 0 when nothing is marked.
            Assert.Equal(new[] { q[0] + ",2", q[1] + ",12", q[2] + ",70", q[3] + ",0" }, marks.ToArray());

            // The id list is passed as one quoted, comma-separated string, so an empty list
            // becomes ''.
            Func<string, double> res = pids => Convert.ToDouble(TestDb.Scalar("select getres_alu(" + fm + "," + alu + ",'" + pids + "')"));
            // 42.5 is the mean of 100, 0, 70 and 0 over the four questions; q[2] alone gives its
            // 70, and an empty list gives 0.
            Assert.Equal(42.5, res(string.Join(",", q)));
            Assert.Equal(70.0, res(q[2].ToString()));
            Assert.Equal(0.0, res(""));
        }

        [Fact]
        public void TruncateTablesEmptiesEveryTable()
        {
            TestDb.Use();
            using (OdbcConnection conn = new OdbcConnection(GlobalParams.ConnStr))
            {
                conn.Open();
                // inside a transaction that is rolled back, so the other tests keep their data
                OdbcTransaction tr = conn.BeginTransaction();
                Func<string, long> run = sql => Convert.ToInt64(new OdbcCommand(sql, conn, tr).ExecuteScalar());
                // With is_local true, set_config lasts only for this transaction, so the truncate
                // waits at most 10 seconds for locks that other connections hold. It is wrapped in
                // count(*) so that run can read it as a scalar.
                run("select count(*) from (select set_config('lock_timeout', '10s', true)) s");
                Assert.True(run("select count(*) from usu_usuario") > 0);
                run("select count(*) from (select truncate_tables('root')) t");
                // After the truncate, the users, profiles and general parameters are all empty.
                Assert.Equal(0, run("select (select count(*) from usu_usuario) + (select count(*) from per_perfil) + (select count(*) from pg_parametros_generales)"));
                tr.Rollback();
            }
            // The rollback restored the tables, so the admin row is there again for the other
            // tests.
            Assert.Equal(1, TestDb.Count("select count(*) from usu_usuario where usu_login = 'admin'"));
        }
    }
}
