/*
 * Loads one exam form and its results from the database through ADODB and exposes them as
 * read-only objects. The Formulario constructor opens one connection and runs a fixed sequence of
 * queries. It reads the latest correction id first, then the header, formas, weighted groups,
 * per-forma questions and the four histogram lists, and finally builds one ResultadoAlumno per
 * student and forma while advancing a progress bar on the UI thread. The detail and histogram
 * lists must be filled before the student loop, because every ResultadoAlumno receives them.
 * Alumno and ParametrosGenerales each open their own connection to read one student row or the
 * first global-parameters row, and Forma is an id-ordered value holder.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Threading;
using ADODB;

namespace bratelin.CR_Wizard
{
	/// <summary>
	/// Everything is loaded inside the constructor, so a built instance needs no further database
	/// access; the Resultado* methods only aggregate the in-memory results.
	/// </summary>
	public class Formulario
	{
		private long id;
		private string nombre="";
		private string descr="";
		private string pobjetivo="";
		private string fecharend="";
		private string autor="";
		/// <summary>
		/// The four histo lists are shared with every ResultadoAlumno by ref during loading, so
		/// after construction they hold whatever those objects have written into them.
		/// </summary>
		private ArrayList histopreg=new ArrayList();
		private ArrayList histogrupo=new ArrayList();
		private ArrayList histoclp=new ArrayList();
		private ArrayList histoobj=new ArrayList();
		private ArrayList detallepreguntas=new ArrayList();
		private ArrayList detalleformas=new ArrayList();
		private ArrayList detallegrupos=new ArrayList();
		private ArrayList resultados=new ArrayList();
		/// <summary>
		/// Placeholder only; the constructor replaces it with the mode of the first question row.
		/// </summary>
		private InfoPregunta.Tipo modo=InfoPregunta.Tipo.IxlabexOMR;
        public Formulario(long FRMID)
        {   
            Connection conn=new ConnectionClass();
            Recordset rs=new RecordsetClass();
            string sqlstmt;
            int RecCount=0,CPos;
            double REFS=0,acum=0;
            DateTime FRMDATE=DateTime.Now;
            // Stays -1 when the form has no correction row; that value is still used as co_id in
            // the group-weight join and passed to every InfoPregunta.
            long DETID = -1;
            id=FRMID;
            // Only the UI culture of the current thread is changed; ToShortDateString below
            // formats with CurrentCulture, which this line does not touch.
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(GlobalParams.lang);
            conn.Open(GlobalParams.ConnStr,null,null,(int)ConnectModeEnum.adModeUnknown);

            // Ordering uses only the date part, so two corrections on the same day have no defined
            // order between them and either may be picked.
            sqlstmt="Select co_id as ID, date(co_fecha) as DT from co_correccion where frm_id = "+FRMID.ToString()+" ";
            sqlstmt+="order by DT DESC limit 1;";
            rs.Open(sqlstmt,conn,CursorTypeEnum.adOpenKeyset,LockTypeEnum.adLockOptimistic,-1);

            // The ActualSize > 0 test, used throughout this file, treats NULL or empty fields as
            // absent and leaves the field's default value in place.
            if((rs.RecordCount>0)&&(rs.Fields["ID"].ActualSize>0))
            {
                DETID=Convert.ToInt64(rs.Fields["ID"].Value);
            }

            rs.Close();
            sqlstmt="Select frm_nombre,frm_descr,cur_nombre,date(frm_fecha_rend) as DT,usu_nombre_1,usu_nombre_2,usu_apellido_1,usu_apellido_2 ";
            sqlstmt+="from frm_formulario FRM ";
            sqlstmt+="join cur_curso CU ";
            sqlstmt+="on FRM.cur_id = CU.cur_id ";
            // All three joins are inner and the frm_id filter sits in the user join, so a form
            // without a matching course or user returns no row and every header field stays empty.
            sqlstmt+="join usu_usuario US on frm_id = "+FRMID.ToString()+" ";
            sqlstmt+="and FRM.usu_id = US.usu_id; ";
            rs.Open(sqlstmt,conn,CursorTypeEnum.adOpenKeyset,LockTypeEnum.adLockOptimistic,-1);
            if(rs.RecordCount>0)
            {
                if(rs.Fields["frm_nombre"].ActualSize>0)
				{
                    nombre=rs.Fields["frm_nombre"].Value.ToString();
				}

                if(rs.Fields["frm_descr"].ActualSize>0)
				{
                    descr=rs.Fields["frm_descr"].Value.ToString();
				}

                if(rs.Fields["cur_nombre"].ActualSize>0)
				{
                    pobjetivo=rs.Fields["cur_nombre"].Value.ToString();
				}

                if(rs.Fields["DT"].ActualSize>0)
				{
                    FRMDATE=Convert.ToDateTime(rs.Fields["DT"].Value);
				}

                // The author is the first name followed by both surnames, each joined with one
                // space; if the first name is empty the result starts with a space.
                if(rs.Fields["usu_nombre_1"].ActualSize>0)
				{
                    autor+=rs.Fields["usu_nombre_1"].Value.ToString();
				}

                if(rs.Fields["usu_apellido_1"].ActualSize>0)
				{
                    autor+=" "+rs.Fields["usu_apellido_1"].Value.ToString();
				}

                if(rs.Fields["usu_apellido_2"].ActualSize>0)
				{
                    autor+=" "+rs.Fields["usu_apellido_2"].Value.ToString();
				}

                // When frm_fecha_rend is NULL, FRMDATE keeps DateTime.Now, so the shown date
                // becomes the load date.
                fecharend=FRMDATE.ToShortDateString();
            }

            rs.Close();
            sqlstmt="Select fm_id as ID,fm_nombre as NOMBRE,fm_descr as DESCR from fm_forma ";
            sqlstmt+="where frm_id = "+FRMID.ToString()+" order by 1; ";
            rs.Open(sqlstmt,conn,CursorTypeEnum.adOpenKeyset,LockTypeEnum.adLockOptimistic,-1);
            CPos=0;
            // Display names come from row position in id order, not from fm_nombre: the first
            // forma becomes the localized prefix plus " A", the second plus " B". The ten letters
            // mean an eleventh forma would index past the string and throw.
            String SLetters="ABCDEFGHIJ",fm_name,fm_descr;
            while(!rs.EOF)
            {
                fm_name=CR_Locale.CR_GEN_FORMA+" "+SLetters[CPos];
                fm_descr="";
                if(rs.Fields["DESCR"].ActualSize>0)
				{
                    fm_descr=rs.Fields["DESCR"].Value.ToString();
				}

                detalleformas.Add(new Forma(Convert.ToInt64(rs.Fields["ID"].Value),fm_name,fm_descr));
                rs.MoveNext();
                CPos++;
            }

            rs.Close();

			string gname,gdescr;
			int johgen;

            // Groups are those used by any question of this form. The left join keeps groups
            // without a weight for correction DETID, and their NULL POND becomes 0 through johgen.
            sqlstmt="Select distinct(G.grp_id) as ID,G.grp_nombre as NOMBRE,G.grp_descr as DESCR, PG.pg_ponderacion as POND ";
            sqlstmt+="from grp_grupo_preg G join preg_pregunta_frm_formulario PF ";
            sqlstmt+="on PF.frm_id = "+FRMID.ToString()+" and G.grp_id = PF.grp_id ";
            sqlstmt+="left join pg_ponderacion_grupo PG on co_id = "+DETID.ToString()+" ";
            sqlstmt+="and G.grp_id = PG.grp_id ";
            sqlstmt+="order by 1;";
            rs.Open(sqlstmt,conn,CursorTypeEnum.adOpenKeyset,LockTypeEnum.adLockOptimistic,-1);
            while(!rs.EOF)
            {   
				gname="";
				gdescr="";
				johgen=0;
                if(rs.Fields["NOMBRE"].ActualSize>0)
				{
                    gname=rs.Fields["NOMBRE"].Value.ToString();
				}

                if(rs.Fields["DESCR"].ActualSize>0)
				{
                    gdescr=rs.Fields["DESCR"].Value.ToString();
				}

                if(rs.Fields["POND"].ActualSize>0)
				{
                    johgen=Convert.ToInt32(rs.Fields["POND"].Value);
				}

                detallegrupos.Add(new GrupoPregunta(Convert.ToInt64(rs.Fields["ID"].Value),gname,gdescr,
                                                    johgen));
                rs.MoveNext();
            }

            rs.Close();
            // One entry per question and forma pair, sorted by question id then forma id, so a
            // question that appears on two formas is added twice.
            sqlstmt="Select preg_id,fm_id from fm_forma_preg_pregunta_frm_formulario where frm_id = "+FRMID.ToString()+" ";
            sqlstmt+="order by 1,2 ASC;";
            rs.Open(sqlstmt,conn,CursorTypeEnum.adOpenKeyset,LockTypeEnum.adLockOptimistic,-1);
            while(!rs.EOF)
            {
                detallepreguntas.Add(new InfoPregunta(Convert.ToInt64(rs.Fields["preg_id"].Value),
                                                        Convert.ToInt64(rs.Fields["fm_id"].Value),
                                                        FRMID,
                                                        DETID
                                                    ));
                rs.MoveNext();
            }

            rs.Close();
            // The form-wide mode is read from the first question entry, so the form needs at least
            // one row in the query above or this cast-and-index throws.
            InfoPregunta IP=(InfoPregunta)detallepreguntas[0];
            modo=IP.Modo;
            sqlstmt="Select Count(preg_id) as C from preg_pregunta_frm_formulario where frm_id = "+FRMID.ToString();
            rs.Open(sqlstmt,conn,CursorTypeEnum.adOpenKeyset,LockTypeEnum.adLockOptimistic,-1);
            Convert.ToInt32(rs.Fields["C"].Value);
            rs.Close();
            // The literal ' ' makes every question histogram entry carry a one-space name instead
            // of a stored one.
            sqlstmt="Select PF.preg_id as ID, ' ' as Nombre from preg_pregunta_frm_formulario PF ";
            sqlstmt+="where PF.frm_id = "+FRMID.ToString()+" ";
            sqlstmt+="order by 1 ASC;";
            rs.Open(sqlstmt,conn,CursorTypeEnum.adOpenKeyset,LockTypeEnum.adLockOptimistic,-1);
            while(!rs.EOF)
            {
                histopreg.Add(new HistoData(Convert.ToInt64(rs.Fields["ID"].Value),
                        rs.Fields["Nombre"].Value.ToString()));
                rs.MoveNext();
            }

            rs.Close();
            sqlstmt="Select distinct(G.grp_id) as ID,G.grp_nombre as Nombre from grp_grupo_preg G join preg_pregunta_frm_formulario PF ";
            sqlstmt+="on PF.frm_id = "+FRMID.ToString()+" and G.grp_id = PF.grp_id ";
            sqlstmt+="order by 1 ASC;";
            rs.Open(sqlstmt,conn,CursorTypeEnum.adOpenKeyset,LockTypeEnum.adLockOptimistic,-1);
            while(!rs.EOF)
            {
                histogrupo.Add(new HistoData(Convert.ToInt64(rs.Fields["ID"].Value),
                    rs.Fields["Nombre"].Value.ToString()));
                rs.MoveNext();
            }

            rs.Close();
            // Classifications are deduplicated by id across all questions of the form, so a
            // classification shared by five questions yields one entry.
            sqlstmt="Select distinct(C.clp_id) as ID,C.clp_nombre as Nombre from clp_clasif_preg C join preg_pregunta_clp_clasif_preg PC ";
            sqlstmt+="on C.clp_id = PC.clp_id join preg_pregunta_frm_formulario PF ";
            sqlstmt+="on frm_id = "+FRMID.ToString()+" ";
            sqlstmt+="and PC.preg_id = PF.preg_id order by 1 ASC;";
            rs.Open(sqlstmt,conn,CursorTypeEnum.adOpenKeyset,LockTypeEnum.adLockOptimistic,-1);
            while(!rs.EOF)
            {
                histoclp.Add(new HistoData(Convert.ToInt64(rs.Fields["ID"].Value),
                    rs.Fields["Nombre"].Value.ToString()));
                rs.MoveNext();
            }

            rs.Close();
            // Objectives follow the same pattern as the classifications above: one distinct entry
            // per objective linked to any question of the form.
            sqlstmt="Select distinct(O.obj_id) as ID,O.obj_nombre as Nombre from obj_objetivo O join preg_pregunta_obj_objetivo OP ";
            sqlstmt+="on O.obj_id = OP.obj_id join preg_pregunta_frm_formulario PF ";
            sqlstmt+="on frm_id = "+FRMID.ToString()+" ";
            sqlstmt+="and OP.preg_id = PF.preg_id order by 1 ASC;";
            rs.Open(sqlstmt,conn,CursorTypeEnum.adOpenKeyset,LockTypeEnum.adLockOptimistic,-1);
            while(!rs.EOF)
            {
                histoobj.Add(new HistoData(Convert.ToInt64(rs.Fields["ID"].Value),
                    rs.Fields["Nombre"].Value.ToString()));
                rs.MoveNext();
            }

            rs.Close();
            // One row per student and forma assignment, ordered by student then forma.
            sqlstmt="Select FA.alu_id as AID,F.fm_id as FID from fm_forma F join fm_forma_alu_alumno FA ";
            sqlstmt+="on F.frm_id = "+FRMID.ToString()+" and F.fm_id = FA.fm_id order by 1,2 ASC;";
            rs.Open(sqlstmt,conn,CursorTypeEnum.adOpenKeyset,LockTypeEnum.adLockOptimistic,-1);
            RecCount=rs.RecordCount;
            // Each row advances the bar by an equal share; with 40 rows REFS is 2.5, and after
            // three rows acum is 7.5, which shows as 7. With zero rows the division yields
            // Infinity, but the loop body never runs.
            REFS=100d/RecCount;
            acum=0;
            while(!rs.EOF)
            {
                // The histogram lists are passed by ref and the detail lists by value, which means
                // ResultadoAlumno sees the same list instances that this object later exposes.
                resultados.Add(new ResultadoAlumno(Convert.ToInt64(rs.Fields["FID"].Value),
                    Convert.ToInt64(rs.Fields["AID"].Value),detallepreguntas,detallegrupos,
                    ref histopreg,ref histoclp,ref histoobj,ref histogrupo));

                rs.MoveNext();
                acum+=REFS;
				// Invoke runs the update on the thread that owns the bar and blocks until it
				// finishes, which lets this constructor run off the UI thread.
				CR_FormManager.GetInstance().cr_progressbar.pb_bar.Invoke(new MethodInvoker(delegate()
				{
					CR_FormManager.GetInstance().cr_progressbar.pb_bar.Value = (int)acum;
					return;
				}));
            }

            rs.Close();
            conn.Close();
            // After all rows the bar is forced to 100, because the truncated running total can
            // stop short of it, and then the progress window is hidden.
            CR_FormManager.GetInstance().cr_progressbar.Invoke(new MethodInvoker(delegate()
            {
                CR_FormManager.GetInstance().cr_progressbar.pb_bar.Value = 100;
                CR_FormManager.GetInstance().cr_progressbar.Hide();
                return;
            }));
        }

        /// <summary>
        /// The maximum starts at 0, so an empty list or all-negative results give 0. Rounding uses
        /// Math.Round's default to-even rule, so 0.125 with DPos 2 becomes 0.12.
        /// </summary>
        public double ResultadoMayor(int DPos)
        {
            double MAYP = 0, VRS = 0;
            foreach (ResultadoAlumno RS in resultados)
            {
                VRS = RS.ResultadoFinal;
                if (VRS > MAYP)
                {
                    MAYP = VRS;
                }
            }

            MAYP = Math.Round(MAYP, DPos);
            return MAYP;
        }

        /// <summary>
        /// Seeded from the first result, so the minimum is correct for negative values, but an
        /// empty result list throws on the index.
        /// </summary>
        public double ResultadoMenor(int DPos)
        {
            double MENP = 0, VRS = 0;
            ResultadoAlumno RS = (ResultadoAlumno)resultados[0];
            MENP = RS.ResultadoFinal;
            foreach (ResultadoAlumno rss in resultados)
            {
                VRS = rss.ResultadoFinal;
                if (VRS < MENP)
                {
                    MENP = VRS;
                }
            }

            MENP = Math.Round(MENP, DPos);
            return MENP;
        }

        /// <summary>
        /// With no results the sum 0 is divided by a count of 0, giving NaN, which Math.Round
        /// returns unchanged.
        /// </summary>
        public double ResultadoPromedio(int DPos)
        {
            double TMP = 0;
            foreach (ResultadoAlumno RS in resultados)
            {
                TMP += RS.ResultadoFinal;
            }

            TMP /= resultados.Count;
            TMP = Math.Round(TMP, DPos);
            return TMP;
        }

        public long Id
		{
			get{return id;}
		}

        public string Nombre
		{
			get{return nombre;}
		}

        public string Descripcion
		{
			get{return descr;}
		}

        public string PublicoObjetivo
		{
			get{return pobjetivo;}
		}

        public string FechaRendicion
		{
			get{return fecharend;}
		}

        public string Autor
		{
			get{return autor;}
		}

        public InfoPregunta.Tipo Modo
		{
			get{return modo;}
		}

        /// <summary>
        /// These list properties return the internal ArrayList instances, so callers that modify
        /// them change this form's data.
        /// </summary>
        public ArrayList HistoPreguntas
		{
			get{return histopreg;}
		}

        public ArrayList HistoGrupos
		{
			get{return histogrupo;}
		}

        public ArrayList HistoTematicas
		{
			get{return histoclp;}
		}
	
        public ArrayList HistoObjetivos
		{
			get{return histoobj;}
		}

        public ArrayList DetallePreguntas
		{
			get{return detallepreguntas;}
		}

        public ArrayList DetalleFormas
		{
			get{return detalleformas;}
		}

        public ArrayList DetalleGrupos
		{
			get{return detallegrupos;}
		}
	
        public ArrayList Resultados
		{
			get{return resultados;}
		}
	}

    /// <summary>
    /// Reads one student row on construction using its own connection, which it closes before the
    /// name is assembled.
    /// </summary>
    public class Alumno
    {
        /// <summary>
        /// InternalID is the alu_id key passed in, while ExternalId comes from the
        /// alu_identificador column.
        /// </summary>
        private long InternalID;
        private long ExternalId;
        private string N1 = "";
        private string N2 = "";
        private string LN1 = "";
        private string LN2 = "";
        private string CName = "";
        public Alumno(long ALUID)
        {
            Connection conn = new ConnectionClass();
            Recordset rs = new RecordsetClass();
            string sqlstmt = "";
            InternalID = ALUID;
            conn.Open(GlobalParams.ConnStr, null, null, (int)ConnectModeEnum.adModeUnknown);

            sqlstmt = "Select alu_identificador,alu_nombre_1,alu_nombre_2,alu_apellido_1,alu_apellido_2 from alu_alumno ";
            sqlstmt += "where alu_id = " + ALUID.ToString() + "; ";
            rs.Open(sqlstmt, conn, CursorTypeEnum.adOpenKeyset, LockTypeEnum.adLockOptimistic, -1);
            if (rs.RecordCount > 0)
            {
                if (rs.Fields["alu_nombre_1"].ActualSize > 0)
                {
                    N1 = rs.Fields["alu_nombre_1"].Value.ToString();
                }

                if (rs.Fields["alu_nombre_2"].ActualSize > 0)
                {
                    N2 = rs.Fields["alu_nombre_2"].Value.ToString();
                }

                if (rs.Fields["alu_apellido_1"].ActualSize > 0)
                {
                    LN1 = rs.Fields["alu_apellido_1"].Value.ToString();
                }

                if (rs.Fields["alu_apellido_2"].ActualSize > 0)
                {
                    LN2 = rs.Fields["alu_apellido_2"].Value.ToString();
                }

                if (rs.Fields["alu_identificador"].ActualSize > 0)
                {
                    // The identifier column is converted to long; when it is NULL, ExternalId
                    // keeps its default of 0.
                    ExternalId = Convert.ToInt64(rs.Fields["alu_identificador"].Value);
                }

            }

            rs.Close();
            conn.Close();
            // The full name joins the non-empty parts with single spaces, for example N1 "Ana", N2
            // empty and LN1 "Rojas" give "Ana Rojas"; an empty N1 leaves a leading space.
            if (N1.Length > 0)
            {
                CName += N1;
            }

            if (N2.Length > 0)
            {
                CName += " " + N2;
            }

            if (LN1.Length > 0)
            {
                CName += " " + LN1;
            }

            if (LN2.Length > 0)
            {
                CName += " " + LN2;
            }
        }

        public long Identificador
        {
            get{return ExternalId;}
        }

        public long Id
		{
			get{return InternalID;}
		}

        public string PrimerNombre
		{
			get{return N1;}
		}

        public string SegundoNombre
		{
			get{return N2;}
		}

        public string PrimerApellido
		{
			get{return LN1;}
		}

        public string SegundoApellido
		{
			get{return LN2;}
		}

        public string NombreCompleto
		{
			get{return CName;}
		}
    }

    /// <summary>
    /// Holds a forma's id and display data; sorting an ArrayList of Forma objects orders them by
    /// id.
    /// </summary>
    public class Forma : IComparable
    {
        private string nombre;
        private string descr;
        private long id;

        public Forma(long ID, string NOMBRE, string DESCR)
        {   
			id=ID;
            nombre = NOMBRE;
            descr = DESCR;
        }

        /// <summary>
        /// This constructor sets only the id, so Nombre and Descripcion return null for such
        /// instances.
        /// </summary>
        public Forma(long ID)
        {
            id = ID;
        }

		//Intefaz IComparable - Ordenamiento de Formas por ID
        int IComparable.CompareTo(object obj)
        {
            // The cast assumes the other object is a Forma; any other type throws
            // InvalidCastException, and null throws when its id is read.
            Forma tmp = (Forma)obj;
            if (this.id > tmp.id)
            {
                return 1;
            }
            else if (this.id < tmp.id)
            {
                return -1;
            }
            else
            {
                return 0;
            }
        }

        public long Id
		{
			get{return id;}
		}

        public string Nombre
		{
			get{return nombre;}
		}

        public string Descripcion
		{
			get{return descr;}
		}
    }
    /// <summary>
    /// Reads the corporation name and the general grading parameters once on construction; any
    /// column that is NULL leaves its field at 0.
    /// </summary>
    public class ParametrosGenerales
    {
        private double nota_min, nota_max, nota_app, nota_porc;
        private double ptj_max, ptj_min, ptj_div;
        private int nota_dpos, ptj_dpos, porc_dpos;
        private string corpname = "";

        public ParametrosGenerales()
        {
            Connection conn = new ConnectionClass();
            Recordset rs = new RecordsetClass();
            string sqlstmt = "";
            conn.Open(GlobalParams.ConnStr, null, null, (int)ConnectModeEnum.adModeUnknown);

            // No ORDER BY is given, so if the table holds several rows the database decides which
            // one is read.
            sqlstmt = "Select corp_nombre as NM from corp_corporacion where 1=1 limit 1;";
            rs.Open(sqlstmt, conn, CursorTypeEnum.adOpenKeyset, LockTypeEnum.adLockOptimistic, -1);
            if ((rs.RecordCount > 0) && (rs.Fields["NM"].ActualSize > 0))
            {
                corpname = rs.Fields["NM"].Value.ToString();
            }

            rs.Close();
            // Columns are fetched with Select * and then read by name, so a missing column name
            // throws when its field is accessed.
            sqlstmt = "Select * from pg_parametros_generales where 1=1 limit 1;";
            rs.Open(sqlstmt, conn, CursorTypeEnum.adOpenKeyset, LockTypeEnum.adLockOptimistic, -1);
            if (rs.RecordCount > 0)
            {
                if (rs.Fields["pg_puntaje_max"].ActualSize > 0)
                {
                    ptj_max = Convert.ToDouble(rs.Fields["pg_puntaje_max"].Value);
                }

                if (rs.Fields["pg_puntaje_min"].ActualSize > 0)
                {
                    ptj_min = Convert.ToDouble(rs.Fields["pg_puntaje_min"].Value);
                }

                if (rs.Fields["pg_puntaje_div"].ActualSize > 0)
                {
                    ptj_div = Convert.ToDouble(rs.Fields["pg_puntaje_div"].Value);
                }

                if (rs.Fields["pg_nota_max"].ActualSize > 0)
                {
                    nota_max = Convert.ToDouble(rs.Fields["pg_nota_max"].Value);
                }

                if (rs.Fields["pg_nota_min"].ActualSize > 0)
                {
                    nota_min = Convert.ToDouble(rs.Fields["pg_nota_min"].Value);
                }

                if (rs.Fields["pg_nota_app"].ActualSize > 0)
                {
                    nota_app = Convert.ToDouble(rs.Fields["pg_nota_app"].Value);
                }

                if (rs.Fields["pg_nota_porc"].ActualSize > 0)
                {
                    nota_porc = Convert.ToDouble(rs.Fields["pg_nota_porc"].Value);
                }

                if (rs.Fields["pg_ndec_porc"].ActualSize > 0)
                {
                    porc_dpos = Convert.ToInt32(rs.Fields["pg_ndec_porc"].Value);
                }

                if (rs.Fields["pg_ndec_nota"].ActualSize > 0)
                {
                    nota_dpos = Convert.ToInt32(rs.Fields["pg_ndec_nota"].Value);
                }

                if (rs.Fields["pg_ndec_ptje"].ActualSize > 0)
                {
                    ptj_dpos = Convert.ToInt32(rs.Fields["pg_ndec_ptje"].Value);
                }

            }

            rs.Close();
            conn.Close();
            // A missing or empty corporation name is replaced by "-" so callers always receive a
            // non-empty string.
            if (corpname.Length <= 0)
            {
                corpname = "-";
            }
        }

        public double NotaMin
        {
            get{return nota_min;}
        }

        public double NotaMax
		{
			get{return nota_max;}
		}

        public double NotaAprobacion
		{
			get{return nota_app;}
		}

        public double NotaPorcentajeCalc
		{
			get{return nota_porc;}
		}

        public double PuntajeMin
		{
			get{return ptj_min;}
		}

        public double PuntajeMax
		{
			get{return ptj_max;}
		}
	
        /// <summary>
        /// Returns the value read from pg_puntaje_div.
        /// </summary>
        public double PuntajeCastigo
		{
			get{return ptj_div;}
		}
	
        public int PuntajeNumDecimales
		{
			get{return ptj_dpos;}
		}
	
        public int NotaNumDecimales
		{
			get{return nota_dpos;}
		}
	
        public int PorcentajeNumDecimales
		{
			get{return porc_dpos;}
		}

        public string Corporacion
		{
			get{return corpname;}
		}
    }
}
