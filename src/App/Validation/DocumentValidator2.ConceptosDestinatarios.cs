/*
 * Checks the concepts, goods entries and recipients of the loaded XML document, and appends a
 * formatted message to the shared report string for each rule broken, so one run can collect many
 * findings instead of stopping at the first. ValidateMercanciaConceptos links each goods node to
 * concepts by identifier and checks counts, duplicates, quantities, units and unit prices. It then
 * requires every concept amount to fall between the bounds from ComputeLowerProduct and
 * ComputeUpperProduct. ValidateDestinatarios checks the recipient count against the voucher type,
 * each recipient's tax id and its address nodes. Attribute names are chosen from cfdiVersion, and
 * xmlDocument, namespaceManager and catalogs are dereferenced directly, so they must be set before
 * either validator runs.
 */
using System;
using System.Data;
using System.Xml;
using System.Text;
using System.Security;
using System.Xml.Xsl;

namespace App.Validation
{
    sealed partial class DocumentValidator2
    {
        /// <summary>
        /// Returns the largest value amount × numerator ÷ denominator can take when each written
        /// figure is read as a rounded value. Amount and numerator are raised by half a unit of
        /// their last written place, less 1e-12 so the half-unit edge itself stays excluded, and
        /// the denominator is lowered by half of the numerator's unit. For example, amount 100
        /// (unit 1) and numerator "1.5" (unit 0.1) become 100.5 and 1.55, each less 1e-12, before
        /// the division; the quotient then goes to CeilingDecimal at two places.
        /// </summary>
        decimal ComputeUpperRatio( decimal amount, string numeratorText, string denominatorText )
        {
            decimal numerator = System.Convert.ToDecimal( numeratorText );
            decimal denominator = System.Convert.ToDecimal( denominatorText );
            // The text passed keeps the decimal's scale, since decimal.ToString preserves trailing
            // zeros, so 100.50M counts as two places, not one.
            int amountDecimals = CountDecimalPlaces( amount.ToString( ) );
            int numeratorDecimals = CountDecimalPlaces( numeratorText );
            // Pow(10, -n) is the size of one unit in the last written place; for example, two
            // places give 0.01, and half of that is the furthest rounding could have moved the
            // figure.
            decimal amountUnit = System.Convert.ToDecimal( System.Math.Pow( 10, ( amountDecimals * -1 ) ) );
            decimal numeratorUnit = System.Convert.ToDecimal( System.Math.Pow( 10, ( numeratorDecimals * -1 ) ) );
            decimal epsilon = System.Convert.ToDecimal( System.Math.Pow( 10, -12 ) );
            decimal result = ( ( amount + ( amountUnit / 2 ) ) - epsilon ) * ( ( numerator + ( numeratorUnit / 2 ) ) - epsilon ) / ( denominator - ( numeratorUnit / 2 ) );
            result = CeilingDecimal( result, 2 );
            return result;
        }
        /// <summary>
        /// Lower counterpart of ComputeUpperRatio: amount and numerator are lowered by half a unit,
        /// the denominator is raised by half the numerator's unit less 1e-12, and the quotient goes
        /// to TruncateDecimal at two places, so the two results bracket the ratio from below and
        /// above.
        /// </summary>
        decimal ComputeLowerRatio( decimal amount, string numeratorText, string denominatorText )
        {
            decimal numerator = System.Convert.ToDecimal( numeratorText );
            decimal denominator = System.Convert.ToDecimal( denominatorText );
            int amountDecimals = CountDecimalPlaces( amount.ToString( ) );
            int numeratorDecimals = CountDecimalPlaces( numeratorText );
            decimal amountUnit = System.Convert.ToDecimal( System.Math.Pow( 10, ( amountDecimals * -1 ) ) );
            decimal numeratorUnit = System.Convert.ToDecimal( System.Math.Pow( 10, ( numeratorDecimals * -1 ) ) );
            decimal epsilon = System.Convert.ToDecimal( System.Math.Pow( 10, -12 ) );
            decimal result = TruncateDecimal( ( amount - ( amountUnit / 2 ) ) * ( numerator - ( numeratorUnit / 2 ) ) / ( denominator + ( numeratorUnit / 2 ) - epsilon ), 2 );
            return result;
        }
        void ValidateMercanciaConceptos( )
        {
            // Counts goods nodes that have at least one matching concept; a count of zero at the
            // end adds one report entry.
            short matchedMercanciaCount = 0;
            string moneda = null;
            // Stays 0 when the root lacks the currency attribute, so unit prices and amounts are
            // then held to zero decimal places.
            short monedaDecimals = 0;
            string noIdentificacionAttribute = "", quantityAttribute = "", unidadAttribute = "", priceAttribute = "", amountAttribute = "";
            // The attribute names differ by cfdiVersion; any other value leaves them as empty
            // strings.
            switch ( cfdiVersion )
            {
                case CfdiVersion.Disabled:
                    noIdentificacionAttribute = StringPool.GetString( 276223 );
                    quantityAttribute = StringPool.GetString( 287925 );
                    unidadAttribute = StringPool.GetString( 276256 );
                    priceAttribute = StringPool.GetString( 287942 );
                    amountAttribute = StringPool.GetString( 276208 );
                    break;
                case CfdiVersion.Enabled:
                    noIdentificacionAttribute = StringPool.GetString( 81548 );
                    quantityAttribute = StringPool.GetString( 82584 );
                    unidadAttribute = StringPool.GetString( 67145 );
                    priceAttribute = StringPool.GetString( 82624 );
                    amountAttribute = StringPool.GetString( 82525 );
                    break;
            }

            if ( xmlDocument.DocumentElement.HasAttribute( StringPool.GetString( 66841 ) ) )
            {
                moneda = xmlDocument.DocumentElement.Attributes[StringPool.GetString( 66841 )].Value;
                monedaDecimals = catalogs.GetMonedaDecimales( moneda );
            }

            // Raised once for the whole document, not per node, when the query built from the
            // identifier attribute name matches anything.
            if ( xmlDocument.DocumentElement.SelectNodes( string.Format( StringPool.GetString( 287969 ), noIdentificacionAttribute ), namespaceManager ).Count > 0 )
            {
                report += FormatMessage( StringPool.GetString( 288084 ), string.Format( StringPool.GetString( 288097 ), "" ) );
            }

            foreach ( XmlNode mercancia in xmlDocument.DocumentElement.SelectNodes( StringPool.GetString( 276750 ), namespaceManager ) )
            {
                string fraccionFilter = "";
                string fraccionArancelaria = null;
                string noIdentificacion = mercancia.Attributes[StringPool.GetString( 81548 )].Value;
                int conceptoCount = 0;
                int duplicateCount = 0;

                // Evaluated against linqDocument rather than xmlDocument; a null result is taken
                // as a count of 0.
                object evaluation = ( System.Xml.XPath.Extensions.XPathEvaluate( linqDocument, string.Format( StringPool.GetString( 278742 ), noIdentificacionAttribute, noIdentificacion ), namespaceManager ) );
                conceptoCount = ( evaluation != null ) ? Convert.ToInt16( evaluation ) : 0;
                fraccionArancelaria = ( mercancia.Attributes[StringPool.GetString( 81581 )] != null ) ? mercancia.Attributes[StringPool.GetString( 81581 )].Value : null;
                if ( fraccionArancelaria != null )
                {
                    // The filter is added to the duplicate query only when the goods node has this
                    // attribute; otherwise the query is formatted with an empty filter.
                    fraccionFilter = string.Format( StringPool.GetString( 288297 ), fraccionArancelaria );
                }

                evaluation = ( System.Xml.XPath.Extensions.XPathEvaluate( linqDocument, string.Format( StringPool.GetString( 288364 ), noIdentificacion, fraccionFilter ), namespaceManager ) );
                duplicateCount = ( evaluation != null ) ? Convert.ToInt16( evaluation ) : 0;
                XmlNodeList conceptos = xmlDocument.DocumentElement.SelectNodes( string.Format( StringPool.GetString( 288620 ), noIdentificacionAttribute, noIdentificacion ), namespaceManager );
                if ( conceptoCount == 0 )
                {
                    report += FormatMessage( StringPool.GetString( 288739 ), string.Format( StringPool.GetString( 288752 ), noIdentificacion ) );
                }
                else
                {
                    matchedMercanciaCount++;
                }

                // A count above 1 is reported with both the identifier and the fraction value,
                // which is null when the attribute is absent.
                if ( duplicateCount > 1 )
                {
                    report += FormatMessage( StringPool.GetString( 289372 ), string.Format( StringPool.GetString( 289385 ), noIdentificacion, fraccionArancelaria ) );
                }

                // The per-concept checks on quantity, unit and price run only for goods nodes that
                // lack this attribute.
                if ( mercancia.Attributes[StringPool.GetString( 81620 )] == null )
                {
                    foreach ( XmlNode concepto in conceptos )
                    {
                        // The quantity must be at least 0.001 and also pass IsCantidadConcepto;
                        // the numeric comparison is evaluated first.
                        if ( Convert.ToDecimal( concepto.Attributes[quantityAttribute].Value ) < 0.001M ||
                            !StringValidators.IsCantidadConcepto( concepto.Attributes[quantityAttribute].Value ) )
                        {
                            report += FormatMessage( StringPool.GetString( 289715 ), string.Format( StringPool.GetString( 289728 ), concepto.Attributes[quantityAttribute].Value ) );
                        }

                        // A missing unit, or one the Kind13 catalog lookup rejects, is reported;
                        // the message shows a placeholder string when the attribute is absent.
                        if ( concepto.Attributes[unidadAttribute] == null || !catalogs.TryValidateByDocumentKind( CfdiRepository.DocumentKind.Kind13,
                                                                                  concepto.Attributes[unidadAttribute].Value ) )
                        {
                            report = report +
                                FormatMessage( StringPool.GetString( 290134 ),
                                               string.Format( StringPool.GetString( 290147 ),
                                                             concepto.Attributes[unidadAttribute] != null ? concepto.Attributes[unidadAttribute].Value : StringPool.GetString( 257497 ) ) );
                        }

                        // Both failing paths report the same message code. For example, with
                        // monedaDecimals 2, "10.255" passes the range test but has three places
                        // and is reported in the inner branch, while "0.00005" falls to the else
                        // branch.
                        if ( Convert.ToDecimal( concepto.Attributes[priceAttribute].Value ) >= 0.0001M &&
                            StringValidators.IsValorUnitarioConcepto( concepto.Attributes[priceAttribute].Value ) )
                        {
                            if ( monedaDecimals >= 0 && CountDecimalPlaces( concepto.Attributes[priceAttribute].Value ) > monedaDecimals )
                            {
                                report += FormatMessage( StringPool.GetString( 290549 ),
                                                        string.Format( StringPool.GetString( 290562 ), concepto.Attributes[priceAttribute].Value ) );
                            }
                        }
                        else
                        {
                            report += FormatMessage( StringPool.GetString( 290549 ),
                                                    string.Format( StringPool.GetString( 290562 ), concepto.Attributes[priceAttribute].Value ) );
                        }
                    }
                }
            }

            if ( matchedMercanciaCount == 0 )
            {
                report += FormatMessage( StringPool.GetString( 290978 ), string.Format( StringPool.GetString( 290991 ), "" ) );
            }

            // Every concept matched by this query is checked, not only those linked to goods
            // nodes.
            if ( monedaDecimals >= 0 )
            {
                foreach ( XmlNode concepto in xmlDocument.DocumentElement.SelectNodes( StringPool.GetString( 235224 ), namespaceManager ) )
                {
                    decimal lowerBound = ComputeLowerProduct( concepto.Attributes[quantityAttribute].Value, concepto.Attributes[priceAttribute].Value, monedaDecimals );
                    decimal upperBound = ComputeUpperProduct( concepto.Attributes[quantityAttribute].Value, concepto.Attributes[priceAttribute].Value, monedaDecimals );
                    decimal amount = System.Convert.ToDecimal( concepto.Attributes[amountAttribute].Value );
                    // The bounds are inclusive. For example, quantity "2.5" and price "10.25" at
                    // two currency places give an upper product from 2.55 × 10.255 = 26.15025,
                    // less a tiny epsilon term, and a lower product from 2.45 × 10.245 = 25.10025;
                    // the amount must lie between the two rounded results.
                    if ( amount < lowerBound || amount > upperBound )
                    {
                        report += FormatMessage( StringPool.GetString( 291301 ),
                                                string.Format( StringPool.GetString( 291314 ), concepto.Attributes[amountAttribute].Value, lowerBound, upperBound ) );
                    }
                }
            }
        }

