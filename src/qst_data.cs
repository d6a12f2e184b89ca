/*
 * Carries one question's metadata and fills opcs with its option IDs read from the op_opcion
 * table, recording in key_pos where the option worth 100 sits. set_opcs_seq has two modes. When
 * fixed_opc is 1 it keeps every option in op_id order; otherwise it takes the 100 option plus
 * opc_num-1 randomly drawn others and moves the key to a random slot. Instances sort by series_id
 * then qid through IComparable, or by secuencia or qid alone through the comparers the static
 * factories return.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ADODB;
namespace bratelin
{
    public class qst_data : System.IComparable
    {
        public long qid { get; set; }
        public Int64 grp_id { get; set; }
        public QSTV1_Misc.QST_TYP qst_typ { get; set; }
        public Int64 series_id { get; set; }
        public int fixed_opc { get; set; }
        public int rom_num { get; set; }
        public int opc_num { get; set; }
        public int key_pos { get; set; }
        public string glosa { get; set; }
        public int secuencia { get; set; }
        public string serie_glosa { get; set; }
        public int GrupoIndex { get; set; }
        /// <summary>
        /// Option IDs kept as strings; set_opcs_seq clears and refills it, so its order is the
        /// order shown.
        /// </summary>
        public System.Collections.ArrayList opcs = new System.Collections.ArrayList();
        /// <summary>
        /// One Random shared by all instances, so successive calls draw from a single sequence
        /// instead of creating a new generator each time.
        /// </summary>
        private static readonly Random rnd_pos = new Random();

        #region función init.
        public qst_data()
        {
            qid = 0;
            grp_id = 0;
            qst_typ = QSTV1_Misc.QST_TYP.CLOSED;
            rom_num = 0;
            opc_num = 0;
            series_id = 0;
            fixed_opc = 0;
            opcs.Clear();
            key_pos = 0;
            secuencia = 0;
            serie_glosa = "";
            glosa = "";
            GrupoIndex = 0;
        }
        #endregion

        #region función set_opcs_seq.
        public int set_opcs_seq()
        {
            ADODB.Connection conn = new ADODB.ConnectionClass();
            ADODB.Recordset myRec = new ADODB.RecordsetClass();
            string SQLBase;
            ArrayList opciones = new ArrayList();
            int i = 0;
            // Each call opens its own connection from GlobalParams.ConnStr and closes it before
            // returning.
            conn.Open(GlobalParams.ConnStr, null, null, 0);


            // Cleared first so a repeated call replaces the options instead of appending to them.
            opcs.Clear();

            if (this.fixed_opc == 1)
            {
                //retorna posición correcta.
                SQLBase = "select op_id,op_valor ";
                SQLBase += "from op_opcion ";
                SQLBase += string.Format("where	preg_id={0} ", qid);
                SQLBase += "order by op_id ";
                // Fixed mode returns every option and ignores opc_num.
                myRec.Open(SQLBase, conn, CursorTypeEnum.adOpenStatic, LockTypeEnum.adLockOptimistic, -1);
                while (!myRec.EOF)
                {
                    opciones.Add(myRec.Fields[0].Value.ToString());
                    // i counts rows, so key_pos becomes the index of the row valued 100. For
                    // values 0, 100, 0 it is 1. With several such rows the last one wins, and with
                    // none key_pos keeps its earlier value.
                    if (Convert.ToInt32(myRec.Fields[1].Value.ToString()) == 100)//si opción vale 100 puntos.
                    {
                        this.key_pos = i;
                    }
                    myRec.MoveNext();
                    i++;
                }

            }
            else
            {
                SQLBase = "select op_id ";
                SQLBase += "from op_opcion ";
                SQLBase += string.Format("where preg_id={0} ", qid);
                SQLBase += "and op_valor=100 ";

                myRec.Open(SQLBase, conn, CursorTypeEnum.adOpenStatic, LockTypeEnum.adLockOptimistic, -1);
                // The key option's ID goes into index 0 for now; the swap below moves it.
                opciones.Add(myRec.Fields[0].Value.ToString());
                myRec.Close();

                SQLBase = "select op_id ";
                SQLBase += "from op_opcion ";
                SQLBase += string.Format("where preg_id={0} ", qid);
                SQLBase += "and op_valor!=100 ";
                // Draws opc_num-1 non-key options in random order. For example, opc_num 4 gives
                // limit 3 and at most four entries in total.
                SQLBase += "order by random() ";
                SQLBase += string.Format("limit {0} ", this.opc_num - 1);

                myRec.Open(SQLBase, conn, CursorTypeEnum.adOpenStatic, LockTypeEnum.adLockOptimistic, -1);
                while (!myRec.EOF)
                {
                    opciones.Add(myRec.Fields[0].Value.ToString());
                    myRec.MoveNext();
                }
                myRec.Close();

                string ak = (string)opciones[0];
                // This local key_pos is the shared Random, distinct from this.key_pos.
                Random key_pos = rnd_pos;
                // The upper bound is exclusive, so the slot is in [0, Count). With four entries
                // and a draw of 2, the key swaps with the option at index 2 and key_pos becomes 2.
                // A draw of 0 leaves the order unchanged.
                int lugar_ramdom = key_pos.Next(0, opciones.Count);
                string op_tmp = (string)opciones[lugar_ramdom];
                opciones[lugar_ramdom] = ak;
                opciones[0] = op_tmp;
                this.key_pos = lugar_ramdom;
            }
            this.opcs.AddRange(opciones);
            conn.Close();
            // Returns 0 on every path that finishes.
            return (0);
        }
        #endregion

        #region "Sort numérico"
        #region System.IComparer Interface Implementation
        /// <summary>
        /// Orders by series_id, then by qid within a series. A non-qst_data argument throws
        /// InvalidCastException, and null fails when b's fields are read.
        /// </summary>
        int System.IComparable.CompareTo(object obj)
        {
            qst_data a, b;
            a = this;
            b = (qst_data)obj;

            if (a.series_id > b.series_id)
            {
                return 1;
            }
            else
            {
                if (a.series_id < b.series_id)
                {
                    return -1;
                }
                else
                {
                    if (a.qid > b.qid)
                    {
                        return 1;
                    }
                    else
                    {
                        if (a.qid < b.qid)
                        {
                            return (-1);
                        }
                        else
                        {
                            return 0;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns a fresh comparer ordering by secuencia alone, for use with
        /// ArrayList.Sort(IComparer).
        /// </summary>
        public static System.Collections.IComparer sortSecAsc()
        {
            return (new sortSecAscObj());
        }
        /// <summary>
        /// Returns a fresh comparer ordering by qid alone, ignoring series_id.
        /// </summary>
        public static System.Collections.IComparer sortPIDAsc()
        {
            return (new sortPIDAscObj());
        }
        #endregion
        #endregion
        #region "Sort nombres"

        /// <summary>
        /// Equal secuencia values compare as 0, so their relative order after sorting is not fixed.
        /// </summary>
        private class sortSecAscObj : System.Collections.IComparer
        {
            int System.Collections.IComparer.Compare(Object a, Object b)
            {
                qst_data a1, b1;
                a1 = (qst_data)a;
                b1 = (qst_data)b;


                if (a1.secuencia > b1.secuencia)
                {
                    return 1;
                }
                else
                {
                    if (a1.secuencia < b1.secuencia)
                    {
                        return -1;
                    }
                    else
                    {
                        return 0;
                    }
                }
            }
            //constructor.
            public sortSecAscObj()
            {
            }
        }
        /// <summary>
        /// Equal qid values compare as 0, so their relative order after sorting is not fixed.
        /// </summary>
        private class sortPIDAscObj : System.Collections.IComparer
        {
            int System.Collections.IComparer.Compare(Object a, Object b)
            {
                qst_data a1, b1;
                a1 = (qst_data)a;
                b1 = (qst_data)b;


                if (a1.qid > b1.qid)
                {
                    return 1;
                }
                else
                {
                    if (a1.qid < b1.qid)
                    {
                        return -1;
                    }
                    else
                    {
                        return 0;
                    }
                }
            }
            //constructor.
            public sortPIDAscObj()
            {
            }
        }
        #endregion

    }
}
