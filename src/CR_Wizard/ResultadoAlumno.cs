/*
 * Scores one student on one form. The scoring constructor reads the student's marks from the
 * database and classifies each against the question key. It records a ResultadoPregunta per mark
 * and adds the points both into the shared histograms the caller passes and into per-student
 * copies of them. ObtienePuntaje, CalculaPorcentaje and CalculaNota then turn the counts or
 * details into a score, and each one overwrites the value exposed as ResultadoFinal.
 */
using System;
using System.Collections;
using ADODB;

namespace bratelin.CR_Wizard
{
	public class ResultadoAlumno : IComparable
	{
		private long formaid;
		private long aluid;
		/// <summary>
		/// Number of format-6 questions; porcdes holds the sum of their mark values, and later
		/// their average.
		/// </summary>
		private int ndes;

		int nbuenas;
		int nmalas;
		int nomitidas;

		private int porcdes;
		private double rendgeneral;
		private double rendponderado;
		private double final;
		private Alumno alumno;
		private System.Collections.ArrayList detalle = new System.Collections.ArrayList();
		private System.Collections.ArrayList histogrupo = new System.Collections.ArrayList();
		private System.Collections.ArrayList histoclp = new System.Collections.ArrayList();
		private System.Collections.ArrayList histoobj = new System.Collections.ArrayList();

		public ResultadoAlumno(long FMID, long ALUID)
		{
			aluid = ALUID;
			formaid = FMID;
		}

		/// <summary>
		/// PIDs must be sorted by question id then form id and must hold every question the student
		/// marked, and the histogram lists must be sorted by id, because every lookup is a binary
		/// search.
		/// </summary>
		public ResultadoAlumno(long FMID, long ALUID, ArrayList PIDs, ArrayList GRUPOS, ref ArrayList HistoPreg, ref ArrayList HistoClp, ref ArrayList HistoObj, ref ArrayList HistoGrupo)
		{
			Connection cnn = new Connection();
			Recordset recset = new Recordset();
			string SqlComm="";

			int valor = 0;
			int exito = 0;
			double resultado = 0;
			long pid;
			double pond = 0;
			
			aluid = ALUID;
			alumno = new Alumno(aluid);
			formaid = FMID;
			cnn.Open(GlobalParams.ConnStr, null,null,0); 
			// The per-student histograms copy only id and name from the shared ones, in the same
			// order, so they stay searchable by id and start at zero.
			foreach(HistoData tempHisto in HistoClp)
			{
				histoclp.Add(new HistoData(tempHisto.Id, tempHisto.Nombre));
			}
			foreach(HistoData tempHisto in histoclp)
			{
				tempHisto.Reset();
			}
			foreach(HistoData tempHisto in HistoGrupo)
			{
				histogrupo.Add(new HistoData(tempHisto.Id, tempHisto.Nombre));
			}
			foreach(HistoData tempHisto in histogrupo)
			{
				tempHisto.Reset();
			}
			foreach(HistoData tempHisto in HistoObj)
			{
				histoobj.Add(new HistoData(tempHisto.Id, tempHisto.Nombre));
			}
			foreach(HistoData tempHisto in histoobj)
			{
				tempHisto.Reset();
			}
			GRUPOS.Sort();
			SqlComm = "Select getmark_aluid( " + FMID.ToString() + "," + ALUID.ToString() + ") as M;";
			recset.Open (SqlComm, cnn, ADODB.CursorTypeEnum.adOpenKeyset, ADODB.LockTypeEnum.adLockOptimistic, -1);
			while(!recset.EOF)
			{
				string[] marcas_pid;
				valor = 0;
				exito = 0;
				// Each row is a comma-separated pair, question id then mark value; the value is
				// read before MoveNext advances the cursor.
				marcas_pid = (recset.Fields["M"].Value).ToString().Split(',');
				
				recset.MoveNext();
				
				pid = Convert.ToInt64(marcas_pid[0]);
				valor = Convert.ToInt32(marcas_pid[1]);
				
				InfoPregunta tempPidCorrecta = PIDs[PIDs.BinarySearch(new InfoPregunta(pid, FMID, 0))] as InfoPregunta;
				// A format-6 question scores the mark value itself and is counted apart.
				// Otherwise, a mark equal to the key scores ValorCorrecta, a zero mark counts as
				// omitted and any other mark counts as wrong; omitted and wrong marks score zero.
				if(tempPidCorrecta.Formato == 6)
				{
					ndes++;
					exito = valor;
					porcdes += exito;
				}
				else if(valor == tempPidCorrecta.OpcionCorrecta)
				{
					exito = tempPidCorrecta.ValorCorrecta;
					nbuenas++;
				}
				else if(valor == 0)
				{
					nomitidas++;
				}
				else
				{
					nmalas++;
				}
				GrupoPregunta tempGrupo = GRUPOS[GRUPOS.BinarySearch(new GrupoPregunta(tempPidCorrecta.GrupoID))] as GrupoPregunta;
				// Both weights are scaled by 10000: a question weight of 50 and a group weight of
				// 80 give 4000 / 10000 = 0.4, so a correct answer worth 2 adds 0.8 to
				// rendponderado.
				pond = tempPidCorrecta.Ponderacion * tempGrupo.Ponderacion ;
				pond = pond / 10000;
				resultado=exito * pond;
				rendponderado += resultado;
				rendgeneral += exito ;
				detalle.Add(new ResultadoPregunta(tempPidCorrecta.Id, valor, exito, resultado));
				// The points go into the caller's shared histograms and into the per-student ones;
				// a question with two topics adds to both topic entries.
				GenHisto.SumaValor(ref HistoPreg, tempPidCorrecta.Id, exito);
				foreach (long tempPtrClp in tempPidCorrecta.TemaID)
				{
					GenHisto.SumaValor(ref HistoClp, tempPtrClp, exito);
				}
				foreach (long tempPtrObj in tempPidCorrecta.ObjetivoID)
				{
					GenHisto.SumaValor(ref HistoObj, tempPtrObj, exito);
				}
				GenHisto.SumaValor(ref HistoGrupo, tempPidCorrecta.GrupoID, exito);
				foreach (long tempPtrClp in tempPidCorrecta.TemaID)
				{
					GenHisto.SumaValor(ref histoclp, tempPtrClp, exito);
				}
				foreach (long tempPtrObj in tempPidCorrecta.ObjetivoID)
				{
					GenHisto.SumaValor(ref histoobj, tempPtrObj, exito);
				}
				GenHisto.SumaValor(ref histogrupo, tempPidCorrecta.GrupoID, exito);
			}
			recset.Close ();
			if(ndes > 0)
			{
				// Integer division: marks of 70 and 85 give 155 / 2 = 77.
				porcdes /= ndes;
			}
			rendgeneral /= detalle.Count;
			cnn.Close();
		}

