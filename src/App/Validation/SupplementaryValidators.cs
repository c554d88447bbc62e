/*
 * Adds three more regex predicates over StringPool patterns; IsBaseTraslado and IsBaseComision
 * share key 89993 with StringValidators.IsTipoCambioUsd and IsImporte, so all four accept
 * identical strings.
 */
namespace App.Validation
{
	using System.Text;
	using System.Text.RegularExpressions;

	internal sealed class SupplementaryValidators
{
	public SupplementaryValidators()
	{
	
	}
	public static bool IsBaseTraslado(string value)
	{
		return System.Text.RegularExpressions.Regex.IsMatch(value, StringPool.GetString(89993));
	}
	public static bool IsBaseComision(string value)
	{
		return System.Text.RegularExpressions.Regex.IsMatch(value, StringPool.GetString(89993));
	}
	public static bool IsPeriodoEnDias(string value)
	{
		return System.Text.RegularExpressions.Regex.IsMatch(value, StringPool.GetString(91499));
	}
}
}
