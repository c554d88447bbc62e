namespace MiteRia {
    using System;
    
    
    /// <summary>
    ///   Clase de recursos (textos) usada por MiteRia.Complementos.Complemento.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal static class AppRes {
        
        /// <summary>
        ///   Busca una cadena similar a No se ha definido la estructura del complemento.
        /// </summary>
        internal static string Complementos_NO_SE_DEFINIO_ESTRUCTURA {
            get {
                return "No se ha definido la estructura del complemento.";
            }
        }
        
        /// <summary>
        ///   Nombre del nodo cfdi:Complemento.
        /// </summary>
        internal static string _sXmlCfdiNodoComplemento {
            get {
                return "cfdi:Complemento";
            }
        }
        
        /// <summary>
        ///   Separador de prefijo XML (:).
        /// </summary>
        internal static string _sDosPuntos {
            get {
                return ":";
            }
        }
        
        /// <summary>
        ///   Prefijo XML del CFDI (cfdi).
        /// </summary>
        internal static string _sXmlNodeCfdi {
            get {
                return "cfdi";
            }
        }
        
        /// <summary>
        ///   Busca una cadena similar a Defina primero la estructura del complemento detallista (Det131_Define_Detallista).
        /// </summary>
        internal static string Complementos_DetallistaDefinaLaEstructura {
            get {
                return "Defina primero la estructura del complemento detallista con Det131_Define_Detallista().";
            }
        }
        
        /// <summary>
        ///   Busca una cadena similar a Por favor, defina primero el objeto del complemento{0}.
        /// </summary>
        internal static string Complementos_POR_FAVOR_DEFINA_OBJETO {
            get {
                return "Por favor, defina primero el objeto del complemento{0}.";
            }
        }
        
        /// <summary>
        ///   Busca una cadena similar a Solo se permiten como máximo 4 elementos specialInstruction.
        /// </summary>
        internal static string Complementos_SpecialInstructionOnlyAllowed {
            get {
                return "Solo se permiten como máximo 4 elementos specialInstruction.";
            }
        }
        
        /// <summary>
        ///   Busca una cadena similar a El specialInstruction con índice {0} no existe o es nulo.
        /// </summary>
        internal static string Complementos_SPECIALINSTRUCTION_NULO {
            get {
                return "El specialInstruction con índice {0} no existe o es nulo.";
            }
        }
        
        /// <summary>
        ///   Busca una cadena similar a Solo se permiten como máximo 15 elementos text en un specialInstruction.
        /// </summary>
        internal static string Complementos_MAX_15_TEXT_IN_SPECIALINSTRUCTION {
            get {
                return "Solo se permiten como máximo 15 elementos text en un specialInstruction.";
            }
        }
        
        /// <summary>
        ///   Busca una cadena similar a El indexOtroPago ingresado ({0}) no existe o es nulo.
        /// </summary>
        internal static string Complementos_EL_indexOtroPago_INGRESADO_ES_NULO {
            get {
                return "El indexOtroPago ingresado ({0}) no existe o es nulo.";
            }
        }
        
        /// <summary>
        ///   Busca una cadena similar a El año ingresado ({0}) es menor a 2016.
        /// </summary>
        internal static string Complementos_EL_AÑO_INGRESADO_ES_MENOR {
            get {
                return "El año ingresado ({0}) es menor a 2016.";
            }
        }
        
        /// <summary>
        ///   Busca una cadena similar a Solo se aceptan números enteros mayores a 0: {0}.
        /// </summary>
        internal static string Complementos_SOLO_SE_ACEPTAN_ENTEROS_MAYORES_0 {
            get {
                return "Solo se aceptan números enteros mayores a 0 en los días de incapacidad: {0}.";
            }
        }
        
        /// <summary>
        ///   Busca una cadena similar a Indique el tipo de incapacidad: {0}.
        /// </summary>
        internal static string Complementos_INDIQUE_TIPO_PERMISO_INCAP {
            get {
                return "Indique el tipo de incapacidad: {0}.";
            }
        }
        
        /// <summary>
        ///   Busca una cadena similar a Valor inválido, utilice los valores de los catálogos del SAT.
        /// </summary>
        internal static string Complementos_VALOR_INVALIDO_USE_CATALOGOS {
            get {
                return "Valor inválido, utilice los valores de los catálogos del SAT.";
            }
        }
        
        /// <summary>
        ///   Busca una cadena similar a El tipo de incapacidad ingresado ({0}) no es válido.
        /// </summary>
        internal static string Complementos_INGRESO_TIPO_PERMISO_INVALIDO {
            get {
                return "El tipo de incapacidad ingresado ({0}) no es válido.";
            }
        }
    }
}
