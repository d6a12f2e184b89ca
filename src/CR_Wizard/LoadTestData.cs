/*
 * Builds test data in the database over a single ADO connection per call, with each public method
 * running all its writes in one transaction that is committed at the end. CreateFormWithQuestions
 * creates questions in a fixed order by option count, with CreateCommonBase inserting each
 * question row and CreateSM adding its options and marking one at random as the value-100 option.
 * It then links the questions by list position to classifications, objectives, groups, one form
 * and several versions, and gives each version question and option positions. LoadResults then
 * takes versions of that form, creates or reuses students by consecutive identifiers, and writes
 * random answers and marks for each one.
 */
namespace bratelin.CR_Wizard
{
    using System;
    using System.Collections;
    using System.Drawing;
    using System.IO;

    /// <summary>
    /// Holds no state; each public method opens, uses and closes its own connection from
    /// bratelin.GlobalParams.ConnStr.
    /// </summary>
    public class LoadTestData
    {
        /// <summary>
        /// OP5, OP4, OP3, OP2 and OP1 are question counts whose loops give 5, 4, 3, 2 and 2
        /// options, and Abiertas is the count of questions with no options. PIDs is filled in
        /// exactly that order, and every later link picks questions by their index in PIDs.
        /// </summary>
        public static void CreateFormWithQuestions(long USUID, string FormNombre, int NumFormas, int NumGrupos, int OP5, int OP4, int OP3, int OP2, int OP1, int Abiertas, ArrayList ClasifIDs, ArrayList ObjIDs)
        {
            ADODB.Connection Conn = new ADODB.ConnectionClass();
            ADODB.Recordset Rs = new ADODB.RecordsetClass();
            ADODB.Command C = new ADODB.CommandClass();
            // Type.Missing stands for omitted optional arguments in the ADO interop calls.
            object NOVALUE = System.Type.Missing;
            string Sql = "";
            string FP = "1";
            string TP = "";
            string GL = "Enunciado ";
            int NUMOP = 0;
            long PID = 0L;
            long FID = 0L;
            long ObjPreguntaID = 0L;
            long FGrupoID = 0L;
            long FGAuxID = 0L;
            long FFormaID = 0L;
            ArrayList PIDs = new ArrayList();
            // After the creation loops PIDs.Count equals TotalPreg, so indexes 0 to TotalPreg-1
            // are valid in every later loop.
            int TotalPreg = ((((OP1 + OP2) + OP3) + OP4) + OP5) + Abiertas;
            Conn.Open(bratelin.GlobalParams.ConnStr, null, null, 0);
            // Everything up to CommitTrans is in one transaction, so an exception before the end
            // leaves nothing committed.
            Conn.BeginTrans();
            TP = "5";
            NUMOP = 5;
            for (int i = 0; i < OP5; i++)
            {
                // Arguments go in the order TP, FP, so the type code fills CreateCommonBase's FP
                // parameter and is stored in fp_id, while "1" is stored in tp_id. Only this first
                // loop adds the current time to the statement text; the other loops pass
                // "Enunciado " alone.
                PID = CreateCommonBase(Conn, TP, FP, GL + DateTime.Now.ToString(), USUID);
                PIDs.Add(PID);
                CreateSM(Conn, PID, NUMOP);
            }
            TP = "4";
            NUMOP = 4;
            for (int k = 0; k < OP4; k++)
            {
                PID = CreateCommonBase(Conn, TP, FP, GL, USUID);
                PIDs.Add(PID);
                CreateSM(Conn, PID, NUMOP);
            }
            TP = "3";
            NUMOP = 3;
            for (int j = 0; j < OP3; j++)
            {
                PID = CreateCommonBase(Conn, TP, FP, GL, USUID);
                PIDs.Add(PID);
                CreateSM(Conn, PID, NUMOP);
            }
            TP = "2";
            NUMOP = 2;
            for (int m = 0; m < OP2; m++)
            {
                PID = CreateCommonBase(Conn, TP, FP, GL, USUID);
                PIDs.Add(PID);
                CreateSM(Conn, PID, NUMOP);
            }
            TP = "1";
            // Type "1" questions also get two options, the same as type "2".
            NUMOP = 2;
            for (int n = 0; n < OP1; n++)
            {
                PID = CreateCommonBase(Conn, TP, FP, GL, USUID);
                PIDs.Add(PID);
                CreateSM(Conn, PID, NUMOP);
            }
            TP = "6";
            // Type "6" questions never reach CreateSM, so they have no op_opcion rows; LoadResults
            // recognises them by fp_id 6.
            NUMOP = 0;
            for (int i1 = 0; i1 < Abiertas; i1++)
            {
                PID = CreateCommonBase(Conn, TP, FP, GL, USUID);
                PIDs.Add(PID);
            }
            ObjPreguntaID = 0;
            // Integer division, for example 10 questions and 3 classifications give PerBlock 3:
            // indexes 0-2, 3-5 and 6-8 go to the three classifications in turn. An empty ClasifIDs
            // makes this throw DivideByZeroException.
            int PerBlock = TotalPreg/ClasifIDs.Count;
            for (int i2 = 1; i2 <= ClasifIDs.Count; i2++)
            {
                for (int i3 = 0; i3 < PerBlock; i3++)
                {
                    Sql = "Insert into preg_pregunta_clp_clasif_preg (clp_id,preg_id) ";
                    Sql = Sql + " values(" + ClasifIDs[i2 - 1].ToString() + "," + PIDs[(int) ObjPreguntaID].ToString() + ");";
                    C.ActiveConnection = Conn;
                    C.CommandText = Sql;
                    C.Execute(out NOVALUE, ref NOVALUE, 0);
                    ObjPreguntaID += 1L;
                }
            }
            // Here the remainder left by the division is taken up, which in the example above
            // sends question index 9 to ClasifIDs[0]. Rest and ObjPreguntaID advance together, and
            // ObjPreguntaID is the one used as the index.
            if (ObjPreguntaID < TotalPreg)
            {
                for (long Rest = ObjPreguntaID; Rest < TotalPreg; Rest +=1L)
                {
                    Sql = "Insert into preg_pregunta_clp_clasif_preg (clp_id,preg_id) ";
                    Sql = Sql + " values(" + ClasifIDs[0].ToString() + "," + PIDs[(int) ObjPreguntaID].ToString() + ");";
                    C.ActiveConnection = Conn;
                    C.CommandText = Sql;
                    C.Execute(out NOVALUE, ref NOVALUE, 0);
                    ObjPreguntaID += 1L;
                }
            }
            ObjPreguntaID = 0;
            // Same block split for objectives: ObjPreguntaID restarts at 0, and any remainder goes
            // to ObjIDs[0].
            PerBlock = TotalPreg / ObjIDs.Count;
            for (int i4 = 1; i4 <= ObjIDs.Count; i4++)
            {
                // Counting from 1 to PerBlock gives the same number of passes as the 0-based loop
                // used for classifications.
                for (int i5 = 1; i5 <= PerBlock; i5++)
                {
                    Sql = "Insert into preg_pregunta_obj_objetivo (obj_id,preg_id) ";
                    Sql = Sql + " values(" + ObjIDs[i4 - 1].ToString() + "," + PIDs[(int) ObjPreguntaID].ToString() + ");";
                    C.ActiveConnection = Conn;
                    C.CommandText = Sql;
                    C.Execute(out NOVALUE, ref NOVALUE, 0);
                    ObjPreguntaID += 1L;
                }
            }
            if (ObjPreguntaID < TotalPreg)
            {
                for (long Rest = ObjPreguntaID; Rest < TotalPreg; Rest += 1L)
                {
                    Sql = "Insert into preg_pregunta_obj_objetivo (obj_id,preg_id) ";
                    Sql = Sql + " values(" + ObjIDs[0].ToString() + "," + PIDs[(int) ObjPreguntaID].ToString() + ");";
                    C.ActiveConnection = Conn;
                    C.CommandText = Sql;
                    C.Execute(out NOVALUE, ref NOVALUE, 0);
                    ObjPreguntaID += 1L;
                }
            }
            Sql = "Insert into frm_formulario (frm_nombre,usu_id,frm_fecha_gen,frm_fecha_rend) ";
            // USUID is written into the statement as text, while the form name is bound to the ?
            // placeholder through NameParam.
            Sql = (Sql + " values(?," + USUID.ToString()) + ",now(),now());";
            // A null FormNombre is stored as an empty name.
            string NameValue = FormNombre ?? "";
            ADODB.Command NameCmd = new ADODB.CommandClass();
            NameCmd.ActiveConnection = Conn;
            NameCmd.CommandType = ADODB.CommandTypeEnum.adCmdText;
            // Math.Max gives the variable-length parameter a size of at least 1, so an empty name
            // still gets a positive size.
            ADODB.Parameter NameParam = NameCmd.CreateParameter("frm_nombre", ADODB.DataTypeEnum.adVarWChar, ADODB.ParameterDirectionEnum.adParamInput, Math.Max(NameValue.Length, 1), NameValue);
            NameCmd.Parameters.Append(NameParam);
            NameCmd.CommandText = Sql;
            NameCmd.Execute(out NOVALUE, ref NOVALUE, 0);
            // Execute writes the affected-row count into NOVALUE through its out argument, so it
            // is set back to Missing before further calls.
            NOVALUE = System.Type.Missing;
            // The id of the form just inserted is read back. The same @@IDENTITY read is
            // used for groups, versions and questions.
            Sql = "Select @@IDENTITY as ID;";
            Rs.Open(Sql, Conn, ADODB.CursorTypeEnum.adOpenKeyset, ADODB.LockTypeEnum.adLockOptimistic, -1);
            if (Rs.RecordCount > 0)
            {
                FID = Convert.ToInt64(Rs.Fields["ID"].Value);
            }
            Rs.Close();
            ObjPreguntaID = 0;
            // With 10 questions and 3 groups, each group gets 3 questions. The loop after the
            // groups puts the leftover question into the last group created.
            PerBlock = TotalPreg / NumGrupos;
            for (int i6 = 1; i6 <= NumGrupos; i6++)
            {
                Sql = "Insert into grp_grupo_preg (grp_nombre) ";
                // Group names are built from the loop index only, so every call creates groups
                // with the same names.
                Sql = (Sql + " values('Grupo N" + i6.ToString()) + "');";
                C.ActiveConnection = Conn;
                C.CommandText = Sql;
                C.Execute(out NOVALUE, ref NOVALUE, 0);
                Sql = "Select @@IDENTITY as ID;";
                Rs.Open(Sql, Conn, ADODB.CursorTypeEnum.adOpenKeyset, ADODB.LockTypeEnum.adLockOptimistic, -1);
                if (Rs.RecordCount > 0)
                {
                    FGAuxID = Convert.ToInt64(Rs.Fields["ID"].Value);
                }
                Rs.Close();
                // Each link row ties the question to the form FID and to the group whose id was
                // just read into FGAuxID.
                for (int i7 = 1; i7 <= PerBlock; i7++)
                {
                    Sql = "Insert into preg_pregunta_frm_formulario (frm_id,grp_id,preg_id) ";
                    Sql = (Sql + " values(" + FID.ToString() + "," + FGAuxID.ToString()) + "," + PIDs[(int) ObjPreguntaID].ToString() + ");";
                    C.ActiveConnection = Conn;
                    C.CommandText = Sql;
                    C.Execute(out NOVALUE, ref NOVALUE, 0);
                    ObjPreguntaID += 1L;
                }
            }
            // FGAuxID still holds the id of the last group inserted, so every leftover question
            // joins that group.
            if (ObjPreguntaID < TotalPreg)
            {
                for (long Rest = ObjPreguntaID; Rest < TotalPreg; Rest += 1L)
                {
                    Sql = "Insert into preg_pregunta_frm_formulario (frm_id,grp_id,preg_id) ";
                    Sql = (Sql + " values(" + FID.ToString() + "," + FGAuxID.ToString()) + "," + PIDs[(int) ObjPreguntaID].ToString() + ");";
                    C.ActiveConnection = Conn;
                    C.CommandText = Sql;
                    C.Execute(out NOVALUE, ref NOVALUE, 0);
                    ObjPreguntaID += 1L;
                }
            }
            // Positions holds 1 to TotalPreg in order, so question index Q always gets position
            // Q+1, and every version gets the same question order.
            ArrayList Positions = new ArrayList();
            for (int Pos = 1; Pos <= TotalPreg; Pos++)
            {
                Positions.Add(Pos);
            }
            // For each version, one fm_forma row is inserted under FID, then a position row is
            // written for every question, then a position row for every option of every question.
            for (int i8 = 1; i8 <= NumFormas; i8++)
            {
                Sql = "Insert into fm_forma (fm_nombre,frm_id) ";
                Sql = (Sql + " values('Forma N" + i8.ToString()) + "'," + FID.ToString() + ");";
                C.ActiveConnection = Conn;
                C.CommandText = Sql;
                C.Execute(out NOVALUE, ref NOVALUE, 0);
                Sql = "Select @@IDENTITY as ID;";
                Rs.Open(Sql, Conn, ADODB.CursorTypeEnum.adOpenKeyset, ADODB.LockTypeEnum.adLockOptimistic, -1);
                if (Rs.RecordCount > 0)
                {
                    FFormaID = Convert.ToInt64(Rs.Fields["ID"].Value);
                }
                Rs.Close();
                for (long Q = 0L; Q < TotalPreg; Q += 1L)
                {
                    Sql = "Insert into fm_forma_preg_pregunta_frm_formulario (frm_id,fm_id,preg_id,fpf_pos) ";
                    Sql = ((((Sql + " values(" + FID.ToString()) + "," + FFormaID.ToString()) + "," + PIDs[(int) Q].ToString()) + "," + Positions[(int) Q].ToString()) + ");";
                    C.ActiveConnection = Conn;
                    C.CommandText = Sql;
                    C.Execute(out NOVALUE, ref NOVALUE, 0);
                }
                // The option query has no ORDER BY, so OpPos numbers the options 1, 2, ... in
                // whatever order the database returns them. Type "6" questions return no rows and
                // get no option positions.
                for (int i9 = 0; i9 < TotalPreg; i9++)
                {
                    Sql = "select op_id as ID from op_opcion where preg_id = " + PIDs[i9].ToString() + ";";
                    Rs.Open(Sql, Conn, ADODB.CursorTypeEnum.adOpenKeyset, ADODB.LockTypeEnum.adLockOptimistic, -1);
                    for (int OpPos = 1; !Rs.EOF; OpPos++)
                    {
                        // ObjPreguntaID is reused here to hold the option id, since the question
                        // index is no longer needed after the group links.
                        ObjPreguntaID = Convert.ToInt64(Rs.Fields["ID"].Value);
                        Sql = "Insert into pof_pos_opcion_form (frm_id,fm_id,preg_id,op_id,pof_pos) ";
                        Sql = (((((Sql + " values(" + FID.ToString()) + "," + FFormaID.ToString()) + "," + PIDs[i9].ToString()) + "," + ObjPreguntaID.ToString()) + "," + OpPos.ToString()) + ");";
                        C.ActiveConnection = Conn;
                        C.CommandText = Sql;
                        C.Execute(out NOVALUE, ref NOVALUE, 0);
                        Rs.MoveNext();
                    }
                    Rs.Close();
                }
            }
            // Commits the questions, links, form, groups and versions as one unit.
            Conn.CommitTrans();
            Conn.Close();
        }
        /// <summary>
        /// Inserts a question row and its text, and returns the new preg_id, or 0 if the id query
        /// returns no row. GL is placed inside quotes as given, so it must not contain a single
        /// quote.
        /// </summary>
        private static long CreateCommonBase(ADODB.Connection cn, string FP, string TP, string GL, long USUID)
        {
            ADODB.Recordset A = new ADODB.RecordsetClass();
            ADODB.Command B = new ADODB.CommandClass();
            object NOVALUE = System.Type.Missing;
            string Sql = "";
            long PID = 0L;
            Sql = "Insert into preg_pregunta (tp_id,fp_id,usu_id,preg_fecha_creacion,preg_publica,preg_fijar_pos) ";
            // tp_id receives this method's TP parameter and fp_id its FP parameter, in the order
            // given by the caller.
            Sql = (Sql + " values(" + TP + "," + FP) + "," + USUID.ToString()+",now(),0,0);";
            B.ActiveConnection = cn;
            B.CommandText = Sql;
            B.Execute(out NOVALUE, ref NOVALUE, 0);
            Sql = "Select @@IDENTITY as ID;";
            A.Open(Sql, cn, ADODB.CursorTypeEnum.adOpenKeyset, ADODB.LockTypeEnum.adLockOptimistic, -1);
            // If no id row comes back, PID stays 0 and the text row below is still inserted with
            // preg_id 0.
            if (A.RecordCount > 0)
            {
                PID = Convert.ToInt64(A.Fields["ID"].Value);
            }
            A.Close();
            Sql = "Insert into glpr_glosa_pregunta (glpr_glosa,preg_id) values ('" + GL + "'," + PID.ToString() + ");";
            B.ActiveConnection = cn;
            B.CommandText = Sql;
            B.Execute(out NOVALUE, ref NOVALUE, 0);
            return PID;
        }

