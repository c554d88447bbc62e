/*
 * Fills the foreign-trade issuer, owner list and receiver sections of the
 * ComercioExterior11Document held by this Complemento, checking every input before storing it and
 * throwing with a message from StringPool when a check fails. Each method needs
 * ComercioExterior11Document to exist already and throws if it is null. The two setters replace
 * the whole Emisor or Receptor object on each call, so values from an earlier call are lost.
 * Cce11_addPropietario instead adds one owner to an array each time it is called. Catalog checks
 * run only when the catalog field is non-null; otherwise only the empty, length and format checks
 * apply.
 */
using System;

namespace MiteRia.Complementos
{
    public sealed partial class Complemento
    {
        #region CCE
        /// <summary>
        /// Builds a new Emisor from an optional CURP and an optional address; either the address is
        /// entirely empty or at least street, state, country and postal code are given.
        /// </summary>
        public void Cce11_setEmisor(string pCurp, string pDomCalle, string pDomNumExt, string pDomNumInt, string pDomColonia, string pDomLocalidad, string pDomReferencia, string pDomMunicipio, string pDomEstado, string pDomPais, string pDomCP)
        {
            if (ComercioExterior11Document == null)
                throw new Exception(string.Format(App.Validation.StringPool.GetString(20642), ""));

            // The Emisor is replaced before any check runs, so an exception partway through leaves
            // the document with a partly filled Emisor and the previous one discarded.
            ComercioExterior11Document.Emisor = new MiteRia.Complementos.Cce11.ComercioExteriorEmisor();
            // CURP is optional; when it is empty, Curp stays unset and only the address logic
            // runs.
            if (!string.IsNullOrEmpty(pCurp))
            {
                if (!App.Validation.StringValidators.IsCurpComercioExterior(pCurp))
                    throw new Exception(string.Format(App.Validation.StringPool.GetString(20876), pCurp));

                ComercioExterior11Document.Emisor.Curp = pCurp;
            }


            // If all ten address parts are empty, the issuer has no Domicilio and the method stops
            // here, keeping any CURP already stored.
            if (string.IsNullOrEmpty(pDomCalle) && string.IsNullOrEmpty(pDomNumExt) && string.IsNullOrEmpty(pDomNumInt) &&
                string.IsNullOrEmpty(pDomColonia) && string.IsNullOrEmpty(pDomLocalidad) && string.IsNullOrEmpty(pDomReferencia) && string.IsNullOrEmpty(pDomMunicipio) &&
                string.IsNullOrEmpty(pDomEstado) && string.IsNullOrEmpty(pDomPais) && string.IsNullOrEmpty(pDomCP))
            {
                ComercioExterior11Document.Emisor.Domicilio = null;
                return;
            }

            // Street, state, country and postal code must all be present for an address to be
            // built. For example, passing only a colonia reaches the else branch and throws.
            if (!string.IsNullOrEmpty(pDomCalle) && !string.IsNullOrEmpty(pDomEstado) && !string.IsNullOrEmpty(pDomPais) && !string.IsNullOrEmpty(pDomCP))
            {
                // Fields are assigned one at a time as each passes its check, so a later failure
                // leaves the earlier fields set on this new Domicilio.
                ComercioExterior11Document.Emisor.Domicilio = new MiteRia.Complementos.Cce11.ComercioExteriorEmisorDomicilio();
                if (!App.Validation.StringValidators.IsCalle(pDomCalle))
                    throw new Exception(string.Format(App.Validation.StringPool.GetString(21044), pDomCalle));
                ComercioExterior11Document.Emisor.Domicilio.Calle = pDomCalle;
                if (!string.IsNullOrEmpty(pDomNumExt))
                {
                    if (!App.Validation.StringValidators.IsNumeroDomicilio(pDomNumExt))
                        throw new Exception(string.Format(App.Validation.StringPool.GetString(21234), pDomNumExt));
                    ComercioExterior11Document.Emisor.Domicilio.NumeroExterior = pDomNumExt;
                }
                if (!string.IsNullOrEmpty(pDomNumInt))
                {
                    if (!App.Validation.StringValidators.IsNumeroDomicilio(pDomNumInt))
                        throw new Exception(string.Format(App.Validation.StringPool.GetString(21442), pDomNumInt));
                    ComercioExterior11Document.Emisor.Domicilio.NumeroInterior = pDomNumInt;
                }
                if (!string.IsNullOrEmpty(pDomColonia))
                {
                    // Colonia, localidad and municipio are checked against catalog entries of
                    // different document kinds. Their Specified flags are set along with the value
                    // so the optional value is marked as present.
                    if (catalog != null && !catalog.TryValidateByDocumentKind(App.Validation.CfdiRepository.DocumentKind.Kind02, pDomColonia))
                        throw new ArgumentException(string.Format(App.Validation.StringPool.GetString(7602), pDomColonia), App.Validation.StringPool.GetString(21650));
                    ComercioExterior11Document.Emisor.Domicilio.ColoniaSpecified = true;
                    ComercioExterior11Document.Emisor.Domicilio.Colonia = pDomColonia;
                }
                if (!string.IsNullOrEmpty(pDomLocalidad))
                {
                    if (catalog != null && !catalog.TryValidateByDocumentKind(App.Validation.CfdiRepository.DocumentKind.Kind06, pDomLocalidad))
                        throw new ArgumentException(string.Format(App.Validation.StringPool.GetString(7602), pDomLocalidad), App.Validation.StringPool.GetString(21673));
                    ComercioExterior11Document.Emisor.Domicilio.LocalidadSpecified = true;
                    ComercioExterior11Document.Emisor.Domicilio.Localidad = pDomLocalidad;
                }
                if (!string.IsNullOrEmpty(pDomReferencia))
                {
                    if (!App.Validation.StringValidators.IsReferencia(pDomReferencia))
                        throw new Exception(string.Format(App.Validation.StringPool.GetString(21700), pDomReferencia));
                    ComercioExterior11Document.Emisor.Domicilio.Referencia = pDomReferencia;
                }
                if (!string.IsNullOrEmpty(pDomMunicipio))
                {
                    if (catalog != null && !catalog.TryValidateByDocumentKind(App.Validation.CfdiRepository.DocumentKind.Kind09, pDomMunicipio))
                        throw new ArgumentException(string.Format(App.Validation.StringPool.GetString(7602), pDomMunicipio), App.Validation.StringPool.GetString(21900));
                    ComercioExterior11Document.Emisor.Domicilio.MunicipioSpecified = true;
                    ComercioExterior11Document.Emisor.Domicilio.Municipio = pDomMunicipio;
                }
                if (string.IsNullOrEmpty(pDomEstado))
                    throw new Exception(string.Format(App.Validation.StringPool.GetString(21927), pDomEstado));
                // State, country and postal code are each checked against their own catalog kind
                // before being stored. The country uses the same kind that Cce11_addPropietario
                // uses for the fiscal residence.
                if (catalog != null && !catalog.TryValidateByDocumentKind(App.Validation.CfdiRepository.DocumentKind.Kind03, pDomEstado))
                    throw new ArgumentException(string.Format(App.Validation.StringPool.GetString(7602), pDomEstado), App.Validation.StringPool.GetString(22111));
                ComercioExterior11Document.Emisor.Domicilio.Estado = pDomEstado;
                if (string.IsNullOrEmpty(pDomPais))
                    throw new Exception(string.Format(App.Validation.StringPool.GetString(22132), pDomPais));
                if (catalog != null && !catalog.TryValidateByDocumentKind(App.Validation.CfdiRepository.DocumentKind.Kind10, pDomPais))
                    throw new ArgumentException(string.Format(App.Validation.StringPool.GetString(7602), pDomPais), App.Validation.StringPool.GetString(22312));
                ComercioExterior11Document.Emisor.Domicilio.Pais = pDomPais;
                if (string.IsNullOrEmpty(pDomCP))
                    throw new Exception(string.Format(App.Validation.StringPool.GetString(22329), pDomCP));
                if (catalog != null && !catalog.TryValidateByDocumentKind(App.Validation.CfdiRepository.DocumentKind.Kind01, pDomCP))
                    throw new ArgumentException(string.Format(App.Validation.StringPool.GetString(7602), pDomCP), App.Validation.StringPool.GetString(22525));
                ComercioExterior11Document.Emisor.Domicilio.CodigoPostal = pDomCP;
            }
            else
                throw new Exception(string.Format(App.Validation.StringPool.GetString(22538)));
        }
        /// <summary>
        /// Adds one owner entry, made of a tax registration number and a fiscal residence, to the
        /// end of the Propietario array. Repeated calls add more entries, and identical values are
        /// added again as separate entries.
        /// </summary>
        public void Cce11_addPropietario(string pNumRegIdTrib, string pResidenciaFiscal)
        {
            if (ComercioExterior11Document == null)
                throw new Exception(string.Format(App.Validation.StringPool.GetString(20642), ""));
            // Leading and trailing whitespace is trimmed before the length check. For example, "
            // ABC12  " becomes "ABC12", which is 5 characters long and is rejected.
            pNumRegIdTrib = pNumRegIdTrib == null ? null : pNumRegIdTrib.Trim();


            // After trimming, the registration number must be 6 to 40 characters long; null, empty
            // or whitespace-only input fails here.
            if (string.IsNullOrEmpty(pNumRegIdTrib) || pNumRegIdTrib.Length < 6 || pNumRegIdTrib.Length > 40)
                throw new Exception(string.Format(App.Validation.StringPool.GetString(22724), pNumRegIdTrib));
            if (string.IsNullOrEmpty(pResidenciaFiscal))
                throw new Exception(string.Format(App.Validation.StringPool.GetString(22916), pResidenciaFiscal));
            // The fiscal residence must be non-empty and, when a catalog exists, valid for the
            // same catalog kind used for countries in the address checks.
            if(catalog != null && !catalog.TryValidateByDocumentKind(App.Validation.CfdiRepository.DocumentKind.Kind10,pResidenciaFiscal))
                throw new ArgumentException(string.Format(App.Validation.StringPool.GetString(7602), pResidenciaFiscal), App.Validation.StringPool.GetString(9031));

            // Array.Resize on a null reference creates a one-element array. Otherwise it copies
            // the entries into a new array one slot longer, so the new owner always goes in the
            // last index.
            MiteRia.Complementos.Cce11.ComercioExteriorPropietario[] propietarios = ComercioExterior11Document.Propietario;
            if (propietarios == null)
                System.Array.Resize(ref propietarios, 1);
            else
                System.Array.Resize(ref propietarios, propietarios.Length + 1);
            propietarios[propietarios.Length - 1] = new MiteRia.Complementos.Cce11.ComercioExteriorPropietario() { NumRegIdTrib = pNumRegIdTrib, ResidenciaFiscal = pResidenciaFiscal };
            // The array is assigned back because Resize produces a new array; without this line
            // the document would keep the old array.
            ComercioExterior11Document.Propietario = propietarios;
        }
        /// <summary>
        /// Builds a new Receptor from an optional tax registration number and an optional address,
        /// using the same all-or-required-core rule as the issuer but with different checks.
        /// </summary>
        public void Cce11_setReceptor(string pNumRegIdTrib, string pDomCalle, string pDomNumExt, string pDomNumInt, string pDomColonia, string pDomLocalidad, string pDomReferencia, string pDomMunicipio, string pDomEstado, string pDomPais, string pDomCP)
        {
            if (ComercioExterior11Document == null)
                throw new Exception(string.Format(App.Validation.StringPool.GetString(20642), ""));

            // As with the issuer, the Receptor is replaced before any check, so a failure leaves
            // it partly filled.
            ComercioExterior11Document.Receptor = new MiteRia.Complementos.Cce11.ComercioExteriorReceptor();
            // Unlike Cce11_addPropietario, the number is not trimmed here, so surrounding spaces
            // count toward the 6 to 40 character limit.
            if (!string.IsNullOrEmpty(pNumRegIdTrib))
            {
                if (pNumRegIdTrib.Length < 6 || pNumRegIdTrib.Length > 40)
                    throw new Exception(string.Format(App.Validation.StringPool.GetString(23110), pNumRegIdTrib));
                ComercioExterior11Document.Receptor.NumRegIdTrib = pNumRegIdTrib;
            }

            // If all ten address parts are empty, Domicilio is cleared and the method returns,
            // keeping any registration number already set.
            if (string.IsNullOrEmpty(pDomCalle) && string.IsNullOrEmpty(pDomNumExt) && string.IsNullOrEmpty(pDomNumInt) &&
                string.IsNullOrEmpty(pDomColonia) && string.IsNullOrEmpty(pDomLocalidad) && string.IsNullOrEmpty(pDomReferencia) && string.IsNullOrEmpty(pDomMunicipio) &&
                string.IsNullOrEmpty(pDomEstado) && string.IsNullOrEmpty(pDomPais) && string.IsNullOrEmpty(pDomCP))
            {
                ComercioExterior11Document.Receptor.Domicilio = null;
                return;
            }

            // Street, state, country and postal code must all be non-empty; any other partial
            // address throws in the else branch.
            if (!string.IsNullOrEmpty(pDomCalle) && !string.IsNullOrEmpty(pDomEstado) && !string.IsNullOrEmpty(pDomPais) && !string.IsNullOrEmpty(pDomCP))
            {
                ComercioExterior11Document.Receptor.Domicilio = new MiteRia.Complementos.Cce11.ComercioExteriorReceptorDomicilio();
                if (!App.Validation.StringValidators.IsCalle(pDomCalle))
                    throw new Exception(string.Format(App.Validation.StringPool.GetString(23298), pDomCalle));
                ComercioExterior11Document.Receptor.Domicilio.Calle = pDomCalle;
                if (!string.IsNullOrEmpty(pDomNumExt))
                {
                    if (!App.Validation.StringValidators.IsNumeroDomicilio(pDomNumExt))
                        throw new Exception(string.Format(App.Validation.StringPool.GetString(23492), pDomNumExt));
                    ComercioExterior11Document.Receptor.Domicilio.NumeroExterior = pDomNumExt;
                }
                if (!string.IsNullOrEmpty(pDomNumInt))
                {
                    if (!App.Validation.StringValidators.IsNumeroDomicilio(pDomNumInt))
                        throw new Exception(string.Format(App.Validation.StringPool.GetString(23704), pDomNumInt));
                    ComercioExterior11Document.Receptor.Domicilio.NumeroInterior = pDomNumInt;
                }
                if (!string.IsNullOrEmpty(pDomColonia))
                {
                    // The receiver's colonia, localidad and municipio are checked only by the
                    // format validator, with no catalog lookup, and no Specified flags are set for
                    // them.
                    if (!App.Validation.StringValidators.IsColoniaLocalidadMunicipio(pDomColonia))
                        throw new Exception(string.Format(App.Validation.StringPool.GetString(23916), pDomColonia));
                    ComercioExterior11Document.Receptor.Domicilio.Colonia = pDomColonia;
                }
                if (!string.IsNullOrEmpty(pDomLocalidad))
                {
                    if (!App.Validation.StringValidators.IsColoniaLocalidadMunicipio(pDomLocalidad))
                        throw new Exception(string.Format(App.Validation.StringPool.GetString(24114), pDomLocalidad));
                    ComercioExterior11Document.Receptor.Domicilio.Localidad = pDomLocalidad;
                }
                if (!string.IsNullOrEmpty(pDomReferencia))
                {
                    if (!App.Validation.StringValidators.IsReferencia(pDomReferencia))
                        throw new Exception(string.Format(App.Validation.StringPool.GetString(24316), pDomReferencia));
                    ComercioExterior11Document.Receptor.Domicilio.Referencia = pDomReferencia;
                }
                if (!string.IsNullOrEmpty(pDomMunicipio))
                {
                    if (!App.Validation.StringValidators.IsColoniaLocalidadMunicipio(pDomMunicipio))
                        throw new Exception(string.Format(App.Validation.StringPool.GetString(24520), pDomMunicipio));
                    ComercioExterior11Document.Receptor.Domicilio.Municipio = pDomMunicipio;
                }
                // The state goes through IsEstado rather than a catalog lookup; the country still
                // uses the catalog when one is present.
                if (!App.Validation.StringValidators.IsEstado(pDomEstado))
                    throw new Exception(string.Format(App.Validation.StringPool.GetString(24722), pDomEstado));
                ComercioExterior11Document.Receptor.Domicilio.Estado = pDomEstado;
                if (catalog != null && !catalog.TryValidateByDocumentKind(App.Validation.CfdiRepository.DocumentKind.Kind10, pDomPais))
                    throw new ArgumentException(string.Format(App.Validation.StringPool.GetString(7602), pDomPais), App.Validation.StringPool.GetString(22312));
                ComercioExterior11Document.Receptor.Domicilio.Pais = pDomPais;
                // pDomCP is known to be non-empty at this point, so only the upper bound matters.
                // For example, a 5-character code passes and a 13-character code throws.
                if (pDomCP.Length < 1 || pDomCP.Length > 12)
                    throw new Exception(string.Format(App.Validation.StringPool.GetString(24918), pDomCP));
                ComercioExterior11Document.Receptor.Domicilio.CodigoPostal = pDomCP;
            }
            else
                throw new Exception(string.Format(App.Validation.StringPool.GetString(25126)));
        }
        #endregion CCE
    }
}
