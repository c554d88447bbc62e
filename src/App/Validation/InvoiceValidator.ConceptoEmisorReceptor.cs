/*
 * Validates the single Concepto node, the Receptor and the Emisor of an invoice document, choosing
 * attribute names, expected values and error codes from the pool according to cfdiVersion. Each
 * method reads the shared document and namespaceManager and appends messages built by FormatError
 * to the errors field rather than stopping at the first problem. ValidateComprobanteConcepto
 * compares amounts against sumaTotalPercepciones, sumaTotalOtrosPagos and sumaTotalDeducciones, so
 * those fields must hold their final totals before it is called.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace App.Validation
{
    internal sealed partial class InvoiceValidator
    {
        private void ValidateComprobanteConcepto()
        {
            // Each entry is a triple: attribute name, required value, and the error code reported
            // when the attribute differs.
            List<string[]> expectedValues = new List<string[]>();
            // Attributes whose mere presence on the Concepto node is an error.
            List<string> forbiddenAttributes = new List<string>();
            string valorUnitarioAttribute = "";
            string importeAttribute = "";

            XmlNodeList conceptos = document.DocumentElement.SelectNodes(StringPool.GetString(235224), namespaceManager);

            decimal? descuento;
            descuento = null;

            // Standard gets three required-value triples and one forbidden attribute, Legacy gets
            // four triples and two forbidden attributes; any other version leaves both lists
            // empty, so their loops below do nothing.
            switch (cfdiVersion)
            {
                case CfdiVersion.Standard:
                    expectedValues.Add(new string[] { StringPool.GetString(287925), StringPool.GetString(152653), StringPool.GetString(364507) });
                    expectedValues.Add(new string[] { StringPool.GetString(276256), StringPool.GetString(364520), StringPool.GetString(364527) });
                    expectedValues.Add(new string[] { StringPool.GetString(69654), StringPool.GetString(364540), StringPool.GetString(364569) });
                    forbiddenAttributes.Add(StringPool.GetString(276223));
                    valorUnitarioAttribute = StringPool.GetString(287942);
                    importeAttribute = StringPool.GetString(276208);
                    break;
                case CfdiVersion.Legacy:
                    expectedValues.Add(new string[] { StringPool.GetString(82557), StringPool.GetString(364582), StringPool.GetString(364599) });
                    expectedValues.Add(new string[] { StringPool.GetString(82584), StringPool.GetString(152653), StringPool.GetString(364612) });
                    expectedValues.Add(new string[] { StringPool.GetString(82601), StringPool.GetString(364520), StringPool.GetString(364625) });
                    expectedValues.Add(new string[] { StringPool.GetString(69593), StringPool.GetString(364540), StringPool.GetString(364638) });
                    forbiddenAttributes.Add(StringPool.GetString(81548));
                    forbiddenAttributes.Add(StringPool.GetString(67145));
                    valorUnitarioAttribute = StringPool.GetString(82624);
                    importeAttribute = StringPool.GetString(82525);
                    break;
                default:
                    break;
            }

            // The node set must hold exactly one node with no children; otherwise a single
            // structural error is reported and the return skips every later check, since they all
            // index conceptos[0].
            if (conceptos == null || conceptos.Count == 0 || conceptos.Count > 1 || conceptos[0].HasChildNodes)
            {
                errors += FormatError(cfdiVersion == CfdiVersion.Standard ? StringPool.GetString(364664) : StringPool.GetString(364651),
                    string.Format(StringPool.GetString(364677)));
                return;
            }

            // Every forbidden attribute found yields its own error, so a Legacy node carrying both
            // reports two.
            foreach (string attribute in forbiddenAttributes)
            {
                if ((conceptos[0] as XmlElement).HasAttribute(attribute))
                {
                    string code;
                    // The two Legacy attribute names map to their own codes; any other name, which
                    // here can only be the Standard one, falls to the last code.
                    if (attribute == StringPool.GetString(81548))
                    {
                        code = StringPool.GetString(364820);
                    }
                    else if (attribute == StringPool.GetString(67145))
                    {
                        code = StringPool.GetString(364807);
                    }
                    else
                    {
                        code = StringPool.GetString(364794);
                    }
                    errors += FormatError(code, string.Format(StringPool.GetString(364833), attribute));
                }
            }

            foreach (string[] expectedValue in expectedValues)
            {
                // A missing attribute gives a null value, which never equals the expected string,
                // so absence is reported like a wrong value, with a pooled placeholder shown as
                // the actual value.
                if (conceptos[0].Attributes[expectedValue[0]]?.Value != expectedValue[1])
                {
                    errors += FormatError(expectedValue[2], string.Format(StringPool.GetString(364896),
                        expectedValue[0], expectedValue[1], conceptos[0].Attributes[expectedValue[0]]?.Value ?? StringPool.GetString(186630)));
                }
            }

            // The unit value and the amount must both equal percepciones plus otros pagos. With
            // totals of 1000.00 and 50.00, an attribute of "1050" or "1050.00" passes, because
            // decimal equality ignores trailing zeros. InvariantCulture keeps the dot as the
            // decimal separator on any machine, and Convert.ToDecimal turns a missing attribute
            // into 0.
            if (Convert.ToDecimal(conceptos[0].Attributes[valorUnitarioAttribute]?.Value, CultureInfo.InvariantCulture) != sumaTotalPercepciones + sumaTotalOtrosPagos)
            {
                errors += FormatError(cfdiVersion == CfdiVersion.Standard ? StringPool.GetString(365077) : StringPool.GetString(365064),
                    string.Format(StringPool.GetString(365090), LineBreak, valorUnitarioAttribute,
                        conceptos[0].Attributes[valorUnitarioAttribute]?.Value ?? StringPool.GetString(186630), sumaTotalPercepciones + sumaTotalOtrosPagos));
            }
            // Same comparison as above for the amount attribute, reusing one message format with a
            // different attribute name and error code.
            if (Convert.ToDecimal(conceptos[0].Attributes[importeAttribute]?.Value, CultureInfo.InvariantCulture) != sumaTotalPercepciones + sumaTotalOtrosPagos)
            {
                errors += FormatError(cfdiVersion == CfdiVersion.Standard ? StringPool.GetString(365375) : StringPool.GetString(365362),
                    string.Format(StringPool.GetString(365090), LineBreak, importeAttribute,
                        conceptos[0].Attributes[importeAttribute]?.Value ?? StringPool.GetString(186630), sumaTotalPercepciones + sumaTotalOtrosPagos));
            }

            // Only Legacy checks the discount, which must match the total of deductions.
            if (cfdiVersion == CfdiVersion.Legacy)
            {
                if ((conceptos[0] as XmlElement).HasAttribute(StringPool.GetString(82215)))
                {
                    // The indexer is safe to dereference here because HasAttribute was checked
                    // just above.
                    descuento = Convert.ToDecimal(conceptos[0].Attributes[StringPool.GetString(82215)].Value, CultureInfo.InvariantCulture);
                }
                else
                {
                    descuento = null;
                }
                // descuento is nullable, so an absent attribute compared with a non-null total is
                // unequal under lifted comparison and is reported.
                if (descuento != sumaTotalDeducciones)
                {
                    errors += FormatError(StringPool.GetString(365388), string.Format(StringPool.GetString(365401), descuento, sumaTotalDeducciones));
                }
            }
        }

        private void ValidateComprobanteReceptor()
        {
            string usoCfdi = "";
            string rfcAttribute = "";

            switch (cfdiVersion)
            {
                case CfdiVersion.Standard:
                    rfcAttribute = StringPool.GetString(304037);
                    break;
                case CfdiVersion.Legacy:
                    rfcAttribute = StringPool.GetString(77394);
                    break;
                default:
                    break;
            }

            // The Receptor node and its RFC attribute must exist; otherwise this chained access
            // throws instead of recording an error.
            string receptorRfc = document.DocumentElement.SelectSingleNode(StringPool.GetString(365669), namespaceManager).Attributes[rfcAttribute].Value;
            // Any RFC length other than 13 is an error, so a 12-character RFC is reported here.
            if (receptorRfc.Length != 13)
            {
                errors += FormatError(cfdiVersion == CfdiVersion.Standard ? StringPool.GetString(365747) : StringPool.GetString(365734),
                    string.Format(StringPool.GetString(365760), receptorRfc));
            }

            if (cfdiVersion == CfdiVersion.Standard)
            {
                // Under Standard, the mere presence of this node is an error.
                if (document.DocumentElement.SelectSingleNode(StringPool.GetString(365936), namespaceManager) != null)
                {
                    errors += FormatError(StringPool.GetString(366029), string.Format(StringPool.GetString(366042)));
                }
            }

            if (cfdiVersion == CfdiVersion.Legacy)
            {
                XmlNode receptor = document.DocumentElement.SelectSingleNode(StringPool.GetString(365669), namespaceManager);
                // The uso attribute is read without a presence check, so a Legacy Receptor lacking
                // it throws.
                usoCfdi = receptor.Attributes[StringPool.GetString(82809)].Value;
                // Both forbidden attributes and a wrong uso value are all reported under one
                // shared error code.
                if ((receptor as XmlElement).HasAttribute(StringPool.GetString(82050)))
                {
                    errors += FormatError(StringPool.GetString(346345), string.Format(StringPool.GetString(366161), ""));
                }
                if ((receptor as XmlElement).HasAttribute(StringPool.GetString(79425)))
                {
                    errors += FormatError(StringPool.GetString(346345), string.Format(StringPool.GetString(366347), ""));
                }
                if (!usoCfdi.Equals(StringPool.GetString(122133)))
                {
                    errors += FormatError(StringPool.GetString(346345), string.Format(StringPool.GetString(366525), usoCfdi));
                }
            }
        }

        private void ValidateComprobanteEmisor()
        {
            string rfcAttribute = "";

            switch (cfdiVersion)
            {
                case CfdiVersion.Standard:
                    rfcAttribute = StringPool.GetString(304037);
                    break;
                case CfdiVersion.Legacy:
                    rfcAttribute = StringPool.GetString(77394);
                    break;
                default:
                    break;
            }

            // These facts are gathered for both versions, but only the Standard branch below acts
            // on them.
            bool hasDomicilioFiscal = document.DocumentElement.SelectSingleNode(StringPool.GetString(366721), namespaceManager) != null;
            bool hasExpedidoEn = document.DocumentElement.SelectSingleNode(StringPool.GetString(366822), namespaceManager) != null;
            int regimenFiscalCount = document.DocumentElement.SelectNodes(StringPool.GetString(366913), namespaceManager).Count;
            // As with the Receptor, a missing Emisor node or RFC attribute throws here.
            string emisorRfc = document.DocumentElement.SelectSingleNode(StringPool.GetString(132881), namespaceManager).Attributes[rfcAttribute].Value;

            XmlNode nominaEmisor = document.DocumentElement.SelectSingleNode(StringPool.GetString(367012), namespaceManager);
            string curp = null;
            if (nominaEmisor != null)
            {
                // curp stays null when either the node or its attribute is absent, and keeps an
                // empty string if the attribute is present but empty.
                curp = (nominaEmisor as XmlElement).HasAttribute(StringPool.GetString(82083))
                    ? nominaEmisor.Attributes[StringPool.GetString(82083)].Value
                    : null;
            }

            // A 12-character RFC must come without a CURP, a 13-character one with a non-empty
            // CURP; other lengths get no check. An empty CURP attribute therefore fails both
            // cases: it is not null for 12 and is empty for 13.
            switch (emisorRfc.Length)
            {
                case 12:
                    if (curp != null)
                    {
                        errors += FormatError(cfdiVersion == CfdiVersion.Standard ? StringPool.GetString(367159) : StringPool.GetString(367146),
                            string.Format(StringPool.GetString(367172), emisorRfc, curp));
                    }
                    break;
                case 13:
                    if (string.IsNullOrEmpty(curp))
                    {
                        errors += FormatError(cfdiVersion == CfdiVersion.Standard ? StringPool.GetString(367333) : StringPool.GetString(367320),
                            string.Format(StringPool.GetString(367346), emisorRfc));
                    }
                    break;
                default:
                    break;
            }

            // Standard forbids both address nodes, reporting them under the same code, and
            // requires exactly one regimen node.
            if (cfdiVersion == CfdiVersion.Standard)
            {
                if (hasDomicilioFiscal)
                {
                    errors += FormatError(StringPool.GetString(367490), string.Format(StringPool.GetString(367503)));
                }
                if (hasExpedidoEn)
                {
                    errors += FormatError(StringPool.GetString(367490), string.Format(StringPool.GetString(367590)));
                }
                // Zero nodes and two or more are both errors, with the actual count placed in the
                // message.
                if (regimenFiscalCount != 1)
                {
                    errors += FormatError(StringPool.GetString(367667), string.Format(StringPool.GetString(367680), regimenFiscalCount));
                }
            }
        }
    }
}
