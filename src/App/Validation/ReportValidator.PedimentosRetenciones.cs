namespace App.Validation
{
internal sealed partial class ReportValidator
{
/// <summary>
/// Checks the folio values of the nodes selected from the given node.
/// </summary>
/// <param name="node">The node to check.</param>
/// <param name="alternateMessages">if set to <c>true</c> the alternate message texts are used.</param>
private void ValidateNumeroPedimento(System.Xml.XmlNode node, bool alternateMessages)
{
bool checkPresence=document.DocumentElement.SelectNodes(StringPool.GetString(237183),namespaceManager).Count > 0
|| document.DocumentElement.SelectNodes(StringPool.GetString(14390),namespaceManager).Count > 0;
foreach (System.Xml.XmlNode item in node.SelectNodes(StringPool.GetString(251320),namespaceManager))
{
string value=item.Attributes[StringPool.GetString(82769)].Value;
string prefix=value.Substring(0,2);
string month=value.Substring(4,2);
string year=value.Substring(8,4);
string sequence=value.Substring(15,6);
short currentYear=System.Convert.ToInt16(System.DateTime.Now.ToString(StringPool.GetString(230494)));
short minimumYear=System.Convert.ToInt16(System.DateTime.Now.AddYears(-10).ToString(StringPool.GetString(230494)));
int maximumSequence=0;
if (checkPresence && item[StringPool.GetString(82769)] != null)
{
errors = errors + FormatError(alternateMessages ? StringPool.GetString(251392) : StringPool.GetString(251373), string.Format(StringPool.GetString(251411), alternateMessages ? "" : StringPool.GetString(251599), value));
}
string errorLabel=alternateMessages ? StringPool.GetString(251681) : StringPool.GetString(251662);
string suffix=alternateMessages ? "" : StringPool.GetString(252270);
if (minimumYear > System.Convert.ToInt16(prefix) || System.Convert.ToInt16(prefix) > currentYear)
{
object[] yearArgs=new object[4]{prefix,currentYear,minimumYear,suffix};
errors = errors + FormatError(errorLabel, string.Format(StringPool.GetString(251700), yearArgs));
}
if (!repository.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind24, month))
{
errors = errors + FormatError(errorLabel, string.Format(StringPool.GetString(252325), month, suffix));
}
if (!repository.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind25, year))
{
errors = errors + FormatError(errorLabel, string.Format(StringPool.GetString(252665), year, suffix));
}
if (!repository.TryInsertWithId(month, year, StringPool.GetString(231155) + prefix, ref maximumSequence)
|| 1 > System.Convert.ToInt32(sequence)
|| System.Convert.ToInt32(sequence) > maximumSequence)
{
object[] sequenceArgs=new object[6]{sequence,maximumSequence,month,StringPool.GetString(231155) + prefix,year,suffix};
errors = errors + FormatError(errorLabel, string.Format(StringPool.GetString(253029), sequenceArgs));
}
}
}

/// <summary>
/// Checks the quantities, codes, units, prices and amounts of the line items.
/// </summary>
/// <param name="node">The node to check.</param>
private void ValidateConceptoRetenciones(System.Xml.XmlNode node)
{
System.Xml.XmlNodeList items=node.SelectNodes(StringPool.GetString(250374),this.namespaceManager);
decimal epsilon=System.Convert.ToDecimal(System.Math.Pow(10.0,  -12.0));
foreach (System.Xml.XmlNode item in items)
{
string quantityText=item.Attributes[StringPool.GetString(82800)].Value;
string code=item.Attributes[StringPool.GetString(82466)].Value;
decimal quantity=System.Convert.ToDecimal(quantityText);
int quantityDecimals=CountDecimals(quantityText);
decimal price=System.Convert.ToDecimal(item.Attributes[StringPool.GetString(82504)].Value);
decimal step=System.Convert.ToDecimal(System.Math.Pow(10.0, (double)(quantityDecimals * -1)));
bool firstFound=false;
bool secondFound=false;
decimal maximumPrice=new decimal(0);
decimal minimumPrice=new decimal(0);
int amountDecimals=CountDecimals(item.Attributes[StringPool.GetString(82525)].Value);
if (System.Convert.ToDecimal(quantityText) <= new decimal(0))
{
errors = errors + FormatError(StringPool.GetString(253639), string.Format(StringPool.GetString(253658), quantityText, code));
}
if (!repository.ExistsByActiveState(code, CfdiRepository.ActiveState.Active))
{
errors = errors + FormatError(StringPool.GetString(253834), string.Format(StringPool.GetString(253853), code));
}
xpathResult=System.Xml.XPath.Extensions.XPathEvaluate(linqDocument,StringPool.GetString(254067),namespaceManager);
firstFound=xpathResult != null && System.Convert.ToInt16(xpathResult) > 0;
string lookupCode=item.Attributes[StringPool.GetString(82466)].Value;
if (lookupCode.IndexOf('\'') < 0 && lookupCode.IndexOf('"') < 0)
{
xpathResult=System.Xml.XPath.Extensions.XPathEvaluate(linqDocument,string.Format(StringPool.GetString(254197), lookupCode),namespaceManager);
secondFound=xpathResult != null && System.Convert.ToInt16(xpathResult) > 0;
}
else
{
secondFound=false;
}
if (!firstFound || !secondFound)
{
errors = errors + FormatError(StringPool.GetString(246842), string.Format(StringPool.GetString(254379), item.Attributes[StringPool.GetString(82466)].Value));
}
if (!repository.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind22, item.Attributes[StringPool.GetString(82483)].Value))
{
errors = errors + FormatError(StringPool.GetString(254687), string.Format(StringPool.GetString(254706), item.Attributes[StringPool.GetString(82483)].Value, code));
}
if (item.Attributes[StringPool.GetString(82483)].Value == StringPool.GetString(254940))
{
errors = errors + FormatError(StringPool.GetString(254953), string.Format(StringPool.GetString(254972), item.Attributes[StringPool.GetString(82483)].Value, code));
}
if (!repository.RecordExists(item.Attributes[StringPool.GetString(82504)].Value, item.Attributes[StringPool.GetString(82466)].Value, item.Attributes[StringPool.GetString(82483)].Value))
{
if (!repository.TryGetAmounts(item.Attributes[StringPool.GetString(82466)].Value, item.Attributes[StringPool.GetString(82483)].Value, ref minimumPrice, ref maximumPrice)
|| minimumPrice > price
|| price > maximumPrice)
{
object[] priceArgs=new object[4];
priceArgs[0]=item.Attributes[StringPool.GetString(82504)].Value;
priceArgs[1]=minimumPrice;
priceArgs[2]=maximumPrice;
priceArgs[3]=code;
errors = errors + FormatError(StringPool.GetString(255194), string.Format(StringPool.GetString(255213), priceArgs));
}
}
decimal lowerAmount=TruncateDecimal((quantity - step / new decimal(2)) * price,amountDecimals);
decimal upperAmount=CeilingDecimal((quantity + step / new decimal(2) - epsilon) * price,amountDecimals);
decimal amount=System.Convert.ToDecimal(item.Attributes[StringPool.GetString(82525)].Value);
if (lowerAmount > amount || amount > upperAmount)
{
object[] amountArgs=new object[4];
amountArgs[0]=item.Attributes[StringPool.GetString(82525)].Value;
amountArgs[1]=lowerAmount;
amountArgs[2]=upperAmount;
amountArgs[3]=code;
errors = errors + FormatError(StringPool.GetString(255535), string.Format(StringPool.GetString(255554), amountArgs));
}
}
}
}
}
