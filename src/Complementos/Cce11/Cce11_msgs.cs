namespace MiteRia.Complementos.Cce11 {
    
    
    /// <summary>
    ///   Clase de recursos fuertemente tipada con los mensajes del complemento Comercio Exterior 1.1.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal static class Cce11_msgs {
        
        /// <summary>
        ///   Busca una cadena similar a No se ha definido el complemento Comercio Exterior, se debe invocar primero Cce11_Define_ComercioExterior. {0}.
        /// </summary>
        internal static string msg_noComercioExterior {
            get {
                return "No se ha definido el complemento Comercio Exterior, se debe invocar primero Cce11_Define_ComercioExterior. {0}";
            }
        }
        
        /// <summary>
        ///   Busca una cadena similar a No se ha declarado una Mercancía en el índice '{0}'..
        /// </summary>
        internal static string msg_ex_IndexMercancia {
            get {
                return "No se ha declarado una Mercancía en el índice '{0}'.";
            }
        }
    }
}
