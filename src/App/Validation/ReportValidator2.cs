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
    internal sealed class ReportValidator2
    {
        private enum CalculationMode
        {
            Unset,
            Legacy,
            Current
        }

        private CalculationMode calculationMode = CalculationMode.Current;

        private Boolean truncateAmounts;
        private String errors = "";
        private String modeLabel = "";
        private XmlDocument document;
        private XDocument xDocument;
        private XmlNamespaceManager namespaceManager;
        private CfdiRepository repository;
        private MidpointRounding rounding = MidpointRounding.AwayFromZero;
        private Object evaluationResult;
        private Int32 fiscalYear;
        private XNamespace primaryNamespace = StringPool.GetString(51968);
        private XNamespace secondaryNamespace = StringPool.GetString(52108);

        public ReportValidator2(
            XmlDocument xmlBralador,
            String fechaPago,
            MidpointRounding mr = MidpointRounding.AwayFromZero)
        {
            modeLabel =
                (CalculationMode.Current == calculationMode) ?
                StringPool.GetString(98558) :
                ((CalculationMode.Unset == calculationMode) ?
                 StringPool.GetString(94725) :
                 StringPool.GetString(94704));

            rounding = mr;

            Thread.CurrentThread.CurrentCulture =
                new CultureInfo(StringPool.GetString(16), false);
            //
            errors = "";
            if (null == xmlBralador || 0 == xmlBralador.InnerXml.Length || String.IsNullOrEmpty(fechaPago))
                throw new Exception(StringPool.GetString(118694));
            //
            repository = new CfdiRepository(
                fechaPago,
                Convert.ToDateTime(xmlBralador.DocumentElement.Attributes[StringPool.GetString(86357)].Value));
            document = xmlBralador;
            xDocument =
                XDocument.Load(new XmlNodeReader(document));
            InitializeNamespaces();
        }
        //
        internal static readonly String newLine =
            System.Environment.NewLine;
        //
        private void InitializeNamespaces()
        {
            namespaceManager = new XmlNamespaceManager(document.NameTable);
            //
            namespaceManager.AddNamespace(StringPool.GetString(51945), StringPool.GetString(51968));
            namespaceManager.AddNamespace(StringPool.GetString(52061), StringPool.GetString(52108));
            namespaceManager.AddNamespace(StringPool.GetString(77491), StringPool.GetString(77947));
        }

        private String FormatError(
            String field,
            String message)
        {
            if (message.EndsWith(StringPool.GetString(80619)))
                message =
                    message.TrimEnd('.');

            return String.Format(
                StringPool.GetString(91639),
                field, message,
                newLine);
        }

        public Boolean ValidateReport(ref String result)
        {
            errors = "";
            ValidateHeader();
            ValidateSection();
            ValidatePeriod();
            //
            if (null != document.DocumentElement.SelectSingleNode(StringPool.GetString(52273), namespaceManager))
            {
                ValidateComplement();
                ValidateTotals();
            }
            //
            result = errors;
            //
            return errors == "";
        }

        private void ValidateTotals()
        {
            XmlNode node =
                document.DocumentElement.SelectSingleNode(StringPool.GetString(52273), namespaceManager);
            //
            String rfc =
                node.Attributes[StringPool.GetString(91666)].Value;
            XElement element =
                XmlConversionExtensions.ToXElement(node);
            evaluationResult =
                element.XPathEvaluate(
                    StringPool.GetString(91691), namespaceManager);
            //
            Int32 itemCount =
                (null != evaluationResult) ?
                Convert.ToInt32(evaluationResult) : 0;
            //
            Decimal declaredTotal =
                Convert.ToDecimal(node.Attributes[StringPool.GetString(91865)].Value);
            Decimal itemsTotal =
                element.Element(secondaryNamespace + StringPool.GetString(91894)).
                Elements(secondaryNamespace + StringPool.GetString(91913)).
                Select(item => decimal.Parse(item.Attribute(StringPool.GetString(101083)).Value)).Sum();
            Decimal declaredSubTotal =
                Convert.ToDecimal(node.Attributes[StringPool.GetString(91952)].Value);
            //
            Decimal computedSubTotal =
                element.Descendants(secondaryNamespace + StringPool.GetString(91894)).
                Elements(secondaryNamespace + StringPool.GetString(91913)).
                Elements(secondaryNamespace + StringPool.GetString(91989)).
                Where(item => (String)item.Attribute(StringPool.GetString(82466)) == StringPool.GetString(50935)).
                Sum(item => (Decimal)item.Attribute(StringPool.GetString(82525)));
            //
            evaluationResult =
                element.XPathEvaluate(
                    StringPool.GetString(92052),
                    namespaceManager);
            Int32 subTotalCount =
                (null != evaluationResult) ?
                Convert.ToInt32(evaluationResult) : 0;
            //
            Decimal declaredFirstTax =
                Convert.ToDecimal(node.Attributes[StringPool.GetString(92338)].Value);

            Decimal declaredSecondTax =
                Convert.ToDecimal(node.Attributes[StringPool.GetString(92371)].Value);

            Decimal declaredNet =
                Convert.ToDecimal(node.Attributes[StringPool.GetString(92404)].Value);
            //
            Decimal declaredTransferred =
                Convert.ToDecimal(node.Attributes[StringPool.GetString(92453)].Value);
            Decimal computedTransferred =
                element.Descendants(secondaryNamespace + StringPool.GetString(91894)).
                Elements(secondaryNamespace + StringPool.GetString(91913)).
                Elements(secondaryNamespace + StringPool.GetString(92502)).
                Sum(item => (Decimal)item.Attribute(StringPool.GetString(82525)));

            evaluationResult =
                element.XPathEvaluate(
                    StringPool.GetString(92541),
                    namespaceManager);
            Int32 extraCount =
                (null != evaluationResult) ?
                Convert.ToInt32(evaluationResult) : 0;

            Decimal computedExtra =
                element.Descendants(secondaryNamespace + StringPool.GetString(91894)).
                Elements(secondaryNamespace + StringPool.GetString(91913)).
                Elements(secondaryNamespace + StringPool.GetString(92815)).
                Sum(item => (Decimal)item.Attribute(StringPool.GetString(104000)));

            evaluationResult =
                xDocument.XPathEvaluate(
                    StringPool.GetString(92866),
                    namespaceManager);
            Decimal computedFirstTax =
                (null != evaluationResult) ?
                Convert.ToDecimal(evaluationResult) : new Decimal(0);

            evaluationResult =
                xDocument.XPathEvaluate(
                    StringPool.GetString(93076),
                    namespaceManager);
            Decimal computedSecondTax =
                (null != evaluationResult) ?
                Convert.ToDecimal(evaluationResult) : new Decimal(0);

            evaluationResult =
                xDocument.XPathEvaluate(
                    StringPool.GetString(93286),
                    namespaceManager);
            Int32 secondTaxCount =
                (null != evaluationResult) ?
                Convert.ToInt32(evaluationResult) : 0;

            evaluationResult =
                element.XPathEvaluate(
                    StringPool.GetString(93480),
                    namespaceManager);
            Decimal deductions =
                (null != evaluationResult) ?
                Convert.ToDecimal(evaluationResult) : new Decimal(0);

            if (node.Attributes[StringPool.GetString(91666)].Value.Equals(StringPool.GetString(7588)))
                errors +=
                    FormatError(StringPool.GetString(93830),
                        String.Format(StringPool.GetString(93843), node.Attributes[StringPool.GetString(91666)].Value));
            if (!repository.TryValidateByDocumentKind(
                CfdiRepository.DocumentKind.Kind41,
                rfc))
                errors +=
                    FormatError(StringPool.GetString(93973),
                        String.Format(StringPool.GetString(93986), rfc));

            if (Convert.ToInt32(node.Attributes[StringPool.GetString(94105)].Value) != itemCount)
                errors +=
                    FormatError(StringPool.GetString(94120),
                        String.Format(StringPool.GetString(94133),
                        node.Attributes[StringPool.GetString(94105)].Value, itemCount));

            if (declaredTotal !=
                (!truncateAmounts ?
                 RoundAmount(
                     itemsTotal, 2, rounding) :
                 TruncateAmount(
                     itemsTotal, 2)))
                errors +=
                     FormatError(StringPool.GetString(94333),
                         String.Format(StringPool.GetString(94346),
                         declaredTotal,
                         (!truncateAmounts ?
                          RoundAmount(
                              itemsTotal, 2, rounding) :
                          TruncateAmount(
                              itemsTotal, 2)),
                         (!truncateAmounts) ?
                         StringPool.GetString(94704) :
                         StringPool.GetString(94725)));

            if (subTotalCount > 0)
            {
                if (declaredSubTotal !=
                    TruncateAmount(computedSubTotal, 2))
                    errors +=
                        FormatError(StringPool.GetString(94742),
                            String.Format(StringPool.GetString(94755),
                            declaredSubTotal,
                            TruncateAmount(computedSubTotal, 2)));
            }
            else if (node.Attributes[StringPool.GetString(91952)].Value != StringPool.GetString(95203))
                errors +=
                    FormatError(StringPool.GetString(94742),
                        String.Format(StringPool.GetString(95212),
                        node.Attributes[StringPool.GetString(91952)].Value));

            if (subTotalCount > 0)
            {
                if (declaredFirstTax != computedFirstTax)
                    errors +=
                        FormatError(StringPool.GetString(95648),
                            String.Format(StringPool.GetString(95661),
                            node.Attributes[StringPool.GetString(92338)].Value,
                            computedFirstTax));
            }
            else if (node.Attributes[StringPool.GetString(92338)].Value != StringPool.GetString(95203))
                errors +=
                    FormatError(StringPool.GetString(95648),
                        String.Format(StringPool.GetString(96157),
                        node.Attributes[StringPool.GetString(92338)].Value));

            if (secondTaxCount > 0)
            {
                if (declaredSecondTax != computedSecondTax)
                    errors +=
                        FormatError(StringPool.GetString(96641),
                            String.Format(StringPool.GetString(96654),
                            declaredSecondTax,
                            computedSecondTax));
            }
            else if (node.Attributes[StringPool.GetString(92371)].Value != StringPool.GetString(95203))
                errors +=
                    FormatError(StringPool.GetString(96641),
                        String.Format(StringPool.GetString(97112),
                        node.Attributes[StringPool.GetString(92371)].Value));

            Decimal computedNet = declaredSubTotal - deductions - declaredFirstTax;
            computedNet =
                (CalculationMode.Current == calculationMode) ?
                computedNet :
                ((CalculationMode.Unset == calculationMode) ?
                 TruncateAmount(computedNet, 2) :
                 RoundAmount(computedNet, 2, rounding));

            if (declaredNet != computedNet)
                errors +=
                    FormatError(StringPool.GetString(97558),
                        String.Format(StringPool.GetString(97571),
                        declaredNet,
                        declaredSubTotal,
                        deductions,
                        declaredFirstTax,
                        computedNet));

            if (declaredTransferred !=
                ((CalculationMode.Current == calculationMode) ?
                 computedTransferred :
                 ((CalculationMode.Unset == calculationMode) ?
                  TruncateAmount(computedTransferred, 2) :
                  RoundAmount(computedTransferred, 2, rounding))))
                errors +=
                    FormatError(StringPool.GetString(98227),
                        String.Format(StringPool.GetString(98240),
                        declaredTransferred,
                        ((CalculationMode.Current == calculationMode) ?
                         computedTransferred :
                         ((CalculationMode.Unset == calculationMode) ?
                          TruncateAmount(computedTransferred, 2) :
                          RoundAmount(computedTransferred, 2, rounding))),
                        ((CalculationMode.Current == calculationMode) ?
                         StringPool.GetString(98558) :
                         ((CalculationMode.Unset == calculationMode) ?
                          StringPool.GetString(94725) :
                          StringPool.GetString(94704)))));

            if (extraCount > 0)
            {
                if (null == node.Attributes[StringPool.GetString(98575)])
                    errors +=
                        FormatError(StringPool.GetString(98642),
                            String.Format(StringPool.GetString(98655), extraCount));
                else
                {
                    computedExtra =
                        (CalculationMode.Current == calculationMode) ?
                        computedExtra :
                        ((CalculationMode.Unset == calculationMode) ?
                         TruncateAmount(computedExtra, 2) :
                         RoundAmount(computedExtra, 2, rounding));
                    if (Convert.ToDecimal(node.Attributes[StringPool.GetString(98575)].Value) != computedExtra)
                        errors +=
                            FormatError(StringPool.GetString(98642),
                                String.Format(StringPool.GetString(99405),
                                node.Attributes[StringPool.GetString(98575)].Value,
                                computedExtra,
                                modeLabel));
                }
            }
            else if (null != node.Attributes[StringPool.GetString(98575)])
                errors +=
                    FormatError(StringPool.GetString(98642),
                        String.Format(StringPool.GetString(99989), ""));

            foreach (XmlNode child in node.FirstChild.ChildNodes)
                ValidateConcept(child);
        }
        //
        private void ValidateConcept(XmlNode concept)
        {
            XmlNode taxNode =
                concept[StringPool.GetString(100739)];
            XmlNode extraNode =
                concept[StringPool.GetString(100850)];
            //
            DateTime conceptDate =
                Convert.ToDateTime(concept.Attributes[StringPool.GetString(100949)].Value);
            Int32 expectedMonth =
                Convert.ToInt32(
                    document.DocumentElement.
                    SelectSingleNode(StringPool.GetString(100968), namespaceManager).Attributes[StringPool.GetString(101057)].Value);
            //
            Int32 expectedKey =
                Convert.ToInt32(
                    document.DocumentElement.
                    SelectSingleNode(StringPool.GetString(100968), namespaceManager).Attributes[StringPool.GetString(101070)].Value);
            //
            Decimal amount =
                Convert.ToDecimal(concept.Attributes[StringPool.GetString(101083)].Value);
            //
            Decimal taxBase = 0;
            //
            if (null != taxNode)
                taxBase =
                    Convert.ToDecimal(taxNode.Attributes[StringPool.GetString(82800)].Value);
            //
            if (!repository.TryValidateByDocumentKind(
                    CfdiRepository.DocumentKind.Kind42,
                    concept.Attributes[StringPool.GetString(101116)].Value))
                errors +=
                    FormatError(StringPool.GetString(101143),
                        String.Format(StringPool.GetString(101156),
                        concept.Attributes[StringPool.GetString(101116)].Value));
            if (!repository.TryValidateByDocumentKind(
                    CfdiRepository.DocumentKind.Kind43,
                    concept.Attributes[StringPool.GetString(101390)].Value))
                errors +=
                    FormatError(StringPool.GetString(101411),
                        String.Format(StringPool.GetString(101424),
                        concept.Attributes[StringPool.GetString(101390)].Value));
            if (repository.HasRecords(
                    concept.Attributes[StringPool.GetString(101390)].Value))
            {
                if (null == concept.Attributes[StringPool.GetString(101630)])
                    errors +=
                        FormatError(StringPool.GetString(101651),
                            String.Format(StringPool.GetString(101664),
                            concept.Attributes[StringPool.GetString(101390)].Value));
                else
                if (!repository.HasRecordsForUser(
                    concept.Attributes[StringPool.GetString(101390)].Value,
                    concept.Attributes[StringPool.GetString(101630)].Value))
                    errors +=
                        FormatError(StringPool.GetString(101651),
                            String.Format(StringPool.GetString(101940),
                            concept.Attributes[StringPool.GetString(101630)].Value,
                            concept.Attributes[StringPool.GetString(101390)].Value));
            }
            else
            {
                if (null != concept.Attributes[StringPool.GetString(101630)])
                    errors +=
                        FormatError(StringPool.GetString(101651),
                            String.Format(StringPool.GetString(102188),
                            concept.Attributes[StringPool.GetString(101630)].Value,
                            concept.Attributes[StringPool.GetString(101390)].Value));
            }

            if (conceptDate.Month != expectedMonth ||
                conceptDate.Year != fiscalYear)
                errors +=
                    FormatError(StringPool.GetString(102482),
                        String.Format(StringPool.GetString(102495),
                            concept.Attributes[StringPool.GetString(100949)].Value,
                            fiscalYear, expectedMonth, expectedKey));

            if (null != taxNode &&
                taxBase != amount)
                errors +=
                    FormatError(StringPool.GetString(102845),
                        String.Format(StringPool.GetString(102858),
                            taxBase, amount));

            if (null != taxNode)
            {
                Decimal expectedTax = new Decimal(0);
                String label = "";
                if (truncateAmounts)
                {
                    expectedTax =
                        TruncateAmount(
                            taxBase * Convert.ToDecimal(taxNode.Attributes[StringPool.GetString(103124)].Value), 6);
                    label = StringPool.GetString(94725);
                }
                else
                {
                    expectedTax =
                        RoundAmount(
                            taxBase * Convert.ToDecimal(taxNode.Attributes[StringPool.GetString(103124)].Value), 6, rounding);
                    label = StringPool.GetString(94704);
                }
                if (Convert.ToDecimal(taxNode.Attributes[StringPool.GetString(82525)].Value) != expectedTax)
                    errors +=
                        FormatError(StringPool.GetString(103143),
                            String.Format(StringPool.GetString(103156),
                                taxNode.Attributes[StringPool.GetString(82525)].Value,
                                expectedTax, label));
            }
            //
            if (null != extraNode)
            {
                if (!repository.TryValidateByDocumentKind(
                        CfdiRepository.DocumentKind.Kind45,
                        extraNode.Attributes[StringPool.GetString(103684)].Value))
                    errors +=
                        FormatError(StringPool.GetString(103745),
                            String.Format(StringPool.GetString(103758),
                            extraNode.Attributes[StringPool.GetString(103684)].Value));
                if (Convert.ToDecimal(extraNode.Attributes[StringPool.GetString(104000)].Value) <= 0.00m)
                    errors +=
                        FormatError(StringPool.GetString(104021),
                            String.Format(StringPool.GetString(104034),
                            extraNode.Attributes[StringPool.GetString(104000)].Value));
            }
            //
            if (concept[StringPool.GetString(104145)] != null &&
                Convert.ToDecimal(concept[StringPool.GetString(104145)].Attributes[StringPool.GetString(82525)].Value) <= 0m)
                errors +=
                    FormatError(StringPool.GetString(104232),
                        String.Format(StringPool.GetString(104245),
                            concept[StringPool.GetString(104145)].Attributes[StringPool.GetString(82525)].Value));
            //
            if (concept.Attributes[StringPool.GetString(101116)].Value == StringPool.GetString(104413))
            {
                if (null != taxNode)
                    errors +=
                        FormatError(StringPool.GetString(104418), String.Format(StringPool.GetString(104431), ""));
            }
            else if (null == taxNode)
                errors +=
                    FormatError(StringPool.GetString(104418), String.Format(StringPool.GetString(104761),
                    concept.Attributes[StringPool.GetString(101116)].Value));
            //
            if (concept.Attributes[StringPool.GetString(101116)].Value == StringPool.GetString(104413))
            {
                if (null != concept[StringPool.GetString(104145)])
                    errors +=
                        FormatError(StringPool.GetString(105135), String.Format(StringPool.GetString(105148), ""));
            }
            else if (null == concept[StringPool.GetString(104145)])
                errors +=
                    FormatError(StringPool.GetString(105135), String.Format(StringPool.GetString(105452),
                    concept.Attributes[StringPool.GetString(101116)].Value));
        }

        public DateTime LastDayOfMonth(DateTime date)
        {
            return new DateTime(date.Year, date.Month,
                DateTime.DaysInMonth(date.Year, date.Month));
        }

        private void ValidateComplement()
        {
            XmlNode node =
                document.DocumentElement.
                SelectSingleNode(StringPool.GetString(105800), namespaceManager);
            Decimal available =
                Convert.ToDecimal(node.Attributes[StringPool.GetString(79465)].Value);
            Decimal availableAfter =
                Convert.ToDecimal(node.Attributes[StringPool.GetString(105889)].Value);
            String contract =
                node.Attributes[StringPool.GetString(105914)].Value;
            Decimal charge =
                Convert.ToDecimal(node.Attributes[StringPool.GetString(105941)].Value);
            Decimal total =
                Convert.ToDecimal(document.DocumentElement.SelectSingleNode(StringPool.GetString(52273), namespaceManager).Attributes[StringPool.GetString(91865)].Value);
            //
            IEnumerable<XElement> items =
                xDocument.Element(primaryNamespace + StringPool.GetString(79500)).
                    Element(primaryNamespace + StringPool.GetString(79450)).
                        Elements(primaryNamespace + StringPool.GetString(105964));
            Decimal itemsTotal = items.Select(item => decimal.Parse(item.Attribute(StringPool.GetString(109339)).Value)).Sum();
            //
            Int32 firstKindCount = 0;
            Int32 secondKindCount = 0;
            evaluationResult =
                xDocument.XPathEvaluate(
                    String.Format(StringPool.GetString(105989),
                        StringPool.GetString(50930)), namespaceManager);
            firstKindCount =
                (null != evaluationResult) ?
                Convert.ToInt32(evaluationResult) : 0;
            //
            evaluationResult =
                xDocument.XPathEvaluate(
                    String.Format(StringPool.GetString(105989),
                        StringPool.GetString(50935)), namespaceManager);
            secondKindCount =
                (null != evaluationResult) ?
                Convert.ToInt32(evaluationResult) : 0;
            //
            String receiverRfc =
                document.DocumentElement.SelectSingleNode(StringPool.GetString(106183), namespaceManager).Attributes[StringPool.GetString(79316)].Value;
            Decimal taxedTotal = new Decimal(0);
            //
            if (document.DocumentElement.SelectNodes(StringPool.GetString(106272), namespaceManager).Count > 0)
                taxedTotal =
                    xDocument.Element(primaryNamespace + StringPool.GetString(79500)).
                        Element(primaryNamespace + StringPool.GetString(78063)).
                            Element(secondaryNamespace + StringPool.GetString(106752)).
                            Element(secondaryNamespace + StringPool.GetString(91894)).
                            Elements(secondaryNamespace + StringPool.GetString(91913)).
                            Elements(secondaryNamespace + StringPool.GetString(91989)).
                            Select(item => decimal.Parse(item.Attribute(StringPool.GetString(82525)).Value)).Sum();
            //
            if (available != total)
                errors +=
                    FormatError(StringPool.GetString(106817),
                        String.Format(StringPool.GetString(106830),
                        available, total));
            //
            if (availableAfter != available)
                errors +=
                    FormatError(StringPool.GetString(107062),
                        String.Format(StringPool.GetString(107075),
                        availableAfter, available));
            //
            if (!contract.Equals(StringPool.GetString(95203)))
                errors +=
                    FormatError(StringPool.GetString(107277),
                        String.Format(StringPool.GetString(107290),
                        contract));
            //
            if (charge != itemsTotal)
                errors +=
                    FormatError(StringPool.GetString(107417),
                        String.Format(StringPool.GetString(107430),
                        charge, itemsTotal));
            //
            switch (receiverRfc.Length)
            {
                case 12:
                    if (firstKindCount != 1)
                        errors +=
                            FormatError(StringPool.GetString(107668),
                                String.Format(StringPool.GetString(107681), firstKindCount));
                    break;
                case 13:
                    if (firstKindCount != 0)
                        errors +=
                            FormatError(StringPool.GetString(108015),
                                String.Format(StringPool.GetString(108028), firstKindCount));
                    break;
            }
            //
            switch (secondKindCount)
            {
                case 0:
                    if (taxedTotal > 0)
                        errors +=
                            FormatError(StringPool.GetString(108356),
                                String.Format(StringPool.GetString(108369), secondKindCount));
                    break;
                case 1:
                    if (taxedTotal == 0)
                        errors +=
                            FormatError(StringPool.GetString(108731),
                                String.Format(StringPool.GetString(108744), secondKindCount));
                    break;
            }
            //
            if (firstKindCount > 1 || secondKindCount > 1)
                errors +=
                    FormatError(StringPool.GetString(109122),
                        String.Format(StringPool.GetString(109135),
                        firstKindCount, secondKindCount));
            //
            foreach (XmlNode child in node.ChildNodes)
                ValidateComplementItem(child, available);
        }

        private void ValidateComplementItem(XmlNode item, Decimal available)
        {
            Decimal? itemBase = null;
            Decimal itemAmount =
                Convert.ToDecimal(item.Attributes[StringPool.GetString(109339)].Value);
            String rfc =
                document.DocumentElement.SelectSingleNode(StringPool.GetString(52273), namespaceManager).Attributes[StringPool.GetString(91666)].Value;
            Decimal firstKindTotal = new Decimal(0);
            XmlNode node =
                document.DocumentElement.SelectSingleNode(StringPool.GetString(52273), namespaceManager);
            XElement element =
                XmlConversionExtensions.ToXElement(node);
            firstKindTotal =
                element.Descendants(secondaryNamespace + StringPool.GetString(91894)).
                    Elements(secondaryNamespace + StringPool.GetString(91913)).
                    Where(concept => (String)concept.Attribute(StringPool.GetString(101116)) == StringPool.GetString(50930)).
                    Sum(concept => (Decimal)concept.Attribute(StringPool.GetString(101083)));
            Decimal otherKindTotal = new Decimal(0);
            otherKindTotal =
                element.Descendants(secondaryNamespace + StringPool.GetString(91894)).
                    Elements(secondaryNamespace + StringPool.GetString(91913)).
                    Where(concept => (String)concept.Attribute(StringPool.GetString(101116)) != StringPool.GetString(50930)).
                    Elements(secondaryNamespace + StringPool.GetString(91989)).
                    Sum(concept => (Decimal)concept.Attribute(StringPool.GetString(82525)));
            String code =
                element.Element(secondaryNamespace + StringPool.GetString(91894)).
                    Elements(secondaryNamespace + StringPool.GetString(91913)).
                    Select(concept => concept.Attribute(StringPool.GetString(101390)).Value).FirstOrDefault();
            String regime = "";
            if (null != document.DocumentElement.SelectSingleNode(StringPool.GetString(109356), namespaceManager))
                regime =
                    document.DocumentElement.SelectSingleNode(StringPool.GetString(109356), namespaceManager).Attributes[StringPool.GetString(79382)].Value;
            //
            if (null != item.Attributes[StringPool.GetString(82466)] &&
                null != item.Attributes[StringPool.GetString(109490)])
            {
                itemBase = Convert.ToDecimal(item.Attributes[StringPool.GetString(109490)].Value);
                String kind = item.Attributes[StringPool.GetString(82466)].Value;
                if (kind == StringPool.GetString(50930))
                {
                    if (itemBase.Value != TruncateAmount(available - firstKindTotal, 2))
                        errors +=
                            FormatError(StringPool.GetString(109505),
                                String.Format(StringPool.GetString(109518),
                                    itemBase.Value,
                                    TruncateAmount(available - firstKindTotal, 2)));
                }
                else if (kind == StringPool.GetString(50935))
                {
                    if (itemBase.Value != TruncateAmount(otherKindTotal, 2))
                        errors +=
                            FormatError(StringPool.GetString(110112),
                                String.Format(StringPool.GetString(110125),
                                    itemBase.Value,
                                    TruncateAmount(otherKindTotal, 2)));
                }
                else
                    errors +=
                        FormatError(StringPool.GetString(108731),
                            String.Format(StringPool.GetString(110707),
                                item.Attributes[StringPool.GetString(82466)].Value));
            }
            else
                errors +=
                    FormatError(StringPool.GetString(108731),
                        String.Format(StringPool.GetString(110861), ""));
            //
            if (null != item.Attributes[StringPool.GetString(82466)] &&
                null != item.Attributes[StringPool.GetString(109490)] &&
                !String.IsNullOrEmpty(code))
            {
                itemBase = Convert.ToDecimal(item.Attributes[StringPool.GetString(109490)].Value);
                String kind = item.Attributes[StringPool.GetString(82466)].Value;
                if (kind == StringPool.GetString(50930))
                {
                    if (regime.Equals(StringPool.GetString(111031)))
                    {
                        if (itemAmount != TruncateAmount(itemBase.Value * 0.20m, 2))
                            errors +=
                                FormatError(StringPool.GetString(111058),
                                    String.Format(StringPool.GetString(111071),
                                        itemAmount,
                                        TruncateAmount(itemBase.Value * 0.20m, 2)));
                    }
                    else
                        ValidateWithholding(itemAmount, rfc, itemBase.Value, code);
                }
                else if (kind == StringPool.GetString(50935))
                {
                    if (regime.Equals(StringPool.GetString(111031)))
                    {
                        if (itemAmount != TruncateAmount(itemBase.Value, 2))
                            errors +=
                                FormatError(StringPool.GetString(111469),
                                    String.Format(StringPool.GetString(111482),
                                        itemAmount,
                                        TruncateAmount(itemBase.Value, 2)));
                    }
                    else if (itemAmount != TruncateAmount(itemBase.Value * 0.50m, 2))
                        errors +=
                            FormatError(StringPool.GetString(111862),
                                String.Format(StringPool.GetString(111875),
                                    itemAmount,
                                    TruncateAmount(itemBase.Value * 0.50m, 2)));
                }
                else
                    errors +=
                        FormatError(StringPool.GetString(108731),
                            String.Format(StringPool.GetString(110707),
                                item.Attributes[StringPool.GetString(82466)].Value));
            }
            else
                errors +=
                    FormatError(StringPool.GetString(108731),
                        String.Format(StringPool.GetString(112197), ""));
        }

        private void ValidateWithholding(
            Decimal withheld,
            String rfc,
            Decimal baseAmount,
            String code)
        {
            Decimal rate =
                new Decimal(0);
            if (rfc != StringPool.GetString(112391))
            {
                if (repository.TryGetMonthlyAmount(
                    baseAmount, rfc, fiscalYear, code,
                      ref rate))
                {
                    Decimal expected =
                        TruncateAmount(baseAmount * rate, 2);
                    if (withheld != expected)
                        errors +=
                            FormatError(StringPool.GetString(112396),
                                String.Format(StringPool.GetString(112409),
                                withheld,
                                code,
                                rfc,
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
                String factor = "";
                if (document.DocumentElement.HasAttribute(StringPool.GetString(114905)))
                    factor =
                        document.DocumentElement.Attributes[StringPool.GetString(114905)].Value;
                //
                if (!SupplementaryValidators.IsFormatSeventyEight(factor))
                {
                    errors += FormatError(StringPool.GetString(114922),
                        String.Format(StringPool.GetString(114935),
                        factor));
                    return;
                }

                Int32 factorNumber =
                    Convert.ToInt32(factor.Replace(StringPool.GetString(15558), "").Replace(StringPool.GetString(115249), ""));
                //
                if (repository.TryGetRate(
                    baseAmount, fiscalYear, factorNumber, code,
                        ref rate))
                {
                    Decimal expected =
                        TruncateAmount(baseAmount * rate, 2);
                    if (withheld != expected)
                        errors +=
                            FormatError(StringPool.GetString(112396),
                                String.Format(StringPool.GetString(115252),
                                withheld,
                                factorNumber,
                                expected,
                                baseAmount,
                                rate));
                }
                else
                    errors +=
                        FormatError(StringPool.GetString(112396), String.Format(StringPool.GetString(113711), ""));
            }
        }

        private void ValidatePeriod()
        {
            XmlNode node =
                document.DocumentElement.SelectSingleNode(
                    StringPool.GetString(100968), namespaceManager);
            Int32 month =
                Convert.ToInt32(node.Attributes[StringPool.GetString(101057)].Value);
            Int32 key =
                Convert.ToInt32(node.Attributes[StringPool.GetString(101070)].Value);
            fiscalYear =
                Convert.ToInt32(node.Attributes[StringPool.GetString(116542)].Value);
            //
            if (key != month)
                errors +=
                    FormatError(StringPool.GetString(116553),
                        String.Format(StringPool.GetString(116566),
                        key, month));
            //
            if (fiscalYear <= 2018 ||
                fiscalYear > Convert.ToDateTime(document.DocumentElement.Attributes[StringPool.GetString(86357)].Value).Year)
                errors +=
                    FormatError(StringPool.GetString(116724),
                        String.Format(StringPool.GetString(116737),
                        fiscalYear, Convert.ToDateTime(document.DocumentElement.Attributes[StringPool.GetString(86357)].Value).Year));
        }

        private void ValidateSection()
        {
            XmlNode node =
                document.DocumentElement.SelectSingleNode(
                    StringPool.GetString(116979), namespaceManager);
            if (!node.Attributes[StringPool.GetString(79335)].Value.Equals(StringPool.GetString(79360)) &&
                document.DocumentElement.SelectNodes(StringPool.GetString(52273), namespaceManager).Count > 0)
                errors +=
                    FormatError(StringPool.GetString(117070), String.Format(StringPool.GetString(117083), ""));
        }

        private void ValidateHeader()
        {
            Int32 count =
                document.DocumentElement.SelectNodes(StringPool.GetString(52273), namespaceManager).Count;
            String rfc = "";
            if (1 == count)
                rfc =
                    document.DocumentElement.SelectSingleNode(StringPool.GetString(52273), namespaceManager).Attributes[StringPool.GetString(91666)].Value.ToString();
            //
            if (document.DocumentElement.Attributes[StringPool.GetString(29256)].Value != StringPool.GetString(7588))
                errors +=
                    FormatError(StringPool.GetString(93830),
                        String.Format(StringPool.GetString(117357), document.DocumentElement.Attributes[StringPool.GetString(29256)].Value));
            //
            if (document.DocumentElement.Attributes[StringPool.GetString(52254)].Value == StringPool.GetString(52485))
            {
                if (count != 1)
                    errors +=
                        FormatError(StringPool.GetString(117491),
                            String.Format(StringPool.GetString(117504), count));
            }
            else
            {
                errors +=
                    FormatError(StringPool.GetString(117491),
                        String.Format(StringPool.GetString(117872), document.DocumentElement.Attributes[StringPool.GetString(52254)].Value));
                if (count > 0)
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
            if (1 == count && rfc == StringPool.GetString(112391))
            {
                String factor = "";
                if (document.DocumentElement.HasAttribute(StringPool.GetString(114905)))
                    factor =
                        document.DocumentElement.Attributes[StringPool.GetString(114905)].Value;
                //
                if (!SupplementaryValidators.IsFormatSeventyEight(factor))
                    errors +=
                        FormatError(StringPool.GetString(114922), String.Format(StringPool.GetString(114935),
                        factor));
            }
        }

        private static Decimal TruncateAmount(Decimal value, Int32 scale)
        {
            Decimal result = new Decimal(0);
            //
            if (scale < 0)
                throw new ArgumentOutOfRangeException(StringPool.GetString(118625));
            try
            {
                if (!value.Equals(new Decimal(0)))
                {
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

        private static Decimal RoundAmount(Decimal value, Int32 scale, MidpointRounding mode)
        {
            if (scale < 0)
                throw new ArgumentOutOfRangeException(StringPool.GetString(118625));
            //
            return Math.Round(value, scale, mode);
        }
    }
}
