/*
 * Declares three enums; some members are aliases that share another member's value.
 */
using System.Windows.Forms;


namespace bratelin
{
	/// <summary>
	/// EXTRACT_FOR_PDF and PDF_MODE both equal TEST2PDF (0).
	/// </summary>
	public enum extract_text_mode {TEST2PDF,DATABASE,EXTRACT_FOR_PDF=TEST2PDF,PDF_MODE=TEST2PDF}

	public enum frm_filter {MAMUT_ONLY,IXLABEX_ONLY,FRM_FF_SURVEYS=MAMUT_ONLY}

	public enum preg_typ {OPEN,CLOSED}


}
