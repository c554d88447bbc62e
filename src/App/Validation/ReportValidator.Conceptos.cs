using System;

namespace App.Validation {

    internal sealed partial class ReportValidator {

        private void ValidateConceptos() {
            string s1 = "";
            string s2 = "";
            string s3 = "";
            string s4 = "";
            decimal num6;
            string str1;
            decimal num7;
            int num8 = 0;
            int num9 = 0;
            int num10 = 0;
            decimal num11 = new decimal(0);
            decimal num12 = new decimal(0);
            decimal num13 = new decimal(0);
            decimal num14 = new decimal(0);
            decimal num15 = new decimal(0);
            string str2 = (string)null;
            CfdiRepository.cfdiComplementos cfdiComplementos1;
            CfdiRepository.FoundState complementosSelectado = CfdiRepository.FoundState.Missing;
            CfdiRepository.PersonKind return1 = CfdiRepository.PersonKind.Unknown;
            CfdiRepository.PersonKind return2 = CfdiRepository.PersonKind.Unknown;
            bool flag1 = false;
            foreach (System.Xml.XmlNode current in this.document.DocumentElement.SelectNodes(StringPool.GetString(235224), this.namespaceManager)) {
                s1 = current.Attributes[StringPool.GetString(82557)].Value;
                s2 = current.Attributes[StringPool.GetString(82601)].Value;
                str1 = current.Attributes[StringPool.GetString(82584)].Value;
                num6 = Convert.ToDecimal(current.Attributes[StringPool.GetString(82584)].Value);
                num8 = this.CountDecimals(str1);
                s3 = current.Attributes[StringPool.GetString(82624)].Value;
                num7 = Convert.ToDecimal(current.Attributes[StringPool.GetString(82624)].Value);
                num9 = this.CountDecimals(s3);
                s4 = current.Attributes[StringPool.GetString(82525)].Value;
                num10 = this.CountDecimals(s4);
                num13 = Convert.ToDecimal(Math.Pow(10.0, (double)(num8 * -1)));
                num14 = Convert.ToDecimal(Math.Pow(10.0, (double)(num9 * -1)));
                num15 = Convert.ToDecimal(Math.Pow(10.0, -12.0));
                num11 = (num6 - num13 / new decimal(2)) * (num7 - num14 / new decimal(2));
                num12 = (num6 + num13 / new decimal(2) - num15) * (num7 + num14 / new decimal(2) - num15);
                num11 = TruncateDecimal(num11, this.currencyDecimals);
                num12 = CeilingDecimal(num12, this.currencyDecimals);
                System.Xml.XmlAttribute xmlAttribute = current.Attributes[StringPool.GetString(82215)];
                str2 = xmlAttribute == null ? (string)null : current.Attributes[StringPool.GetString(82215)].Value;
                bool flag2 = false;
                System.Xml.Linq.XElement xelement = XmlConversionExtensions.ToXElement(current);
                this.xpathResult = (object)System.Xml.XPath.Extensions.XPathEvaluate((System.Xml.Linq.XNode)xelement, StringPool.GetString(246413), (System.Xml.IXmlNamespaceResolver)this.namespaceManager);
                object obj = this.xpathResult;
                if (obj != null && Convert.ToInt16(this.xpathResult) > (short)0) {
                    flag2 = true;
                }
                if (!this.repository.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind19, s1)) {
                    this.errors += this.FormatError(StringPool.GetString(246665), string.Format(StringPool.GetString(246684), (object)s1));
                }
                else {
                    cfdiComplementos1 = this.repository.GetComplementoType(s1, ref complementosSelectado);
                    switch (cfdiComplementos1)
                    {
                        case CfdiRepository.cfdiComplementos.no_encontrado:
                            this.errors += this.FormatError(StringPool.GetString(246842), string.Format(StringPool.GetString(246861), (object)s1));
                            break;
                        case CfdiRepository.cfdiComplementos.aerolineas:
                            flag1 = this.document.DocumentElement.SelectNodes(StringPool.GetString(247071), this.namespaceManager).Count > 0;
                            break;
                        case CfdiRepository.cfdiComplementos.donat:
                            flag1 = this.document.DocumentElement.SelectNodes(StringPool.GetString(247184), this.namespaceManager).Count > 0;
                            break;
                        case CfdiRepository.cfdiComplementos.divisas:
                            flag1 = this.document.DocumentElement.SelectNodes(StringPool.GetString(247287), this.namespaceManager).Count > 0;
                            break;
                        case CfdiRepository.cfdiComplementos.iedu:
                            flag1 = current.SelectNodes(StringPool.GetString(247388), this.namespaceManager).Count > 0;
                            break;
                        case CfdiRepository.cfdiComplementos.obrasarte:
                            flag1 = this.document.DocumentElement.SelectNodes(StringPool.GetString(247481), this.namespaceManager).Count > 0;
                            break;
                        case CfdiRepository.cfdiComplementos.ninguno:
                            break;
                        default:
                            break;
                    }
                    if (cfdiComplementos1 != CfdiRepository.cfdiComplementos.no_encontrado && cfdiComplementos1 != CfdiRepository.cfdiComplementos.aerolineas && complementosSelectado == CfdiRepository.FoundState.Present && !flag1)
                        this.errors += this.FormatError(StringPool.GetString(247615), string.Format(StringPool.GetString(247634), (object)Enum.GetName(typeof(CfdiRepository.cfdiComplementos), (object)cfdiComplementos1), (object)s1));
                    if (this.repository.TryGetPersonKinds(s1, ref return1, ref return2))
                    {
                        if (return1 == CfdiRepository.PersonKind.Physical && current.SelectNodes(StringPool.GetString(247994), this.namespaceManager).Count == 0)
                            this.errors += this.FormatError(StringPool.GetString(248119), string.Format(StringPool.GetString(248138), (object)s1));
                        if (return2 == CfdiRepository.PersonKind.Moral && current.SelectNodes(StringPool.GetString(248328), this.namespaceManager).Count > 0)
                            this.errors += this.FormatError(StringPool.GetString(248119), string.Format(StringPool.GetString(248453), (object)s1));
                    }
                    else
                        this.errors += this.FormatError(StringPool.GetString(246842), string.Format(StringPool.GetString(247790), (object)s1));
                    if (flag2)
                    {
                        if (s1 == StringPool.GetString(248639))
                        {
                            string str3 = this.document.DocumentElement.SelectSingleNode(StringPool.GetString(121740), this.namespaceManager).Attributes[StringPool.GetString(77394)].Value;
                            if (str3 != StringPool.GetString(111031))
                                this.errors += this.FormatError(StringPool.GetString(246842), string.Format(StringPool.GetString(248656), (object)s1));
                        }
                        else if (!this.repository.ExistsById(s1))
                            this.errors += this.FormatError(StringPool.GetString(246842), string.Format(StringPool.GetString(248902), (object)s1));
                    }
                }
                if (!this.repository.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind20, s2))
                    this.errors += this.FormatError(StringPool.GetString(249108), string.Format(StringPool.GetString(249127), (object)s1));
                if ((this.comprobanteType == StringPool.GetString(119597) || this.comprobanteType == StringPool.GetString(249277) || this.comprobanteType == StringPool.GetString(237471)) && Convert.ToDecimal(s3) <= new decimal(0))
                    this.errors += this.FormatError(StringPool.GetString(249280), string.Format(StringPool.GetString(249299), (object)s3));
                if (!(num11 <= Convert.ToDecimal(s4)) || !(Convert.ToDecimal(s4) <= num12))
                    this.errors += this.FormatError(StringPool.GetString(249561), string.Format(StringPool.GetString(249580), (object)s4, (object)num11, (object)num12));
                if (str2 != null)
                {
                    if (!this.FitsDecimals(str2, num10))
                        this.errors += this.FormatError(StringPool.GetString(249800), string.Format(StringPool.GetString(249819), (object)str2, (object)num10));
                    if (!(Convert.ToDecimal(str2) <= Convert.ToDecimal(s4)))
                        this.errors += this.FormatError(StringPool.GetString(250093), string.Format(StringPool.GetString(250112), (object)str2, (object)s4));
                }
                if (current[StringPool.GetString(250254)] != null && current.SelectNodes(StringPool.GetString(250283), this.namespaceManager).Count == 0 && current.SelectNodes(StringPool.GetString(250374), this.namespaceManager).Count == 0)
                    this.errors += this.FormatError(StringPool.GetString(250471), string.Format(StringPool.GetString(250490), (object)""));
                this.ValidateConceptoTraslados(current, num8);
                this.ValidateConceptoRetenciones(current);
                this.ValidateNumeroPedimento(current, true);
                this.ValidatePartes(current);
            }
        }

        private void ValidatePartes(System.Xml.XmlNode invoiceNode) {
            decimal num1 = Convert.ToDecimal(Math.Pow(10.0, -12.0));
            foreach (System.Xml.XmlNode current in invoiceNode.SelectNodes(StringPool.GetString(250710), this.namespaceManager)) {
                string s1 = current.Attributes[StringPool.GetString(82557)].Value;
                string s2 = current.Attributes[StringPool.GetString(82584)].Value;
                decimal num2 = Convert.ToDecimal(current.Attributes[StringPool.GetString(82584)].Value);
                int num3 = this.CountDecimals(s2);
                decimal num4 = Convert.ToDecimal(Math.Pow(10.0, (double)(num3 * -1)));
                string str = (string)null;
                decimal num5 = new decimal(0);
                int num6 = 0;
                decimal num7 = new decimal(0);
                decimal num8 = new decimal(0);
                decimal num9 = new decimal(0);
                System.Xml.XmlAttribute xmlAttribute = current.Attributes[StringPool.GetString(82624)];
                if (xmlAttribute != null)
                {
                    str = current.Attributes[StringPool.GetString(82624)].Value;
                    num5 = Convert.ToDecimal(str);
                    num6 = this.CountDecimals(str);
                    num7 = Convert.ToDecimal(Math.Pow(10.0, (double)(num6 * -1)));
                    num8 = TruncateDecimal((num2 - num4 / new decimal(2)) * (num5 - num7 / new decimal(2)), this.currencyDecimals);
                    num9 = CeilingDecimal((num2 + num4 / new decimal(2) - num1) * (num5 + num7 / new decimal(2) - num1), this.currencyDecimals);
                }
                if (!this.repository.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind19, s1))
                    this.errors += this.FormatError(StringPool.GetString(250735), string.Format(StringPool.GetString(250754), (object)s1));
                if (current.Attributes[StringPool.GetString(82624)] != null && Convert.ToDecimal(current.Attributes[StringPool.GetString(82624)].Value) <= new decimal(0))
                    this.errors += this.FormatError(StringPool.GetString(250924), string.Format(StringPool.GetString(250943), (object)current.Attributes[StringPool.GetString(82624)].Value));
                if (current.Attributes[StringPool.GetString(82525)] != null && current.Attributes[StringPool.GetString(82624)] != null && (!(num8 <= Convert.ToDecimal(current.Attributes[StringPool.GetString(82525)].Value)) || !(Convert.ToDecimal(current.Attributes[StringPool.GetString(82525)].Value) <= num9)))
                    this.errors += this.FormatError(StringPool.GetString(251075), string.Format(StringPool.GetString(251094), (object)current.Attributes[StringPool.GetString(82525)].Value, (object)num8, (object)num9));
                this.ValidateNumeroPedimento(current, false);
            }
        }
    }
}