        /// <summary>
        /// Highest amount that quantity × price can reach when both texts are rounded figures: each
        /// is raised by half a unit of its last written place, less 1e-12, because a value exactly
        /// on the upper half-unit edge would round to the next unit. The product then goes to
        /// CeilingDecimal at the currency's decimals.
        /// </summary>
        decimal ComputeUpperProduct( string quantityText, string priceText, int decimals )
        {
            decimal quantity = System.Convert.ToDecimal( quantityText );
            decimal price = System.Convert.ToDecimal( priceText );
            int quantityDecimals = CountDecimalPlaces( quantityText );
            int priceDecimals = CountDecimalPlaces( priceText );
            decimal quantityUnit = System.Convert.ToDecimal( System.Math.Pow( 10, ( quantityDecimals * -1 ) ) );
            decimal priceUnit = System.Convert.ToDecimal( System.Math.Pow( 10, ( priceDecimals * -1 ) ) );
            decimal epsilon = System.Convert.ToDecimal( System.Math.Pow( 10, -12 ) );
            decimal result = CeilingDecimal( ( quantity + ( quantityUnit / 2 ) - epsilon ) * ( price + ( priceUnit / 2 ) - epsilon ), decimals );
            return result;
        }

        /// <summary>
        /// Lowest amount for the same inputs: each figure is lowered by half a unit with no
        /// epsilon, because the lower half-unit edge itself rounds up to the written value. The
        /// product goes to TruncateDecimal at the currency's decimals.
        /// </summary>
        decimal ComputeLowerProduct( string quantityText, string priceText, int decimals )
        {
            decimal quantity = System.Convert.ToDecimal( quantityText );
            decimal price = System.Convert.ToDecimal( priceText );
            int quantityDecimals = CountDecimalPlaces( quantityText );
            int priceDecimals = CountDecimalPlaces( priceText );
            decimal quantityUnit = System.Convert.ToDecimal( System.Math.Pow( 10, ( quantityDecimals * -1 ) ) );
            decimal priceUnit = System.Convert.ToDecimal( System.Math.Pow( 10, ( priceDecimals * -1 ) ) );
            decimal result = TruncateDecimal( ( quantity - ( quantityUnit / 2 ) ) * ( price - ( priceUnit / 2 ) ), decimals );
            return result;
        }

