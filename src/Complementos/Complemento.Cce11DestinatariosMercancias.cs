/*
 * Adds recipients, their addresses and goods entries to the ComercioExterior11Document held by the
 * partial Complemento class, checking every input before the document is touched. Each method
 * first requires that document to be set and throws if it is null. Cce11_addDestinatario validates
 * a recipient and a full address, appends a new ComercioExteriorDestinatario, and then passes the
 * new index to Cce11_addDestinatarioDomicilio to attach the address; that method can also be
 * called later to give an existing recipient more addresses. Every append grows the target array
 * by one with Array.Resize and writes the new array back to the document, and catalog checks run
 * only when the shared catalog field is non-null.
 */
using System;

using MiteRia.Complementos.Cce11;
using App.Validation;

namespace MiteRia.Complementos
{
    public sealed partial class Complemento
    {
        /// <summary>
        /// Validates the recipient fields and one address, appends a new recipient to
        /// ComercioExterior11Document.Destinatario, attaches the address as its first Domicilio,
        /// and returns the recipient's index. Calle, Estado, Pais and CP must all be non-empty,
        /// while NumRegIdTrib and Nombre are optional and are stored as null when empty. Every
        /// check runs before the array is resized, so a failed check throws with the document
        /// unchanged.
        /// </summary>
        public Int32 Cce11_addDestinatario(string pNumRegIdTrib,
                                           string pNombre,
                                           string pDomCalle,
                                           string pDomNumExt,
                                           string pDomNumInt,
                                           string pDomColonia,
                                           string pDomLocalidad,
                                           string pDomReferencia,
                                           string pDomMunicipio,
                                           string pDomEstado,
                                           string pDomPais,
                                           string pDomCP)
        {
            if (this.ComercioExterior11Document == null) throw new Exception(string.Format("{0}", "No puede agregarse un Destinatario sin antes haber declarado el nodo Comercio Exterior."));
            // The -1 is never returned: the only path that reaches the return sets lIndex from the
            // resized array, and every other path throws.
            Int32 lIndex = -1;
            //Validación de campos
            if (!string.IsNullOrEmpty(pNumRegIdTrib))
            {
                // Both bounds are inclusive, so 6 and 40 characters pass while "12345" (5) throws;
                // only the length is checked here, not the characters.
                if (pNumRegIdTrib.Length < 6 || pNumRegIdTrib.Length > 40)
                {
                    throw new Exception(string.Format("NumRegIdTrib '{0}' es incorrecto, debe contener de 6 a 40 caracteres.", pNumRegIdTrib));
                }
            }
            // Nombre is checked only when present; a null or empty name skips validation and is
            // stored as null.
            if (!string.IsNullOrEmpty(pNombre))
            {
                if (!StringValidators.IsNombreComercioExterior(pNombre)) throw new Exception(string.Format("El valor '{0}' del atributo Nombre, contiene caracteres inválidos.", pNombre));
            }
            // The four required address fields gate the whole insertion: if any one is null or
            // empty, control goes to the else branch, which throws and adds nothing. Optional
            // parts are validated only when non-empty.
            if (!string.IsNullOrEmpty(pDomCalle) && !string.IsNullOrEmpty(pDomEstado) && !string.IsNullOrEmpty(pDomPais) && !String.IsNullOrEmpty(pDomCP))
            {
                if (!StringValidators.IsCalle(pDomCalle)) throw new Exception(string.Format("El valor '{0}' del atributo Calle, contiene caracteres inválidos.", pDomCalle));
                if (!string.IsNullOrEmpty(pDomNumExt))
                {
                    if (!StringValidators.IsNumeroDomicilio(pDomNumExt)) throw new Exception(string.Format("El valor '{0}' del atributo NumeroExterior, contiene caracteres inválidos.", pDomNumExt));
                }
                if (!string.IsNullOrEmpty(pDomNumInt))
                {
                    if (!StringValidators.IsNumeroDomicilio(pDomNumInt)) throw new Exception(string.Format("El valor '{0}' del atributo NumeroInterior, contiene caracteres inválidos.", pDomNumInt));
                }
                if (!string.IsNullOrEmpty(pDomColonia))
                {
                    if (!StringValidators.IsColoniaLocalidadMunicipio(pDomColonia)) throw new Exception(string.Format("El valor '{0}' del atributo Colonia, contiene caracteres inválidos.", pDomColonia));
                }
                if (!string.IsNullOrEmpty(pDomLocalidad))
                {
                    if (!StringValidators.IsColoniaLocalidadMunicipio(pDomLocalidad)) throw new Exception(string.Format("El valor '{0}' del atributo Localidad, contiene caracteres inválidos.", pDomLocalidad));
                }
                if (!string.IsNullOrEmpty(pDomReferencia))
                {
                    if (!StringValidators.IsReferencia(pDomReferencia)) throw new Exception(string.Format("El valor '{0}' del atributo Referencia, contiene caracteres inválidos.", pDomReferencia));
                }
                if (!string.IsNullOrEmpty(pDomMunicipio))
                {
                    if (!StringValidators.IsColoniaLocalidadMunicipio(pDomMunicipio)) throw new Exception(string.Format("El valor '{0}' del atributo Municipio, contiene caracteres inválidos.", pDomMunicipio));
                }
                if (!StringValidators.IsEstado(pDomEstado)) throw new Exception(string.Format("El valor '{0}' del atributo Estado, contiene caracteres inválidos.", pDomEstado));
                // Pais is checked against the catalog entry of kind Kind10 only when catalog is
                // set; with a null catalog any non-empty value passes. This check throws
                // ArgumentException naming pDomPais, while the other checks throw plain Exception.
                if (catalog != null && !catalog.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind10, pDomPais)) throw new ArgumentException(string.Format("El valor '{0}' no se encuentra contenido en el catálogo.", pDomPais), "pDomPais");

                // Only the length of the postal code is limited here, to 1–12 characters; its
                // content is not checked, so "AB-123" passes.
                if (pDomCP.Length < 1 || pDomCP.Length > 12)
                {
                    throw new Exception(string.Format("El valor '{0}' del atributo CodigoPostal, contiene caracteres inválidos.", pDomCP));
                }
                //Inserción de datos
                ComercioExteriorDestinatario[] lDestinatarios = ComercioExterior11Document.Destinatario;
                // Array.Resize on a null array creates a one-element array; otherwise it copies
                // into a new array one longer. With 2 recipients already present, the new length
                // is 3 and the new recipient goes at index 2.
                Array.Resize(ref lDestinatarios, (lDestinatarios == null) ? 1 : lDestinatarios.Length + 1);
                lIndex = lDestinatarios.Length - 1;
                lDestinatarios[lIndex] = new ComercioExteriorDestinatario()
                {
                    NumRegIdTrib = (!string.IsNullOrEmpty(pNumRegIdTrib)) ? pNumRegIdTrib : null,
                    Nombre = (!string.IsNullOrEmpty(pNombre)) ? pNombre : null
                };
                // The write-back is needed because Resize allocated a new array, so without it the
                // document would keep the old one and the new recipient would be lost. It must
                // come before the address call, which looks up Destinatario[lIndex] in the
                // document; the same checks on the same inputs have just run, so that call
                // attaches the address to this recipient.
                ComercioExterior11Document.Destinatario = lDestinatarios;
                //Agregar el Domicilio del Destinatario.
                Cce11_addDestinatarioDomicilio(lIndex,
                                               pDomCalle,
                                               pDomNumExt,
                                               pDomNumInt,
                                               pDomColonia,
                                               pDomLocalidad,
                                               pDomReferencia,
                                               pDomMunicipio,
                                               pDomEstado,
                                               pDomPais,
                                               pDomCP);
            }
            else
            {
                throw new Exception("Debe agregar los campos; Calle, Municipio, Estado, Pais y Codigo Postal para crear nuevo destinatario.");
            }
            return lIndex;
        }

