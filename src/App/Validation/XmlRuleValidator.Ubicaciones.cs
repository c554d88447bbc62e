/*
 * Counts the node sets picked out by pooled XPath queries under one element of the document,
 * appends a formatted message to messages when a count breaks the rule for the active transport
 * flags, then validates each selected node in turn.
 */
using System.Xml;

namespace App.Validation
{
    internal sealed partial class XmlRuleValidator
    {
        private void ValidateUbicaciones()
        {
            var cartaPorte = document.DocumentElement.SelectSingleNode(StringPool.GetString(186860), namespaceManager);
            var origenCount = cartaPorte.SelectNodes(StringPool.GetString(191734), namespaceManager).Count;
            var destinoCount = cartaPorte.SelectNodes(StringPool.GetString(191888), namespaceManager).Count;
            // Counted once here so every ValidateUbicacion call receives the same total.
            var cantidadTransportaCount = cartaPorte.SelectNodes(StringPool.GetString(192044), namespaceManager).Count;
            if (hasTransporteFerroviario)
            {
                if (origenCount == 0)
                {
                    messages += FormatLine(StringPool.GetString(129231), string.Format(StringPool.GetString(192206), ""));
                }
                // With four destino nodes a message is added; five or more passes.
                if (destinoCount < 5)
                {
                    messages += FormatLine(StringPool.GetString(129470), string.Format(StringPool.GetString(192498), destinoCount));
                }
            }
            // Example: origenCount 2 and destinoCount 0 with hasAutotransporte set still adds a
            // message.
            if ((hasAutotransporte || hasTransporteMaritimo || hasTransporteAereo) && (origenCount < 1 || destinoCount < 1))
            {
                messages += FormatLine(StringPool.GetString(130234), string.Format(StringPool.GetString(192844), origenCount, destinoCount));
            }

            // Runs even when messages were already appended above.
            foreach (XmlNode ubicacion in cartaPorte.SelectNodes(StringPool.GetString(193224), namespaceManager))
            {
                ValidateUbicacion(ubicacion, cantidadTransportaCount);
            }
        }
    }
}