        void ValidateDestinatarios( )
        {
            string tipoDeComprobante = "";
            string tipoDeComprobanteAttribute = "";

            switch ( cfdiVersion )
            {
                case CfdiVersion.Disabled:
                    tipoDeComprobanteAttribute = StringPool.GetString( 291652 );
                    break;
                case CfdiVersion.Enabled:
                    tipoDeComprobanteAttribute = StringPool.GetString( 15523 );
                    break;
            }

            // The path is a fixed prefix joined with the version-specific attribute name.
            tipoDeComprobante = xmlDocument.SelectSingleNode( StringPool.GetString( 291687 ) + tipoDeComprobanteAttribute, namespaceManager ).Value;
            // For either of these two voucher types, more than one recipient node adds a single
            // report entry naming the type.
            if ( tipoDeComprobante == StringPool.GetString( 18910 ) || tipoDeComprobante == StringPool.GetString( 291726 ) )
            {
                if ( xmlDocument.DocumentElement.SelectNodes( StringPool.GetString( 275893 ), namespaceManager ).Count > 1 )
                {
                    report += FormatMessage( StringPool.GetString( 291743 ),
                                                string.Format( StringPool.GetString( 291756 ),
                                                tipoDeComprobante ) );
                }
            }

            string numRegIdTrib, pais, expectedPattern;
            foreach ( XmlNode destinatario in xmlDocument.DocumentElement.SelectNodes( StringPool.GetString( 275893 ), namespaceManager ) )
            {
                // The country read here from a child element is used by both tax-id checks below.
                pais = destinatario[StringPool.GetString( 291954 )].Attributes[StringPool.GetString( 66979 )].Value;
                // Reset for each recipient so a pattern filled in for an earlier recipient cannot
                // appear in this one's message.
                expectedPattern = "";
                numRegIdTrib = destinatario.Attributes[StringPool.GetString( 79425 )] != null ? destinatario.Attributes[StringPool.GetString( 79425 )].Value : null;
                // The tax id is optional. When it is present, both checks run independently, so
                // one id can add two report entries.
                if ( numRegIdTrib != null )
                {
                    if ( !catalogs.AlwaysValid( numRegIdTrib, pais ) )
                    {
                        report += FormatMessage( StringPool.GetString( 291985 ),
                                             string.Format( StringPool.GetString( 291998 ), numRegIdTrib, pais ) );
                    }
                    // MatchesFormatoRegIdTrib fills expectedPattern by ref, and the message quotes
                    // that pattern.
                    if ( !catalogs.MatchesFormatoRegIdTrib( numRegIdTrib, pais, ref expectedPattern ) )
                    {
                        report += FormatMessage( StringPool.GetString( 292400 ),
                                             string.Format( StringPool.GetString( 292413 ), numRegIdTrib, expectedPattern, pais ) );
                    }
                }
                // Address nodes are checked whether or not the recipient has a tax id.
                foreach ( XmlNode domicilio in destinatario.SelectNodes( StringPool.GetString( 292927 ), namespaceManager ) )
                {
                    ValidateDestinatarioDomicilio( domicilio );
                }
            }
        }
    }
}