        /// <summary>
        /// Appends one address to the recipient at pIndexDestinatario, applying the same validation
        /// as Cce11_addDestinatario. Repeated calls with the same index add further Domicilio
        /// entries to that recipient, in call order.
        /// </summary>
        public void Cce11_addDestinatarioDomicilio(Int32 pIndexDestinatario,
                                                   string pDomCalle,
                                                   string pDomNumExt,
                                                   string pDomNumInt,
                                                   string pDomColonia,
                                                   string pDomLocalidad,
                                                   string pDomReferencia,
                                                   string pDomMunicipio,
                                                   string pDomEstado,
                                                   string pDomPais,
                                                   string pDomCP)
        {
            if (this.ComercioExterior11Document == null) throw new Exception(string.Format("{0}", "No puede agregarse un Domicilio de Destinatario sin antes haber declarado el nodo Comercio Exterior."));
            // Rejects the call when there is no recipient array, when the index is past the end
            // (for example index 3 when Length is 3), or when that slot holds null.
            if (ComercioExterior11Document.Destinatario == null || (pIndexDestinatario > (ComercioExterior11Document.Destinatario.Length - 1)) || (ComercioExterior11Document.Destinatario[pIndexDestinatario] == null)) throw new Exception(string.Format("No se ha declarado un Destinatario en el índice '{0}'.", pIndexDestinatario));
            //Validación de campos
            if (!string.IsNullOrEmpty(pDomCalle) && !string.IsNullOrEmpty(pDomEstado) && !string.IsNullOrEmpty(pDomPais) && !String.IsNullOrEmpty(pDomCP))
            {
                if (!StringValidators.IsCalle(pDomCalle)) throw new Exception(string.Format("El valor '{0}' del atributo Calle, contiene caracteres inválidos.", pDomCalle));
                if (!string.IsNullOrEmpty(pDomNumExt))
                {
                    if (!StringValidators.IsNumeroDomicilio(pDomNumExt)) throw new Exception(string.Format("El valor '{0}' del atributo NumeroExterior, contiene caracteres inválidos.", pDomNumExt));
                }
                if (!string.IsNullOrEmpty(pDomNumInt))
                {
                    if (!StringValidators.IsNumeroDomicilio(pDomNumInt)) throw new Exception(string.Format("El valor '{0}' del atributo NumeroInterior, contiene caracteres inválidos.", pDomNumInt));
                }
                if (!string.IsNullOrEmpty(pDomColonia))
                {
                    if (!StringValidators.IsColoniaLocalidadMunicipio(pDomColonia)) throw new Exception(string.Format("El valor '{0}' del atributo Colonia, contiene caracteres inválidos.", pDomColonia));
                }
                if (!string.IsNullOrEmpty(pDomLocalidad))
                {
                    if (!StringValidators.IsColoniaLocalidadMunicipio(pDomLocalidad)) throw new Exception(string.Format("El valor '{0}' del atributo Localidad, contiene caracteres inválidos.", pDomLocalidad));
                }
                if (!string.IsNullOrEmpty(pDomReferencia))
                {
                    if (!StringValidators.IsReferencia(pDomReferencia)) throw new Exception(string.Format("El valor '{0}' del atributo Referencia, contiene caracteres inválidos.", pDomReferencia));
                }
                if (!string.IsNullOrEmpty(pDomMunicipio))
                {
                    if (!StringValidators.IsColoniaLocalidadMunicipio(pDomMunicipio)) throw new Exception(string.Format("El valor '{0}' del atributo Municipio, contiene caracteres inválidos.", pDomMunicipio));
                }
                if (!StringValidators.IsEstado(pDomEstado)) throw new Exception(string.Format("El valor '{0}' del atributo Estado, contiene caracteres inválidos.", pDomEstado));
                // Same Kind10 catalog check as for a new recipient, skipped when catalog is null.
                if (catalog != null && !catalog.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind10, pDomPais)) throw new ArgumentException(string.Format("El valor '{0}' no se encuentra contenido en el catálogo.", pDomPais), "pDomPais");
                // Same 1–12 character length rule for the postal code as in Cce11_addDestinatario.
                if (pDomCP.Length < 1 || pDomCP.Length > 12) throw new Exception(string.Format("El valor '{0}' del atributo CodigoPostal, contiene caracteres inválidos.", pDomCP));

                //Inserción de datos
                ComercioExteriorDestinatarioDomicilio[] lDomicilios = ComercioExterior11Document.Destinatario[pIndexDestinatario].Domicilio;
                // Grows this recipient's Domicilio array by one: null becomes a one-element array
                // and a one-element array becomes two, with the new address at index 1.
                Array.Resize(ref lDomicilios, (lDomicilios == null) ? 1 : lDomicilios.Length + 1);
                Int32 lIndex = lDomicilios.Length - 1;
                // Required fields are stored as given, and each optional field becomes null when
                // empty, so an empty string is never stored on the address.
                lDomicilios[lIndex] = new ComercioExteriorDestinatarioDomicilio()
                {
                    Calle = pDomCalle,
                    NumeroExterior = (!string.IsNullOrEmpty(pDomNumExt)) ? pDomNumExt : null,
                    NumeroInterior = (!string.IsNullOrEmpty(pDomNumInt)) ? pDomNumInt : null,
                    Colonia = (!string.IsNullOrEmpty(pDomColonia)) ? pDomColonia : null,
                    Localidad = (!string.IsNullOrEmpty(pDomLocalidad)) ? pDomLocalidad : null,
                    Referencia = (!string.IsNullOrEmpty(pDomReferencia)) ? pDomReferencia : null,
                    Municipio = (!string.IsNullOrEmpty(pDomMunicipio)) ? pDomMunicipio : null,
                    Estado = pDomEstado,
                    Pais = pDomPais,
                    CodigoPostal = pDomCP,
                };
                // Writes the resized array back onto the recipient; without this the new address
                // would exist only in the local array.
                ComercioExterior11Document.Destinatario[pIndexDestinatario].Domicilio = lDomicilios;
            }
            else
            {
                throw new Exception("Debe agregar los campos; Calle, Municipio, Estado, Pais y Codigo Postal para crear un nuevo domicilio del Destinatario.");
            }
        }

        /// <summary>
        /// Validates one goods line and appends it to ComercioExterior11Document.Mercancias,
        /// returning its index. NoIdentificacion and ValorDolares are required; the other four are
        /// optional, and a null or empty value is skipped and leaves that field's Specified flag
        /// false.
        /// </summary>
        public Int32 Cce11_addMercancia(string pNoIdentificacion,
                                        string pFraccionAranc,
                                        decimal? pCantidadAduana,
                                        string pUnidadAduana,
                                        decimal? pValorUnitAduana,
                                        decimal pValorDolares)
        {
            if (this.ComercioExterior11Document == null) throw new Exception(string.Format("{0}", "No puede agregarse un Destinatario sin antes haber declarado el nodo Comercio Exterior."));
            // NoIdentificacion is validated unconditionally, so whether a null or empty value is
            // accepted depends entirely on IsNoIdentificacionMercancia.
            if (!StringValidators.IsNoIdentificacionMercancia(pNoIdentificacion)) throw new Exception(string.Format("El valor '{0}' del campo NoIdentificacion, contiene caracteres inválidos.", pNoIdentificacion));

            if (!string.IsNullOrEmpty(pFraccionAranc))
            {
                // FraccionArancelaria is checked against the Kind04 catalog entry, but only when a
                // value is given and catalog is set.
                if (catalog != null && !catalog.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind04, pFraccionAranc))
                    throw new ArgumentException(string.Format("El valor '{0}' no se encuentra contenido en el catálogo.", pFraccionAranc), "pFraccionAranc");
            }

            if (pCantidadAduana != null)
            {
                decimal? lCantidadAduana = pCantidadAduana;
                // The lower bound is 0.001, so 0.0005 throws and 0.001 passes. The value then goes
                // to IsCantidadAduana as text from decimal.ToString, which keeps the scale, so
                // 1.50m is checked as "1.50".
                if (lCantidadAduana < 0.001m)
                {
                    throw new Exception(string.Format("El valor '{0}' del atributo CantidadAduana, contiene caracteres inválidos.", lCantidadAduana));
                }
                else
                {
                    if (!StringValidators.IsCantidadAduana(lCantidadAduana.ToString())) throw new Exception(string.Format("El valor '{0}' del atributo CantidadAduana, debe ser numérico/decimal.", lCantidadAduana));
                }
            }

            if (!string.IsNullOrEmpty(pUnidadAduana))
            {
                // UnidadAduana is checked against the Kind13 catalog entry, but only when a value
                // is given and catalog is set.
                if (catalog != null && !catalog.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind13, pUnidadAduana))
                    throw new ArgumentException(string.Format("El valor '{0}' no se encuentra contenido en el catálogo.", pUnidadAduana), "pUnidadAduana");
            }

            if (pValorUnitAduana != null)
            {
                decimal? lValorUnitAduana = pValorUnitAduana;
                // Zero is allowed and only negatives throw; -0.01 fails here, while 0.00 goes on
                // to the text check.
                if (lValorUnitAduana < 0.00m)
                {
                    throw new Exception(string.Format("El valor '{0}' del atributo ValorUnitarioAduana, debe ser mayor o igual a 0.00 y debe ser numérico.", lValorUnitAduana));
                }
                else
                {
                    if (!StringValidators.IsValorUnitarioAduana(lValorUnitAduana.ToString())) throw new Exception(string.Format("El valor '{0}' del atributo ValorUnitarioAduana, debe ser numérico/decimal.", lValorUnitAduana));
                }
            }

            // ValorDolares has no null form and is always validated; zero passes, negatives throw,
            // and the text form must satisfy IsValorDolares.
            if (pValorDolares < 0.00m)
            {
                throw new Exception(string.Format("El valor '{0}' del atributo ValorDolares, debe ser mayor o igual a 0.00.", pValorDolares));
            }
            else
            {
                if (!StringValidators.IsValorDolares(pValorDolares.ToString())) throw new Exception(string.Format("El valor '{0}' del atributo ValorDolares, debe ser numérico/decimal.", pValorDolares));
            }

            ComercioExteriorMercancia[] lMercancias = ComercioExterior11Document.Mercancias;
            // Same growth pattern as for recipients: null becomes a one-element array, otherwise
            // one slot is added and the new item takes the last index.
            Array.Resize(ref lMercancias, (lMercancias == null) ? 1 : lMercancias.Length + 1);
            Int32 lIndex = lMercancias.Length - 1;
            lMercancias[lIndex] = new ComercioExteriorMercancia();
            lMercancias[lIndex].NoIdentificacion = pNoIdentificacion;
            if (!string.IsNullOrEmpty(pFraccionAranc))
            {
                // Each optional value is written together with its Specified flag set to true.
                // When an input is absent, both keep their defaults, which marks that attribute as
                // not present.
                lMercancias[lIndex].FraccionArancelariaSpecified = true;
                lMercancias[lIndex].FraccionArancelaria = pFraccionAranc;
            }
            if (pCantidadAduana != null)
            {
                lMercancias[lIndex].CantidadAduanaSpecified = true;
                lMercancias[lIndex].CantidadAduana = pCantidadAduana.Value;
            }
            if (!string.IsNullOrEmpty(pUnidadAduana))
            {
                lMercancias[lIndex].UnidadAduanaSpecified = true;
                lMercancias[lIndex].UnidadAduana = pUnidadAduana;
            }
            if (pValorUnitAduana != null)
            {
                lMercancias[lIndex].ValorUnitarioAduanaSpecified = true;
                lMercancias[lIndex].ValorUnitarioAduana = pValorUnitAduana.Value;
            }
            // ValorDolares is required, so it is always set and has no Specified flag.
            lMercancias[lIndex].ValorDolares = pValorDolares;
            // Writes the new array back to the document, since Resize replaced it. The returned
            // index is the item's position in Mercancias for later calls.
            ComercioExterior11Document.Mercancias = lMercancias;

            return lIndex;
        }
    }
}
