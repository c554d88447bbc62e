using System;
using System.Xml;

namespace App.Validation
{
	internal sealed partial class InvoiceValidator
	{
		private void ValidateJubilacionPensionRetiro(XmlNode node)
		{
			if (node.Attributes[StringPool.GetString(348749)] != null && (node.Attributes[StringPool.GetString(348786)] != null || node.Attributes[StringPool.GetString(348809)] != null))
			{
				this.errors += FormatError(StringPool.GetString(348842), string.Format(StringPool.GetString(348855), new object[0]));
			}
			if (node.Attributes[StringPool.GetString(348809)] != null && (node.Attributes[StringPool.GetString(348786)] == null || node.Attributes[StringPool.GetString(348749)] != null))
			{
				this.errors += FormatError(StringPool.GetString(349063), string.Format(StringPool.GetString(349076), new object[0]));
			}
		}

		private void ValidateHorasExtra(XmlNode node)
		{
			if (!this.catalogs.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind35, node.Attributes[StringPool.GetString(349408)].Value))
			{
				this.errors += FormatError(StringPool.GetString(349427), string.Format(StringPool.GetString(349440), node.Attributes[StringPool.GetString(349408)].Value));
			}
		}

		private void ValidatePercepcion(XmlNode node, XmlNode definitionNode)
		{
			if (Convert.ToDecimal(node.Attributes[StringPool.GetString(349692)].Value) + Convert.ToDecimal(node.Attributes[StringPool.GetString(349721)].Value) <= 0m)
			{
				this.errors += FormatError(StringPool.GetString(349748), string.Format(StringPool.GetString(349761), Convert.ToDecimal(node.Attributes[StringPool.GetString(349692)].Value) + Convert.ToDecimal(node.Attributes[StringPool.GetString(349721)].Value)));
			}
			if (!this.catalogs.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind34, node.Attributes[StringPool.GetString(349947)].Value))
			{
				this.errors += FormatError(StringPool.GetString(352434), string.Format(StringPool.GetString(352447), node.Attributes[StringPool.GetString(349947)].Value));
				return;
			}
			if (node.Attributes[StringPool.GetString(349947)].Value != StringPool.GetString(349976) && node.Attributes[StringPool.GetString(349947)].Value != StringPool.GetString(349983) && node.Attributes[StringPool.GetString(349947)].Value != StringPool.GetString(349990) && node.Attributes[StringPool.GetString(349947)].Value != StringPool.GetString(349997) && node.Attributes[StringPool.GetString(349947)].Value != StringPool.GetString(350004) && definitionNode.Attributes[StringPool.GetString(339684)] == null)
			{
				this.errors += FormatError(StringPool.GetString(346108), string.Format(StringPool.GetString(350011), node.Attributes[StringPool.GetString(349947)].Value));
			}
			if (node.Attributes[StringPool.GetString(349947)].Value == StringPool.GetString(349976) || node.Attributes[StringPool.GetString(349947)].Value == StringPool.GetString(349983) || node.Attributes[StringPool.GetString(349947)].Value == StringPool.GetString(349990))
			{
				if (definitionNode.Attributes[StringPool.GetString(339709)] == null || definitionNode[StringPool.GetString(346598)] == null)
				{
					this.errors += FormatError(StringPool.GetString(346663), string.Format(StringPool.GetString(350243), node.Attributes[StringPool.GetString(349947)].Value));
				}
			}
			if (node.Attributes[StringPool.GetString(349947)].Value == StringPool.GetString(349997) || node.Attributes[StringPool.GetString(349947)].Value == StringPool.GetString(350004))
			{
				if (definitionNode.Attributes[StringPool.GetString(339766)] == null || definitionNode[StringPool.GetString(347274)] == null)
				{
					this.errors += FormatError(StringPool.GetString(347339), string.Format(StringPool.GetString(350541), node.Attributes[StringPool.GetString(349947)].Value));
				}
				if (definitionNode[StringPool.GetString(347274)] != null)
				{
					string text = node.Attributes[StringPool.GetString(349947)].Value;
					if (text != null)
					{
						if (text == StringPool.GetString(349997))
						{
							if (definitionNode[StringPool.GetString(347274)].Attributes[StringPool.GetString(348749)] == null || definitionNode[StringPool.GetString(347274)].Attributes[StringPool.GetString(348809)] != null || definitionNode[StringPool.GetString(347274)].Attributes[StringPool.GetString(348786)] != null)
							{
								this.errors += FormatError(StringPool.GetString(350851), string.Format(StringPool.GetString(350864), new object[0]));
							}
						}
						else if (text == StringPool.GetString(350004))
						{
							if (definitionNode[StringPool.GetString(347274)].Attributes[StringPool.GetString(348749)] != null || definitionNode[StringPool.GetString(347274)].Attributes[StringPool.GetString(348809)] == null || definitionNode[StringPool.GetString(347274)].Attributes[StringPool.GetString(348786)] == null)
							{
								this.errors += FormatError(StringPool.GetString(351152), string.Format(StringPool.GetString(351165), new object[0]));
							}
						}
					}
				}
			}
			if (node.Attributes[StringPool.GetString(349947)].Value == StringPool.GetString(351453))
			{
				if (node[StringPool.GetString(351460)] == null)
				{
					this.errors += FormatError(StringPool.GetString(351511), string.Format(StringPool.GetString(351524), new object[0]));
				}
			}
			else if (node[StringPool.GetString(351460)] != null)
			{
				this.errors += FormatError(StringPool.GetString(351734), string.Format(StringPool.GetString(351747), node.Attributes[StringPool.GetString(349947)].Value));
			}
			if (node.Attributes[StringPool.GetString(349947)].Value == StringPool.GetString(351981))
			{
				if (node.SelectNodes(StringPool.GetString(348635), this.namespaceManager).Count == 0)
				{
					this.errors += FormatError(StringPool.GetString(351988), string.Format(StringPool.GetString(352001), new object[0]));
				}
			}
			else
			{
				int count = node.SelectNodes(StringPool.GetString(348635), this.namespaceManager).Count;
				if (count > 0)
				{
					this.errors += FormatError(StringPool.GetString(352199), string.Format(StringPool.GetString(352212), node.Attributes[StringPool.GetString(349947)].Value));
				}
			}
		}
	}
}