		int IComparable.CompareTo(Object obj){
			ResultadoAlumno tmp = (ResultadoAlumno)obj;
			if(aluid > tmp.aluid) return 1;
			else if(aluid < tmp.aluid) return -1;
			else
			{
				if(formaid > tmp.formaid) return 1;
				else if(formaid < tmp.formaid) return -1;
				else return 0;				
			}
		}
		/// <summary>
		/// Maps a penalised objective score and a format-6 score onto the range SMin to SMax,
		/// weights each by its share of the questions, and rounds to Dpos decimals. Example: SMax
		/// 7, SMin 1, 6 right and 4 wrong, SDiscount 4 give 0.6 per question, a net of 6 - 4/4 = 5,
		/// and 5 * 0.6 + 1 = 4.
		/// </summary>
		public double ObtienePuntaje(double SMax, double SMin, double SDiscount, int Dpos)
		{
			double puntaje1 = 0;
			double notas = 0;
			double puntaje2 = 0;
			double porc_rend = 0;
			double porc_des = 0;
			double porc_final = 0;
			int ntotales = 0;
			ntotales = nbuenas + nmalas + nomitidas;
			if(ntotales > 0)
			{
				puntaje1 = (SMax - SMin)/ntotales;
				if(SDiscount > 0){
					notas = nbuenas - (nmalas / SDiscount);
				}else{
					notas = nbuenas - nmalas;
				}
				if(notas < 0)
				{
					notas = 0;
				}
				notas = notas * puntaje1 + SMin;
			}
			puntaje2 = (SMax - SMin) * porcdes;
			puntaje2 /= 100;
			puntaje2 += SMin;
			// Share of format-6 questions: 2 out of 10 gives 20, so the final score mixes 80% of
			// notas with 20% of puntaje2.
			porc_des = (ndes*100)/(double)(ntotales+ndes);
			porc_rend = 100 - porc_des;
			porc_final = (porc_rend * notas)/100;
			porc_final += (porc_des * puntaje2)/100;
			porc_final = Math.Round(porc_final, Dpos);
			final = porc_final;
			return porc_final;
		}
		/// <summary>
		/// Recomputes rendponderado from the stored details as the sum of weighted points, or with
		/// IsAvg as the plain average of points with no weights; the result is rounded to Dpos.
		/// </summary>
		public double CalculaPorcentaje(ArrayList PIDs, ArrayList GRUPOS, int Dpos, bool IsAvg)
		{
			int valor = 0;
			double res = 0;
			long pid;
			double pond = 0;
			rendponderado = 0;

			foreach(ResultadoPregunta  tempDetalle in detalle)
			{
				valor = tempDetalle.Exito;
				pid = tempDetalle.Id;
				// Sorting by id then form id keeps the default-comparer binary search valid;
				// GRUPOS must already be sorted by id.
				PIDs.Sort(InfoPregunta.sortPidAsc());
				InfoPregunta tempPidCorrecta = PIDs[PIDs.BinarySearch(new InfoPregunta(pid, formaid, 0))] as InfoPregunta;
				GrupoPregunta tempGrupo = GRUPOS[GRUPOS.BinarySearch(new GrupoPregunta(tempPidCorrecta.GrupoID))] as GrupoPregunta;
				pond = tempPidCorrecta.Ponderacion * tempGrupo.Ponderacion ;
				pond = pond / 10000;
				if(!IsAvg)
				{
					res=valor * pond;
					rendponderado += res;
				}
				else
				{
					rendponderado += valor;
				}
			}
			if(IsAvg)
			{
				rendponderado /= detalle.Count;
			}
			rendponderado = Math.Round(rendponderado, Dpos);
			final = rendponderado;
			return rendponderado;		
		}
		/// <summary>
		/// Maps the percentage, computed to 10 decimals, onto the grade scale in two linear
		/// segments. Example with NotaMin 1, NotaMinAprob 4, NotaMax 7 and PorcAprob 60: 80 gives 3
		/// * 20/40 + 4 = 5.5, and 30 gives 0.5 * 3 + 1 = 2.5. A PorcAprob of zero or less returns
		/// NotaMinAprob.
		/// </summary>
		public double CalculaNota(ArrayList PIDs, ArrayList GRUPOS, int Dpos, double NotaMax, double NotaMin, double NotaMinAprob, double PorcAprob, bool IsAvg)
		{
			double pct = 0;
			double nota = 0;
			double base100=100;
			pct = CalculaPorcentaje(PIDs,GRUPOS,10,IsAvg);
			if(PorcAprob > 0)
			{
				if(pct > PorcAprob)
				{
					nota = (NotaMax - NotaMinAprob) * ((pct-PorcAprob)/(base100-PorcAprob)) + NotaMinAprob;
				}
				else
				{
					nota = (pct/PorcAprob) * (NotaMinAprob - NotaMin) + NotaMin;
				}
			}
			else
			{
				nota = NotaMinAprob;
			}
			nota = Math.Round(nota,Dpos);
			final = nota;
			return nota;
		}
		public long FormaID
		{
			get { return formaid; }
		}
		public System.Collections.ArrayList Detalle
		{
			get {return detalle;}
		}
		public Alumno Alumno
		{
			get {return alumno;}		
		}
		public double ResultadoFinal
		{
			get {return final;}
		}
		public double RendimientoGeneral
		{
			get {return Math.Round(rendgeneral, 2);}
		}
		public System.Collections.ArrayList HistoTema
		{
			get { return histoclp; }
		}
		public System.Collections.ArrayList HistoGrupo
		{
			get { return histogrupo; }
		}
		public System.Collections.ArrayList HistoObjetivos
		{
			get { return histoobj; }
		}
	}
}
