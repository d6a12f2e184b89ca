using System;
using System.Windows.Forms;
using DMSoft;

namespace bratelin
{
    /// <summary>
    /// Chooser of topics, objectives and level for question administration. Ticking ck_tema,
    /// ck_obj or ck_nivel opens its picker; each box's Tag then holds the chosen ids as a
    /// comma-separated list, "" for none and "-1" for "unclassified". With isGet false
    /// (reclassify) the pickers do not offer "unclassified", since those ids are inserted as is.
    /// </summary>
    public partial class MT_AdmPreguntasPop_SelFiltro : Form
    {
        public bool isGet = false;

        public MT_AdmPreguntasPop_SelFiltro()
        {
            InitializeComponent();
        }

        private void MT_Load(object sender, EventArgs e)
        {
            DMSoft.SkinCrafter sc = new DMSoft.SkinCrafter();

            sc.SetCustomSkinWnd(this.Handle.ToInt32(), "PopBackground", false);
            sc.SetCustomSkinWnd(this.Handle.ToInt32(), "PopFrame", true);
            sc.SetCustomSkinWnd(ck_tema.Handle.ToInt32(), "PCheckBox", false);
            sc.SetCustomSkinWnd(ck_obj.Handle.ToInt32(), "PCheckBox", false);
            sc.SetCustomSkinWnd(ck_nivel.Handle.ToInt32(), "PCheckBox", false);

            lb_tema.Text = GEN_Locale.MT_ADMPREG_SELFILTRO_TEMA;
            lb_obj.Text = GEN_Locale.MT_ADMPREG_SELFILTRO_OBJ;
            lb_nivel.Text = GEN_Locale.MT_ADMPREG_SELFILTRO_NIVEL;
            bt_cancel.Text = GEN_Locale.GEN_CANCEL;
            bt_ok.Text = GEN_Locale.GEN_OK;
        }

        /// <summary>
        /// Topics (1) or objectives (2) from the tree picker: "-1" when "unclassified" is ticked,
        /// otherwise the ticked leaf ids. Cancel or no choice gives "".
        /// </summary>
        private string SelArbol(long Filtro)
        {
            MT_AdmPregunasPop_Filtro pop = new MT_AdmPregunasPop_Filtro();
            pop.Owner = this;
            pop.CargaCriterios();
            pop.SetFilter(Filtro);
            pop.ck_unclassified.Visible = isGet;
            pop.lb_unclassified.Visible = isGet;
            if (pop.ShowDialog() != DialogResult.OK)
                return "";
            if (isGet && pop.ck_unclassified.Checked)
                return "-1";
            return pop.IDs;
        }

        private string SelNivel()
        {
            string ids = "";
            MT_AdmPregunasPop_Nivel pop = new MT_AdmPregunasPop_Nivel();
            pop.Owner = this;
            pop.ck_unclassified.Visible = isGet;
            pop.lb_unclassified.Visible = isGet;
            if (pop.ShowDialog() != DialogResult.OK)
                return "";
            if (isGet && pop.ck_unclassified.Checked)
                return "-1";
            foreach (ListViewItem item in pop.lvw_list.SelectedItems)
            {
                if (ids.Length > 0)
                    ids += ",";
                ids += item.Tag.ToString();
            }
            return ids;
        }

        /// <summary>
        /// Unticking clears the Tag; ticking opens the picker and stays ticked only when something
        /// was chosen.
        /// </summary>
        private void ck_Click(object sender, EventArgs e)
        {
            CheckBox ck = (CheckBox)sender;
            string ids = "";

            if (ck.Checked)
            {
                if (ck == ck_tema)
                    ids = SelArbol(1);
                else if (ck == ck_obj)
                    ids = SelArbol(2);
                else
                    ids = SelNivel();
            }
            ck.Tag = ids;
            ck.Checked = ids.Length > 0;
        }
    }
}