        /// <summary>
        /// Inserts numop options numbered "opcion 1" to "opcion n", all with op_valor 0, then picks
        /// one of them at random and sets its value to 100. With numop 0 nothing is inserted, no
        /// row is found and no update runs.
        /// </summary>
        private static void CreateSM(ADODB.Connection cn, long PID, int numop)
        {
            ADODB.Recordset A = new ADODB.RecordsetClass();
            ADODB.Command B = new ADODB.CommandClass();
            object NOVALUE = System.Type.Missing;
            string Sql = "";
            long NID = 0L;
            for (int i = 0; i < numop; i++)
            {
                Sql = "Insert into op_opcion (preg_id,op_glosa,op_valor) ";
                Sql = (Sql + " values(" + PID.ToString()) + ",'opcion " + (i + 1).ToString() + "',0);";
                B.ActiveConnection = cn;
                B.CommandText = Sql;
                B.Execute(out NOVALUE, ref NOVALUE, 0);
            }
            // Picks one option id of this question at random through the database's own random()
            // ordering.
            Sql = "select op_id as ID from op_opcion where preg_id = " + PID.ToString() + " order by random() limit 1;";
            A.Open(Sql, cn, ADODB.CursorTypeEnum.adOpenKeyset, ADODB.LockTypeEnum.adLockOptimistic, -1);
            if (A.RecordCount > 0)
            {
                 NID = Convert.ToInt64(A.Fields["ID"].Value);
            }
            A.Close();
            if (NID > 0L)
            {
                Sql = "update op_opcion set op_valor = 100 ";
                Sql = (Sql + " where op_id = " + NID.ToString()) + ";";
                B.ActiveConnection = cn;
                B.CommandText = Sql;
                B.Execute(out NOVALUE, ref NOVALUE, 0);
            }
        }

