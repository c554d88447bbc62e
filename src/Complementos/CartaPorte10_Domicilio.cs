namespace MiteRia.Complementos
{
    /// <summary>
    /// Domicilio de un origen o destino de la carta porte
    /// (ver Complemento.CP20_SET_CartaPorte_Ubicacion_Domicilio).
    /// </summary>
    public class CartaPorte10_Domicilio
    {
        public string Calle { get; set; }

        public string NumeroExterior { get; set; }

        public string NumeroInterior { get; set; }

        public string Colonia { get; set; }

        public string Localidad { get; set; }

        public string Referencia { get; set; }

        public string Municipio { get; set; }

        public string Estado { get; set; }

        public string Pais { get; set; }

        public string CodigoPostal { get; set; }
    }
}
