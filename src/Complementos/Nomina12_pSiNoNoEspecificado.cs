namespace MiteRia.Complementos
{
    /// <summary>
    /// Indica si el receptor de la nómina está sindicalizado
    /// (ver Complemento.Nomina12_setReceptor).
    /// </summary>
    public enum Nomina12_pSiNoNoEspecificado
    {
        SI,

        NO,

        NoEspecificado,
    }
}
