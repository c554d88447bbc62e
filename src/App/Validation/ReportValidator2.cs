/*
 * Checks an XML withholding report that carries a platform-services complement against arithmetic
 * and catalog rules, appending one formatted message per failed rule to a single error string
 * instead of stopping at the first. The constructor keeps the document twice: as an XmlDocument
 * queried by XPath through a namespace manager, and as an XDocument queried by LINQ. It also opens
 * a CfdiRepository for catalog and rate lookups. ValidateReport runs the header, receptor and
 * period checks, then the totals and services checks when the complement exists. Those fan out to
 * per-withholding and per-service methods. ValidatePeriod must run first because it stores the
 * fiscal year that later checks read.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;
#endregion

namespace App.Validation
{
    /// <summary>
    /// Instances hold per-document state: the parsed document, the error text and the fiscal year.
    /// Create one per report and call ValidateReport on it.
    /// </summary>
    internal sealed class ReportValidator2
    {
        /// <summary>
        /// Chooses how three computed amounts are compared with the declared ones: the IVA
        /// difference, the platform fees and the contributions. Current compares the raw sum, Unset
        /// truncates to 2 decimals, and Legacy rounds to 2 decimals with the configured midpoint
        /// rule.
        /// </summary>
        private enum CalculationMode
        {
            Unset,
            Legacy,
            Current
        }

        /// <summary>
        /// Starts as Current, so the raw computed amounts are compared unless this field is
        /// changed. modeLabel is derived from it in the constructor.
        /// </summary>
        private CalculationMode calculationMode = CalculationMode.Current;

        /// <summary>
        /// When false, the services total and each service's transferred tax are rounded with the
        /// configured mode. When true, they are truncated instead, and the messages carry the
        /// truncation label.
        /// </summary>
        private Boolean truncateAmounts;
        /// <summary>
        /// Accumulates every formatted error for one ValidateReport run. An empty string means the
        /// report passed.
        /// </summary>
        private String errors = "";
        /// <summary>
        /// Text inserted into the contributions mismatch message. It is picked in the constructor
        /// with the same three-way rule that the calculation-mode comparisons use.
        /// </summary>
        private String modeLabel = "";
        /// <summary>
        /// Both document fields refer to the same report. XDocument.Load copies the nodes, so
        /// xDocument is a snapshot taken at construction and does not see later edits made to
        /// document.
        /// </summary>
        private XmlDocument document;
        private XDocument xDocument;
        private XmlNamespaceManager namespaceManager;
        private CfdiRepository repository;
        /// <summary>
        /// Overwritten by the constructor argument. It is used wherever RoundAmount is called.
        /// </summary>
        private MidpointRounding rounding = MidpointRounding.AwayFromZero;
        /// <summary>
        /// Scratch value shared by every XPathEvaluate call in this class. Each call overwrites it,
        /// so it must be converted immediately after the evaluation that produced it.
        /// </summary>
        private Object evaluationResult;
        /// <summary>
        /// Zero until ValidatePeriod reads it from the period node. The service date check and both
        /// rate lookups depend on it.
        /// </summary>
        private Int32 fiscalYear;
        /// <summary>
        /// These use the same pooled URIs that InitializeNamespaces registers for its first two
        /// prefixes. That lets the LINQ queries and the XPath queries reach the same elements.
        /// </summary>
        private XNamespace retencionesNamespace = StringPool.GetString(51968);
        private XNamespace plataformasNamespace = StringPool.GetString(52108);

        /// <summary>
        /// Rejects a null or empty XML document or an empty connection string with a generic
        /// Exception. It then opens the repository with a date parsed from a root attribute, copies
        /// the document into an XDocument, and builds the namespace manager.
        /// </summary>
        public ReportValidator2(
            XmlDocument xmlRetencion,
            String connectionString,
            MidpointRounding roundingMode = MidpointRounding.AwayFromZero)
        {
            // Three-way choice on calculationMode, evaluated once at construction. Changing the
            // mode later does not update this label.
            modeLabel =
                (CalculationMode.Current == calculationMode) ?
                StringPool.GetString(98558) :
                ((CalculationMode.Unset == calculationMode) ?
                 StringPool.GetString(94725) :
                 StringPool.GetString(94704));

            rounding = roundingMode;

            // Replaces the culture of the whole calling thread, and the change persists after the
            // constructor returns. Every later Convert.ToDecimal, Convert.ToDateTime and
            // decimal.Parse in this class depends on it. The explicit XAttribute-to-decimal casts
            // do not depend on it, because they parse culture-independently.
            Thread.CurrentThread.CurrentCulture =
                new CultureInfo(StringPool.GetString(16), false);
            //
            errors = "";
            // The check on InnerXml.Length treats a document with no content as missing. A null
            // connection string is caught by IsNullOrEmpty.
            if (null == xmlRetencion || 0 == xmlRetencion.InnerXml.Length || String.IsNullOrEmpty(connectionString))
                throw new Exception(StringPool.GetString(118694));
            //
            repository = new CfdiRepository(
                connectionString,
                Convert.ToDateTime(xmlRetencion.DocumentElement.Attributes[StringPool.GetString(86357)].Value));
            // Assigned only after the repository is created. A missing or unparsable date
            // attribute therefore throws before any field holding the document is set.
            document = xmlRetencion;
            // An XmlNodeReader over the live XmlDocument lets XDocument.Load build the LINQ tree
            // without reserializing the XML to text.
            xDocument =
                XDocument.Load(new XmlNodeReader(document));
            // Must run before any SelectSingleNode or XPathEvaluate call, because every query
            // passes namespaceManager and relies on the prefixes registered there.
            InitializeNamespaces();
        }
        //
        internal static readonly String newLine =
            System.Environment.NewLine;
        //
        private void InitializeNamespaces()
        {
            // Built on the document's own NameTable, so prefix and name lookups share the atomized
            // strings of the loaded document.
            namespaceManager = new XmlNamespaceManager(document.NameTable);
            //
            namespaceManager.AddNamespace(StringPool.GetString(51945), StringPool.GetString(51968));
            // Registers three prefixes in total. XPath expressions in this class that use any
            // other prefix would fail to resolve.
            namespaceManager.AddNamespace(StringPool.GetString(52061), StringPool.GetString(52108));
            namespaceManager.AddNamespace(StringPool.GetString(77491), StringPool.GetString(77947));
        }

        /// <summary>
        /// Produces one error line: the field name and the message, followed by
        /// Environment.NewLine, in the pooled format. Callers concatenate these lines into errors.
        /// </summary>
        private String FormatError(
            String field,
            String message)
        {
            // Only when the message ends with the pooled suffix are trailing periods stripped.
            // TrimEnd('.') removes every consecutive trailing period, not just one.
            if (message.EndsWith(StringPool.GetString(80619)))
                message =
                    message.TrimEnd('.');

            // Three arguments are passed, so the pooled format can place the line break itself.
            return String.Format(
                StringPool.GetString(91639),
                field, message,
                newLine);
        }

        /// <summary>
        /// Returns true only when no rule appended text. The accumulated messages are handed back
        /// through result in either case. Parse failures inside the checks throw instead of being
        /// recorded.
        /// </summary>
        public Boolean ValidateReport(ref String result)
        {
            // Reset here as well as in the constructor, so calling ValidateReport twice on one
            // instance does not repeat the first run's errors.
            errors = "";
            // Header and receptor checks run regardless of the complement and tolerate its
            // absence.
            ValidateHeader();
            ValidateReceptor();
            // Sets fiscalYear. It has to come before ValidateTotales and
            // ValidateServiciosPlataformas, whose rate lookups and date checks read that field.
            ValidatePeriod();
            //
            if (null != document.DocumentElement.SelectSingleNode(StringPool.GetString(52273), namespaceManager))
            {
                // Both methods read complement attributes without null checks, so they run only
                // inside this presence test.
                ValidateTotales();
                ValidateServiciosPlataformas();
            }
            //
            result = errors;
            //
            return errors == "";
        }

        /// <summary>
        /// Gathers declared totals from the complement's attributes and computes the matching sums
        /// and counts from its child elements. It compares each pair and then validates every
        /// service row through ValidateServicio. Counts come from XPath. Sums come from LINQ, with
        /// XPath used for the two withheld amounts.
        /// </summary>
        private void ValidateServiciosPlataformas()
        {
            // Assumed present because ValidateReport only calls this method after finding the same
            // node.
            XmlNode complement =
                document.DocumentElement.SelectSingleNode(StringPool.GetString(52273), namespaceManager);
            //
            String periodicity =
                complement.Attributes[StringPool.GetString(91666)].Value;
            // Converted so that LINQ queries in plataformasNamespace can run over just the
            // complement subtree.
            XElement element =
                XmlConversionExtensions.ToXElement(complement);
            // XPath count() returns a double. Convert.ToInt32 rounds it, which is exact for whole
            // counts. The null branch yields zero.
            evaluationResult =
                element.XPathEvaluate(
                    StringPool.GetString(91691), namespaceManager);
            //
            Int32 serviceCount =
                (null != evaluationResult) ?
                Convert.ToInt32(evaluationResult) : 0;
            //
            Decimal declaredServicesTotal =
                Convert.ToDecimal(complement.Attributes[StringPool.GetString(91865)].Value);
            // Takes only the first matching container child, then sums each item's price with
            // decimal.Parse under the thread culture. An item without the price attribute throws a
            // NullReferenceException.
            Decimal computedServicesTotal =
                element.Element(plataformasNamespace + StringPool.GetString(91894)).
                Elements(plataformasNamespace + StringPool.GetString(91913)).
                Select(item => decimal.Parse(item.Attribute(StringPool.GetString(101083)).Value)).Sum();
            // Declared amounts are parsed with Convert.ToDecimal using the thread culture. A
            // missing attribute throws rather than reading as zero.
            Decimal declaredIvaTransferred =
                Convert.ToDecimal(complement.Attributes[StringPool.GetString(91952)].Value);
            //
            Decimal computedIvaTransferred =
                element.Descendants(plataformasNamespace + StringPool.GetString(91894)).
                Elements(plataformasNamespace + StringPool.GetString(91913)).
                Elements(plataformasNamespace + StringPool.GetString(91989)).
                Where(item => (String)item.Attribute(StringPool.GetString(82466)) == StringPool.GetString(50935)).
                Sum(item => (Decimal)item.Attribute(StringPool.GetString(82525)));
            //
            evaluationResult =
                element.XPathEvaluate(
                    StringPool.GetString(92052),
                    namespaceManager);
            // This count gates both the transferred IVA check and the withheld IVA check further
            // down.
            Int32 transferredTaxCount =
                (null != evaluationResult) ?
                Convert.ToInt32(evaluationResult) : 0;
            //
            Decimal declaredIvaWithheld =
                Convert.ToDecimal(complement.Attributes[StringPool.GetString(92338)].Value);

            // Declared attributes that are also compared textually later must stay readable as
            // strings as well as numbers.
            Decimal declaredIsrWithheld =
                Convert.ToDecimal(complement.Attributes[StringPool.GetString(92371)].Value);

            // Compared against the difference computed after all the sums are available.
            Decimal declaredIvaDifference =
                Convert.ToDecimal(complement.Attributes[StringPool.GetString(92404)].Value);
            //
            Decimal declaredPlatformFees =
                Convert.ToDecimal(complement.Attributes[StringPool.GetString(92453)].Value);
            // Platform fees are summed from a child element of every service. A service without
            // that child adds nothing.
            Decimal computedPlatformFees =
                element.Descendants(plataformasNamespace + StringPool.GetString(91894)).
                Elements(plataformasNamespace + StringPool.GetString(91913)).
                Elements(plataformasNamespace + StringPool.GetString(92502)).
                Sum(item => (Decimal)item.Attribute(StringPool.GetString(82525)));

            evaluationResult =
                element.XPathEvaluate(
                    StringPool.GetString(92541),
                    namespaceManager);
            // Contributions are validated against the complement only when this count is positive.
            // Otherwise the declared attribute must be absent.
            Int32 contributionCount =
                (null != evaluationResult) ?
                Convert.ToInt32(evaluationResult) : 0;

            // Summed from a different attribute name than the tax amounts.
            Decimal computedContributions =
                element.Descendants(plataformasNamespace + StringPool.GetString(91894)).
                Elements(plataformasNamespace + StringPool.GetString(91913)).
                Elements(plataformasNamespace + StringPool.GetString(92815)).
                Sum(item => (Decimal)item.Attribute(StringPool.GetString(104000)));

            // Unlike the neighbouring queries, this one runs against the whole xDocument rather
            // than the complement subtree, so the XPath must include the full path.
            evaluationResult =
                xDocument.XPathEvaluate(
                    StringPool.GetString(92866),
                    namespaceManager);
            // XPath sum() returns a double. Convert.ToDecimal turns it into a decimal, so sums of
            // fractional amounts can carry binary rounding from the double.
            Decimal computedIvaWithheld =
                (null != evaluationResult) ?
                Convert.ToDecimal(evaluationResult) : new Decimal(0);

            evaluationResult =
                xDocument.XPathEvaluate(
                    StringPool.GetString(93076),
                    namespaceManager);
            // The same double-to-decimal conversion applies to the ISR sum.
            Decimal computedIsrWithheld =
                (null != evaluationResult) ?
                Convert.ToDecimal(evaluationResult) : new Decimal(0);

            evaluationResult =
                xDocument.XPathEvaluate(
                    StringPool.GetString(93286),
                    namespaceManager);
            // Gates whether the declared ISR withheld amount is checked against this sum or must
            // equal the pooled zero text.
            Int32 isrWithheldCount =
                (null != evaluationResult) ?
                Convert.ToInt32(evaluationResult) : 0;

            evaluationResult =
                element.XPathEvaluate(
                    StringPool.GetString(93480),
                    namespaceManager);
            // Feeds only the IVA difference computation below.
            Decimal cashServicesIva =
                (null != evaluationResult) ?
                Convert.ToDecimal(evaluationResult) : new Decimal(0);

            // A periodicity equal to this pooled value is rejected. ValidateHeader requires a root
            // attribute to equal the same pooled value.
            if (complement.Attributes[StringPool.GetString(91666)].Value.Equals(StringPool.GetString(7588)))
                errors +=
                    FormatError(StringPool.GetString(93830),
                        String.Format(StringPool.GetString(93843), complement.Attributes[StringPool.GetString(91666)].Value));
            // Catalog membership check. An unknown periodicity adds an error, and the method still
            // continues with the remaining checks.
            if (!repository.TryValidateByDocumentKind(
                CfdiRepository.DocumentKind.Kind41,
                periodicity))
                errors +=
                    FormatError(StringPool.GetString(93973),
                        String.Format(StringPool.GetString(93986), periodicity));

            // The declared count attribute is parsed with Convert.ToInt32. Non-numeric text throws
            // instead of producing an error message.
            if (Convert.ToInt32(complement.Attributes[StringPool.GetString(94105)].Value) != serviceCount)
                errors +=
                    FormatError(StringPool.GetString(94120),
                        String.Format(StringPool.GetString(94133),
                        complement.Attributes[StringPool.GetString(94105)].Value, serviceCount));

            // The computed total is reduced to 2 decimals before comparison. For example, a sum of
            // 100.005 becomes 100.01 with AwayFromZero rounding and 100.00 when truncated. Decimal
            // equality ignores trailing zeros, so a declared "100.0" still equals 100.00.
            if (declaredServicesTotal !=
                (!truncateAmounts ?
                 RoundAmount(
                     computedServicesTotal, 2, rounding) :
                 TruncateAmount(
                     computedServicesTotal, 2)))
                errors +=
                     FormatError(StringPool.GetString(94333),
                         String.Format(StringPool.GetString(94346),
                         declaredServicesTotal,
                         (!truncateAmounts ?
                          RoundAmount(
                              computedServicesTotal, 2, rounding) :
                          TruncateAmount(
                              computedServicesTotal, 2)),
                         (!truncateAmounts) ?
                         StringPool.GetString(94704) :
                         StringPool.GetString(94725)));

            // When transferred taxes exist, the declared IVA must equal the sum truncated to 2
            // decimals. For example, 16.009 truncates to 16.00. Otherwise the raw attribute text
            // must match the pooled value exactly, so a numerically equal value written
            // differently fails.
            if (transferredTaxCount > 0)
            {
                if (declaredIvaTransferred !=
                    TruncateAmount(computedIvaTransferred, 2))
                    errors +=
                        FormatError(StringPool.GetString(94742),
                            String.Format(StringPool.GetString(94755),
                            declaredIvaTransferred,
                            TruncateAmount(computedIvaTransferred, 2)));
            }
            else if (complement.Attributes[StringPool.GetString(91952)].Value != StringPool.GetString(95203))
                errors +=
                    FormatError(StringPool.GetString(94742),
                        String.Format(StringPool.GetString(95212),
                        complement.Attributes[StringPool.GetString(91952)].Value));

            // The withheld IVA is checked against the whole-document XPath sum, without
            // truncation. Whether to check it at all still depends on transferredTaxCount, not on
            // a separate withheld count.
            if (transferredTaxCount > 0)
            {
                if (declaredIvaWithheld != computedIvaWithheld)
                    errors +=
                        FormatError(StringPool.GetString(95648),
                            String.Format(StringPool.GetString(95661),
                            complement.Attributes[StringPool.GetString(92338)].Value,
                            computedIvaWithheld));
            }
            else if (complement.Attributes[StringPool.GetString(92338)].Value != StringPool.GetString(95203))
                errors +=
                    FormatError(StringPool.GetString(95648),
                        String.Format(StringPool.GetString(96157),
                        complement.Attributes[StringPool.GetString(92338)].Value));

            // Same pattern as the IVA branches, keyed on the count of ISR withholdings in the
            // document.
            if (isrWithheldCount > 0)
            {
                if (declaredIsrWithheld != computedIsrWithheld)
                    errors +=
                        FormatError(StringPool.GetString(96641),
                            String.Format(StringPool.GetString(96654),
                            declaredIsrWithheld,
                            computedIsrWithheld));
            }
            else if (complement.Attributes[StringPool.GetString(92371)].Value != StringPool.GetString(95203))
                errors +=
                    FormatError(StringPool.GetString(96641),
                        String.Format(StringPool.GetString(97112),
                        complement.Attributes[StringPool.GetString(92371)].Value));

            // Worked example: 160 declared transferred, minus 16 of cash-service IVA, minus 80
            // declared withheld, gives 64. All three inputs are used as parsed, without rounding.
            Decimal computedIvaDifference = declaredIvaTransferred - cashServicesIva - declaredIvaWithheld;
            // In Current mode the difference is compared unrounded. In Unset mode it is truncated,
            // and in Legacy mode it is rounded, both to 2 decimals.
            computedIvaDifference =
                (CalculationMode.Current == calculationMode) ?
                computedIvaDifference :
                ((CalculationMode.Unset == calculationMode) ?
                 TruncateAmount(computedIvaDifference, 2) :
                 RoundAmount(computedIvaDifference, 2, rounding));

            // The message reports all four inputs, so a reader can redo the subtraction.
            if (declaredIvaDifference != computedIvaDifference)
                errors +=
                    FormatError(StringPool.GetString(97558),
                        String.Format(StringPool.GetString(97571),
                        declaredIvaDifference,
                        declaredIvaTransferred,
                        cashServicesIva,
                        declaredIvaWithheld,
                        computedIvaDifference));

            // The computed fees are reduced by the same three-way mode rule as the IVA difference
            // before the comparison. The message repeats that expression and the matching label.
            if (declaredPlatformFees !=
                ((CalculationMode.Current == calculationMode) ?
                 computedPlatformFees :
                 ((CalculationMode.Unset == calculationMode) ?
                  TruncateAmount(computedPlatformFees, 2) :
                  RoundAmount(computedPlatformFees, 2, rounding))))
                errors +=
                    FormatError(StringPool.GetString(98227),
                        String.Format(StringPool.GetString(98240),
                        declaredPlatformFees,
                        ((CalculationMode.Current == calculationMode) ?
                         computedPlatformFees :
                         ((CalculationMode.Unset == calculationMode) ?
                          TruncateAmount(computedPlatformFees, 2) :
                          RoundAmount(computedPlatformFees, 2, rounding))),
                        ((CalculationMode.Current == calculationMode) ?
                         StringPool.GetString(98558) :
                         ((CalculationMode.Unset == calculationMode) ?
                          StringPool.GetString(94725) :
                          StringPool.GetString(94704)))));

            // With contributions present the declared attribute is required and must match.
            // Without contributions it must be absent.
            if (contributionCount > 0)
            {
                if (null == complement.Attributes[StringPool.GetString(98575)])
                    errors +=
                        FormatError(StringPool.GetString(98642),
                            String.Format(StringPool.GetString(98655), contributionCount));
                else
                {
                    // The mode rule is applied only here, after the attribute is known to exist.
                    // It also overwrites the computed sum in place.
                    computedContributions =
                        (CalculationMode.Current == calculationMode) ?
                        computedContributions :
                        ((CalculationMode.Unset == calculationMode) ?
                         TruncateAmount(computedContributions, 2) :
                         RoundAmount(computedContributions, 2, rounding));
                    if (Convert.ToDecimal(complement.Attributes[StringPool.GetString(98575)].Value) != computedContributions)
                        errors +=
                            FormatError(StringPool.GetString(98642),
                                String.Format(StringPool.GetString(99405),
                                complement.Attributes[StringPool.GetString(98575)].Value,
                                computedContributions,
                                modeLabel));
                }
            }
            else if (null != complement.Attributes[StringPool.GetString(98575)])
                errors +=
                    FormatError(StringPool.GetString(98642),
                        String.Format(StringPool.GetString(99989), ""));

            // Assumes the complement's first child is the services container. Every child node of
            // it is passed on, in document order.
            foreach (XmlNode service in complement.FirstChild.ChildNodes)
                ValidateServicio(service);
        }
        //
        private void ValidateServicio(XmlNode service)
        {
            // The XmlNode string indexer returns the first child element with that name, or null
            // when there is none. Every presence test below relies on that null.
            XmlNode transferredTaxNode =
                service[StringPool.GetString(100739)];
            XmlNode contributionNode =
                service[StringPool.GetString(100850)];
            //
            DateTime serviceDate =
                Convert.ToDateTime(service.Attributes[StringPool.GetString(100949)].Value);
            // Re-queried for each service rather than cached. lastMonth is read only to fill the
            // date error message, since ValidatePeriod already requires it to equal firstMonth.
            Int32 firstMonth =
                Convert.ToInt32(
                    document.DocumentElement.
                    SelectSingleNode(StringPool.GetString(100968), namespaceManager).Attributes[StringPool.GetString(101057)].Value);
            //
            Int32 lastMonth =
                Convert.ToInt32(
                    document.DocumentElement.
                    SelectSingleNode(StringPool.GetString(100968), namespaceManager).Attributes[StringPool.GetString(101070)].Value);
            //
            Decimal priceWithoutIva =
                Convert.ToDecimal(service.Attributes[StringPool.GetString(101083)].Value);
            //
            Decimal taxBase = 0;
            //
            if (null != transferredTaxNode)
                taxBase =
                    Convert.ToDecimal(transferredTaxNode.Attributes[StringPool.GetString(82800)].Value);
            //
            if (!repository.TryValidateByDocumentKind(
                    CfdiRepository.DocumentKind.Kind42,
                    service.Attributes[StringPool.GetString(101116)].Value))
                errors +=
                    FormatError(StringPool.GetString(101143),
                        String.Format(StringPool.GetString(101156),
                        service.Attributes[StringPool.GetString(101116)].Value));
            // The service type attribute must be in this catalog. The same attribute then drives
            // the sub-type rule and, via ValidateImpRetenido, the ISR rate lookup.
            if (!repository.TryValidateByDocumentKind(
                    CfdiRepository.DocumentKind.Kind43,
                    service.Attributes[StringPool.GetString(101390)].Value))
                errors +=
                    FormatError(StringPool.GetString(101411),
                        String.Format(StringPool.GetString(101424),
                        service.Attributes[StringPool.GetString(101390)].Value));
            // If the repository says this type has sub-types, the sub-type attribute is required
            // and must be a known pair with the type. Otherwise the attribute must be absent.
            if (repository.HasSubTipoServ(
                    service.Attributes[StringPool.GetString(101390)].Value))
            {
                if (null == service.Attributes[StringPool.GetString(101630)])
                    errors +=
                        FormatError(StringPool.GetString(101651),
                            String.Format(StringPool.GetString(101664),
                            service.Attributes[StringPool.GetString(101390)].Value));
                else
                if (!repository.ExistsSubTipoServ(
                    service.Attributes[StringPool.GetString(101390)].Value,
                    service.Attributes[StringPool.GetString(101630)].Value))
                    errors +=
                        FormatError(StringPool.GetString(101651),
                            String.Format(StringPool.GetString(101940),
                            service.Attributes[StringPool.GetString(101630)].Value,
                            service.Attributes[StringPool.GetString(101390)].Value));
            }
            else
            {
                // A sub-type given for a type without sub-types is reported with both values.
                if (null != service.Attributes[StringPool.GetString(101630)])
                    errors +=
                        FormatError(StringPool.GetString(101651),
                            String.Format(StringPool.GetString(102188),
                            service.Attributes[StringPool.GetString(101630)].Value,
                            service.Attributes[StringPool.GetString(101390)].Value));
            }

            // The date must fall in the period's first month and in fiscalYear, which
            // ValidatePeriod set. If ValidatePeriod had not run, fiscalYear would be 0 and every
            // row would fail here.
            if (serviceDate.Month != firstMonth ||
                serviceDate.Year != fiscalYear)
                errors +=
                    FormatError(StringPool.GetString(102482),
                        String.Format(StringPool.GetString(102495),
                            service.Attributes[StringPool.GetString(100949)].Value,
                            fiscalYear, firstMonth, lastMonth));

            // The tax base must equal the service price. Decimal equality ignores scale, so 100
            // and 100.00 match.
            if (null != transferredTaxNode &&
                taxBase != priceWithoutIva)
                errors +=
                    FormatError(StringPool.GetString(102845),
                        String.Format(StringPool.GetString(102858),
                            taxBase, priceWithoutIva));

            // The expected tax is base times rate, cut to 6 decimals. For example, base 100 and
            // rate 0.160000 give 16.000000, and a declared "16" compares equal to it.
            if (null != transferredTaxNode)
            {
                Decimal expectedTax = new Decimal(0);
                String label = "";
                if (truncateAmounts)
                {
                    expectedTax =
                        TruncateAmount(
                            taxBase * Convert.ToDecimal(transferredTaxNode.Attributes[StringPool.GetString(103124)].Value), 6);
                    label = StringPool.GetString(94725);
                }
                else
                {
                    expectedTax =
                        RoundAmount(
                            taxBase * Convert.ToDecimal(transferredTaxNode.Attributes[StringPool.GetString(103124)].Value), 6, rounding);
                    label = StringPool.GetString(94704);
                }
                // The declared amount is parsed with Convert.ToDecimal under the thread culture,
                // while the rate above is parsed the same way.
                if (Convert.ToDecimal(transferredTaxNode.Attributes[StringPool.GetString(82525)].Value) != expectedTax)
                    errors +=
                        FormatError(StringPool.GetString(103143),
                            String.Format(StringPool.GetString(103156),
                                transferredTaxNode.Attributes[StringPool.GetString(82525)].Value,
                                expectedTax, label));
            }
            //
            if (null != contributionNode)
            {
                // Contribution children are checked against a separate catalog. Their amount must
                // also be strictly positive, so zero is rejected.
                if (!repository.TryValidateByDocumentKind(
                        CfdiRepository.DocumentKind.Kind45,
                        contributionNode.Attributes[StringPool.GetString(103684)].Value))
                    errors +=
                        FormatError(StringPool.GetString(103745),
                            String.Format(StringPool.GetString(103758),
                            contributionNode.Attributes[StringPool.GetString(103684)].Value));
                // A value of exactly 0.00 fails this check, just like a negative one.
                if (Convert.ToDecimal(contributionNode.Attributes[StringPool.GetString(104000)].Value) <= 0.00m)
                    errors +=
                        FormatError(StringPool.GetString(104021),
                            String.Format(StringPool.GetString(104034),
                            contributionNode.Attributes[StringPool.GetString(104000)].Value));
            }
            //
            if (service[StringPool.GetString(104145)] != null &&
                Convert.ToDecimal(service[StringPool.GetString(104145)].Attributes[StringPool.GetString(82525)].Value) <= 0m)
                errors +=
                    FormatError(StringPool.GetString(104232),
                        String.Format(StringPool.GetString(104245),
                            service[StringPool.GetString(104145)].Attributes[StringPool.GetString(82525)].Value));
            //
            if (service.Attributes[StringPool.GetString(101116)].Value == StringPool.GetString(104413))
            {
                if (null != transferredTaxNode)
                    errors +=
                        FormatError(StringPool.GetString(104418), String.Format(StringPool.GetString(104431), ""));
            }
            else if (null == transferredTaxNode)
                errors +=
                    FormatError(StringPool.GetString(104418), String.Format(StringPool.GetString(104761),
                    service.Attributes[StringPool.GetString(101116)].Value));
            //
            if (service.Attributes[StringPool.GetString(101116)].Value == StringPool.GetString(104413))
            {
                // The same presence rule, applied to the child validated just above.
                if (null != service[StringPool.GetString(104145)])
                    errors +=
                        FormatError(StringPool.GetString(105135), String.Format(StringPool.GetString(105148), ""));
            }
            else if (null == service[StringPool.GetString(104145)])
                errors +=
                    FormatError(StringPool.GetString(105135), String.Format(StringPool.GetString(105452),
                    service.Attributes[StringPool.GetString(101116)].Value));
        }

        /// <summary>
        /// Builds a midnight date on the last day of the same month. DaysInMonth accounts for leap
        /// years, so February in a leap year gives day 29.
        /// </summary>
        public DateTime LastDayOfMonth(DateTime date)
        {
            return new DateTime(date.Year, date.Month,
                DateTime.DaysInMonth(date.Year, date.Month));
        }

        /// <summary>
        /// Compares the totals element with the complement and with its own withholding children.
        /// It counts ISR and IVA withholdings, applies rules by issuer identifier length and IVA
        /// count, and then validates each child through ValidateImpRetenido.
        /// </summary>
        private void ValidateTotales()
        {
            XmlNode totales =
                document.DocumentElement.
                SelectSingleNode(StringPool.GetString(105800), namespaceManager);
            Decimal operationTotal =
                Convert.ToDecimal(totales.Attributes[StringPool.GetString(79465)].Value);
            Decimal taxableTotal =
                Convert.ToDecimal(totales.Attributes[StringPool.GetString(105889)].Value);
            // Kept as text because it is compared only to the pooled string, never numerically.
            String exemptTotal =
                totales.Attributes[StringPool.GetString(105914)].Value;
            Decimal withheldTotal =
                Convert.ToDecimal(totales.Attributes[StringPool.GetString(105941)].Value);
            // The declared services total from the complement. ValidateServiciosPlataformas checks
            // it separately against the service rows.
            Decimal servicesTotal =
                Convert.ToDecimal(document.DocumentElement.SelectSingleNode(StringPool.GetString(52273), namespaceManager).Attributes[StringPool.GetString(91865)].Value);
            //
            IEnumerable<XElement> impRetenidos =
                xDocument.Element(retencionesNamespace + StringPool.GetString(79500)).
                    Element(retencionesNamespace + StringPool.GetString(79450)).
                        Elements(retencionesNamespace + StringPool.GetString(105964));
            // Sums the withheld amounts with decimal.Parse under the thread culture. An element
            // lacking the amount attribute throws.
            Decimal computedWithheldTotal = impRetenidos.Select(item => decimal.Parse(item.Attribute(StringPool.GetString(109339)).Value)).Sum();
            //
            Int32 isrCount = 0;
            Int32 ivaCount = 0;
            // One pooled XPath template is formatted with a tax code, so the ISR and IVA counts
            // share one expression and differ only in the code.
            evaluationResult =
                xDocument.XPathEvaluate(
                    String.Format(StringPool.GetString(105989),
                        StringPool.GetString(50930)), namespaceManager);
            isrCount =
                (null != evaluationResult) ?
                Convert.ToInt32(evaluationResult) : 0;
            //
            evaluationResult =
                xDocument.XPathEvaluate(
                    String.Format(StringPool.GetString(105989),
                        StringPool.GetString(50935)), namespaceManager);
            ivaCount =
                (null != evaluationResult) ?
                Convert.ToInt32(evaluationResult) : 0;
            //
            String issuerRfc =
                document.DocumentElement.SelectSingleNode(StringPool.GetString(106183), namespaceManager).Attributes[StringPool.GetString(79316)].Value;
            // Stays zero unless the node set tested next is non-empty, so a report without it is
            // treated as having no transferred IVA.
            Decimal transferredIvaTotal = new Decimal(0);
            //
            if (document.DocumentElement.SelectNodes(StringPool.GetString(106272), namespaceManager).Count > 0)
                transferredIvaTotal =
                    xDocument.Element(retencionesNamespace + StringPool.GetString(79500)).
                        Element(retencionesNamespace + StringPool.GetString(78063)).
                            Element(plataformasNamespace + StringPool.GetString(106752)).
                            Element(plataformasNamespace + StringPool.GetString(91894)).
                            Elements(plataformasNamespace + StringPool.GetString(91913)).
                            Elements(plataformasNamespace + StringPool.GetString(91989)).
                            Select(item => decimal.Parse(item.Attribute(StringPool.GetString(82525)).Value)).Sum();
            //
            if (operationTotal != servicesTotal)
                errors +=
                    FormatError(StringPool.GetString(106817),
                        String.Format(StringPool.GetString(106830),
                        operationTotal, servicesTotal));
            //
            if (taxableTotal != operationTotal)
                errors +=
                    FormatError(StringPool.GetString(107062),
                        String.Format(StringPool.GetString(107075),
                        taxableTotal, operationTotal));
            //
            if (!exemptTotal.Equals(StringPool.GetString(95203)))
                errors +=
                    FormatError(StringPool.GetString(107277),
                        String.Format(StringPool.GetString(107290),
                        exemptTotal));
            //
            if (withheldTotal != computedWithheldTotal)
                errors +=
                    FormatError(StringPool.GetString(107417),
                        String.Format(StringPool.GetString(107430),
                        withheldTotal, computedWithheldTotal));
            //
            switch (issuerRfc.Length)
            {
                // A 12-character issuer identifier needs exactly one ISR withholding. A
                // 13-character one must have none. Any other length skips this rule.
                case 12:
                    if (isrCount != 1)
                        errors +=
                            FormatError(StringPool.GetString(107668),
                                String.Format(StringPool.GetString(107681), isrCount));
                    break;
                case 13:
                    if (isrCount != 0)
                        errors +=
                            FormatError(StringPool.GetString(108015),
                                String.Format(StringPool.GetString(108028), isrCount));
                    break;
            }
            //
            switch (ivaCount)
            {
                // With no IVA withholding, transferred IVA must not be positive. With one, it must
                // be nonzero. Counts above one fall through to the combined check below.
                case 0:
                    if (transferredIvaTotal > 0)
                        errors +=
                            FormatError(StringPool.GetString(108356),
                                String.Format(StringPool.GetString(108369), ivaCount));
                    break;
                case 1:
                    if (transferredIvaTotal == 0)
                        errors +=
                            FormatError(StringPool.GetString(108731),
                                String.Format(StringPool.GetString(108744), ivaCount));
                    break;
            }
            //
            if (isrCount > 1 || ivaCount > 1)
                errors +=
                    FormatError(StringPool.GetString(109122),
                        String.Format(StringPool.GetString(109135),
                        isrCount, ivaCount));
            //
            foreach (XmlNode impRetenido in totales.ChildNodes)
                ValidateImpRetenido(impRetenido, operationTotal);
        }

        /// <summary>
        /// Validates one withholding entry in two passes. The first checks its base against amounts
        /// recomputed from the services. The second checks the withheld amount against a fixed
        /// percentage or a repository rate. A missing tax code or base attribute is reported by
        /// both passes.
        /// </summary>
        private void ValidateImpRetenido(XmlNode impRetenido, Decimal operationTotal)
        {
            Decimal? baseRet = null;
            Decimal withheldAmount =
                Convert.ToDecimal(impRetenido.Attributes[StringPool.GetString(109339)].Value);
            String periodicity =
                document.DocumentElement.SelectSingleNode(StringPool.GetString(52273), namespaceManager).Attributes[StringPool.GetString(91666)].Value;
            Decimal cashServicesTotal = new Decimal(0);
            XmlNode node =
                document.DocumentElement.SelectSingleNode(StringPool.GetString(52273), namespaceManager);
            XElement element =
                XmlConversionExtensions.ToXElement(node);
            // Sums the prices of services whose code equals the pooled value that ValidateTotales
            // counts as ISR. These are treated as cash services and are excluded from the ISR
            // base.
            cashServicesTotal =
                element.Descendants(plataformasNamespace + StringPool.GetString(91894)).
                    Elements(plataformasNamespace + StringPool.GetString(91913)).
                    Where(concept => (String)concept.Attribute(StringPool.GetString(101116)) == StringPool.GetString(50930)).
                    Sum(concept => (Decimal)concept.Attribute(StringPool.GetString(101083)));
            Decimal nonCashServicesIva = new Decimal(0);
            // The complement of the previous filter: transferred IVA of all services whose code
            // differs. This sum becomes the expected IVA base.
            nonCashServicesIva =
                element.Descendants(plataformasNamespace + StringPool.GetString(91894)).
                    Elements(plataformasNamespace + StringPool.GetString(91913)).
                    Where(concept => (String)concept.Attribute(StringPool.GetString(101116)) != StringPool.GetString(50930)).
                    Elements(plataformasNamespace + StringPool.GetString(91989)).
                    Sum(concept => (Decimal)concept.Attribute(StringPool.GetString(82525)));
            // Only the first service's type is used. With no services it is null, and the second
            // pass then records an error instead of computing a rate.
            String serviceType =
                element.Element(plataformasNamespace + StringPool.GetString(91894)).
                    Elements(plataformasNamespace + StringPool.GetString(91913)).
                    Select(concept => concept.Attribute(StringPool.GetString(101390)).Value).FirstOrDefault();
            // Stays empty when the optional node is absent, so the special-recipient branches
            // below do not apply.
            String receiverRfc = "";
            if (null != document.DocumentElement.SelectSingleNode(StringPool.GetString(109356), namespaceManager))
                receiverRfc =
                    document.DocumentElement.SelectSingleNode(StringPool.GetString(109356), namespaceManager).Attributes[StringPool.GetString(79382)].Value;
            //
            if (null != impRetenido.Attributes[StringPool.GetString(82466)] &&
                null != impRetenido.Attributes[StringPool.GetString(109490)])
            {
                // Parsed with the thread culture. A non-numeric base throws instead of being
                // reported.
                baseRet = Convert.ToDecimal(impRetenido.Attributes[StringPool.GetString(109490)].Value);
                String taxCode = impRetenido.Attributes[StringPool.GetString(82466)].Value;
                if (taxCode == StringPool.GetString(50930))
                {
                    // ISR base rule: operation total minus cash services, truncated to 2 decimals.
                    // For example, 1000 minus 200 gives 800.00.
                    if (baseRet.Value != TruncateAmount(operationTotal - cashServicesTotal, 2))
                        errors +=
                            FormatError(StringPool.GetString(109505),
                                String.Format(StringPool.GetString(109518),
                                    baseRet.Value,
                                    TruncateAmount(operationTotal - cashServicesTotal, 2)));
                }
                else if (taxCode == StringPool.GetString(50935))
                {
                    // IVA base rule: the IVA of non-cash services, truncated to 2 decimals.
                    if (baseRet.Value != TruncateAmount(nonCashServicesIva, 2))
                        errors +=
                            FormatError(StringPool.GetString(110112),
                                String.Format(StringPool.GetString(110125),
                                    baseRet.Value,
                                    TruncateAmount(nonCashServicesIva, 2)));
                }
                else
                    errors +=
                        FormatError(StringPool.GetString(108731),
                            String.Format(StringPool.GetString(110707),
                                impRetenido.Attributes[StringPool.GetString(82466)].Value));
            }
            else
                errors +=
                    FormatError(StringPool.GetString(108731),
                        String.Format(StringPool.GetString(110861), ""));
            //
            if (null != impRetenido.Attributes[StringPool.GetString(82466)] &&
                null != impRetenido.Attributes[StringPool.GetString(109490)] &&
                !String.IsNullOrEmpty(serviceType))
            {
                // Parsed again because this second block is independent of the first. It also
                // requires a non-empty service type.
                baseRet = Convert.ToDecimal(impRetenido.Attributes[StringPool.GetString(109490)].Value);
                String taxCode = impRetenido.Attributes[StringPool.GetString(82466)].Value;
                if (taxCode == StringPool.GetString(50930))
                {
                    // For this pooled recipient, ISR is a flat 20 percent of the base, truncated.
                    // For example, a base of 800 gives 160.00. All other recipients go through the
                    // rate lookup.
                    if (receiverRfc.Equals(StringPool.GetString(111031)))
                    {
                        if (withheldAmount != TruncateAmount(baseRet.Value * 0.20m, 2))
                            errors +=
                                FormatError(StringPool.GetString(111058),
                                    String.Format(StringPool.GetString(111071),
                                        withheldAmount,
                                        TruncateAmount(baseRet.Value * 0.20m, 2)));
                    }
                    else
                        ValidateWithholding(withheldAmount, periodicity, baseRet.Value, serviceType);
                }
                else if (taxCode == StringPool.GetString(50935))
                {
                    // For this pooled recipient, IVA withheld equals the full base. Otherwise it
                    // is half the base, truncated. For example, a base of 160 gives 80.00.
                    if (receiverRfc.Equals(StringPool.GetString(111031)))
                    {
                        if (withheldAmount != TruncateAmount(baseRet.Value, 2))
                            errors +=
                                FormatError(StringPool.GetString(111469),
                                    String.Format(StringPool.GetString(111482),
                                        withheldAmount,
                                        TruncateAmount(baseRet.Value, 2)));
                    }
                    else if (withheldAmount != TruncateAmount(baseRet.Value * 0.50m, 2))
                        errors +=
                            FormatError(StringPool.GetString(111862),
                                String.Format(StringPool.GetString(111875),
                                    withheldAmount,
                                    TruncateAmount(baseRet.Value * 0.50m, 2)));
                }
                else
                    errors +=
                        FormatError(StringPool.GetString(108731),
                            String.Format(StringPool.GetString(110707),
                                impRetenido.Attributes[StringPool.GetString(82466)].Value));
            }
            else
                errors +=
                    FormatError(StringPool.GetString(108731),
                        String.Format(StringPool.GetString(112197), ""));
        }

        /// <summary>
        /// Checks an ISR withholding against a repository rate. The lookup is keyed by periodicity
        /// in the general case. For the pooled periodicity it is keyed by a day count read from a
        /// root attribute. The expected amount is always base times rate, truncated to 2 decimals.
        /// </summary>
        private void ValidateWithholding(
            Decimal withheld,
            String periodicity,
            Decimal baseAmount,
            String serviceType)
        {
            // Filled by reference by whichever repository lookup succeeds.
            Decimal rate =
                new Decimal(0);
            if (periodicity != StringPool.GetString(112391))
            {
                // A failed lookup records one generic error and skips the comparison. Otherwise,
                // for example, a base of 1000 at rate 0.021 expects 21.00.
                if (repository.TryGetTasaIsrPorPeriodicidad(
                    baseAmount, periodicity, fiscalYear, serviceType,
                      ref rate))
                {
                    Decimal expected =
                        TruncateAmount(baseAmount * rate, 2);
                    if (withheld != expected)
                        errors +=
                            FormatError(StringPool.GetString(112396),
                                String.Format(StringPool.GetString(112409),
                                withheld,
                                serviceType,
                                periodicity,
                                expected,
                                baseAmount,
                                rate));
                }
                else
                    errors +=
                        FormatError(StringPool.GetString(112396), String.Format(StringPool.GetString(113711), ""));
            }
            else
            {
                // Stays empty when the root attribute is absent, and IsPeriodoEnDias then decides
                // whether empty text is acceptable.
                String folioInt = "";
                if (document.DocumentElement.HasAttribute(StringPool.GetString(114905)))
                    folioInt =
                        document.DocumentElement.Attributes[StringPool.GetString(114905)].Value;
                //
                if (!SupplementaryValidators.IsPeriodoEnDias(folioInt))
                {
                    // Returns at once, so no rate lookup runs on an invalid day-count value.
                    // ValidateHeader applies the same check, so one bad value can be reported more
                    // than once.
                    errors += FormatError(StringPool.GetString(114922),
                        String.Format(StringPool.GetString(114935),
                        folioInt));
                    return;
                }

                // Removes both pooled substrings and parses the rest as a whole number of days. If
                // the remaining text is not an integer, Convert.ToInt32 throws.
                Int32 periodDays =
                    Convert.ToInt32(folioInt.Replace(StringPool.GetString(15558), "").Replace(StringPool.GetString(115249), ""));
                //
                if (repository.TryGetRate(
                    baseAmount, fiscalYear, periodDays, serviceType,
                        ref rate))
                {
                    // Same truncation as the periodicity branch. The message reports the day count
                    // instead of the periodicity.
                    Decimal expected =
                        TruncateAmount(baseAmount * rate, 2);
                    if (withheld != expected)
                        errors +=
                            FormatError(StringPool.GetString(112396),
                                String.Format(StringPool.GetString(115252),
                                withheld,
                                periodDays,
                                expected,
                                baseAmount,
                                rate));
                }
                else
                    errors +=
                        FormatError(StringPool.GetString(112396), String.Format(StringPool.GetString(113711), ""));
            }
        }

        /// <summary>
        /// Reads the period node and stores fiscalYear for later checks. It requires the first and
        /// last month to be equal. It also requires the year to be after 2018 and no later than the
        /// year of the root date attribute used to open the repository.
        /// </summary>
        private void ValidatePeriod()
        {
            XmlNode node =
                document.DocumentElement.SelectSingleNode(
                    StringPool.GetString(100968), namespaceManager);
            Int32 firstMonth =
                Convert.ToInt32(node.Attributes[StringPool.GetString(101057)].Value);
            Int32 lastMonth =
                Convert.ToInt32(node.Attributes[StringPool.GetString(101070)].Value);
            // Assigned before any check can add an error, so later methods see the year even when
            // this period is rejected.
            fiscalYear =
                Convert.ToInt32(node.Attributes[StringPool.GetString(116542)].Value);
            //
            if (lastMonth != firstMonth)
                errors +=
                    FormatError(StringPool.GetString(116553),
                        String.Format(StringPool.GetString(116566),
                        lastMonth, firstMonth));
            //
            if (fiscalYear <= 2018 ||
                fiscalYear > Convert.ToDateTime(document.DocumentElement.Attributes[StringPool.GetString(86357)].Value).Year)
                errors +=
                    FormatError(StringPool.GetString(116724),
                        String.Format(StringPool.GetString(116737),
                        fiscalYear, Convert.ToDateTime(document.DocumentElement.Attributes[StringPool.GetString(86357)].Value).Year));
        }

        /// <summary>
        /// When the complement is present, a receptor attribute other than the pooled value is an
        /// error. The node is dereferenced without a null check, so the receptor element must
        /// exist.
        /// </summary>
        private void ValidateReceptor()
        {
            XmlNode node =
                document.DocumentElement.SelectSingleNode(
                    StringPool.GetString(116979), namespaceManager);
            if (!node.Attributes[StringPool.GetString(79335)].Value.Equals(StringPool.GetString(79360)) &&
                document.DocumentElement.SelectNodes(StringPool.GetString(52273), namespaceManager).Count > 0)
                errors +=
                    FormatError(StringPool.GetString(117070), String.Format(StringPool.GetString(117083), ""));
        }

        /// <summary>
        /// Applies root-level rules: a required attribute value, a document type that allows
        /// exactly one complement, a forbidden attribute, and, for the pooled periodicity, the
        /// day-count format check.
        /// </summary>
        private void ValidateHeader()
        {
            Int32 complementCount =
                document.DocumentElement.SelectNodes(StringPool.GetString(52273), namespaceManager).Count;
            // Read only when there is exactly one complement. Otherwise it stays empty and the
            // day-count rule below is skipped.
            String periodicity = "";
            if (1 == complementCount)
                periodicity =
                    document.DocumentElement.SelectSingleNode(StringPool.GetString(52273), namespaceManager).Attributes[StringPool.GetString(91666)].Value.ToString();
            //
            if (document.DocumentElement.Attributes[StringPool.GetString(29256)].Value != StringPool.GetString(7588))
                errors +=
                    FormatError(StringPool.GetString(93830),
                        String.Format(StringPool.GetString(117357), document.DocumentElement.Attributes[StringPool.GetString(29256)].Value));
            //
            if (document.DocumentElement.Attributes[StringPool.GetString(52254)].Value == StringPool.GetString(52485))
            {
                // With the expected type, the complement count must be exactly one, so both zero
                // and two are errors.
                if (complementCount != 1)
                    errors +=
                        FormatError(StringPool.GetString(117491),
                            String.Format(StringPool.GetString(117504), complementCount));
            }
            else
            {
                // Any other type is always an error. A second error is added if complements are
                // present anyway.
                errors +=
                    FormatError(StringPool.GetString(117491),
                        String.Format(StringPool.GetString(117872), document.DocumentElement.Attributes[StringPool.GetString(52254)].Value));
                if (complementCount > 0)
                    errors +=
                        FormatError(StringPool.GetString(117491),
                            String.Format(StringPool.GetString(118090), document.DocumentElement.Attributes[StringPool.GetString(52254)].Value));
            }
            //
            if (document.DocumentElement.HasAttribute(StringPool.GetString(118454)))
                errors +=
                    FormatError(StringPool.GetString(108731),
                        String.Format(StringPool.GetString(118475), ""));
            //
            if (1 == complementCount && periodicity == StringPool.GetString(112391))
            {
                // Same day-count validation as ValidateWithholding, applied here once per report.
                String folioInt = "";
                if (document.DocumentElement.HasAttribute(StringPool.GetString(114905)))
                    folioInt =
                        document.DocumentElement.Attributes[StringPool.GetString(114905)].Value;
                //
                if (!SupplementaryValidators.IsPeriodoEnDias(folioInt))
                    errors +=
                        FormatError(StringPool.GetString(114922), String.Format(StringPool.GetString(114935),
                        folioInt));
            }
        }

        /// <summary>
        /// Drops digits beyond scale, moving toward zero. For example, 12.3456 at scale 2 gives
        /// 1234.56, truncated to 1234, then 12.34, and -12.3456 gives -12.34. A negative scale
        /// throws. A very large value can overflow when multiplied by the factor.
        /// </summary>
        private static Decimal TruncateAmount(Decimal value, Int32 scale)
        {
            Decimal result = new Decimal(0);
            //
            if (scale < 0)
                throw new ArgumentOutOfRangeException(StringPool.GetString(118625));
            try
            {
                // Zero skips the arithmetic and returns the initial zero.
                if (!value.Equals(new Decimal(0)))
                {
                    // 10 raised to scale is computed as a double and cast. This is exact for the
                    // scales of 2 and 6 used in this class.
                    Decimal factor = (Decimal)Math.Pow(10.0, (Double)(scale));
                    Decimal truncated = Math.Truncate(factor * (value));
                    //
                    result = truncated / factor;
                }
            }
            catch (Exception)
            {
                throw;
            }
            //
            return result;
        }

        /// <summary>
        /// Rounds to scale decimals with the given midpoint rule. For example, 2.345 at scale 2
        /// gives 2.35 with AwayFromZero and 2.34 with ToEven. A negative scale throws the same
        /// exception as TruncateAmount.
        /// </summary>
        private static Decimal RoundAmount(Decimal value, Int32 scale, MidpointRounding mode)
        {
            if (scale < 0)
                throw new ArgumentOutOfRangeException(StringPool.GetString(118625));
            //
            return Math.Round(value, scale, mode);
        }
    }
}
