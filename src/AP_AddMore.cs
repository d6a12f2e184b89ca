using System;
using System.Windows.Forms;

using bratelin.AP_Wizard;
using DMSoft;

namespace bratelin
{
    /**
     * Formulario se encarga de preguntarle al usuario
     * si quiere crear una nueva pregunta dentro de la misma
     * pregunta. (Asociado con UC-34)
     */
    public partial class AP_AddMore : Form
    {

        /**
         * Constructor por defecto, solo inicializa los
         * componentes graficos del formulario
         */
        public AP_AddMore()
        {
            InitializeComponent();
        }



        /**
         * Esta funcion inicializa el aspecto grafico del formulario, cargando las imágenes del background
         * y de los botones. Tambien se inicializan los textos.
         * 
         * @param sender el objeto que recibe un mensaje de carga de su constructor
         * @param e estructura con parametros de carga del constructor
         * 
         */
        private void AP_AddMore_Load(object sender, EventArgs e)
        {
            SkinCrafter skin = new SkinCrafter();
            // This step has no back button, so only cancel and next get a button skin.
            skin.SetCustomSkinWnd(this.Handle.ToInt32(), "AP_Background", false);
            skin.SetCustomSkinWnd(bt_cancel.Handle.ToInt32(), "AP_BCancel", false);
            skin.SetCustomSkinWnd(bt_next.Handle.ToInt32(), "AP_BNext", false);

            this.Text = AP_Locale.AP_FORM_TITLEBAR;
            this.lb_title.Text = AP_Locale.AP_ADDMORE_TITLE;

            this.lb_yes.Text = AP_Locale.AP_ADDMORE_YES;            
            this.lb_no.Text = AP_Locale.AP_ADDMORE_NO;


            // No is preselected, so Next always leaves a choice made, and the public rb_yes reads
            // true only if the user picked Yes.
            rb_no.Checked = true;

        }


        /**
         * Esta funcion se encarga de enviar las señal de Siguiente a su FormManager
         * para que este pase al siguiente formulario
         *
         * @param sender el objeto que reciba un click de parte del usuario
         * @param e el evento que generar dicho click
         */
        private void bt_next_Click(object sender, EventArgs e)
        {
            // No validation is needed here, because one of the two options is always checked.
            AP_FormManager.GetInstance().GetNext(this);
        }



        /**
         * Esta funcion se encarga de enviar las señal de Close a su AP_FormManager
         * para que este maneje el cierre de las ventanas necesarias. La funcion que realiza
         * esta señal sera la ventana de confirmación
         *
         * @param sender el objeto que reciba un click de parte del usuario
         * @param e el evento que generar dicho click
         */
        private void bt_cancel_Click(object sender, EventArgs e)
        {
            // Close raises FormClosing, which asks for confirmation.
            this.Close();            
        }

        /**
         * Esta función corrobora si el usuario no ha cancelado la confirmación, ya que
         * cambia el falg de cancelado si es que el usuario presiona en Cancelar
         *
         * @param sender el objeto que desprende el evento de cerrado
         * @param e el evento que genero el cerrado y que contiene información de este mismo.
         */
        private void AP_AddMore_FormClosing_1(object sender, FormClosingEventArgs e)
        {
            // Only a visible form asks for confirmation; a true result from CloseWarning cancels
            // the close.
            if (this.Visible)
                e.Cancel = AP_FormManager.GetInstance().CloseWarning(this);
        }

        /**
         *  Esta funcion se encarga de capturar el evento de mouse sobre la ventana, para
         *  que de este modo se active esta. Esto resuelve un problema grafico que surgia
         *  opcionalmente en Windows Vista
         * 
         * @param sender el objeto que genero el evento del mouse
         * @param e info del evento del mouse
         */
        private void AP_AddMore_MouseEnter(object sender, EventArgs e)
        {
            this.Activate();
        }

        private void lb_no_Click(object sender, EventArgs e)
        {
            // The label is a click target for its radio button; both buttons sit in the same
            // container, so checking one clears the other.
            this.rb_no.Checked = true;
        }

        private void lb_yes_Click(object sender, EventArgs e)
        {
            this.rb_yes.Checked = true;
        }
        
    }
}
