/*
 * Validates customs document numbers and withholding taxes on invoice nodes. Problems are appended
 * as formatted messages to the shared errors string, so every check runs and no error stops the
 * others. Both methods read the shared document, namespaceManager, linqDocument and repository
 * members, and both overwrite xpathResult as scratch space. ValidateNumeroPedimento cuts each
 * number into fixed-position fields and checks them against repository catalogs.
 * ValidateConceptoRetenciones checks each withholding's base, tax and factor codes, rate and
 * amount.
 */
namespace App.Validation
{
internal sealed partial class ReportValidator
{
/// <summary>
/// Checks the NumeroPedimento of the InformacionAduanera nodes of the given node.
/// </summary>
/// <param name="node">The Concepto or Parte node to check.</param>
/// <param name="isConcept"><c>true</c> for a Concepto, <c>false</c> for a Parte.</param>
private void ValidateNumeroPedimento(System.Xml.XmlNode node, bool isConcept)
{
// Computed once per call from the whole document rather than from node, so every item in the loop
// shares the same answer.
bool withComercioExterior=document.DocumentElement.SelectNodes(StringPool.GetString(237183),namespaceManager).Count > 0
|| document.DocumentElement.SelectNodes(StringPool.GetString(14390),namespaceManager).Count > 0;
foreach (System.Xml.XmlNode item in node.SelectNodes(StringPool.GetString(251320),namespaceManager))
{
// The number is read by fixed positions (characters 0-1, 4-5, 8-11 and 15-20), so it must be at
// least 21 characters long; the characters between these fields are not checked here.
string pedimento=item.Attributes[StringPool.GetString(82769)].Value;
string yearDigits=pedimento.Substring(0,2);
string customsCode=pedimento.Substring(4,2);
string patentNumber=pedimento.Substring(8,4);
string sequence=pedimento.Substring(15,6);
// Both year bounds come from the clock, formatted with the same pool string, so minimumYear is the
// value ten years before currentYear in that format.
short currentYear=System.Convert.ToInt16(System.DateTime.Now.ToString(StringPool.GetString(230494)));
short minimumYear=System.Convert.ToInt16(System.DateTime.Now.AddYears(-10).ToString(StringPool.GetString(230494)));
// Reset for every item because TryGetCantidadPedimento fills it by ref.
int maximumSequence=0;
if (withComercioExterior && item[StringPool.GetString(82769)] != null)
{
errors = errors + FormatError(isConcept ? StringPool.GetString(251392) : StringPool.GetString(251373), string.Format(StringPool.GetString(251411), isConcept ? "" : StringPool.GetString(251599), pedimento));
}
string errorCode=isConcept ? StringPool.GetString(251681) : StringPool.GetString(251662);
string suffix=isConcept ? "" : StringPool.GetString(252270);
// The range is inclusive, so a yearDigits value equal to either bound passes.
if (minimumYear > System.Convert.ToInt16(yearDigits) || System.Convert.ToInt16(yearDigits) > currentYear)
{
object[] yearArgs=new object[4]{yearDigits,currentYear,minimumYear,suffix};
errors = errors + FormatError(errorCode, string.Format(StringPool.GetString(251700), yearArgs));
}
if (!repository.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind24, customsCode))
{
errors = errors + FormatError(errorCode, string.Format(StringPool.GetString(252325), customsCode, suffix));
}
if (!repository.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind25, patentNumber))
{
errors = errors + FormatError(errorCode, string.Format(StringPool.GetString(252665), patentNumber, suffix));
}
// The sequence must lie in 1..maximumSequence for this customs code, patent and prefixed year. If
// the lookup fails, an error is reported whatever the sequence is.
if (!repository.TryGetCantidadPedimento(customsCode, patentNumber, StringPool.GetString(231155) + yearDigits, ref maximumSequence)
|| 1 > System.Convert.ToInt32(sequence)
|| System.Convert.ToInt32(sequence) > maximumSequence)
{
object[] sequenceArgs=new object[6]{sequence,maximumSequence,customsCode,StringPool.GetString(231155) + yearDigits,patentNumber,suffix};
errors = errors + FormatError(errorCode, string.Format(StringPool.GetString(253029), sequenceArgs));
}
}
}

