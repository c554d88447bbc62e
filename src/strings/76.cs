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
        decimal ComputeUpperRatio( decimal amount, string numeratorText, string denominatorText )
        {
            decimal numerator = System.Convert.ToDecimal( numeratorText );
            decimal denominator = System.Convert.ToDecimal( denominatorText );
            int amountDecimals = CountDecimalPlaces( amount.ToString( ) );
            int numeratorDecimals = CountDecimalPlaces( numeratorText );
            decimal amountUnit = System.Convert.ToDecimal( System.Math.Pow( 10, ( amountDecimals * -1 ) ) );
            decimal numeratorUnit = System.Convert.ToDecimal( System.Math.Pow( 10, ( numeratorDecimals * -1 ) ) );
            decimal epsilon = System.Convert.ToDecimal( System.Math.Pow( 10, -12 ) );
            decimal result = ( ( amount + ( amountUnit / 2 ) ) - epsilon ) * ( ( numerator + ( numeratorUnit / 2 ) ) - epsilon ) / ( denominator - ( numeratorUnit / 2 ) );
            result = CeilingDecimal( result, 2 );
            return result;
        }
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
        void Validate( )
        {
            short foundCount = 0;
            string statusText = null;
            short decimalLimit = 0;
            string nodeName = "", quantityAttribute = "", codeAttribute = "", priceAttribute = "", amountAttribute = "";
            switch ( kind )
            {
                case ValidationKind.Disabled:
                    nodeName = StringPool.GetString( 276223 );
                    quantityAttribute = StringPool.GetString( 287925 );
                    codeAttribute = StringPool.GetString( 276256 );
                    priceAttribute = StringPool.GetString( 287942 );
                    amountAttribute = StringPool.GetString( 276208 );
                    break;
                case ValidationKind.Enabled:
                    nodeName = StringPool.GetString( 81548 );
                    quantityAttribute = StringPool.GetString( 82584 );
                    codeAttribute = StringPool.GetString( 67145 );
                    priceAttribute = StringPool.GetString( 82624 );
                    amountAttribute = StringPool.GetString( 82525 );
                    break;
            }

            if ( xmlDocument.DocumentElement.HasAttribute( StringPool.GetString( 66841 ) ) )
            {
                statusText = xmlDocument.DocumentElement.Attributes[StringPool.GetString( 66841 )].Value;
                decimalLimit = rules.GetStatusCode( statusText );
            }

            if ( xmlDocument.DocumentElement.SelectNodes( string.Format( StringPool.GetString( 287969 ), nodeName ), namespaceManager ).Count > 0 )
            {
                report += FormatMessage( StringPool.GetString( 288084 ), string.Format( StringPool.GetString( 288097 ), "" ) );
            }

            foreach ( XmlNode ruleNode in xmlDocument.DocumentElement.SelectNodes( StringPool.GetString( 276750 ), namespaceManager ) )
            {
                string filter = "";
                string ruleQualifier = null;
                string ruleKey = ruleNode.Attributes[StringPool.GetString( 81548 )].Value;
                int matchCount = 0;
                int duplicateCount = 0;

                object evaluation = ( System.Xml.XPath.Extensions.XPathEvaluate( linqDocument, string.Format( StringPool.GetString( 278742 ), nodeName, ruleKey ), namespaceManager ) );
                matchCount = ( evaluation != null ) ? Convert.ToInt16( evaluation ) : 0;
                ruleQualifier = ( ruleNode.Attributes[StringPool.GetString( 81581 )] != null ) ? ruleNode.Attributes[StringPool.GetString( 81581 )].Value : null;
                if ( ruleQualifier != null )
                {
                    filter = string.Format( StringPool.GetString( 288297 ), ruleQualifier );
                }

                evaluation = ( System.Xml.XPath.Extensions.XPathEvaluate( linqDocument, string.Format( StringPool.GetString( 288364 ), ruleKey, filter ), namespaceManager ) );
                duplicateCount = ( evaluation != null ) ? Convert.ToInt16( evaluation ) : 0;
                XmlNodeList items = xmlDocument.DocumentElement.SelectNodes( string.Format( StringPool.GetString( 288620 ), nodeName, ruleKey ), namespaceManager );
                if ( matchCount == 0 )
                {
                    report += FormatMessage( StringPool.GetString( 288739 ), string.Format( StringPool.GetString( 288752 ), ruleKey ) );
                }
                else
                {
                    foundCount++;
                }

                if ( duplicateCount > 1 )
                {
                    report += FormatMessage( StringPool.GetString( 289372 ), string.Format( StringPool.GetString( 289385 ), ruleKey, ruleQualifier ) );
                }

                if ( ruleNode.Attributes[StringPool.GetString( 81620 )] == null )
                {
                    foreach ( XmlNode item in items )
                    {
                        if ( Convert.ToDecimal( item.Attributes[quantityAttribute].Value ) < 0.001M ||
                            !StringValidators.IsCantidadConcepto( item.Attributes[quantityAttribute].Value ) )
                        {
                            report += FormatMessage( StringPool.GetString( 289715 ), string.Format( StringPool.GetString( 289728 ), item.Attributes[quantityAttribute].Value ) );
                        }

                        if ( item.Attributes[codeAttribute] == null || !rules.TryValidateByDocumentKind( CfdiRepository.DocumentKind.Kind13,
                                                                                  item.Attributes[codeAttribute].Value ) )
                        {
                            report = report +
                                FormatMessage( StringPool.GetString( 290134 ),
                                               string.Format( StringPool.GetString( 290147 ),
                                                             item.Attributes[codeAttribute] != null ? item.Attributes[codeAttribute].Value : StringPool.GetString( 257497 ) ) );
                        }

                        if ( Convert.ToDecimal( item.Attributes[priceAttribute].Value ) >= 0.0001M &&
                            StringValidators.IsValorUnitarioConcepto( item.Attributes[priceAttribute].Value ) )
                        {
                            if ( decimalLimit >= 0 && CountDecimalPlaces( item.Attributes[priceAttribute].Value ) > decimalLimit )
                            {
                                report += FormatMessage( StringPool.GetString( 290549 ),
                                                        string.Format( StringPool.GetString( 290562 ), item.Attributes[priceAttribute].Value ) );
                            }
                        }
                        else
                        {
                            report += FormatMessage( StringPool.GetString( 290549 ),
                                                    string.Format( StringPool.GetString( 290562 ), item.Attributes[priceAttribute].Value ) );
                        }
                    }
                }
            }

            if ( foundCount == 0 )
            {
                report += FormatMessage( StringPool.GetString( 290978 ), string.Format( StringPool.GetString( 290991 ), "" ) );
            }

            if ( decimalLimit >= 0 )
            {
                foreach ( XmlNode line in xmlDocument.DocumentElement.SelectNodes( StringPool.GetString( 235224 ), namespaceManager ) )
                {
                    decimal lowerBound = ComputeLowerProduct( line.Attributes[quantityAttribute].Value, line.Attributes[priceAttribute].Value, decimalLimit );
                    decimal upperBound = ComputeUpperProduct( line.Attributes[quantityAttribute].Value, line.Attributes[priceAttribute].Value, decimalLimit );
                    decimal amount = System.Convert.ToDecimal( line.Attributes[amountAttribute].Value );
                    if ( amount < lowerBound || amount > upperBound )
                    {
                        report += FormatMessage( StringPool.GetString( 291301 ),
                                                string.Format( StringPool.GetString( 291314 ), line.Attributes[amountAttribute].Value, lowerBound, upperBound ) );
                    }
                }
            }
        }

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

        void CheckSections( )
        {
            string value = "";
            string suffix = "";

            switch ( kind )
            {
                case ValidationKind.Disabled:
                    suffix = StringPool.GetString( 291652 );
                    break;
                case ValidationKind.Enabled:
                    suffix = StringPool.GetString( 15523 );
                    break;
            }

            value = xmlDocument.SelectSingleNode( StringPool.GetString( 291687 ) + suffix, namespaceManager ).Value;
            if ( value == StringPool.GetString( 18910 ) || value == StringPool.GetString( 291726 ) )
            {
                if ( xmlDocument.DocumentElement.SelectNodes( StringPool.GetString( 275893 ), namespaceManager ).Count > 1 )
                {
                    report += FormatMessage( StringPool.GetString( 291743 ),
                                                string.Format( StringPool.GetString( 291756 ),
                                                value ) );
                }
            }

            string pattern, code, expected;
            foreach ( XmlNode section in xmlDocument.DocumentElement.SelectNodes( StringPool.GetString( 275893 ), namespaceManager ) )
            {
                code = section[StringPool.GetString( 291954 )].Attributes[StringPool.GetString( 66979 )].Value;
                expected = "";
                pattern = section.Attributes[StringPool.GetString( 79425 )] != null ? section.Attributes[StringPool.GetString( 79425 )].Value : null;
                if ( pattern != null )
                {
                    if ( !rules.AlwaysValid( pattern, code ) )
                    {
                        report += FormatMessage( StringPool.GetString( 291985 ),
                                             string.Format( StringPool.GetString( 291998 ), pattern, code ) );
                    }
                    if ( !rules.ValidatePatternMatch( pattern, code, ref expected ) )
                    {
                        report += FormatMessage( StringPool.GetString( 292400 ),
                                             string.Format( StringPool.GetString( 292413 ), pattern, expected, code ) );
                    }
                }
                foreach ( XmlNode ruleNode in section.SelectNodes( StringPool.GetString( 292927 ), namespaceManager ) )
                {
                    ValidateRule( ruleNode );
                }
            }
        }
    }
}
