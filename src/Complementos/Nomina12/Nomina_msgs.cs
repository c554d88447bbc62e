/*
 * Supplies the fixed Spanish error texts for the payroll complement 1.2 checks as read-only static
 * properties that share no state and can be read in any order. All but msg_numdiasp_gral carry one
 * {0} placeholder for String.Format, which fills in the rejected value or, in msg_noNomina, a
 * trailing detail after the method name.
 */
namespace MiteRia.Complementos.Nomina12
{
    /// <summary>
    /// Mensajes del complemento de nómina 1.2 (cadenas de formato para String.Format).
    /// </summary>
    internal static class Nomina_msgs
    {
        internal static string msg_numdiasp_gral
        {
            // This text has no placeholder, so String.Format returns it unchanged and ignores any
            // argument passed with it.
            get { return "El atributo NumDiasPagados debe tener un valor entre 0.001 y 36160.000."; }
        }

        internal static string msg_numdiasp_gral2
        {
            // This message reports a value whose format is wrong. msg_numdiasp_gral3 reports a
            // value outside the range instead, so the two cases can be told apart in the message.
            get { return "El valor {0} del atributo NumDiasPagados no cumple con el formato requerido."; }
        }

        internal static string msg_numdiasp_gral3
        {
            get { return "El valor {0} del atributo NumDiasPagados está fuera del rango permitido."; }
        }

        internal static string msg_noNomina
        {
            // The {0} comes after a space and before the final period. Formatting with an empty
            // string therefore ends the message in "(Nomina12_DefineNomina) .".
            get { return "Es necesario definir primero el complemento de nómina 1.2 (Nomina12_DefineNomina) {0}."; }
        }

        internal static string msg_emisor_curp
        {
            get { return "El valor {0} del atributo Curp del emisor no cumple con el formato de CURP."; }
        }

        internal static string msg_emisor_regpat
        {
            get { return "El valor {0} del atributo RegistroPatronal del emisor no cumple con el formato requerido."; }
        }

        internal static string msg_emisor_rfcpatronorigen
        {
            get { return "El valor {0} del atributo RfcPatronOrigen del emisor no cumple con el formato de RFC."; }
        }

        internal static string msg_emisor_esncf_origenrecurso
        {
            // The value sits inside single quotes, so a blank or empty value still shows as '' in
            // the message. The other "requerido, valor recibido" texts below work the same way.
            get { return "El atributo OrigenRecurso de la EntidadSNCF es requerido, valor recibido: '{0}'."; }
        }

        internal static string msg_receptor_curp
        {
            get { return "El valor {0} del atributo Curp del receptor no cumple con el formato de CURP."; }
        }

        internal static string msg_receptor_numsegsoc
        {
            get { return "El valor {0} del atributo NumSeguridadSocial del receptor no cumple con el formato requerido."; }
        }

        internal static string msg_tipocontrato_blanco
        {
            get { return "El atributo TipoContrato del receptor es requerido, valor recibido: '{0}'."; }
        }

        internal static string msg_tiporegimen_blanco
        {
            get { return "El atributo TipoRegimen del receptor es requerido, valor recibido: '{0}'."; }
        }

        internal static string msg_numempleado_error
        {
            get { return "El valor {0} del atributo NumEmpleado del receptor no cumple con el formato requerido."; }
        }

        internal static string msg_receptor_departamento_error
        {
            get { return "El valor {0} del atributo Departamento del receptor no cumple con el formato requerido."; }
        }

        internal static string msg_receptor_puesto_error
        {
            get { return "El valor {0} del atributo Puesto del receptor no cumple con el formato requerido."; }
        }

        internal static string msg_periodicidad_blanco
        {
            get { return "El atributo PeriodicidadPago del receptor es requerido, valor recibido: '{0}'."; }
        }

        internal static string msg_cuenta_error
        {
            get { return "El valor {0} del atributo CuentaBancaria del receptor no cumple con el formato requerido."; }
        }

        internal static string msg_estado_error
        {
            // Whatever the property name says, this text reports a missing required ClaveEntFed,
            // not a format error. It quotes the value like the other required-attribute messages.
            get { return "El atributo ClaveEntFed del receptor es requerido, valor recibido: '{0}'."; }
        }

        internal static string msg_tipoN_blanco
        {
            get { return "El atributo TipoNomina es requerido, valor recibido: '{0}'."; }
        }
    }
}
