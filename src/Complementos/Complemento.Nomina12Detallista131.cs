/*
 * Builds two complement documents on the shared Complemento instance: payroll (Nomina12Document)
 * and retail detail (Detallista131Document). The root object has to exist first:
 * Det131_Define_Detallista creates the detallista root, while the caller assigns the payroll root
 * to its public field. After that, the add and set methods fill in nodes, and each of them checks
 * that the root exists. Finally, the matching generate method serializes the tree to an XmlElement
 * and wraps it in a ReturnXmlComplemento. Repeating elements grow one slot at a time with
 * Array.Resize, and each list's upper count is checked before the append. Setters replace their
 * node outright, which discards anything added under it before.
 */
using App.Validation;
using System;
using ICSharpCode.SharpZipLib;
using ICSharpCode.SharpZipLib.Zip;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Serialization;
using MiteRia.Utils;
using MiteRia.Returns;
using MiteRia.Complementos.Nomina12;
using MiteRia.Complementos.Detallista131;
using System.ServiceModel;
using System.Xml.Schema;
using System.ServiceModel.Channels;

namespace MiteRia.Complementos
{
    /// <summary>
    /// Clase que contiene las estructuras que deben seguir las entradas de datos (de acuerdo a la documentación del SAT)
    /// </summary>
    public sealed partial class Complemento
    {
        /// <summary>
        /// Añadimos una compensación por saldos a favor en a un pagos de nómina
        /// </summary>
        public void Nomina12_setCompensacionSaldosAFavor(int indexOtroPago,
            decimal pSaldoAFavor,
            short pAño,
            decimal pRemanenteAFavor)
        {
            #region Queremos, por lo menos, que ya se haya definido el nodo comprobante
            // Every Nomina12 method depends on the payroll root already being assigned to the
            // public Nomina12Document field, because none of these methods create it.
            if (Nomina12Document == null)
                throw new Exception(String.Format(AppRes.Complementos_POR_FAVOR_DEFINA_OBJETO, ""));
            #endregion
            #region Comprobamos el index del otrosPago
            // Only indexes past the end of OtrosPagos are rejected here. For example, with 2
            // entries, index 2 fails because 2 > 1. The other payment must already exist, so other
            // payments are added before this call.
            if (Nomina12Document.OtrosPagos == null || indexOtroPago > Nomina12Document.OtrosPagos.Length - 1)
                throw new Exception(String.Format(AppRes.Complementos_EL_indexOtroPago_INGRESADO_ES_NULO, indexOtroPago));
            NominaOtroPago myOtroPago = Nomina12Document.OtrosPagos[indexOtroPago];
            // An allocated slot can still hold null, so the element itself is checked as well as
            // the index.
            if (myOtroPago == null)
                throw new Exception(String.Format(AppRes.Complementos_EL_indexOtroPago_INGRESADO_ES_NULO, indexOtroPago));
            #endregion Comprobamos el index del otrosPago
            #region Comprobamos el rango del año
            // Years before 2016 are refused and 2016 itself is accepted. There is no upper bound,
            // and the two amounts are not checked.
            if (pAño < 2016)
                throw new Exception(String.Format(AppRes.Complementos_EL_AÑO_INGRESADO_ES_MENOR, pAño));
            #endregion
            #region Realizamos la asignación
            //Creamos la compensación por saldos a favor a asignar
            NominaOtroPagoCompensacionSaldosAFavor compensacionSaldosAFavor = new NominaOtroPagoCompensacionSaldosAFavor();
            //--- 
            compensacionSaldosAFavor.SaldoAFavor = pSaldoAFavor;
            compensacionSaldosAFavor.Año = pAño;
            // The assignment below replaces any compensation already on this payment rather than
            // merging with it.
            compensacionSaldosAFavor.RemanenteSalFav = pRemanenteAFavor;
            // Asignamos la compensación de saldos a favor
            myOtroPago.CompensacionSaldosAFavor = compensacionSaldosAFavor;
            #endregion
        }
        /// <summary>
        /// Añadimos una incapacidad al complemento de nómina
        /// </summary>
        public void Nomina12_addIncapacidad(int pDias, string pTipo, decimal? pImporteMon)
        {
            #region Queremos, por lo menos, que ya se haya definido el nodo comprobante
            if (Nomina12Document == null)
                throw new Exception(String.Format(AppRes.Complementos_POR_FAVOR_DEFINA_OBJETO, ""));
            #endregion
            #region Verificamos que la propiedad días incapacidad sea mayor o igual a 1
            // Days must be at least 1, so 0 or negative values throw before anything in the
            // document changes.
            if (pDias < 1)
                throw new Exception(String.Format(AppRes.Complementos_SOLO_SE_ACEPTAN_ENTEROS_MAYORES_0, pDias));
            #endregion
            #region Verificamos que ingrese un tipo de permiso válido según catálogos v1.2
            // A null or empty type is refused whether or not a catalog is loaded.
            if (String.IsNullOrEmpty(pTipo))
                throw new Exception(String.Format(AppRes.Complementos_INDIQUE_TIPO_PERMISO_INCAP, pTipo));
            // The catalog check runs only when the constructor received a connection string. With
            // catalog null, any non-empty type is accepted.
            if (catalog != null && catalog.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind38, pTipo) == false)
                throw new ArgumentException(String.Format(AppRes.Complementos_INGRESO_TIPO_PERMISO_INVALIDO, pTipo), AppRes.Complementos_VALOR_INVALIDO_USE_CATALOGOS);
            #endregion
            #region Creamos un nuevo elemento de incapacidad
            //Creamos la matriz
            NominaIncapacidad[] myListaIncapacidad = Nomina12Document.Incapacidades;
            // Array.Resize on a null array allocates a new one of the requested size, so the first
            // incapacity yields a one-element array.
            if (myListaIncapacidad == null)
            {
                Array.Resize(ref myListaIncapacidad, 1);
            }
            else
            {
                // Resize copies into a new array, so the result must be written back to
                // Incapacidades below, or the new entry would never reach the document.
                Array.Resize(ref myListaIncapacidad, myListaIncapacidad.Length + 1);
            }
            // ImporteMonetarioSpecified follows the XmlSerializer XSpecified convention:
            // ImporteMonetario is written only when the flag is true. A null pImporteMon therefore
            // leaves the amount out instead of emitting zero.
            myListaIncapacidad[myListaIncapacidad.Length - 1] = new NominaIncapacidad() { DiasIncapacidad = pDias, TipoIncapacidad = pTipo, ImporteMonetarioSpecified = pImporteMon.HasValue };
            if (myListaIncapacidad[myListaIncapacidad.Length - 1].ImporteMonetarioSpecified)
                myListaIncapacidad[myListaIncapacidad.Length - 1].ImporteMonetario = pImporteMon.Value;
            Nomina12Document.Incapacidades = myListaIncapacidad;
            #endregion Incapacidad
        }
        /// <summary>
        /// Nos generará el XML del complemento de nómina
        /// </summary>
        public ReturnXmlComplemento Nomina12_generaComplemento()
        {
            #region Valores de retorno
            string myErrDet = "";
            ReturnXmlComplemento retVal = new ReturnXmlComplemento();
            #endregion
            #region Queremos, por lo menos, que ya se haya definido el nodo comprobante
            // A missing root is an exception here, whereas serialization problems come back
            // through the return value.
            if (Nomina12Document == null)
                throw new Exception(AppRes.Complementos_NO_SE_DEFINIO_ESTRUCTURA);
            #endregion Queremos, por lo menos, que ya se haya definido el nodo comprobante
            //---
            #region Se creará el XML del complemento
            //Serializamos complemento y lo regresamos como elemento XML
            XmlElement myXMLComplemento = XmlSignatureHelper.SerializeToElement(this.Nomina12Document, this.nominaNamespace.Prefijo, this.nominaNamespace.UrlNS, typeof(MiteRia.Complementos.Nomina12.Nomina), ref myErrDet);
            // A null element means SerializeToElement failed. Its message arrives in myErrDet and
            // is handed to the caller in ErrorDetalle rather than thrown.
            if (myXMLComplemento == null)
            {
                retVal.ErrorDetalle = myErrDet;
                retVal.IsXmlComplementoCreated = false;
            }
            else
            {
                // On success, this strips an attribute identified by resource strings from the
                // element. The second name is the complement node name with every
                // AppRes._sDosPuntos occurrence removed.
                XmlSignatureHelper.RemoveAttribute(ref myXMLComplemento, AppRes._sXmlNodeCfdi, AppRes._sXmlCfdiNodoComplemento.Replace(AppRes._sDosPuntos, String.Empty));
                retVal.IsXmlComplementoCreated = true;
                retVal.XMLComplemento = myXMLComplemento;
            }
            #endregion
            #region Devolvemos la cadena original
            return retVal;
            #endregion
        }
        /// <summary>
        /// Nos dará los Namespaces del complemento detallista que estamos manejando
        /// </summary>
        public namespaces NsDetallista131
        {
            get
            {
                // Returns the same instance that Det131_generaComplemento uses for the prefix and
                // namespace URI.
                return this.detallista131Namespace;
            }
        }
        /// <summary>
        /// Llama a este método para generar el complemento detallista
        /// </summary>
        public ReturnXmlComplemento Det131_generaComplemento()
        {
            #region Valores de retorno
            string myErrDet = "";
            ReturnXmlComplemento retVal = new ReturnXmlComplemento();
            XmlElement myXMLComplemento = null;
            #endregion
            #region Queremos, por lo menos, que ya se haya definido el nodo comprobante
            // Det131_Define_Detallista must run first, because it is the only method here that
            // creates Detallista131Document.
            if (this.Detallista131Document == null)
                throw new Exception(AppRes.Complementos_DetallistaDefinaLaEstructura);
            #endregion Queremos, por lo menos, que ya se haya definido el nodo comprobante
            //--- 
            #region Se creará el XML del complemento
            //Serializamos complemento y lo regresamos como elemento XML
            myXMLComplemento = XmlSignatureHelper.SerializeToElement(this.Detallista131Document, this.detallista131Namespace.Prefijo, this.detallista131Namespace.UrlNS, typeof(detallista), ref myErrDet);
            // Same contract as Nomina12_generaComplemento: failure is reported through
            // ErrorDetalle and IsXmlComplementoCreated, not thrown.
            if (myXMLComplemento == null)
            {
                retVal.ErrorDetalle = myErrDet;
                retVal.IsXmlComplementoCreated = false;
            }
            else
            {
                XmlSignatureHelper.RemoveAttribute(ref myXMLComplemento, AppRes._sXmlNodeCfdi, AppRes._sXmlCfdiNodoComplemento.Replace(AppRes._sDosPuntos, String.Empty));
                retVal.IsXmlComplementoCreated = true;
                retVal.XMLComplemento = myXMLComplemento;
            }
            #endregion
            #region Devolvemos la cadena original
            return retVal;
            #endregion Devolvemos la cadena original
        }
        /// <summary>
        /// Starts a new detallista document with the given status, replacing any previous one
        /// together with every node added to it. All other Det131 methods require this call first.
        /// </summary>
        public void Det131_Define_Detallista(detallistaDocumentStatus DocumentStatus)
        {
            try
            {
                this.Detallista131Document = new detallista();
                this.Detallista131Document.documentStatus = DocumentStatus;
            }
            catch (Exception ex)
            {
                // Any failure is rethrown as a plain Exception that carries only the original
                // message.
                throw new Exception(ex.Message);
            }
        }
        public void Det131_Agrega_RequestForPaymentIdentification_Detallista(detallistaRequestForPaymentIdentificationEntityType EntityType)
        {
            #region Queremos, por lo menos, que ya se haya definido el nodo comprobante
            if (this.Detallista131Document == null)
                throw new Exception(String.Format(AppRes.Complementos_POR_FAVOR_DEFINA_OBJETO, ""));
            #endregion Queremos, por lo menos, que ya se haya definido el nodo comprobante            
            //
            try
            {
                // Replaces any earlier requestForPaymentIdentification with a new one that holds
                // only the entity type.
                this.Detallista131Document.requestForPaymentIdentification = new detallistaRequestForPaymentIdentification();
                this.Detallista131Document.requestForPaymentIdentification.entityType = EntityType;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        /// <summary>
        /// Appends a special instruction with one initial text line and returns its array index.
        /// Det131_AgregaTextASpecialInstruction takes that index to add more lines. The first call
        /// returns 0 and the second returns 1.
        /// </summary>
        public int Det131_AgregaSpecialInstruction(detallistaSpecialInstructionCode Code, string text)
        {
            #region Queremos, por lo menos, que ya se haya definido el nodo comprobante
            if (this.Detallista131Document == null)
                throw new Exception(String.Format(AppRes.Complementos_POR_FAVOR_DEFINA_OBJETO, ""));
            #endregion Queremos, por lo menos, que ya se haya definido el nodo comprobante            
            //
            detallistaSpecialInstruction[] myItems = this.Detallista131Document.specialInstruction;
            // At most four instructions are allowed. The check runs before appending, so with 4
            // already present the fifth call throws and the array stays as it was.
            if (myItems != null && myItems.Length >= 4)
                throw new Exception(AppRes.Complementos_SpecialInstructionOnlyAllowed);
            //
            if (myItems == null)
            {
                Array.Resize(ref myItems, 1);
            }
            else
            {
                Array.Resize(ref myItems, myItems.Length + 1);
            }
            //
            myItems[myItems.Length - 1] = new detallistaSpecialInstruction();
            myItems[myItems.Length - 1].code = Code;
            myItems[myItems.Length - 1].text = new string[] { text };
            //
            this.Detallista131Document.specialInstruction = myItems;
            return myItems.Length - 1;
        }
        /// <summary>
        /// Agrega texto a un tag &lt;specialInstruction&gt;
        /// </summary>
        /// <param name="indexSpecialInstr"></param>
        /// <param name="text"></param>
        public void Det131_AgregaTextASpecialInstruction(int indexSpecialInstr, string text)
        {
            #region Queremos, por lo menos, que ya se haya definido el nodo comprobante
            if (this.Detallista131Document == null)
                throw new Exception(String.Format(AppRes.Complementos_POR_FAVOR_DEFINA_OBJETO, ""));
            #endregion Queremos, por lo menos, que ya se haya definido el nodo comprobante            
            //
            if (this.Detallista131Document.specialInstruction == null || indexSpecialInstr > this.Detallista131Document.specialInstruction.Length - 1)
                throw new Exception(String.Format(AppRes.Complementos_SPECIALINSTRUCTION_NULO, indexSpecialInstr));           
            detallistaSpecialInstruction mySpecialInstr = this.Detallista131Document.specialInstruction[indexSpecialInstr];
            if (mySpecialInstr == null)
                throw new Exception(String.Format(AppRes.Complementos_SPECIALINSTRUCTION_NULO, indexSpecialInstr));
            //
            string[] myItemsText = this.Detallista131Document.specialInstruction[indexSpecialInstr].text;
            // Up to 15 text lines are allowed per instruction, counting the one set when the
            // instruction was created. So at most 14 further calls succeed for a given index.
            if (myItemsText != null && myItemsText.Length >= 15)
                throw new Exception(AppRes.Complementos_MAX_15_TEXT_IN_SPECIALINSTRUCTION);
            if (myItemsText == null)
            {
                Array.Resize(ref myItemsText, 1);
            }
            else
            {
                Array.Resize(ref myItemsText, myItemsText.Length + 1);
            }
            myItemsText[myItemsText.Length - 1] = text;
            // Writing back is required because Resize produced a new array that the instruction
            // does not yet reference.
            this.Detallista131Document.specialInstruction[indexSpecialInstr].text = myItemsText;
        }
        /// <summary>
        /// Define el orderIdentification
        /// </summary>
        /// <param name="referenceDate"></param>
        /// <param name="ReferenceIdentification"></param>
        public void Det131_SetOrderIdentification(DateTime? referenceDate, string ReferenceIdentification)
        {
            #region Queremos, por lo menos, que ya se haya definido el nodo comprobante
            if (this.Detallista131Document == null)
                throw new Exception(String.Format(AppRes.Complementos_POR_FAVOR_DEFINA_OBJETO, ""));
            #endregion Queremos, por lo menos, que ya se haya definido el nodo comprobante            
            //
            this.Detallista131Document.orderIdentification = new detallistaOrderIdentification() { ReferenceDateSpecified = referenceDate.HasValue };
            if (referenceDate.HasValue)
                this.Detallista131Document.orderIdentification.ReferenceDate = referenceDate.Value;
            //
            this.Detallista131Document.orderIdentification.referenceIdentification = new detallistaOrderIdentificationReferenceIdentification[1];
            // The first reference is always created here, so later calls to
            // Det131_AddReferenceIdentificationToOrderIdentification start from a count of one.
            this.Detallista131Document.orderIdentification.referenceIdentification[0] = new detallistaOrderIdentificationReferenceIdentification();
            this.Detallista131Document.orderIdentification.referenceIdentification[0].Value = ReferenceIdentification;
        }
        public void Det131_AddReferenceIdentificationToOrderIdentification(string referenceIdentification)
        {
            #region Queremos, por lo menos, que ya se haya definido el nodo comprobante
            if (this.Detallista131Document == null)
                throw new Exception(String.Format(AppRes.Complementos_POR_FAVOR_DEFINA_OBJETO, ""));
            #endregion Queremos, por lo menos, que ya se haya definido el nodo comprobante            
            // Adding needs the node made by Det131_SetOrderIdentification, because the reference
            // list hangs off it.
            if (this.Detallista131Document.orderIdentification == null)
                throw new Exception("Por favor llame a Det131_SetOrderIdentification() antes de llamar a este método.");
            detallistaOrderIdentificationReferenceIdentification[] myItems = this.Detallista131Document.orderIdentification.referenceIdentification;
            // The cap of 30 includes the reference set by Det131_SetOrderIdentification. With 30
            // present the call throws, so 29 additional references fit.
            if (myItems != null && myItems.Length >= 30)
                throw new Exception("Se exceden los 30 elementos permitidos como máximo");
            //
            if (myItems == null)
            {
                Array.Resize(ref myItems, 1);
            }
            else
            {
                Array.Resize(ref myItems, myItems.Length + 1);
            }
            //
            myItems[myItems.Length - 1] = new detallistaOrderIdentificationReferenceIdentification();
            myItems[myItems.Length - 1].Value = referenceIdentification;
            this.Detallista131Document.orderIdentification.referenceIdentification = myItems;
        }
        /// <summary>
        /// Appends a typed reference to AdditionalInformation. Unlike the order and delivery-note
        /// lists, no setup call is needed, because this array sits directly on the root.
        /// </summary>
        public void Det131_AddReferenceIdentificationToAdditionalInformation(detallistaReferenceIdentificationType tipo, string valor)
        {
            #region Queremos, por lo menos, que ya se haya definido el nodo comprobante
            if (this.Detallista131Document == null)
                throw new Exception(String.Format(AppRes.Complementos_POR_FAVOR_DEFINA_OBJETO, ""));
            #endregion Queremos, por lo menos, que ya se haya definido el nodo comprobante            
            //
            detallistaReferenceIdentification[] myItems = this.Detallista131Document.AdditionalInformation;
            // Up to 99 entries are allowed, and the 100th call throws before any resizing.
            if (myItems != null && myItems.Length >= 99)
                throw new Exception("Se excede el número de elementos permitido (max 99)");
            //
            if (myItems == null)
            {
                Array.Resize(ref myItems, 1);
            }
            else
            {
                Array.Resize(ref myItems, myItems.Length + 1);
            }
            //
            myItems[myItems.Length - 1] = new detallistaReferenceIdentification();
            myItems[myItems.Length - 1].type = tipo;
            myItems[myItems.Length - 1].Value = valor;
            this.Detallista131Document.AdditionalInformation = myItems;
        }
        /// <summary>
        /// Replaces any DeliveryNote and starts its reference list with exactly the one value
        /// given. A null date leaves ReferenceDateSpecified false.
        /// </summary>
        public void Det131_SetDeliveryNote(DateTime? referenceDate, string ReferenceIdentification)
        {
            #region Queremos, por lo menos, que ya se haya definido el nodo comprobante
            if (this.Detallista131Document == null)
                throw new Exception(String.Format(AppRes.Complementos_POR_FAVOR_DEFINA_OBJETO, ""));
            #endregion Queremos, por lo menos, que ya se haya definido el nodo comprobante            
            //
            this.Detallista131Document.DeliveryNote = new detallistaDeliveryNote() { ReferenceDateSpecified = referenceDate.HasValue };
            if (referenceDate.HasValue)
                this.Detallista131Document.DeliveryNote.ReferenceDate = referenceDate.Value;
            this.Detallista131Document.DeliveryNote.referenceIdentification = new string[] { ReferenceIdentification };
        }
        public void Det131_AddReferenceIdentificationToDeliveryNote(string referenceIdentification) {
            #region Queremos, por lo menos, que ya se haya definido el nodo comprobante
            if (this.Detallista131Document == null)
                throw new Exception(String.Format(AppRes.Complementos_POR_FAVOR_DEFINA_OBJETO, ""));
            #endregion Queremos, por lo menos, que ya se haya definido el nodo comprobante            
            // Requires Det131_SetDeliveryNote first, since the list lives on the DeliveryNote
            // node.
            if (this.Detallista131Document.DeliveryNote == null)
                throw new Exception("Por favor, llame primero a Det131_SetDeliveryNote");
            string[] myItems = this.Detallista131Document.DeliveryNote.referenceIdentification;
            // Same 30-element cap as the order references, counting the initial value from
            // Det131_SetDeliveryNote.
            if (myItems != null && myItems.Length >= 30)
                throw new Exception("Se exceden los 30 elementos permitidos como máximo");
            //
            if (myItems == null)
            {
                Array.Resize(ref myItems, 1);
            }
            else
            {
                Array.Resize(ref myItems, myItems.Length + 1);
            }
            //
            myItems[myItems.Length - 1] = referenceIdentification;
            this.Detallista131Document.DeliveryNote.referenceIdentification = myItems;
        }
        /// <summary>
        /// Define lo correspondiente al pedido
        /// </summary>
        /// <param name="gln"></param>
        /// <param name="personOrDepartmentName"></param>
        public void Det131_SetBuyer(string gln, string personOrDepartmentName) {
            #region Queremos, por lo menos, que ya se haya definido el nodo comprobante
            if (this.Detallista131Document == null)
                throw new Exception(String.Format(AppRes.Complementos_POR_FAVOR_DEFINA_OBJETO, ""));
            #endregion Queremos, por lo menos, que ya se haya definido el nodo comprobante            
            //
            this.Detallista131Document.buyer = new detallistaBuyer();
            // The buyer node is replaced and gln is stored as given, without any check.
            this.Detallista131Document.buyer.gln = gln;
            // Contact information is created only for a non-empty name; otherwise
            // contactInformation stays null.
            if (String.IsNullOrEmpty(personOrDepartmentName) == false)
            {
                this.Detallista131Document.buyer.contactInformation = new detallistaBuyerContactInformation()
                {
                    personOrDepartmentName = new detallistaBuyerContactInformationPersonOrDepartmentName()
                    {
                        text = personOrDepartmentName
                    }
                };
            }
        }
        /// <summary>
        /// Replaces the seller node in one step. The alternate party identification is always
        /// created, even when its value is null or empty.
        /// </summary>
        public void Det131_SetSeller(string strGln, detallistaSellerAlternatePartyIdentificationType tipo, string alternatePartyIdentification)
        {
            #region Queremos, por lo menos, que ya se haya definido el nodo comprobante
            if (this.Detallista131Document == null)
                throw new Exception(String.Format(AppRes.Complementos_POR_FAVOR_DEFINA_OBJETO, ""));
            #endregion Queremos, por lo menos, que ya se haya definido el nodo comprobante            
            //
            this.Detallista131Document.seller = new detallistaSeller() { gln = strGln, alternatePartyIdentification = new detallistaSellerAlternatePartyIdentification() { type = tipo, Value = alternatePartyIdentification } };
        }
        /// <summary>
        /// Replaces shipTo. gln and each address part are set only when non-empty, and each address
        /// part is wrapped in a single-element array. nameAndAddress itself is always created, even
        /// when every part is empty.
        /// </summary>
        public void Det131_SetShipTo(string gln, 
            string name, 
            string streetAddressOne, 
            string city,
            string cp)
        {
            #region Queremos, por lo menos, que ya se haya definido el nodo comprobante
            if (this.Detallista131Document == null)
                throw new Exception(String.Format(AppRes.Complementos_POR_FAVOR_DEFINA_OBJETO, ""));
            #endregion Queremos, por lo menos, que ya se haya definido el nodo comprobante            
            //
            this.Detallista131Document.shipTo = new detallistaShipTo();
            if (!String.IsNullOrEmpty(gln))
                this.Detallista131Document.shipTo.gln = gln;
            //
            this.Detallista131Document.shipTo.nameAndAddress = new detallistaShipToNameAndAddress();
            if (!String.IsNullOrEmpty(name))
                this.Detallista131Document.shipTo.nameAndAddress.name = new string[] { name };
            if (!String.IsNullOrEmpty(streetAddressOne))
                this.Detallista131Document.shipTo.nameAndAddress.streetAddressOne = new string[] { streetAddressOne };
            if (!String.IsNullOrEmpty(city))
                this.Detallista131Document.shipTo.nameAndAddress.city = new string[] { city };
            if (!String.IsNullOrEmpty(cp))
                this.Detallista131Document.shipTo.nameAndAddress.postalCode = new string[] { cp };
        }
    }
}