/// <summary>
/// Checks the Retenciones of the taxes of a Concepto.
/// </summary>
/// <param name="node">The Concepto node to check.</param>
private void ValidateConceptoRetenciones(System.Xml.XmlNode node)
{
System.Xml.XmlNodeList retenciones=node.SelectNodes(StringPool.GetString(250374),this.namespaceManager);
// Subtracted from the upper base bound so that a product landing exactly on the half-unit edge is
// not rounded up past it.
decimal epsilon=System.Convert.ToDecimal(System.Math.Pow(10.0,  -12.0));
foreach (System.Xml.XmlNode item in retenciones)
{
string baseText=item.Attributes[StringPool.GetString(82800)].Value;
string taxCode=item.Attributes[StringPool.GetString(82466)].Value;
decimal baseValue=System.Convert.ToDecimal(baseText);
int baseDecimals=CountDecimals(baseText);
decimal rate=System.Convert.ToDecimal(item.Attributes[StringPool.GetString(82504)].Value);
// One unit in the last decimal place of the base text. For "100.00", if CountDecimals gives 2,
// this is 0.01.
decimal baseUnit=System.Convert.ToDecimal(System.Math.Pow(10.0, (double)(baseDecimals * -1)));
bool hasTotalRetenidos=false;
bool hasComprobanteRetencion=false;
decimal maxRate=new decimal(0);
decimal minRate=new decimal(0);
int amountDecimals=CountDecimals(item.Attributes[StringPool.GetString(82525)].Value);
if (System.Convert.ToDecimal(baseText) <= new decimal(0))
{
errors = errors + FormatError(StringPool.GetString(253639), string.Format(StringPool.GetString(253658), baseText, taxCode));
}
if (!repository.ExistsByActiveState(taxCode, CfdiRepository.ActiveState.Active))
{
errors = errors + FormatError(StringPool.GetString(253834), string.Format(StringPool.GetString(253853), taxCode));
}
// The expression does not depend on item, so every iteration gets the same hasTotalRetenidos
// value.
xpathResult=System.Xml.XPath.Extensions.XPathEvaluate(linqDocument,StringPool.GetString(254067),namespaceManager);
hasTotalRetenidos=xpathResult != null && System.Convert.ToInt16(xpathResult) > 0;
string lookupCode=item.Attributes[StringPool.GetString(82466)].Value;
// The tax code is placed into the XPath text by string.Format. Codes containing a quote therefore
// skip the query and count as not found.
if (lookupCode.IndexOf('\'') < 0 && lookupCode.IndexOf('"') < 0)
{
xpathResult=System.Xml.XPath.Extensions.XPathEvaluate(linqDocument,string.Format(StringPool.GetString(254197), lookupCode),namespaceManager);
hasComprobanteRetencion=xpathResult != null && System.Convert.ToInt16(xpathResult) > 0;
}
else
{
hasComprobanteRetencion=false;
}
// Both document-level lookups must succeed; missing either one produces the same error.
if (!hasTotalRetenidos || !hasComprobanteRetencion)
{
errors = errors + FormatError(StringPool.GetString(246842), string.Format(StringPool.GetString(254379), item.Attributes[StringPool.GetString(82466)].Value));
}
if (!repository.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind22, item.Attributes[StringPool.GetString(82483)].Value))
{
errors = errors + FormatError(StringPool.GetString(254687), string.Format(StringPool.GetString(254706), item.Attributes[StringPool.GetString(82483)].Value, taxCode));
}
// One specific factor value is reported separately, even when the catalog check above accepted it.
if (item.Attributes[StringPool.GetString(82483)].Value == StringPool.GetString(254940))
{
errors = errors + FormatError(StringPool.GetString(254953), string.Format(StringPool.GetString(254972), item.Attributes[StringPool.GetString(82483)].Value, taxCode));
}
// A fixed-rate match ends the rate check. Only when there is no match is the rate compared
// inclusively against the catalog range.
if (!repository.ExistsTasaFijaRetencion(item.Attributes[StringPool.GetString(82504)].Value, item.Attributes[StringPool.GetString(82466)].Value, item.Attributes[StringPool.GetString(82483)].Value))
{
if (!repository.TryGetRangoTasaRetencion(item.Attributes[StringPool.GetString(82466)].Value, item.Attributes[StringPool.GetString(82483)].Value, ref minRate, ref maxRate)
|| minRate > rate
|| rate > maxRate)
{
object[] rateArgs=new object[4];
rateArgs[0]=item.Attributes[StringPool.GetString(82504)].Value;
rateArgs[1]=minRate;
rateArgs[2]=maxRate;
rateArgs[3]=taxCode;
errors = errors + FormatError(StringPool.GetString(255194), string.Format(StringPool.GetString(255213), rateArgs));
}
}
// The allowed amount is the base plus or minus half a last-digit unit, times the rate. For
// example, base "100.00" and rate 0.10 give 9.9995 and just under 10.0005. TruncateDecimal and
// CeilingDecimal then cut these to the amount's own decimal count.
decimal lowerAmount=TruncateDecimal((baseValue - baseUnit / new decimal(2)) * rate,amountDecimals);
decimal upperAmount=CeilingDecimal((baseValue + baseUnit / new decimal(2) - epsilon) * rate,amountDecimals);
decimal amount=System.Convert.ToDecimal(item.Attributes[StringPool.GetString(82525)].Value);
// Both bounds are inclusive, so an amount equal to lowerAmount or upperAmount passes.
if (lowerAmount > amount || amount > upperAmount)
{
object[] amountArgs=new object[4];
amountArgs[0]=item.Attributes[StringPool.GetString(82525)].Value;
amountArgs[1]=lowerAmount;
amountArgs[2]=upperAmount;
amountArgs[3]=taxCode;
errors = errors + FormatError(StringPool.GetString(255535), string.Format(StringPool.GetString(255554), amountArgs));
}
}
}
}
}
