/*
 * Adds one value to the matching id's entry in an id-sorted histogram list; an id the binary
 * search does not find is ignored.
 */
using System;
using System.Collections;

namespace bratelin.CR_Wizard
{
	public class GenHisto
	{
		private System.Collections.ArrayList detalle = new System.Collections.ArrayList();

		public GenHisto()
		{
		}

		public static void SumaValor(ref ArrayList HISTO, long ID, double VALOR){
			int pos = 0;
			HistoData tmpHisto = new HistoData(ID);
			pos = HISTO.BinarySearch(tmpHisto);
			if(pos >= 0)
			{
				tmpHisto = HISTO[pos] as HistoData;
				tmpHisto.SumaValor(VALOR);
			}
		}
	}
}
