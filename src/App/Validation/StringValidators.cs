/*
 * Checks field strings against regular-expression patterns fetched from StringPool by numeric key,
 * with one static predicate per field name, plus one helper that counts the characters after a
 * decimal point. No method keeps state: each predicate passes its value and a pooled pattern
 * straight to Regex.IsMatch and returns the result, so the pooled text alone decides what is
 * accepted. Many predicates reuse the same key, so editing one pooled pattern changes every
 * predicate that shares it. Regex.IsMatch throws ArgumentNullException on a null value.
 */
namespace App.Validation
{
	using System;
	using System.Linq;
	using System.Text;
	using System.Text.RegularExpressions;

/// <summary>
/// The class has no fields, so an instance built with the empty constructor carries nothing;
/// callers use the static members directly.
/// </summary>
internal sealed class StringValidators
{
public StringValidators()
	{

	}
/// <summary>
/// Picks one of three pooled patterns by comparing kind with three pooled strings using ordinal,
/// case-sensitive string equality, tested in order so the first equal one wins. The three pattern
/// keys are not used by any other predicate here. When kind equals none of them, value is never
/// examined, so a null value only throws once kind is recognised.
/// </summary>
public static bool IsRfcOfKind(string value, string kind)
	{
		
		if(kind == StringPool.GetString(66461))
		{		
		
			return System.Text.RegularExpressions.Regex.IsMatch(value, StringPool.GetString(86419));		
		
		}
		
		
		if(kind == StringPool.GetString(66458))
		{		
		
			return System.Text.RegularExpressions.Regex.IsMatch(value, StringPool.GetString(86933));		
		
		}
		
		
		if(kind == StringPool.GetString(18910))
		{		
		
			return System.Text.RegularExpressions.Regex.IsMatch(value, StringPool.GetString(87449));		
		
		}
		
		// An unrecognised kind ends here, and callers cannot tell this false apart from a value
		// that failed its pattern.
		return false;	
	}
	/// <summary>
	/// Regex.IsMatch succeeds on a match anywhere in the input, so whether the whole string must
	/// fit depends on anchors inside the pooled pattern; this holds for every predicate in this
	/// class.
	/// </summary>
	public static bool IsSingleDigit(string value)
	{
		return System.Text.RegularExpressions.Regex.IsMatch(value, StringPool.GetString(87965));
	}
	public static bool IsCurp(string value)
	{
		return System.Text.RegularExpressions.Regex.IsMatch(value, StringPool.GetString(87980));
	}
	/// <summary>
	/// Key 88244 is shared with IsFechaHoraFrom2010 and IsFechaComprobante, so these three date
	/// checks always return the same result for the same input.
	/// </summary>
	public static bool IsFechaCfdi(string value)
	{
		return System.Text.RegularExpressions.Regex.IsMatch(value, StringPool.GetString(88244));
	}
	public static bool IsNoCertificado(string value)
	{
		return System.Text.RegularExpressions.Regex.IsMatch(value, StringPool.GetString(88446));
	}
	public static bool IsCodigoPostal(string value)
	{
		return System.Text.RegularExpressions.Regex.IsMatch(value, StringPool.GetString(88469));
	}
	/// <summary>
	/// Uses the same key as IsDecimalTwoPlaces, so the two checks accept exactly the same strings.
	/// </summary>
	public static bool IsTotal(string value)
	{
		return System.Text.RegularExpressions.Regex.IsMatch(value, StringPool.GetString(88490));
	}
	public static bool IsAntiguedadSemanas(string value)
	{
		return System.Text.RegularExpressions.Regex.IsMatch(value, StringPool.GetString(88545));
	}
	public static bool IsAntiguedadPeriodo(string value)
	{
		return System.Text.RegularExpressions.Regex.IsMatch(value, StringPool.GetString(88596));
	}
	/// <summary>
	/// Shares key 88721 with IsCurpComercioExterior.
	/// </summary>
	public static bool IsCurpNomina(string value)
	{
		return System.Text.RegularExpressions.Regex.IsMatch(value, StringPool.GetString(88721));
	}
	/// <summary>
	/// Shares key 89085 with IsUnidad.
	/// </summary>
	public static bool IsRegistroPatronal(string value)
	{
		return System.Text.RegularExpressions.Regex.IsMatch(value, StringPool.GetString(89085));
	}
	public static bool IsNumSeguridadSocial(string value)
	{
		return System.Text.RegularExpressions.Regex.IsMatch(value, StringPool.GetString(89110));
	}
	public static bool IsNumEmpleado(string value)
	{
		return System.Text.RegularExpressions.Regex.IsMatch(value, StringPool.GetString(89137));
	}
	/// <summary>
	/// Key 89162 is the most reused pattern: IsDepartamento, IsPuesto, IsTextUpTo100,
	/// IsNoIdentificacionMercancia, IsCalle, IsNoIdentificacion and IsNumOperacion all read it, so
	/// changing it changes all seven.
	/// </summary>
	public static bool IsDepartamento(string value)
	{
		return System.Text.RegularExpressions.Regex.IsMatch(value, StringPool.GetString(89162));
	}
	public static bool IsPuesto(string value)
	{
		return System.Text.RegularExpressions.Regex.IsMatch(value, StringPool.GetString(89162));	
	}
	public static bool IsCuentaBancaria(string value)
	{
		return System.Text.RegularExpressions.Regex.IsMatch(value, StringPool.GetString(89189));	
	}
	public static bool IsDecimalSixPlaces(string value)
	{
		return System.Text.RegularExpressions.Regex.IsMatch(value, StringPool.GetString(89218));	
	}
	public static bool IsTwoOrThreeCapitals(string value)
	{
		return System.Text.RegularExpressions.Regex.IsMatch(value, StringPool.GetString(89275));
	}
	public static bool IsTextUpTo100(string value)
	{
		return System.Text.RegularExpressions.Regex.IsMatch(value, StringPool.GetString(89162));
	}
	public static bool IsNumDiasPagados(string value)
	{
		return System.Text.RegularExpressions.Regex.IsMatch(value, StringPool.GetString(89300));
	}
	public static bool IsDecimalTwoPlaces(string value)
	{
		return System.Text.RegularExpressions.Regex.IsMatch(value, StringPool.GetString(88490));
	}
	public static bool IsNumCertificadoOrigen(string value)
	{
		return System.Text.RegularExpressions.Regex.IsMatch(value, StringPool.GetString(89375));
	}
	/// <summary>
	/// Shares key 89400 with IsSubmodelo.
	/// </summary>
	public static bool IsNumExportadorConfiable(string value)
	{
		return System.Text.RegularExpressions.Regex.IsMatch(value, StringPool.GetString(89400));
	}
	/// <summary>
	/// Shares key 89425 with IsNombreComercioExterior and IsNomBancoOrdExt.
	/// </summary>
	public static bool IsObservaciones(string value)
	{
		return System.Text.RegularExpressions.Regex.IsMatch(value, StringPool.GetString(89425));
	}
	public static bool IsEstado(string value)
	{
		return System.Text.RegularExpressions.Regex.IsMatch(value, StringPool.GetString(89452));
	}
	public static bool IsNombreComercioExterior(string value)
	{
		return System.Text.RegularExpressions.Regex.IsMatch(value, StringPool.GetString(89425));
	}
	public static bool IsNoIdentificacionMercancia(string value)
	{
		return System.Text.RegularExpressions.Regex.IsMatch(value, StringPool.GetString(89162));
	}
	/// <summary>
	/// Shares key 89477 with IsCantidadConcepto.
	/// </summary>
	public static bool IsCantidadAduana(string value)
	{
		return System.Text.RegularExpressions.Regex.IsMatch(value, StringPool.GetString(89477));
	}
	/// <summary>
	/// Shares key 89536 with IsValorDolares.
	/// </summary>
	public static bool IsValorUnitarioAduana(string value)
	{
		return System.Text.RegularExpressions.Regex.IsMatch(value, StringPool.GetString(89536));
	}
	public static bool IsValorDolares(string value)
	{
		return System.Text.RegularExpressions.Regex.IsMatch(value, StringPool.GetString(89536));
	}
	public static bool IsMarca(string value)
	{
		return System.Text.RegularExpressions.Regex.IsMatch(value, StringPool.GetString(89595));
	}
	public static bool IsModelo(string value)
	{
		return System.Text.RegularExpressions.Regex.IsMatch(value, StringPool.GetString(89620));
	}
	public static bool IsSubmodelo(string value)
	{
		return System.Text.RegularExpressions.Regex.IsMatch(value, StringPool.GetString(89400));
	}
	/// <summary>
	/// Shares key 89645 with IsFolio and IsFolioDoctoRelacionado.
	/// </summary>
	public static bool IsNumeroSerie(string value)
	{
		return System.Text.RegularExpressions.Regex.IsMatch(value, StringPool.GetString(89645));
	}
	public static bool IsFechaComercioExterior(string value)
	{
		return System.Text.RegularExpressions.Regex.IsMatch(value, StringPool.GetString(89670));
	}
	/// <summary>
	/// Shares key 89860 with IsTipoCambio.
	/// </summary>
	public static bool IsTipoCambioComercioExterior(string value)
	{
		return System.Text.RegularExpressions.Regex.IsMatch(value, StringPool.GetString(89860));
	}
	public static bool IsClaveColonia(string value)
	{
		return System.Text.RegularExpressions.Regex.IsMatch(value, StringPool.GetString(89919));
	}
	public static bool IsCantidadConcepto(string value)
	{
		return System.Text.RegularExpressions.Regex.IsMatch(value, StringPool.GetString(89477));
	}
	/// <summary>
	/// Uses key 89934, which no other predicate here reads, unlike IsCantidadConcepto and
	/// IsCantidadAduana, which share one key.
	/// </summary>
	public static bool IsValorUnitarioConcepto(string value)
	{
		return System.Text.RegularExpressions.Regex.IsMatch(value, StringPool.GetString(89934));
	}
	/// <summary>
	/// Key 89993 is also read by IsImporte and by SupplementaryValidators.IsBaseTraslado and
	/// IsBaseComision, so all four checks agree.
	/// </summary>
	public static bool IsTipoCambioUsd(string value)
	{
		return System.Text.RegularExpressions.Regex.IsMatch(value, StringPool.GetString(89993));
	}
	public static bool IsImporte(string value)
	{
		return System.Text.RegularExpressions.Regex.IsMatch(value, StringPool.GetString(89993));	
	}
	public static bool IsCurpComercioExterior(string value)
	{
		return System.Text.RegularExpressions.Regex.IsMatch(value, StringPool.GetString(88721));	
	}
	public static bool IsCalle(string value)
	{
		return System.Text.RegularExpressions.Regex.IsMatch(value, StringPool.GetString(89162));	
	}
	public static bool IsNumeroDomicilio(string value)
	{
		return System.Text.RegularExpressions.Regex.IsMatch(value, StringPool.GetString(90048));	
	}
	public static bool IsReferencia(string value)
	{
		return System.Text.RegularExpressions.Regex.IsMatch(value, StringPool.GetString(90073));
	}
	public static bool IsColoniaLocalidadMunicipio(string value)
	{
		return System.Text.RegularExpressions.Regex.IsMatch(value, StringPool.GetString(90100));
	}
	/// <summary>
	/// Shares key 90127 with IsRfcPattern; IsRfcMoral and IsRfcTerceroAutorizado each read their
	/// own keys.
	/// </summary>
	public static bool IsRfc(string value)
	{
		return System.Text.RegularExpressions.Regex.IsMatch(value, StringPool.GetString(90127));
	}
	public static bool IsRfcMoral(string value)
	{
		return System.Text.RegularExpressions.Regex.IsMatch(value, StringPool.GetString(90285));	
	}
	public static bool IsRfcTerceroAutorizado(string value)
	{
		return System.Text.RegularExpressions.Regex.IsMatch(value, StringPool.GetString(90439));
	}
	public static bool IsFechaHoraFrom2010(string value)
	{
		return System.Text.RegularExpressions.Regex.IsMatch(value, StringPool.GetString(88244));	
	}
	/// <summary>
	/// Shares key 90593 with IsSerieDoctoRelacionado.
	/// </summary>
	public static bool IsSerie(string value)
	{
		return System.Text.RegularExpressions.Regex.IsMatch(value, StringPool.GetString(90593));	
	}
	public static bool IsFolio(string value)
	{
		return System.Text.RegularExpressions.Regex.IsMatch(value, StringPool.GetString(89645));	
	}
	/// <summary>
	/// Shares key 90618 with IsDescripcion.
	/// </summary>
	public static bool IsCondicionesDePago(string value)
	{
		return System.Text.RegularExpressions.Regex.IsMatch(value, StringPool.GetString(90618));	
	}
	public static bool IsConfirmacion(string value)
	{
		return System.Text.RegularExpressions.Regex.IsMatch(value, StringPool.GetString(90647));	
	}
	public static bool IsUuid(string value)
	{
		return System.Text.RegularExpressions.Regex.IsMatch(value, StringPool.GetString(90680));
	}
	/// <summary>
	/// Shares key 90836 with IsNombreReceptor.
	/// </summary>
	public static bool IsNombreEmisor(string value)
	{
		return System.Text.RegularExpressions.Regex.IsMatch(value, StringPool.GetString(90836));	
	}
	public static bool IsNombreReceptor(string value)
	{
		return System.Text.RegularExpressions.Regex.IsMatch(value, StringPool.GetString(90836));	
	}
	public static bool IsNoIdentificacion(string value)
	{
		return System.Text.RegularExpressions.Regex.IsMatch(value, StringPool.GetString(89162));	
	}
	public static bool IsUnidad(string value)
	{
		return System.Text.RegularExpressions.Regex.IsMatch(value, StringPool.GetString(89085));		
	}
	public static bool IsDescripcion(string value)
	{
		return System.Text.RegularExpressions.Regex.IsMatch(value, StringPool.GetString(90618));	
	}
	public static bool IsNumeroPedimento(string value)
	{
		return System.Text.RegularExpressions.Regex.IsMatch(value, StringPool.GetString(90863));
	}
	public static bool IsCuentaPredial(string value)
	{
		return System.Text.RegularExpressions.Regex.IsMatch(value, StringPool.GetString(90944));		
	}
	public static bool IsThreeCapitals(string value)
	{
		return System.Text.RegularExpressions.Regex.IsMatch(value, StringPool.GetString(90973));	
	}
	public static bool IsRfcPattern(string value)
	{
		return System.Text.RegularExpressions.Regex.IsMatch(value, StringPool.GetString(90127));	
	}
	public static bool IsFechaComprobante(string value)
	{
		return System.Text.RegularExpressions.Regex.IsMatch(value, StringPool.GetString(88244));
	}
	public static bool IsTipoCambio(string value)
	{
		return System.Text.RegularExpressions.Regex.IsMatch(value, StringPool.GetString(89860));	
	}
	public static bool IsNumOperacion(string value)
	{
		return System.Text.RegularExpressions.Regex.IsMatch(value, StringPool.GetString(89162));
	}
	public static bool IsRfcEmisorCtaOrd(string value)
	{
		return System.Text.RegularExpressions.Regex.IsMatch(value, StringPool.GetString(90994));
	}
	public static bool IsNomBancoOrdExt(string value)
	{
		return System.Text.RegularExpressions.Regex.IsMatch(value, StringPool.GetString(89425));	
	}
	/// <summary>
	/// Shares key 91184 with IsCtaBeneficiario.
	/// </summary>
	public static bool IsCtaOrdenante(string value)
	{
		return System.Text.RegularExpressions.Regex.IsMatch(value, StringPool.GetString(91184));	
	}
	public static bool IsCtaBeneficiario(string value)
	{
		return System.Text.RegularExpressions.Regex.IsMatch(value, StringPool.GetString(91184));
	}
	public static bool IsIdDocumento(string value)
	{
		return System.Text.RegularExpressions.Regex.IsMatch(value, StringPool.GetString(91221));
	}
	public static bool IsSerieDoctoRelacionado(string value)
	{
		return System.Text.RegularExpressions.Regex.IsMatch(value, StringPool.GetString(90593));	
	}
	public static bool IsFolioDoctoRelacionado(string value)
	{
		return System.Text.RegularExpressions.Regex.IsMatch(value, StringPool.GetString(89645));
	}
	public static bool IsNumParcialidad(string value)
	{
		return System.Text.RegularExpressions.Regex.IsMatch(value, StringPool.GetString(91439));	
	}
	public static bool IsNumLicencia(string value)
	{
		return System.Text.RegularExpressions.Regex.IsMatch(value, StringPool.GetString(91474));	
	}
	/// <summary>
	/// Returns the length of the text between the first and second '.' in value, or 0 when value
	/// has no '.'. It treats only '.' as a separator and checks no digits: "1.25" gives 2, "12"
	/// gives 0, "5." gives 0, "1.2.345" gives 1 and "1.ab" gives 2. A null value throws
	/// NullReferenceException at the Split call.
	/// </summary>
	public static int CountDecimals(string value)
	{
		int length = 0;
		
		// Split returns a single element when no '.' is present, so more than one element means at
		// least one dot; the string is split again below instead of reusing this result.
		if(value.Split('.').Count() > 1)
	 	{
			// Element 1 is the segment right after the first dot, and any later segments do not
			// count.
			length = value.Split('.').ToList().ElementAt(1).Length;		
		}
		else
		{
			length = 0;
		}
		return length;
	
	}
}
}
