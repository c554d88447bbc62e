using System.Xml;

namespace App.Validation
{
    internal sealed partial class XmlRuleValidator
    {
        private void ValidateUbicaciones()
        {
            var sectionNode = document.DocumentElement.SelectSingleNode(StringPool.GetString(186860), namespaceManager);
            var firstCount = sectionNode.SelectNodes(StringPool.GetString(191734), namespaceManager).Count;
            var secondCount = sectionNode.SelectNodes(StringPool.GetString(191888), namespaceManager).Count;
            var itemCount = sectionNode.SelectNodes(StringPool.GetString(192044), namespaceManager).Count;
            if (hasTransporteFerroviario)
            {
                if (firstCount == 0)
                {
                    messages += FormatLine(StringPool.GetString(129231), string.Format(StringPool.GetString(192206), ""));
                }
                if (secondCount < 5)
                {
                    messages += FormatLine(StringPool.GetString(129470), string.Format(StringPool.GetString(192498), secondCount));
                }
            }
            if ((hasAutotransporte || hasTransporteMaritimo || hasTransporteAereo) && (firstCount < 1 || secondCount < 1))
            {
                messages += FormatLine(StringPool.GetString(130234), string.Format(StringPool.GetString(192844), firstCount, secondCount));
            }

            foreach (XmlNode itemNode in sectionNode.SelectNodes(StringPool.GetString(193224), namespaceManager))
            {
                ValidateUbicacion(itemNode, itemCount);
            }
        }
    }
}
