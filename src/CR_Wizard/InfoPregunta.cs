/*
 * Describes one question as it appears on one form: its sequence, format, answer key, weight,
 * group, topics and objectives. The four-argument constructor fills these from the database with
 * three queries on one connection that it opens and closes itself; the three-argument one only
 * builds a search key. Instances are ordered by id then form id, by default or through sortPidAsc,
 * and by sequence then form id through sortSecAsc, so callers can sort and binary-search lists of
 * questions.
 */
using System;
using ADODB;
using System.Collections;

namespace bratelin.CR_Wizard
{
	public class InfoPregunta : IComparable
	{
		private long id;
		private int sec;
		private int formato;
		private int ponderacion;
		private int mcorrecta;
		private int valorcorrecta;
		private long grupoid;
		private long formaid;
		private long opid_correcta;

		public enum Tipo{
			BrateLin = 1,
			IxlabexOMR = 2
		}

		private Tipo modo = Tipo.IxlabexOMR;
		/// <summary>
		/// Classification and objective ids linked to the question; only the database constructor
		/// fills them, and the key constructor leaves them empty.
		/// </summary>
		private ArrayList objid = new ArrayList();
		private ArrayList temaid = new ArrayList();
		
		/// <summary>
		/// Lightweight instance used as a BinarySearch key; every field other than id, form and
		/// sequence keeps its default.
		/// </summary>
		public InfoPregunta(long PID, long FMID, int SecTemp)
		{
			id = PID;
			formaid = FMID;
			sec = SecTemp;
		}

		/// <summary>
		/// Loads question PID within form FMID, using FRMID and COID to select the position data
		/// and the weight. Columns that come back empty are skipped, so their fields stay zero.
		/// </summary>
		public InfoPregunta(long PID, long FMID, long FRMID, long COID)
		{
			Connection cnn = new Connection();
			Recordset recset = new Recordset();
			string SqlComm="";
			
			id = PID;
			formaid = FMID;

			cnn.Open(GlobalParams.ConnStr,null,null,0); 
			
			
			// Joins the question with its form and questionnaire, and left-joins the weight and
			// the options with a positive value; only the first row in ascending VAL order is
			// read.
			SqlComm  = "Select Preg.tp_id as TPID, Preg.fp_id as FPID,";
			SqlComm += "pof_pos as MC, fpf_pos as SEC, op_valor as VAL, PP.pp_ponderacion as POND, ";
			SqlComm += "grp_id, O.op_id as OID ";
			SqlComm += "from preg_pregunta Preg join fm_forma_preg_pregunta_frm_formulario FP ";
			SqlComm += "on Preg.preg_id = " + PID.ToString() + " ";
			SqlComm += "and Preg.preg_id = FP.preg_id ";
			SqlComm += "and FP.fm_id = " + FMID.ToString() + " ";
			SqlComm += "join preg_pregunta_frm_formulario PFormu ";
			SqlComm += "on PFormu.frm_id = " + FRMID.ToString() + " ";
			SqlComm += "and Preg.preg_id = PFormu.preg_id ";
			SqlComm += "left join pp_ponderacion_preg PP ";
			SqlComm += "on Preg.preg_id = PP.preg_id ";
			SqlComm += "and PP.frm_id = " + FRMID.ToString() + " ";
			SqlComm += "and PP.co_id = " + COID.ToString() + " ";
			SqlComm += "left join  pof_pos_opcion_form PO ";
			SqlComm += "on FP.preg_id = PO.preg_id ";
			SqlComm += "and FP.fm_id = PO.fm_id ";
			SqlComm += "left join op_opcion O ";
			SqlComm += "on PO.op_id = O.op_id ";
			SqlComm += "and op_valor > 0 order by VAL ASC limit 1; ";

			recset.Open (SqlComm, cnn, ADODB.CursorTypeEnum.adOpenKeyset, ADODB.LockTypeEnum.adLockOptimistic, -1);
			// With no matching row, the scalar fields stay at their defaults, and the topic and
			// objective queries still run.
			if(recset.RecordCount > 0)
			{
				if(recset.Fields["FPID"].ActualSize > 0)
				{
					formato = GlobalParams.Tpp2Num(Convert.ToInt32(recset.Fields["FPID"].Value));
				}
				// A type id of 1 switches the mode to BrateLin; any other value keeps IxlabexOMR.
				if(Convert.ToInt32(recset.Fields["TPID"].Value) == 1)
				{
					modo = Tipo.BrateLin;
				}
				if(recset.Fields["OID"].ActualSize > 0)
				{
					opid_correcta = Convert.ToInt64(recset.Fields["OID"].Value);
				}

				if(recset.Fields["MC"].ActualSize > 0)
				{
					mcorrecta = Convert.ToInt32(recset.Fields["MC"].Value);
				}
				if(recset.Fields["SEC"].ActualSize > 0)
				{
					sec = Convert.ToInt32(recset.Fields["SEC"].Value);
				}
				if(recset.Fields["POND"].ActualSize > 0)
				{
					ponderacion = Convert.ToInt32(recset.Fields["POND"].Value);
				}
				if(recset.Fields["VAL"].ActualSize > 0)
				{
					valorcorrecta = Convert.ToInt32(recset.Fields["VAL"].Value);
				}
				if(recset.Fields["grp_id"].ActualSize > 0)
				{
					grupoid = Convert.ToInt64(recset.Fields["grp_id"].Value);
				}
			}
			recset.Close ();

			// Collects every classification id linked to the question; the left join can return a
			// row with an empty clp_id, and that row is skipped.
			SqlComm = "Select clp_id ";
			SqlComm += "from preg_pregunta Preg join fm_forma_preg_pregunta_frm_formulario FP ";
			SqlComm += "on Preg.preg_id = " + PID.ToString() + " ";
			SqlComm += "and Preg.preg_id = FP.preg_id ";
			SqlComm += "and FP.fm_id = " + FMID.ToString() + " ";
			SqlComm += "left join preg_pregunta_clp_clasif_preg CLP ";
			SqlComm += "on Preg.preg_id = CLP.preg_id ";

			recset.Open (SqlComm, cnn, ADODB.CursorTypeEnum.adOpenKeyset, ADODB.LockTypeEnum.adLockOptimistic, -1);
			while(!recset.EOF){
				if(recset.Fields["clp_id"].ActualSize > 0)
				{
					temaid.Add(Convert.ToInt64(recset.Fields["clp_id"].Value));
				}
				recset.MoveNext();
			}
			recset.Close ();

			// Same pattern, for objective ids.
			SqlComm = "Select obj_id ";
			SqlComm += "from preg_pregunta Preg join fm_forma_preg_pregunta_frm_formulario FP ";
			SqlComm += "on Preg.preg_id = " + PID.ToString() + " ";
			SqlComm += "and Preg.preg_id = FP.preg_id ";
			SqlComm += "and FP.fm_id = " + FMID.ToString() + " ";
			SqlComm += "left join preg_pregunta_obj_objetivo OBJ ";
			SqlComm += "on Preg.preg_id = OBJ.preg_id ";

			recset.Open (SqlComm, cnn, ADODB.CursorTypeEnum.adOpenKeyset, ADODB.LockTypeEnum.adLockOptimistic, -1);
			while(!recset.EOF){
				if(recset.Fields["obj_id"].ActualSize > 0)
				{
					objid.Add(Convert.ToInt64(recset.Fields["obj_id"].Value));
				}
				recset.MoveNext();
			}
			recset.Close ();

			cnn.Close();
		}