        /// <summary>
        /// Formas holds version ids, and NumAl is the number of students to spread across them.
        /// IDBASE is the first student identifier, and each student uses the next identifier in
        /// turn. All versions are treated as belonging to the form of Formas[0].
        /// </summary>
        public static void LoadResults(ArrayList Formas, long IDBASE, int NumAl)
        {
            ADODB.Connection Conn = new ADODB.ConnectionClass();
            ADODB.Recordset Rs = new ADODB.RecordsetClass();
            ADODB.Command C = new ADODB.CommandClass();
            object NOVALUE = System.Type.Missing;
            string Sql = "";
            ArrayList PIDs = new ArrayList();
            ArrayList TPs = new ArrayList();
            long FID = 0L;
            long ALID = 0L;
            long OID = 0L;
            // The same local image file is read once for every student, and File.ReadAllBytes
            // throws if the file is absent.
            string ImageURL = "c:\\asm_logo_corp_180.png";
            Conn.Open(bratelin.GlobalParams.ConnStr, null, null, 0);
            Conn.BeginTrans();
            // Only Formas[0] is used to find FID; the question list read next is reused for every
            // version in Formas.
            Sql = "select frm_id as ID from fm_forma where fm_id = " + Formas[0].ToString() + ";";
            Rs.Open(Sql, Conn, ADODB.CursorTypeEnum.adOpenKeyset, ADODB.LockTypeEnum.adLockOptimistic, -1);
            if (Rs.RecordCount > 0)
            {
                FID = Convert.ToInt64(Rs.Fields["ID"].Value);
            }
            Rs.Close();
            // TPs[l] holds the fp_id of PIDs[l], and the two lists stay aligned by index.
            Sql = "select P.preg_id as ID,fp_id from preg_pregunta P join ";
            Sql = ((Sql + "preg_pregunta_frm_formulario PF on frm_id = " + FID.ToString()) + " ") + "and P.preg_id = PF.preg_id;";
            Rs.Open(Sql, Conn, ADODB.CursorTypeEnum.adOpenKeyset, ADODB.LockTypeEnum.adLockOptimistic, -1);
            while (!Rs.EOF)
            {
                PIDs.Add(Convert.ToInt64(Rs.Fields["ID"].Value));
                TPs.Add(Convert.ToInt64(Rs.Fields["fp_id"].Value));
                Rs.MoveNext();
            }
            Rs.Close();
            System.Random rnd = new System.Random();
            // Integer division, for example NumAl 10 with 3 versions gives 3 students each, so
            // only 9 students are written.
            int AlPerFM = NumAl / Formas.Count;
            for (int i = 1; i <= Formas.Count; i++)
            {
                for (int j = 1; j <= AlPerFM; j++)
                {
                    ALID = 0L;
                    // Reuses a student whose identifier matches the current IDBASE, and otherwise
                    // inserts one and reads its id back by the same identifier.
                    Sql = "Select alu_id as ID from alu_alumno where alu_identificador = " + IDBASE.ToString() + " ;";
                    Rs.Open(Sql, Conn, ADODB.CursorTypeEnum.adOpenKeyset, ADODB.LockTypeEnum.adLockOptimistic, -1);
                    if (Rs.RecordCount > 0)
                    {
                        ALID = Convert.ToInt64(Rs.Fields["ID"].Value);
                    }
                    Rs.Close();
                    if (ALID <= 0L)
                    {
                        Sql = "Insert into alu_alumno(alu_identificador) values(" + IDBASE.ToString() + ");";
                        C.ActiveConnection = Conn;
                        C.CommandText = Sql;
                        C.Execute(out NOVALUE, ref NOVALUE, 0);
                        Sql = "Select alu_id as ID from alu_alumno where alu_identificador = " + IDBASE.ToString() + " ;";
                        Rs.Open(Sql, Conn, ADODB.CursorTypeEnum.adOpenKeyset, ADODB.LockTypeEnum.adLockOptimistic, -1);
                        if (Rs.RecordCount > 0)
                        {
                            ALID = Convert.ToInt64(Rs.Fields["ID"].Value);
                        }
                        Rs.Close();
                    }
                    // IDBASE advances once per student across all versions, so the identifiers run
                    // IDBASE, IDBASE+1, ... without reset between versions.
                    IDBASE++;
                    // Existing links, images and old marks for this student and version are
                    // deleted first so a rerun does not add duplicates.
                    Sql = "Delete From fm_forma_alu_alumno where alu_id = " + ALID.ToString() + " and ";
                    Sql = Sql + "fm_id = " + Formas[i - 1].ToString() + "; ";
                    // Each Command is created fresh before reuse, so parameters left from an
                    // earlier statement are not carried along.
                    C = new ADODB.CommandClass();
                    C.ActiveConnection = Conn;
                    C.CommandText = Sql;
                    C.Execute(out NOVALUE, ref NOVALUE, 0);
                    Sql = "insert into fm_forma_alu_alumno (fm_id,alu_id) ";
                    Sql = (Sql + "values (" + Formas[i - 1].ToString()+ "," + ALID.ToString()) + ");";
                    C.ActiveConnection = Conn;
                    C.CommandText = Sql;
                    C.Execute(out NOVALUE, ref NOVALUE, 0);
                    Sql = "Delete From rpimg_respaldo_imagen where alu_id = " + ALID.ToString() + " and ";
                    Sql = Sql + "fm_id = " + Formas[i - 1].ToString() + "; ";
                    C.ActiveConnection = Conn;
                    C.CommandText = Sql;
                    C.Execute(out NOVALUE, ref NOVALUE, 0);
                    Sql = "Delete From ma_marca_alumno where alu_id = " + ALID.ToString() + " and ";
                    Sql = Sql + "fm_id = " + Formas[i - 1].ToString() + "; ";
                    C.CommandText = Sql;
                    C.Execute(out NOVALUE, ref NOVALUE, 0);
                    Sql = "Delete From mp_marca_profe where alu_id = " + ALID.ToString() + " and ";
                    Sql = Sql + "fm_id = " + Formas[i - 1].ToString() + "; ";
                    C.CommandText = Sql;
                    C.Execute(out NOVALUE, ref NOVALUE, 0);
                    byte[] fileBytes = System.IO.File.ReadAllBytes(ImageURL);
                    // The image row is inserted without its file first. Because older rows for
                    // this student and version were just deleted, the select below finds this
                    // row's id.
                    Sql = "insert into rpimg_respaldo_imagen (fm_id,alu_id) values (" + Formas[i - 1].ToString()+ "," + ALID.ToString() + ")";
                    C = new ADODB.CommandClass();
                    C.ActiveConnection = Conn;
                    C.CommandText = Sql;
                    C.Execute(out NOVALUE, ref NOVALUE, 0);
                    Sql = "Select rpimg_id as ID from rpimg_respaldo_imagen where fm_id = " + Formas[i - 1].ToString() + " and alu_id = " + ALID.ToString() + ";";
                    long IID = 0;
                    Rs.Open(Sql, Conn, ADODB.CursorTypeEnum.adOpenKeyset, ADODB.LockTypeEnum.adLockOptimistic, -1);
                    if (Rs.RecordCount > 0)
                    {
                        IID = Convert.ToInt64(Rs.Fields["ID"].Value);
                    }
                    Rs.Close();
                    // The bytes are bound to the ? placeholder as a long binary parameter rather
                    // than written into the SQL text.
                    Sql = "update rpimg_respaldo_imagen set rpimg_file = ? where rpimg_id = " + IID.ToString() + ";";
                    C = new ADODB.CommandClass();
                    C.ActiveConnection = Conn;
                    C.CommandType = ADODB.CommandTypeEnum.adCmdText;
                    ADODB.Parameter P = new ADODB.ParameterClass();
                    P.Type = ADODB.DataTypeEnum.adLongVarBinary;
                    P.Value = fileBytes;
                    P.Size = fileBytes.Length;
                    P.Name = "lala";
                    P.Direction = ADODB.ParameterDirectionEnum.adParamInput;
                    C.Parameters.Append(P);
                    C.CommandText = Sql;
                    object o = System.Type.Missing;
                    C.Execute(out o, ref o, 0);
                    // A new Command is used so that the binary parameter appended above is not
                    // attached to the mark inserts.
                    C = new ADODB.CommandClass();
                    for (int l = 0; l < PIDs.Count; l++)
                    {
                        // fp_id 6 marks an open question, which gets a teacher mark; every other
                        // question gets a chosen option.
                        if (Convert.ToInt64(TPs[l]) == 6L)
                        {
                            Sql = "Insert into mp_marca_profe (frm_id,fm_id,preg_id,alu_id,mp_valor) ";
                            // rnd.Next(0, 100) returns 0 to 99 inclusive, because the upper bound
                            // is excluded.
                            Sql = ((((Sql + " values(" + FID.ToString()) + "," + Formas[i - 1].ToString()) + "," + PIDs[l].ToString()) + "," + ALID.ToString()) + "," + rnd.Next(0, 100).ToString() + ");";
                            C.ActiveConnection = Conn;
                            C.CommandText = Sql;
                            NOVALUE = System.Type.Missing;
                            C.Execute(out NOVALUE, ref NOVALUE, 0);
                        }
                        else
                        {
                            // Chooses one random option of the question as the student's answer;
                            // the mark is inserted only when an option id above 0 is held.
                            Sql = "select op_id as ID from op_opcion where preg_id = " + PIDs[l].ToString() + " order by random() limit 1;";
                            Rs.Open(Sql, Conn, ADODB.CursorTypeEnum.adOpenKeyset, ADODB.LockTypeEnum.adLockOptimistic, -1);
                            if (Rs.RecordCount > 0)
                            {
                                OID = Convert.ToInt64(Rs.Fields["ID"].Value);
                            }
                            Rs.Close();
                            if (OID > 0L)
                            {
                                Sql = "Insert into ma_marca_alumno (frm_id,fm_id,preg_id,alu_id,op_id) ";
                                Sql = (((((Sql + " values(" + FID.ToString()) + "," + Formas[i - 1].ToString()) + "," + PIDs[l].ToString()) + "," + ALID.ToString()) + "," + OID.ToString()) + ");";
                                C.ActiveConnection = Conn;
                                C.CommandText = Sql;
                                NOVALUE = System.Type.Missing;
                                C.Execute(out NOVALUE, ref NOVALUE, 0);
                            }
                        }
                    }
                }
            }
            // All students, links, images and marks are committed together.
            Conn.CommitTrans();
            Conn.Close();
        }
    }
}
