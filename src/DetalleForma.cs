/*
 * Pairs a sequence number with either an ID or an ArrayList of values, and labels itself with a
 * localized form name plus a letter chosen by that sequence.
 */
using System.Collections;

namespace bratelin {
    public class DetalleForma {

        public string Text;

        public ArrayList value { get; set; }
        public int secuencia { get; set; }
        public long ID { get; set; }
        string letters = "ABCDEFGHIJ";

        public DetalleForma(long id, int sec) {
            this.ID = id;
            this.secuencia = sec;
        }

        public DetalleForma(int sec, ArrayList val) {
            this.value = val;
            this.secuencia = sec;
        }

        override public string ToString() {
            // secuencia indexes the ten-letter string, so 0 gives "A" and 9 gives "J"; any value
            // outside 0–9 throws IndexOutOfRangeException. Text is overwritten on each call.
            Text = GF_Wizard.GF_Locale.GF_LIST_MA_FORMA_NAME + " " + this.letters[this.secuencia];
            return (Text);
        }
    }
}