		/// <summary>
		/// Orders by question id, then by form id, so the same question on two forms gives two
		/// distinct keys; sortPidAsc uses the same order, so a list sorted with it can be searched
		/// with the default BinarySearch.
		/// </summary>
		int IComparable.CompareTo(Object obj){
			InfoPregunta tmp = (InfoPregunta)obj;
			if(id > tmp.id) return 1;
			else if(id < tmp.id) return -1;
			else
			{
				if(formaid > tmp.formaid) return 1;
				else if(formaid < tmp.formaid) return -1;
				else return 0;
			}
		}

		/// <summary>
		/// Orders by sequence ascending and breaks ties by form id; for example, sec 3 on form 20
		/// comes before sec 3 on form 21, which comes before sec 4 on form 10.
		/// </summary>
		private class sortSecAscObj : IComparer{	
			int IComparer.Compare(Object a, Object b){
				InfoPregunta tempA = (InfoPregunta)(a);
				InfoPregunta tempB= (InfoPregunta)(b);				
				if(tempA.sec > tempB.sec) return 1;
				else if(tempA.sec < tempB.sec) return -1;
				else
				{
					if(tempA.formaid > tempB.formaid) return 1;
					else if(tempA.formaid < tempB.formaid) return -1;
					else return 0;
				}
			}
		}
		public static System.Collections.IComparer sortSecAsc(){
			return (IComparer) new sortSecAscObj();
		}

		private class sortPidAscObj : IComparer{	
			int IComparer.Compare(Object a, Object b){
				InfoPregunta tempA = (InfoPregunta)(a);
				InfoPregunta tempB= (InfoPregunta)(b);				
				if(tempA.id > tempB.id) return 1;
				else if(tempA.id < tempB.id) return -1;
				else
				{
					if(tempA.formaid > tempB.formaid) return 1;
					else if(tempA.formaid < tempB.formaid) return -1;
					else return 0;
				}
			}
		}
		public static System.Collections.IComparer sortPidAsc(){
			return (IComparer) new sortPidAscObj();
		}

		public long Id
		{
			get { return id; }
		}
		public int Secuencia
		{
			get { return sec; }
		}
		public int Formato
		{
			get { return formato; }
		}
		public Tipo Modo
		{
			get { return modo; }
		}
		public long OpcionCorrecta_ID
		{
			get {return opid_correcta;}
			set {opid_correcta = value;}
		}
		/// <summary>
		/// Position of the correct mark, compared directly against a student's mark during scoring.
		/// </summary>
		public int OpcionCorrecta
		{
			get { return mcorrecta; }
			set { mcorrecta = value; }
		}
		/// <summary>
		/// Question weight, multiplied by the group weight and divided by 10000 when results are
		/// weighted.
		/// </summary>
		public int Ponderacion
		{
			get { return ponderacion; }
			set {ponderacion = value;}
		}
		public int ValorCorrecta
		{
			get { return valorcorrecta; }
		}
		public ArrayList TemaID
		{
			get { return temaid; }
		}
		public ArrayList ObjetivoID
		{
			get { return objid; }
		}
		public long GrupoID
		{
			get { return grupoid; }
		}
		public long FormaID
		{
			get { return formaid; }
		}
	}
}
