/*
 * Holds the fm_forma ids that belong to one frm_id, each stored as a string. load_data clears
 * fm_id before reading, so repeated calls replace the list rather than append to it.
 */
namespace bratelin
{
    using System.Collections;

    public class frm
    {
        public ArrayList fm_id;

        public frm()
        {
            this.frm_id = 0L;
            this.fm_id = new ArrayList();
        }

        public int load_data(long id)
        {
            ADODB.Connection connection = new ADODB.ConnectionClass();
            ADODB.Recordset recordset = new ADODB.RecordsetClass();
            this.frm_id = id;
            this.fm_id.Clear();
            connection.Open(GlobalParams.ConnStr, null, null, 0);
            string str = "select fm_id ";
            str = str + "from fm_forma where frm_id=" + id;
            recordset.Open(str, connection, ADODB.CursorTypeEnum.adOpenStatic, ADODB.LockTypeEnum.adLockOptimistic, -1);
            while (!recordset.EOF)
            {
                this.fm_id.Add(recordset.Fields[0].Value.ToString());
                recordset.MoveNext();
            }
            recordset.Close();
            connection.Close();
            return 0;
        }

        /// <summary>
        /// Zero until load_data runs, then the id last passed to it.
        /// </summary>
        public long frm_id { get; set; }
    }
}
