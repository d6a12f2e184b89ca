using System.Xml.Serialization;

namespace bratelin.CR_Wizard
{
    //Para la serializacion
    public enum ModoImpresion 
    { 
        /// <summary>
        /// FullColor is zero, the default when no mode is set.
        /// </summary>
        FullColor,
        Economico
    };

    //Para la serializacion
    public enum TipoRep 
    {
        /// <summary>
        /// Explicit values start at 1, so a default-initialized TipoRep equals zero and matches
        /// none of the named members.
        /// </summary>
        SinGrafico=1, 
        ConGrafico=2, 
        SoloGrafico=3
    };

    //Indica que alineación tendra el rotulo
    public enum Alineacion
    {
        Izquierda,
        Centro,
        Derecha,
    }

    //Indica si el rotulo es visible o no
    public enum ModoRotulo
    {
        SinRotulos,
        Rotulado
    }
}
