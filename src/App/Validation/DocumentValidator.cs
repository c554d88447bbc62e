/*
 * Checks one XmlDocument against a set of rules and collects every broken rule as a formatted line
 * in one error string, rather than stopping at the first failure. The constructor checks its
 * input, sets the thread culture, builds a CfdiRepository from the connection string and a date
 * read from the root element, and registers the namespace prefixes that every later XPath query
 * resolves against. TryValidate clears the shared _errors field, runs the root-level checks in
 * ValidateComprobante, then runs ValidatePayments, which walks each matched payment node and each
 * related node below it. Repository calls supply the values the checks compare against: limits
 * from GetTipoCambioLimites, decimal counts from GetMonedaDecimales, a maximum from
 * GetValorMaximoTipoDeComprobante and patterns from LoadPatronesCuenta.
 */
namespace App.Validation
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Text.RegularExpressions;
    using System.Xml;
    using System.Xml.Linq;
    using System.Xml.XPath;
    /// <summary>
    /// Each instance is bound to one document and one repository when it is constructed. The
    /// _errors field is rebuilt on every TryValidate call, so one instance should not run two
    /// validations at once.
    /// </summary>
    internal sealed class DocumentValidator
    {
        /// <summary>
        /// Only Strict is ever assigned, because the constructor throws for every other case.
        /// </summary>
        private enum ValidationMode
        {
            Default = 0,
            Strict = 1
        }
        private XmlDocument _document;
        private XDocument _xDocument;
        private ValidationMode _mode;
        private XmlNamespaceManager _namespaces;
        private CfdiRepository _catalogs;
        /// <summary>
        /// Holds one FormatError line per broken rule. An empty string means no rule failed, and
        /// TryValidate turns that into its true result.
        /// </summary>
        private string _errors = "";
        private MidpointRounding _rounding = MidpointRounding.AwayFromZero;
        public DocumentValidator(XmlDocument document, string connectionString, MidpointRounding rounding = MidpointRounding.AwayFromZero)
        {
            _rounding = rounding;
            // Sets the culture of the calling thread, not only of this object. Convert.ToDecimal
            // and Convert.ToDateTime calls here, and any later code on the same thread, parse
            // numbers and dates with that culture.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(StringPool.GetString(16), false);
            _errors = "";
            // A null or empty document, or a null or empty connection string, stops construction
            // with an exception, and no error text is collected for these cases.
            if (document == null || document.InnerXml.Length == 0 || string.IsNullOrEmpty(connectionString))
            {
                throw new System.Exception(StringPool.GetString(186639));
            }
            // Construction succeeds only when the root has this attribute with this exact value. A
            // missing attribute or any other value throws, so every instance that exists is in
            // Strict mode.
            if (document.DocumentElement.HasAttribute(StringPool.GetString(29256)) && document.DocumentElement.Attributes[StringPool.GetString(29256)].Value.Equals(StringPool.GetString(16052)))
            {
                _mode = ValidationMode.Strict;
            }
            else
            {
                throw new System.Exception(StringPool.GetString(186746));
            }
            // The root attribute is parsed with Convert.ToDateTime under the culture set above. If
            // the attribute is missing this throws NullReferenceException, and if it cannot be
            // parsed it throws FormatException.
            _catalogs = new CfdiRepository(connectionString, System.Convert.ToDateTime(document.DocumentElement.Attributes[StringPool.GetString(1619)].Value));
            _document = document;
            _xDocument = XDocument.Load(new XmlNodeReader(_document));
            // Must run after _document is assigned, because the namespace manager is built on
            // _document.NameTable.
            InitializeNamespaces();
        }
        internal static readonly string NewLine = System.Environment.NewLine;
        /// <summary>
        /// Builds each error line from a code, a message and Environment.NewLine, so the collected
        /// text holds one error per line, in the order the checks run.
        /// </summary>
        private string FormatError(string code, string message)
        {
            return string.Format(StringPool.GetString(91639), code, message, NewLine);
        }
        private void InitializeNamespaces()
        {
            // Every SelectNodes, SelectSingleNode and XPathEvaluate call in this class resolves
            // its prefixes against this manager. Three of these prefixes are also the only child
            // prefixes that ValidatePayments accepts.
            _namespaces = new XmlNamespaceManager(_document.NameTable);
            _namespaces.AddNamespace(StringPool.GetString(13408), StringPool.GetString(13417));
            _namespaces.AddNamespace(StringPool.GetString(14142), StringPool.GetString(14155));
            _namespaces.AddNamespace(StringPool.GetString(77491), StringPool.GetString(77947));
            _namespaces.AddNamespace(StringPool.GetString(309108), StringPool.GetString(371400));
            _namespaces.AddNamespace(StringPool.GetString(118813), StringPool.GetString(118830));
        }
        /// <summary>
        /// Because _errors is reset on entry, a second call gives a fresh result for the same
        /// document. The errors argument receives all collected lines, and the method returns true
        /// only when no check added text.
        /// </summary>
        public bool TryValidate(ref string errors)
        {
            _errors = "";
            // Root-level checks run before payment checks, so their lines come first. An exception
            // in either step propagates out of this method, and no result is returned.
            ValidateComprobante();
            ValidatePayments();
            errors = _errors;
            return _errors == "";
        }
        /// <summary>
        /// Requires exactly one node for the first XPath and validates payment nodes only in that
        /// case. Separately, it reports child elements whose prefix is not one of three registered
        /// prefixes.
        /// </summary>
        private void ValidatePayments()
        {
            string prefixes = "";
            // With zero matches or several matches, the count goes into the message and no payment
            // node is checked at all.
            if (_document.DocumentElement.SelectNodes(StringPool.GetString(262426), _namespaces).Count != 1)
            {
                _errors += FormatError(StringPool.GetString(371473), string.Format(StringPool.GetString(371486), _document.DocumentElement.SelectNodes(StringPool.GetString(262426), _namespaces).Count));
            }
            else
            {
                // Each node from this second XPath is validated on its own. Errors from all
                // payments go into the same _errors string, with nothing marking which payment
                // produced them.
                foreach (XmlNode payment in _document.DocumentElement.SelectNodes(StringPool.GetString(371712), _namespaces))
                {
                    ValidatePayment(payment);
                }
            }
            if (_document.DocumentElement.SelectSingleNode(StringPool.GetString(122687), _namespaces) != null)
            {
                foreach (XmlNode child in _document.DocumentElement.SelectSingleNode(StringPool.GetString(122687), _namespaces).ChildNodes)
                {
                    // The comparison uses child.Prefix, the literal prefix written in the
                    // document. An element in an accepted namespace that is written with a
                    // different prefix is still reported.
                    if (child.Prefix != StringPool.GetString(77491) && child.Prefix != StringPool.GetString(14142) && child.Prefix != StringPool.GetString(309108))
                    {
                        prefixes = prefixes + child.Prefix + StringPool.GetString(122756);
                    }
                }
                if (prefixes != "")
                {
                    // Remove drops the separator after the last collected prefix. This relies on
                    // the separator appended in the loop being exactly two characters long, so
                    // rejected prefixes a and b end up as a, separator, b.
                    prefixes = prefixes.Remove(prefixes.Length - 2);
                    _errors += FormatError(StringPool.GetString(371473), string.Format(StringPool.GetString(371831), prefixes));
                }
            }
        }
        /// <summary>
        /// Reads the payment attributes and repository values first, then sums what the related
        /// nodes say was paid. Next it runs a fixed sequence of checks, each appending to _errors.
        /// Finally it hands every related node to ValidateRelatedDocument, together with monto,
        /// monedaP and montoMxn.
        /// </summary>
        private void ValidatePayment(XmlNode payment)
        {
            // Attributes[...].Value throws NullReferenceException when the attribute is missing.
            // So monedaP, monto and the attribute passed to LoadPatronesCuenta must all exist
            // before any error text for this payment can be produced.
            string monedaP = payment.Attributes[StringPool.GetString(372161)].Value;
            decimal maxTipoCambio = new decimal(0);
            decimal minTipoCambio = new decimal(0);
            string tipoCambioPText = null;
            XElement paymentElement = XmlConversionExtensions.ToXElement(payment);
            decimal monto = System.Convert.ToDecimal(payment.Attributes[StringPool.GetString(372176)].Value);
            short decimals = 0;
            decimal montoMxn = new decimal(0);
            decimal maxMontoMxn = new decimal(0);
            string ctaOrdenantePattern = null;
            string ctaBeneficiarioPattern = null;
            System.Xml.XmlNodeList doctosRelacionados = payment.SelectNodes(StringPool.GetString(372187), _namespaces);
            decimal amountHigh = new decimal(0);
            decimal amountLow = new decimal(0);
            decimal? tipoCambioP = null;
            decimal impPagadoSum = new decimal(0);
            // Limits are loaded only for these four values of monedaP. For any other value both
            // limits stay 0, and the range check further down is never reached, because it tests
            // the same four values.
            if (monedaP == StringPool.GetString(261139) || monedaP == StringPool.GetString(261146) || monedaP == StringPool.GetString(261153) || monedaP == StringPool.GetString(261160))
            {
                _catalogs.GetTipoCambioLimites(monedaP, ref maxTipoCambio, ref minTipoCambio);
            }
            if (payment.Attributes[StringPool.GetString(372238)] != null)
            {
                tipoCambioPText = payment.Attributes[StringPool.GetString(372238)].Value;
                tipoCambioP = System.Convert.ToDecimal(payment.Attributes[StringPool.GetString(372238)].Value);
            }
            // decimals controls both the rounding of converted amounts in the loop below and the
            // HasValidDecimals check on monto.
            decimals = _catalogs.GetMonedaDecimales(monedaP);
            // The key passed here is the same string that the root's tipoDeComprobante attribute
            // must equal in ValidateComprobanteAttributes.
            maxMontoMxn = _catalogs.GetValorMaximoTipoDeComprobante(StringPool.GetString(15558), ref amountHigh, ref amountLow);
            // Either pattern stays null when the repository sets nothing. A null or empty pattern
            // switches off the matching account check further down.
            _catalogs.LoadPatronesCuenta(payment.Attributes[StringPool.GetString(372261)].Value, ref ctaOrdenantePattern, ref ctaBeneficiarioPattern);
            if (!tipoCambioP.HasValue)
            {
                tipoCambioP = new decimal(1);
            }
            // With no related nodes the sum equals monto, so the impPagadoSum > monto check cannot
            // fire. Only the empty-list error further down is reported.
            if (!(doctosRelacionados.Count != 0))
            {
                impPagadoSum = monto;
            }
            else
            {
                // Each related node adds impPagado to the sum. When the node has tipoCambioDR,
                // impPagado is divided by it and rounded to the payment's decimals before it is
                // added. For example, impPagado 200 with tipoCambioDR 20 and decimals 2 adds
                // 10.00. Math.Round(decimal, int) rounds halves to even.
                foreach (XmlNode doctoRelacionado in doctosRelacionados)
                {
                    string monedaDR = doctoRelacionado.Attributes[StringPool.GetString(372286)].Value;
                    decimal? tipoCambioDR = null;
                    if (doctoRelacionado.Attributes[StringPool.GetString(372303)] != null)
                    {
                        tipoCambioDR = System.Convert.ToDecimal(doctoRelacionado.Attributes[StringPool.GetString(372303)].Value);
                    }
                    else
                    {
                        tipoCambioDR = null;
                    }
                    decimal impPagado = new decimal(0);
                    if (doctoRelacionado.Attributes[StringPool.GetString(372328)] != null)
                    {
                        impPagado = System.Convert.ToDecimal(doctoRelacionado.Attributes[StringPool.GetString(372328)].Value);
                    }
                    else
                    {
                        // A related node without its own amount counts as paying the whole monto.
                        // Two such nodes without tipoCambioDR therefore sum to twice monto and
                        // trip the check against monto.
                        impPagado = System.Convert.ToDecimal(payment.Attributes[StringPool.GetString(372176)].Value);
                    }
                    if (!tipoCambioDR.HasValue)
                    {
                        impPagadoSum = impPagadoSum + impPagado;
                    }
                    else
                    {
                        impPagadoSum = impPagadoSum + System.Math.Round(impPagado / tipoCambioDR.Value, decimals);
                    }
                }
            }
            if (payment.Attributes[StringPool.GetString(372261)].Value.Equals(StringPool.GetString(273121)))
            {
                _errors += FormatError(StringPool.GetString(372347), string.Format(StringPool.GetString(372360), payment.Attributes[StringPool.GetString(372261)].Value));
            }
            // This value of monedaP is rejected outright. It is also the value that
            // ValidateComprobanteAttributes requires on one root attribute.
            if (monedaP.Equals(StringPool.GetString(119879)))
            {
                _errors += FormatError(StringPool.GetString(372487), string.Format(StringPool.GetString(372500), monedaP));
            }
            // For this value of monedaP the exchange attribute must be absent. For any other value
            // it must be present and non-empty. Only then, for the four values with loaded limits,
            // must it lie between minTipoCambio and maxTipoCambio inclusive.
            if (monedaP.Equals(StringPool.GetString(268407)))
            {
                if (payment.Attributes[StringPool.GetString(372238)] != null)
                {
                    _errors += FormatError(StringPool.GetString(372619), string.Format(StringPool.GetString(372632), ""));
                }
            }
            else if (payment.Attributes[StringPool.GetString(372238)] == null || string.IsNullOrEmpty(payment.Attributes[StringPool.GetString(372238)].Value))
            {
                _errors += FormatError(StringPool.GetString(372753), string.Format(StringPool.GetString(372766), monedaP));
            }
            else if (monedaP == StringPool.GetString(261139) || monedaP == StringPool.GetString(261146) || monedaP == StringPool.GetString(261153) || monedaP == StringPool.GetString(261160))
            {
                if (System.Convert.ToDecimal(tipoCambioPText) < minTipoCambio || System.Convert.ToDecimal(tipoCambioPText) > maxTipoCambio)
                {
                    // The range error is suppressed whenever the root element has this attribute,
                    // whatever its value. The montoMxn check below uses the same attribute in the
                    // same way.
                    if (!_document.DocumentElement.HasAttribute(StringPool.GetString(82286)))
                    {
                        _errors += FormatError(StringPool.GetString(372885), string.Format(StringPool.GetString(372898), tipoCambioPText, minTipoCambio, maxTipoCambio));
                    }
                }
            }
            // Compares the sum from the loop with monto, and equal values pass. For example, monto
            // 100 with related amounts 60 and 50 gives 110 and adds an error.
            if (impPagadoSum > monto)
            {
                _errors += FormatError(StringPool.GetString(373184), string.Format(StringPool.GetString(373197), impPagadoSum, monto));
            }
            // Zero and negative amounts both fail.
            if (monto <= new decimal(0))
            {
                _errors += FormatError(StringPool.GetString(373501), string.Format(StringPool.GetString(373514), monto));
            }
            // Checks the attribute text, not the parsed value, so trailing zeros count. With
            // decimals 2, the text 10.500 fails even though it equals 10.5.
            if (!HasValidDecimals(payment.Attributes[StringPool.GetString(372176)].Value, decimals))
            {
                _errors += FormatError(StringPool.GetString(373625), string.Format(StringPool.GetString(373638), monedaP, decimals, payment.Attributes[StringPool.GetString(372176)].Value));
            }
            // montoMxn is monto times the exchange text when that text exists, and monto itself
            // otherwise. For example, monto 100 and text 18.5 give 1850. The result is compared
            // with maxMontoMxn and is also passed to ValidateRelatedDocument as convertedAmount.
            if (tipoCambioPText != null)
            {
                montoMxn = monto * System.Convert.ToDecimal(tipoCambioPText);
            }
            else
            {
                montoMxn = monto;
            }
            if (montoMxn > maxMontoMxn)
            {
                if (!_document.DocumentElement.HasAttribute(StringPool.GetString(82286)))
                {
                    _errors += FormatError(StringPool.GetString(373918), string.Format(StringPool.GetString(373931), montoMxn, maxMontoMxn));
                }
            }
            // When the attribute passed to LoadPatronesCuenta has a value outside these seven, the
            // optional attribute tested next must be absent. The same seven-value list guards
            // another attribute further down. A six-value list, which lacks one of these values,
            // guards the two attributes after that.
            if (payment.Attributes[StringPool.GetString(372261)].Value != StringPool.GetString(50935) && payment.Attributes[StringPool.GetString(372261)].Value != StringPool.GetString(50940) && payment.Attributes[StringPool.GetString(372261)].Value != StringPool.GetString(71184) && payment.Attributes[StringPool.GetString(372261)].Value != StringPool.GetString(112391) && payment.Attributes[StringPool.GetString(372261)].Value != StringPool.GetString(352742) && payment.Attributes[StringPool.GetString(372261)].Value != StringPool.GetString(374203) && payment.Attributes[StringPool.GetString(372261)].Value != StringPool.GetString(374208))
            {
                if (payment.Attributes[StringPool.GetString(374213)] != null)
                {
                    _errors += FormatError(StringPool.GetString(374244), string.Format(StringPool.GetString(374257), payment.Attributes[StringPool.GetString(374213)].Value));
                }
            }
            if (payment.Attributes[StringPool.GetString(374213)] != null)
            {
                if (payment.Attributes[StringPool.GetString(374213)].Value != StringPool.GetString(121803) && payment.Attributes[StringPool.GetString(374213)].Value == StringPool.GetString(111031))
                {
                    _errors += FormatError(StringPool.GetString(374360), string.Format(StringPool.GetString(374373), StringPool.GetString(111031)));
                }
            }
            // When the optional attribute has this value, a companion attribute becomes required.
            if (payment.Attributes[StringPool.GetString(374213)] != null)
            {
                if (payment.Attributes[StringPool.GetString(374213)].Value == StringPool.GetString(121803))
                {
                    if (payment.Attributes[StringPool.GetString(374521)] == null)
                    {
                        _errors += FormatError(StringPool.GetString(374550), string.Format(StringPool.GetString(374563), ""));
                    }
                }
            }
            if (payment.Attributes[StringPool.GetString(372261)].Value != StringPool.GetString(50935) && payment.Attributes[StringPool.GetString(372261)].Value != StringPool.GetString(50940) && payment.Attributes[StringPool.GetString(372261)].Value != StringPool.GetString(71184) && payment.Attributes[StringPool.GetString(372261)].Value != StringPool.GetString(112391) && payment.Attributes[StringPool.GetString(372261)].Value != StringPool.GetString(352742) && payment.Attributes[StringPool.GetString(372261)].Value != StringPool.GetString(374203) && payment.Attributes[StringPool.GetString(372261)].Value != StringPool.GetString(374208))
            {
                if (payment.Attributes[StringPool.GetString(374725)] != null)
                {
                    _errors += FormatError(StringPool.GetString(374750), string.Format(StringPool.GetString(374763), payment.Attributes[StringPool.GetString(374725)].Value));
                }
            }
            // The loaded pattern is wrapped by a format string before Regex.IsMatch runs. The
            // check is skipped when no pattern was loaded, and the beneficiary pattern below works
            // the same way.
            if (payment.Attributes[StringPool.GetString(374725)] != null)
            {
                if (!string.IsNullOrEmpty(ctaOrdenantePattern) && !Regex.IsMatch(payment.Attributes[StringPool.GetString(374725)].Value, string.Format(StringPool.GetString(64177), ctaOrdenantePattern)))
                {
                    _errors += FormatError(StringPool.GetString(374860), string.Format(StringPool.GetString(374873), payment.Attributes[StringPool.GetString(374725)].Value, ctaOrdenantePattern));
                }
            }
            if (payment.Attributes[StringPool.GetString(372261)].Value != StringPool.GetString(50935) && payment.Attributes[StringPool.GetString(372261)].Value != StringPool.GetString(50940) && payment.Attributes[StringPool.GetString(372261)].Value != StringPool.GetString(71184) && payment.Attributes[StringPool.GetString(372261)].Value != StringPool.GetString(112391) && payment.Attributes[StringPool.GetString(372261)].Value != StringPool.GetString(374203) && payment.Attributes[StringPool.GetString(372261)].Value != StringPool.GetString(374208))
            {
                if (payment.Attributes[StringPool.GetString(375009)] != null)
                {
                    _errors += FormatError(StringPool.GetString(375040), string.Format(StringPool.GetString(375053), payment.Attributes[StringPool.GetString(375009)].Value));
                }
                if (payment.Attributes[StringPool.GetString(375156)] != null)
                {
                    _errors += FormatError(StringPool.GetString(375187), string.Format(StringPool.GetString(375200), payment.Attributes[StringPool.GetString(375156)].Value));
                }
            }
            if (payment.Attributes[StringPool.GetString(375156)] != null)
            {
                if (!string.IsNullOrEmpty(ctaBeneficiarioPattern) && !Regex.IsMatch(payment.Attributes[StringPool.GetString(375156)].Value, string.Format(StringPool.GetString(64177), ctaBeneficiarioPattern)))
                {
                    _errors += FormatError(StringPool.GetString(375303), string.Format(StringPool.GetString(375316), payment.Attributes[StringPool.GetString(375156)].Value, ctaBeneficiarioPattern));
                }
            }
            // Only one value of this attribute allows the next attribute. The block after it ties
            // three further attributes to that one: all three are required when it is present, and
            // all three must be absent when it is not.
            if (payment.Attributes[StringPool.GetString(372261)].Value != StringPool.GetString(50940))
            {
                if (payment.Attributes[StringPool.GetString(375458)] != null)
                {
                    _errors += FormatError(StringPool.GetString(375481), string.Format(StringPool.GetString(375494), payment.Attributes[StringPool.GetString(375458)].Value));
                }
            }
            if (payment.Attributes[StringPool.GetString(375458)] != null)
            {
                if (payment.Attributes[StringPool.GetString(375589)] == null)
                {
                    _errors += FormatError(StringPool.GetString(375606), string.Format(StringPool.GetString(375619), ""));
                }
                if (payment.Attributes[StringPool.GetString(375732)] == null)
                {
                    _errors += FormatError(StringPool.GetString(375747), string.Format(StringPool.GetString(375760), ""));
                }
                if (payment.Attributes[StringPool.GetString(375871)] == null)
                {
                    _errors += FormatError(StringPool.GetString(375890), string.Format(StringPool.GetString(375903), ""));
                }
            }
            else
            {
                if (payment.Attributes[StringPool.GetString(375589)] != null)
                {
                    _errors += FormatError(StringPool.GetString(376018), string.Format(StringPool.GetString(376031), ""));
                }
                if (payment.Attributes[StringPool.GetString(375732)] != null)
                {
                    _errors += FormatError(StringPool.GetString(376156), string.Format(StringPool.GetString(376169), ""));
                }
                if (payment.Attributes[StringPool.GetString(375871)] != null)
                {
                    _errors += FormatError(StringPool.GetString(376292), string.Format(StringPool.GetString(376305), ""));
                }
            }
            // An empty related list is reported here. Otherwise each related node is checked with
            // the payment's monto, monedaP, montoMxn and the total related count, and
            // ValidateRelatedDocument uses that count to decide whether an explicit paid amount is
            // required.
            if (doctosRelacionados.Count == 0)
            {
                _errors += FormatError(StringPool.GetString(371473), string.Format(StringPool.GetString(376432), ""));
            }
            else
            {
                foreach (XmlNode doctoRelacionado in doctosRelacionados)
                {
                    ValidateRelatedDocument(doctoRelacionado, monto, monedaP, montoMxn, doctosRelacionados.Count);
                }
            }
            // Any node matching this XPath beneath the payment adds one error, however many such
            // nodes there are.
            if (payment.SelectNodes(StringPool.GetString(376592), _namespaces).Count > 0)
            {
                _errors += FormatError(StringPool.GetString(376629), string.Format(StringPool.GetString(376642), ""));
            }
        }
        /// <summary>
        /// Checks one related node against its own attributes and against the payment it belongs
        /// to. It first derives balance as one amount attribute minus the paid amount. It then
        /// checks the currency and exchange attributes, whether amounts are present and how many
        /// decimals they have, and whether the paid amount and the exchange value agree when the
        /// currencies differ. Finally it checks that one attribute equals balance exactly.
        /// </summary>
        private void ValidateRelatedDocument(XmlNode document, decimal paymentAmount, string paymentCurrency, decimal convertedAmount, int documentCount)
        {
            short decimals = 0;
            decimal balance = new decimal(0);
            // Decimal places come from the related node's own currency attribute, the one read as
            // monedaDR in ValidatePayment, not from monedaP.
            decimals = _catalogs.GetMonedaDecimales(document.Attributes[StringPool.GetString(372286)].Value);
            if (document.Attributes[StringPool.GetString(376786)] != null)
            {
                balance += System.Convert.ToDecimal(document.Attributes[StringPool.GetString(376786)].Value);
            }
            // balance is the first amount minus the paid attribute when that attribute exists.
            // Otherwise the paid part is convertedAmount divided by tipoCambioDR when that exists,
            // and the whole paymentAmount when it does not. For example, 1000 and paid 400 give
            // 600, while no paid attribute with 1850 and 18.5 gives 1000 − 100 = 900. A missing
            // first amount leaves balance starting at 0, and no rounding is applied.
            if (document.Attributes[StringPool.GetString(372328)] != null)
            {
                balance -= System.Convert.ToDecimal(document.Attributes[StringPool.GetString(372328)].Value);
            }
            else
            {
                decimal paidInDocumentCurrency = new decimal(0);
                if (document.Attributes[StringPool.GetString(372303)] != null)
                {
                    paidInDocumentCurrency = convertedAmount / System.Convert.ToDecimal(document.Attributes[StringPool.GetString(372303)].Value);
                }
                else
                {
                    paidInDocumentCurrency = paymentAmount;
                }
                balance -= paidInDocumentCurrency;
            }
            // This currency value is rejected for related nodes, just as it is for monedaP in
            // ValidatePayment.
            if (document.Attributes[StringPool.GetString(372286)].Value.Equals(StringPool.GetString(119879)))
            {
                _errors += FormatError(StringPool.GetString(376809), string.Format(StringPool.GetString(376822), document.Attributes[StringPool.GetString(372286)].Value));
            }
            // When the related currency equals the payment currency, the exchange attribute must
            // be absent. When the two differ, it must be present.
            if (document.Attributes[StringPool.GetString(372286)].Value.Equals(paymentCurrency))
            {
                if (document.Attributes[StringPool.GetString(372303)] != null)
                {
                    _errors += FormatError(StringPool.GetString(376943), string.Format(StringPool.GetString(376956), document.Attributes[StringPool.GetString(372303)].Value));
                }
            }
            else if (document.Attributes[StringPool.GetString(372303)] == null)
            {
                _errors += FormatError(StringPool.GetString(377053), string.Format(StringPool.GetString(377066), document.Attributes[StringPool.GetString(372286)].Value, paymentCurrency));
            }
            // Any value other than one fixed string is an error. The same fixed value later makes
            // the first amount, the attribute compared with balance and one more attribute
            // required.
            if (!document.Attributes[StringPool.GetString(377230)].Value.Equals(StringPool.GetString(273350)))
            {
                _errors += FormatError(StringPool.GetString(371473), string.Format(StringPool.GetString(377259), document.Attributes[StringPool.GetString(377230)].Value));
            }
            if (document.Attributes[StringPool.GetString(377230)].Value.Equals(StringPool.GetString(273350)))
            {
                if (document.Attributes[StringPool.GetString(376786)] == null)
                {
                    _errors += FormatError(StringPool.GetString(377423), string.Format(StringPool.GetString(377436), ""));
                }
            }
            // A missing amount fails here, and so does a parsed value of zero or less. A missing
            // amount can therefore be reported both by this check and by the required check above.
            if (document.Attributes[StringPool.GetString(376786)] == null || System.Convert.ToDecimal(document.Attributes[StringPool.GetString(376786)].Value) <= new decimal(0))
            {
                _errors += FormatError(StringPool.GetString(377559), string.Format(StringPool.GetString(377572), document.Attributes[StringPool.GetString(376786)] == null ? StringPool.GetString(186630) : document.Attributes[StringPool.GetString(376786)].Value));
            }
            if (document.Attributes[StringPool.GetString(376786)] != null)
            {
                // Like the payment check, this counts digits in the attribute text against the
                // related currency's decimals.
                if (!HasValidDecimals(document.Attributes[StringPool.GetString(376786)].Value, decimals))
                {
                    _errors += FormatError(StringPool.GetString(377661), string.Format(StringPool.GetString(377674), document.Attributes[StringPool.GetString(372286)].Value, decimals, document.Attributes[StringPool.GetString(376786)].Value));
                }
            }
            // An explicit paid amount is required when several related nodes share the payment, or
            // when the only node has tipoCambioDR. A single node without tipoCambioDR may leave it
            // out, and then counts as paying the whole payment amount.
            if ((documentCount > 1 || (documentCount == 1 && document.Attributes[StringPool.GetString(372303)] != null)) && document.Attributes[StringPool.GetString(372328)] == null)
            {
                _errors += FormatError(StringPool.GetString(377968), string.Format(StringPool.GetString(377981), documentCount, document.Attributes[StringPool.GetString(372303)] == null ? StringPool.GetString(186630) : document.Attributes[StringPool.GetString(372303)].Value));
            }
            // When present, the paid amount must be positive and must not be written with more
            // decimals than the related currency allows.
            if (document.Attributes[StringPool.GetString(372328)] != null)
            {
                if (System.Convert.ToDecimal(document.Attributes[StringPool.GetString(372328)].Value) <= new decimal(0))
                {
                    _errors += FormatError(StringPool.GetString(378173), string.Format(StringPool.GetString(378186), document.Attributes[StringPool.GetString(372328)].Value));
                }
                if (!HasValidDecimals(document.Attributes[StringPool.GetString(372328)].Value, decimals))
                {
                    _errors += FormatError(StringPool.GetString(378271), string.Format(StringPool.GetString(378284), document.Attributes[StringPool.GetString(372286)].Value, decimals, document.Attributes[StringPool.GetString(372328)].Value));
                }
            }
            // The interval check runs only when the related currency differs from the payment
            // currency and both the paid amount and tipoCambioDR are present. A rate of 0 makes
            // the division throw DivideByZeroException.
            if (!document.Attributes[StringPool.GetString(372286)].Value.Equals(paymentCurrency))
            {
                if (document.Attributes[StringPool.GetString(372328)] != null && document.Attributes[StringPool.GetString(372303)] != null)
                {
                    decimal paidValue = System.Convert.ToDecimal(document.Attributes[StringPool.GetString(372328)].Value);
                    decimal rateValue = System.Convert.ToDecimal(document.Attributes[StringPool.GetString(372303)].Value);
                    decimal ratio = paidValue / rateValue;
                    // Each tolerance is 10 to the power of minus the decimal count of the text,
                    // computed as a double and converted to decimal. For example, 100.00 gives
                    // 0.01.
                    decimal paidTolerance = System.Convert.ToDecimal(System.Math.Pow(10, CountDecimals(document.Attributes[StringPool.GetString(372328)].Value) * -1));
                    decimal rateTolerance = System.Convert.ToDecimal(System.Math.Pow(10, CountDecimals(document.Attributes[StringPool.GetString(372303)].Value) * -1));
                    // The bounds use half of each tolerance, and new decimal(1, 0, 0, false, 10)
                    // is 0.0000000001. For example, paid 100.00 and rate 0.05 give ratio 2000,
                    // lower ≈ 99.995 / 0.0549999999 ≈ 1818.09 and upper ≈ 100.0049999999 / 0.045 ≈
                    // 2222.33, so the check passes.
                    decimal lowerBound = (paidValue - paidTolerance / new decimal(2)) / (rateValue + rateTolerance / new decimal(2) - new decimal(1, 0, 0, false, 10));
                    decimal upperBound = (paidValue + paidTolerance / new decimal(2) - new decimal(1, 0, 0, false, 10)) / (rateValue - rateTolerance / new decimal(2));
                    if (!(lowerBound <= ratio) || !(ratio <= upperBound))
                    {
                        _errors += FormatError(StringPool.GetString(373184), string.Format(StringPool.GetString(378574), document.Attributes[StringPool.GetString(372328)].Value, ratio, lowerBound, upperBound));
                    }
                }
            }
            // Under the fixed value tested above, the attribute compared with balance is required.
            if (document.Attributes[StringPool.GetString(377230)].Value.Equals(StringPool.GetString(273350)))
            {
                if (document.Attributes[StringPool.GetString(379018)] == null)
                {
                    _errors += FormatError(StringPool.GetString(379051), string.Format(StringPool.GetString(379064), ""));
                }
            }
            if (document.Attributes[StringPool.GetString(379018)] != null)
            {
                if (!HasValidDecimals(document.Attributes[StringPool.GetString(379018)].Value, decimals))
                {
                    _errors += FormatError(StringPool.GetString(379198), string.Format(StringPool.GetString(379211), document.Attributes[StringPool.GetString(372286)].Value, decimals, document.Attributes[StringPool.GetString(379018)].Value));
                }
                // Fails when the value is negative or differs from balance at all. Decimal
                // equality ignores trailing zeros, so the text 600.00 matches a balance of 600.
                if (System.Convert.ToDecimal(document.Attributes[StringPool.GetString(379018)].Value) < new decimal(0) || System.Convert.ToDecimal(document.Attributes[StringPool.GetString(379018)].Value) != balance)
                {
                    _errors += FormatError(StringPool.GetString(379515), string.Format(StringPool.GetString(379528), document.Attributes[StringPool.GetString(379018)].Value, document.Attributes[StringPool.GetString(376786)] == null ? StringPool.GetString(186630) : document.Attributes[StringPool.GetString(376786)].Value, document.Attributes[StringPool.GetString(372328)] == null ? StringPool.GetString(186630) : document.Attributes[StringPool.GetString(372328)].Value, paymentAmount, balance));
                }
            }
            // Under the same fixed value, one more attribute is required.
            if (document.Attributes[StringPool.GetString(377230)].Value.Equals(StringPool.GetString(273350)))
            {
                if (document.Attributes[StringPool.GetString(379894)] == null)
                {
                    _errors += FormatError(StringPool.GetString(379923), string.Format(StringPool.GetString(379936), ""));
                }
            }
        }
        /// <summary>
        /// Counts the characters in the second segment after splitting on '.'. For example, 12.345
        /// gives 3, 12 gives 0, and 1.2.3 gives 1.
        /// </summary>
        private int CountDecimals(string value)
        {
            int decimalCount = 0;
            if (value.Split('.').Count() > 1)
            {
                decimalCount = value.Split('.').ToList().ElementAt(1).Length;
            }
            else
            {
                decimalCount = 0;
            }
            return decimalCount;
        }
        /// <summary>
        /// Counts decimals the same way as CountDecimals and passes when the count is at most
        /// maxDecimals. For example, 10.50 with 2 passes and 10.505 fails. A maxDecimals of -1
        /// throws ArgumentOutOfRangeException instead of returning false.
        /// </summary>
        private bool HasValidDecimals(string value, short maxDecimals)
        {
            if (maxDecimals == -1)
            {
                throw new ArgumentOutOfRangeException(StringPool.GetString(275273));
            }
            int decimalCount = 0;
            if (value.Split('.').Count() > 1)
            {
                decimalCount = value.Split('.').ToList().ElementAt(1).Length;
            }
            else
            {
                decimalCount = 0;
            }
            if (decimalCount > maxDecimals)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// The root-level checks run in this fixed order, and each appends its own errors. A
        /// missing node or attribute in any of them throws and stops the rest, including the
        /// payment checks.
        /// </summary>
        private void ValidateComprobante()
        {
            ValidateComprobanteAttributes();
            ValidateCfdiRelacionados();
            ValidateReceptor();
            ValidateConcepts();
            ValidateTaxesAbsent();
        }
        /// <summary>
        /// An absent node passes. When the node is present, one of its attributes must equal a
        /// single fixed value.
        /// </summary>
        private void ValidateCfdiRelacionados()
        {
            XmlNode cfdiRelacionados = _document.DocumentElement.SelectSingleNode(StringPool.GetString(120614), _namespaces);
            if (cfdiRelacionados != null)
            {
                if (!cfdiRelacionados.Attributes[StringPool.GetString(82884)].Value.Equals(StringPool.GetString(71184)))
                {
                    _errors += FormatError(StringPool.GetString(371473), string.Format(StringPool.GetString(380066), cfdiRelacionados.Attributes[StringPool.GetString(82884)].Value));
                }
            }
        }
        /// <summary>
        /// The mere presence of this node is an error.
        /// </summary>
        private void ValidateTaxesAbsent()
        {
            XmlNode taxes = _document.DocumentElement.SelectSingleNode(StringPool.GetString(237474), _namespaces);
            if (taxes != null)
            {
                _errors += FormatError(StringPool.GetString(380224), string.Format(StringPool.GetString(380237)));
            }
        }
        private void ValidateConcepts()
        {
            // Exactly one matched node is required. Zero or several matches add one error and skip
            // every remaining check in this method.
            XmlNodeList concepts = _document.DocumentElement.SelectNodes(StringPool.GetString(235224), _namespaces);
            if (concepts == null || concepts.Count == 0 || concepts.Count > 1)
            {
                _errors += FormatError(StringPool.GetString(380350), string.Format(StringPool.GetString(380363), ""));
                return;
            }
            // With children, an XPath count over the node must equal ChildNodes.Count. Each child
            // that has children is tested the same way, and the first mismatch adds one error and
            // ends the loop. ChildNodes counts every node type, so comment or text nodes make the
            // counts differ.
            if (concepts[0].HasChildNodes)
            {
                XElement conceptElement = XmlConversionExtensions.ToXElement(concepts[0]);
                object evaluation = conceptElement.XPathEvaluate(StringPool.GetString(380444), _namespaces);
                // XPathEvaluate returns an object. A numeric result is converted to short, and a
                // null result counts as 0.
                short childCount = evaluation != null ? System.Convert.ToInt16(evaluation) : (short)0;
                if (childCount == concepts[0].ChildNodes.Count)
                {
                    foreach (XmlNode child in concepts[0].ChildNodes)
                    {
                        if (child.HasChildNodes)
                        {
                            XElement childElement = XmlConversionExtensions.ToXElement(child);
                            evaluation = childElement.XPathEvaluate(StringPool.GetString(380511), _namespaces);
                            short grandChildCount = evaluation != null ? System.Convert.ToInt16(evaluation) : (short)0;
                            if (grandChildCount != child.ChildNodes.Count)
                            {
                                _errors += FormatError(StringPool.GetString(380586), string.Format(StringPool.GetString(380599), ""));
                                break;
                            }
                        }
                    }
                }
                else
                {
                    _errors += FormatError(StringPool.GetString(380586), string.Format(StringPool.GetString(380599), ""));
                    return;
                }
            }
            else
            {
                // Without children, the node's attributes are compared with fixed values and
                // several must be absent. Each mismatch adds its own error, and one of the
                // forbidden attributes is also forbidden on the root with the same message key.
                if (!concepts[0].Attributes[StringPool.GetString(82557)].Value.Equals(StringPool.GetString(380805)))
                {
                    _errors += FormatError(StringPool.GetString(380822), string.Format(StringPool.GetString(380835), concepts[0].Attributes[StringPool.GetString(82557)].Value));
                }
                if (concepts[0].Attributes[StringPool.GetString(81548)] != null)
                {
                    _errors += FormatError(StringPool.GetString(380952), string.Format(StringPool.GetString(380965), ""));
                }
                if (!concepts[0].Attributes[StringPool.GetString(82584)].Value.Equals(StringPool.GetString(152653)))
                {
                    _errors += FormatError(StringPool.GetString(381080), string.Format(StringPool.GetString(381093), concepts[0].Attributes[StringPool.GetString(82584)].Value));
                }
                if (!concepts[0].Attributes[StringPool.GetString(82601)].Value.Equals(StringPool.GetString(364520)))
                {
                    _errors += FormatError(StringPool.GetString(381186), string.Format(StringPool.GetString(381199), concepts[0].Attributes[StringPool.GetString(82601)].Value));
                }
                if (concepts[0].Attributes[StringPool.GetString(67145)] != null)
                {
                    _errors += FormatError(StringPool.GetString(381302), string.Format(StringPool.GetString(381315), ""));
                }
                if (!concepts[0].Attributes[StringPool.GetString(69593)].Value.Equals(StringPool.GetString(381410)))
                {
                    _errors += FormatError(StringPool.GetString(381419), string.Format(StringPool.GetString(381432), concepts[0].Attributes[StringPool.GetString(69593)].Value));
                }
                if (!concepts[0].Attributes[StringPool.GetString(82624)].Value.Equals(StringPool.GetString(153026)))
                {
                    _errors += FormatError(StringPool.GetString(381537), string.Format(StringPool.GetString(381550), concepts[0].Attributes[StringPool.GetString(82624)].Value));
                }
                if (!concepts[0].Attributes[StringPool.GetString(82525)].Value.Equals(StringPool.GetString(153026)))
                {
                    _errors += FormatError(StringPool.GetString(381653), string.Format(StringPool.GetString(381666), concepts[0].Attributes[StringPool.GetString(82525)].Value));
                }
                if (concepts[0].Attributes[StringPool.GetString(82215)] != null)
                {
                    _errors += FormatError(StringPool.GetString(381757), string.Format(StringPool.GetString(381770), ""));
                }
            }
        }
        private void ValidateReceptor()
        {
            // The SelectSingleNode result is used without a null test, so a document without this
            // node throws here instead of reporting an error.
            XmlNode receptor = _document.DocumentElement.SelectSingleNode(StringPool.GetString(121740), _namespaces);
            if (!receptor.Attributes[StringPool.GetString(82809)].Value.Equals(StringPool.GetString(122133)))
            {
                _errors += FormatError(StringPool.GetString(381871), string.Format(StringPool.GetString(381884), receptor.Attributes[StringPool.GetString(82809)].Value));
            }
        }
        /// <summary>
        /// Requires four root attributes to hold fixed values and rejects five optional ones. Each
        /// failed test adds its own line, so one document can collect several errors here.
        /// </summary>
        private void ValidateComprobanteAttributes()
        {
            string tipoDeComprobante = _document.DocumentElement.Attributes[StringPool.GetString(15523)].Value;
            // This value must match the key that ValidatePayment passes to
            // GetValorMaximoTipoDeComprobante.
            if (!tipoDeComprobante.Equals(StringPool.GetString(15558)))
            {
                _errors += FormatError(StringPool.GetString(381979), string.Format(StringPool.GetString(381992), tipoDeComprobante));
            }
            if (_document.DocumentElement.Attributes[StringPool.GetString(82198)].Value != StringPool.GetString(153026))
            {
                _errors += FormatError(StringPool.GetString(382103), string.Format(StringPool.GetString(382116), _document.DocumentElement.Attributes[StringPool.GetString(82198)].Value));
            }
            if (!_document.DocumentElement.Attributes[StringPool.GetString(66841)].Value.Equals(StringPool.GetString(119879)))
            {
                _errors += FormatError(StringPool.GetString(382219), string.Format(StringPool.GetString(382232), _document.DocumentElement.Attributes[StringPool.GetString(66841)].Value));
            }
            if (_document.DocumentElement.HasAttribute(StringPool.GetString(82117)))
            {
                _errors += FormatError(StringPool.GetString(382325), string.Format(StringPool.GetString(382338), ""));
            }
            if (_document.DocumentElement.HasAttribute(StringPool.GetString(82234)))
            {
                _errors += FormatError(StringPool.GetString(382439), string.Format(StringPool.GetString(382452), ""));
            }
            if (_document.DocumentElement.HasAttribute(StringPool.GetString(82163)))
            {
                _errors += FormatError(StringPool.GetString(382555), string.Format(StringPool.GetString(382568), ""));
            }
            if (_document.DocumentElement.HasAttribute(StringPool.GetString(82215)))
            {
                _errors += FormatError(StringPool.GetString(382685), string.Format(StringPool.GetString(381770), ""));
            }
            if (_document.DocumentElement.HasAttribute(StringPool.GetString(62084)))
            {
                _errors += FormatError(StringPool.GetString(382698), string.Format(StringPool.GetString(382711), ""));
            }
            if (_document.DocumentElement.Attributes[StringPool.GetString(77441)].Value != StringPool.GetString(153026))
            {
                _errors += FormatError(StringPool.GetString(382814), string.Format(StringPool.GetString(382827), _document.DocumentElement.Attributes[StringPool.GetString(77441)].Value));
            }
        }
    }
}
