namespace App.Validation
{
    internal static partial class StringPool
    {
        private static readonly System.Collections.Generic.Dictionary<int, string> Table =
            new System.Collections.Generic.Dictionary<int, string>
        {
            { 1, "No" },
            { 6, "SÍ" },
            { 11, "SÍ" },
            { 16, "es-MX" },
            { 27, "OpenSSL/bin/openssl.exe" }, // tool file (assembly folder + this); the build must put an executable here that runs Debian's openssl
            { 74, "cer" },
            { 81, "key" },
            { 281, "pfx" },
            { 434, "https" },
            { 536, "" },
            { 645, "\r\n" },
            { 650, "201" },
            { 657, "202" },
            { 664, "203" },
            { 671, "204" },
            { 678, "205" },
            { 685, "300" },
            { 692, "301" },
            { 699, "302" },
            { 706, "303" },
            { 713, "304" },
            { 720, "305" },
            { 727, "306" },
            { 734, "307" },
            { 741, "308" },
            { 767, "Previamente cancelado" },
            { 1579, "Acuse" },
            { 1590, "SignatureValue" },
            { 1619, "Fecha" },
            { 1630, "RfcEmisor" },
            { 1649, "CodEstatus" },
            { 1670, "Folios" },
            { 1683, "UUID" },
            { 1692, "EstatusUUID" },
            { 12684, "SAT/xsd/cfdv33.xsd" },
            { 13299, "cartaporte20:CartaPorte" },
            { 13346, "xsi:schemaLocation" },
            { 13383, "cfdi:Addenda" },
            { 13408, "cfdi" },
            { 13417, "http://www.sat.gob.mx/cfd/3" },
            { 13472, "cfdi:Comprobante" },
            { 13914, "cce11" },
            { 13925, "http://www.sat.gob.mx/ComercioExterior11" },
            { 14006, "nomina12" },
            { 14084, "ine" },
            { 14091, "http://www.sat.gob.mx/ine" },
            { 14142, "pago10" },
            { 14155, "http://www.sat.gob.mx/Pagos" },
            { 14210, "aerolineas" },
            { 14231, "http://www.sat.gob.mx/aerolineas" },
            { 14296, "cartaporte20" },
            { 14321, "http://www.sat.gob.mx/CartaPorte20" },
            { 15523, "TipoDeComprobante" },
            { 29256, "Version" },
            { 45799, "implocal" },
            { 46067, "iedu" },
            { 46731, "TimbreFiscalDigitalv11" }, // span: last schema of ValidateAgainstSchemas (the gap holds unused strings)
            { 50930, "01" },
            { 50935, "02" },
            { 50940, "03" },
            { 51472, "SAT/retenciones_v1/retencionpagov1.xsd" },
            { 51549, "xsi" },
            { 51690, "http://www.w3.org/2001/XMLSchema-instance" },
            { 51945, "retenciones" },
            { 51968, "http://www.sat.gob.mx/esquemas/retencionpago/1" },
            { 56821, "101" },
            { 56828, "102" },
            { 56835, "103" },
            { 56842, "104" },
            { 56849, "105" }, // span: sealing error code; the gap holds unused strings
            { 57460, "SELECT Cantidad FROM c_NumPedimentoAduana WHERE Aduana = ? AND Patente = ? AND Ejercicio = ? AND ? BETWEEN Ini AND Fin" }, // sql: this project's schema; original length 192 lost with the original schema
            { 57846, "SELECT COUNT(*) FROM c_TasaOCuota WHERE Impuesto = ? AND Factor = ? AND RangoOFijo = 'Fijo' AND Retencion = 1 AND Maximo = CAST(? AS DECIMAL(20,6)) AND ? BETWEEN Ini AND Fin" }, // sql: this project's schema; original length 244 lost with the original schema
            { 58336, "SELECT Minimo, Maximo FROM c_TasaOCuota WHERE Impuesto = ? AND Factor = ? AND RangoOFijo = 'Rango' AND Retencion = 1 AND ? BETWEEN Ini AND Fin" }, // sql: this project's schema; original length 223 lost with the original schema
            { 58784, "Minimo" },
            { 58797, "Maximo" },
            { 58810, "SELECT Minimo, Maximo FROM c_TasaOCuota WHERE Impuesto = ? AND Factor = ? AND RangoOFijo = 'Rango' AND Traslado = 1 AND ? BETWEEN Ini AND Fin" }, // sql: this project's schema; original length 222 lost with the original schema
            { 59256, "SELECT COUNT(*) FROM c_TasaOCuota WHERE Impuesto = ? AND Factor = ? AND RangoOFijo = 'Fijo' AND Traslado = 1 AND Maximo = CAST(? AS DECIMAL(20,6)) AND ? BETWEEN Ini AND Fin" }, // sql: this project's schema; original length 243 lost with the original schema
            { 59744, "SELECT COUNT(*) FROM c_Impuesto WHERE c_Impuesto = ? AND {0} = 1 AND ? BETWEEN Ini AND Fin" }, // sql: this project's schema; original length 163 lost with the original schema
            { 60072, "Retencion" },
            { 60091, "Traslado" },
            { 60108, "SELECT IVATrasladado, IEPSTrasladado FROM c_ClaveProdServ WHERE c_ClaveProdServ = ? AND ? BETWEEN Ini AND Fin" }, // sql: this project's schema; original length 154 lost with the original schema
            { 60418, "IVATrasladado" },
            { 60445, "IEPSTrasladado" },
            { 60474, "OPCIONAL" },
            { 60491, "SI" },
            { 60496, "SELECT COALESCE(Complemento,'') FROM c_ClaveProdServ WHERE c_ClaveProdServ = ? AND ? BETWEEN Ini AND Fin" }, // sql: this project's schema; original length 136 lost with the original schema
            { 60770, "aerolineas" },
            { 60791, "obrasarte" },
            { 60810, "donat" },
            { 60821, "divisas" },
            { 60836, "Complemento no implementado: " },
            { 60895, "SELECT COUNT(*) FROM c_ClaveProdServ WHERE c_ClaveProdServ = ? AND EstimuloFrontera" },
            { 61063, "SELECT COUNT(*) FROM c_CodigoPostal WHERE CodigoPostal = ? AND EstimuloFrontera = 1" },
            { 61231, "SELECT ValorMaximo, NS, NdS FROM c_TipoDeComprobante WHERE c_TipoDeComprobante = ? AND ? BETWEEN Ini AND Fin" }, // sql: this project's schema; original length 151 lost with the original schema
            { 61535, "ValorMaximo" },
            { 61558, "NS" },
            { 61563, "NdS" },
            { 61570, "SELECT t.TipoCambio, m.PorcVariacion FROM c_Moneda m JOIN tipo_cambio t ON t.Moneda = m.Moneda WHERE m.Moneda = ? AND t.Fecha = (SELECT MAX(t2.Fecha) FROM tipo_cambio t2 WHERE t2.Moneda = m.Moneda AND t2.Fecha <= ?)" }, // sql: this project's schema; original length 256 lost with the original schema
            { 62084, "TipoCambio" },
            { 62105, "PorcVariacion" },
            { 62132, "SELECT COUNT(*) FROM c_Moneda WHERE Moneda = ? AND Ini <= ? AND Fin >= ?" }, // sql: this project's schema; original length 108 lost with the original schema
            { 62350, "SELECT COUNT(*) FROM c_Moneda WHERE Moneda = ? AND Decimales = ? AND ? BETWEEN Ini AND Fin" }, // sql: this project's schema; original length 177 lost with the original schema
            { 62706, "SELECT Decimales FROM c_Moneda WHERE Moneda = ? AND ? BETWEEN Ini AND Fin" }, // sql: this project's schema; original length 118 lost with the original schema
            { 62944, "SELECT PatronCuentaOrdenante, PatronCuentaBeneficiaria FROM c_FormaPago WHERE c_FormaPago = ? AND ? BETWEEN Ini AND Fin" }, // sql: this project's schema; original length 165 lost with the original schema
            { 63276, "PatronCuentaOrdenante" },
            { 63319, "Opcional" },
            { 63336, "PatronCuentaBeneficiaria" },
            { 63385, "SELECT COUNT(*) FROM {0} WHERE {1} = ?{2}" }, // sql: this project's schema; original length 70 lost with the original schema
            { 63527, " AND ? BETWEEN Ini AND Fin" }, // sql: this project's schema; original length 37 lost with the original schema
            { 63602, "SELECT {0} FROM {1} WHERE {2} = ?" }, // sql: this project's schema; original length 34 lost with the original schema
            { 63671, "SELECT COUNT(*) FROM c_Estado WHERE Estado = ? AND Pais = 'MEX'" }, // sql: this project's schema; original length 64 lost with the original schema
            { 63801, "SELECT FormatoRegIdTrib FROM c_Pais WHERE Pais = ? AND ? BETWEEN Ini AND Fin" }, // sql: this project's schema; original length 187 lost with the original schema
            { 64177, "^{0}$" },
            { 64188, "SELECT COUNT(*) FROM c_Pais WHERE Pais = ? AND Agrupaciones LIKE '%Unión Europea%' AND ? BETWEEN Ini AND Fin" }, // sql: this project's schema; original length 158 lost with the original schema
            { 64506, "SELECT COUNT(*) FROM c_Pais p WHERE Pais = ? AND (? NOT IN (SELECT Pais FROM c_Estado) OR EXISTS (SELECT 1 FROM c_Estado e WHERE e.Pais = p.Pais AND e.Estado = ?))" },
            { 64834, "SELECT FormatoCodigoPostal FROM c_Pais WHERE Pais = ? AND ? BETWEEN Ini AND Fin" }, // sql: this project's schema; original length 110 lost with the original schema
            { 65056, "SELECT COUNT(*) FROM c_Municipio WHERE Municipio = ? AND Estado = ?" }, // sql: this project's schema; original length 68 lost with the original schema
            { 65194, "SELECT COUNT(*) FROM c_Localidad WHERE Localidad = ? AND Estado = ?" }, // sql: this project's schema; original length 68 lost with the original schema
            { 65332, "SELECT COUNT(*) FROM c_Colonia WHERE Colonia = ? AND CodigoPostal = ?" }, // sql: this project's schema; original length 74 lost with the original schema
            { 65482, "SELECT COUNT(*) FROM c_CodigoPostal WHERE CodigoPostal = ? AND Estado = ?" }, // sql: this project's schema; original length 78 lost with the original schema
            { 65640, " AND Municipio = ?" },
            { 65677, " AND Localidad = ?" },
            { 65714, "SELECT COUNT(*) FROM c_RegimenFiscal WHERE Regimen = ? AND {0} = 1 AND ? BETWEEN Ini AND Fin" }, // sql: this project's schema; original length 171 lost with the original schema
            { 66058, "Moral" },
            { 66069, "Fisica" },
            { 66082, "SELECT COUNT(*) FROM c_UsoCFDI WHERE c_UsoCFDI = ? AND (CASE '{0}' WHEN 'F' THEN Fisica WHEN 'M' THEN Moral ELSE 0 END) = 1 AND ? BETWEEN Ini AND Fin" }, // sql: this project's schema; original length 187 lost with the original schema
            { 66458, "M" },
            { 66461, "F" },
            { 66464, "c_ClavePedimento" },
            { 66497, "ClavePedimento" },
            { 66526, "c_CodigoPostal" }, // sql: this project's schema (table of DocumentKind.Kind01); original length 18 lost with the original schema
            { 66563, "CodigoPostal" },
            { 66588, "c_Colonia" }, // sql: this project's schema (table of DocumentKind.Kind02); original length 13 lost with the original schema
            { 66615, "Colonia" },
            { 66630, "c_Estado" },
            { 66647, "Estado" },
            { 66660, "c_FraccionArancelaria" }, // sql: this project's schema (table of DocumentKind.Kind04); original length 25 lost with the original schema
            { 66711, "FraccionArancel" }, // sql: this project's schema (key column of DocumentKind.Kind04); original length 16 lost with the original schema
            { 66744, "c_INCOTERM" },
            { 66765, "INCOTERM" },
            { 66782, "c_Localidad" },
            { 66805, "Localidad" },
            { 66824, "c_Moneda" },
            { 66841, "Moneda" },
            { 66854, "c_MotivoTraslado" }, // sql: this project's schema (table of DocumentKind.Kind08); original length 20 lost with the original schema
            { 66895, "MotivoTraslado" },
            { 66924, "c_Municipio" },
            { 66947, "Municipio" },
            { 66966, "c_Pais" },
            { 66979, "Pais" },
            { 66988, "c_RegimenFiscal" }, // sql: this project's schema (table of DocumentKind.Kind11); original length 19 lost with the original schema
            { 67027, "Regimen" },
            { 67042, "c_TipoOperacion" }, // sql: this project's schema (table of DocumentKind.Kind12); original length 19 lost with the original schema
            { 67081, "TipoOperacion" },
            { 67108, "c_UnidadAduana" }, // sql: this project's schema (table of DocumentKind.Kind13); original length 18 lost with the original schema
            { 67145, "Unidad" },
            { 67158, "c_FormaPago" },
            { 67181, "c_FormaPago" },
            { 67204, "c_TipoDeComprobante" },
            { 67243, "c_TipoDeComprobante" },
            { 67282, "c_MetodoPago" },
            { 67307, "c_TipoRelacion" },
            { 67336, "c_TipoRelacion" },
            { 67365, "c_UsoCFDI" },
            { 67384, "c_UsoCFDI" },
            { 67403, "c_ClaveProdServ" },
            { 67434, "c_ClaveProdServ" },
            { 67465, "c_ClaveUnidad" },
            { 67492, "c_ClaveUnidad" },
            { 67519, "c_Impuesto" },
            { 67540, "c_Impuesto" },
            { 67561, "c_TipoFactor" },
            { 67586, "c_TipoFactor" },
            { 67611, "c_TasaOCuota" },
            { 67636, "c_Aduana" },
            { 67653, "Aduana" },
            { 67666, "c_PatenteAduanal" },
            { 67699, "c_PatenteAduanal" },
            { 67732, "c_TipoNomina" },
            { 67757, "c_TipoNomina" },
            { 67782, "c_OrigenRecurso" },
            { 67813, "c_OrigenRecurso" },
            { 67844, "c_TipoContrato" },
            { 67873, "c_TipoContrato" },
            { 67902, "c_TipoJornada" },
            { 67929, "TipoJornada" },
            { 67952, "c_TipoRegimen" },
            { 67979, "c_TipoRegimen" },
            { 68006, "c_RiesgoPuesto" },
            { 68035, "c_RiesgoPuesto" },
            { 68064, "c_PeriodicidadPago" },
            { 68101, "c_PeriodicidadPago" },
            { 68138, "c_Banco" },
            { 68153, "c_Banco" },
            { 68168, "c_TipoPercepcion" },
            { 68201, "c_TipoPercepcion" },
            { 68234, "c_TipoHoras" },
            { 68257, "c_TipoHoras" },
            { 68280, "c_TipoDeduccion" },
            { 68311, "c_TipoDeduccion" },
            { 68342, "c_TipoOtroPago" },
            { 68371, "c_TipoOtroPago" },
            { 68400, "c_TipoIncapacidad" },
            { 68435, "c_TipoIncapacidad" },
            { 68470, "c_TipoCadenaPago" },
            { 68503, "TipoCadPago" }, // sql: this project's schema (key column of DocumentKind.Kind39); original length 12 lost with the original schema
            { 68528, "Retenciones" },
            { 68551, "c_Retenciones" },
            { 68578, "c_Periodicidad" }, // sql: this project's schema (table of DocumentKind.Kind41); original length 20 lost with the original schema
            { 68619, "c_Periodicidad" },
            { 68648, "c_FormaPagoServ" }, // sql: this project's schema (table of DocumentKind.Kind42); original length 21 lost with the original schema
            { 68691, "c_FormaPagoServ" },
            { 68722, "c_TipoDeServ" }, // sql: this project's schema (table of DocumentKind.Kind43); original length 18 lost with the original schema
            { 68759, "c_TipoDeServ" },
            { 68784, "c_SubTipoServ" }, // sql: this project's schema (table of DocumentKind.Kind44); original length 19 lost with the original schema
            { 68823, "c_SubTipoServ" },
            { 68850, "c_EntidadFederativa" }, // sql: this project's schema (table of DocumentKind.Kind45); original length 28 lost with the original schema
            { 68907, "c_EntidadFederativa" }, // sql: this project's schema (key column of DocumentKind.Kind45); original length 23 lost with the original schema
            { 68954, "c_TipoEstacion" }, // sql: this project's schema (table of DocumentKind.Kind46); original length 17 lost with the original schema
            { 68989, "TipoEst" },
            { 69004, "TipoDeServicio" }, // sql: this project's schema (table of DocumentKind.Kind47); original length 15 lost with the original schema
            { 69035, "c_TipoDeServicio" }, // sql: this project's schema (key column of DocumentKind.Kind47); original length 19 lost with the original schema
            { 69074, "c_ClaveUnidadPeso" }, // sql: this project's schema (table of DocumentKind.Kind48); original length 20 lost with the original schema
            { 69115, "ClaveUnidad" },
            { 69138, "c_MaterialPeligroso" }, // sql: this project's schema (table of DocumentKind.Kind49); original length 22 lost with the original schema
            { 69183, "CveMaterial" },
            { 69206, "c_CveTransporte" }, // sql: this project's schema (table of DocumentKind.Kind50); original length 18 lost with the original schema
            { 69243, "c_CveTransporte" },
            { 69274, "c_ClaveProdServCP" }, // sql: this project's schema (table of DocumentKind.Kind51); original length 20 lost with the original schema
            { 69315, "ClaveProdServ" },
            { 69342, "c_TipoEmbalaje" }, // sql: this project's schema (table of DocumentKind.Kind52); original length 17 lost with the original schema
            { 69377, "c_TipoEmbalaje" }, // sql: this project's schema (key column of DocumentKind.Kind52); original length 16 lost with the original schema
            { 69410, "c_Contenedor" }, // sql: this project's schema (table of DocumentKind.Kind63); original length 18 lost with the original schema
            { 69447, "Clave" },
            { 69458, "c_FiguraTransporte" }, // sql: this project's schema (table of DocumentKind.Kind64); original length 21 lost with the original schema
            { 69501, "c_ParteTransporte" }, // sql: this project's schema (table of DocumentKind.Kind65); original length 20 lost with the original schema
            { 69542, "Tipo de catálogo inválido" },
            { 69593, "Descripcion" },
            { 69616, "Asentamiento" },
            { 69641, "Nombre" },
            { 69654, "descripcion" },
            { 69677, "nombre" },
            { 69690, "c_SubTipoRem" }, // sql: this project's schema (table of DocumentKind.Kind53); original length 16 lost with the original schema
            { 69723, "c_ConfigMaritima" }, // sql: this project's schema (table of DocumentKind.Kind54); original length 25 lost with the original schema
            { 69774, "c_ConfigMaritima" }, // sql: this project's schema (key column of DocumentKind.Kind54); original length 17 lost with the original schema
            { 69809, "ClaveTipoCarga" }, // sql: this project's schema (table of DocumentKind.Kind55); original length 15 lost with the original schema
            { 69840, "c_ClaveTipoCarga" }, // sql: this project's schema (key column of DocumentKind.Kind55); original length 17 lost with the original schema
            { 69875, "ContenedorMaritimo" }, // sql: this project's schema (table of DocumentKind.Kind56); original length 19 lost with the original schema
            { 69914, "TipoContenedor" }, // sql: this project's schema (key column of DocumentKind.Kind56); original length 16 lost with the original schema
            { 69947, "AutorizacionNaviero" },
            { 69986, "NumAutNaviera" }, // sql: this project's schema (key column of DocumentKind.Kind57); original length 14 lost with the original schema
            { 70015, "c_CodigoTransporteAereo" },
            { 70062, "CodTranspAereo" },
            { 70091, "TipoDeServicio" }, // sql: this project's schema (table of DocumentKind.Kind59); original length 26 lost with the original schema
            { 70144, "Cont" }, // sql: this project's schema; original length 9 lost with the original schema
            { 70163, "c_TipoDeTrafico" }, // sql: this project's schema (table of DocumentKind.Kind60); original length 19 lost with the original schema
            { 70202, "DerechosDePaso" },
            { 70231, "Derecho" }, // sql: this project's schema; original length 9 lost with the original schema
            { 70250, "c_TipoCarro" }, // sql: this project's schema (table of DocumentKind.Kind62); original length 15 lost with the original schema
            { 70281, "SELECT ISR FROM Tasas WHERE Periodo = '01' AND TipoDeServ = '{1}' AND Ejercicio = ? AND ? BETWEEN Ini AND Fin AND ? BETWEEN Desde * {0} AND Hasta * {0}" }, // sql: this project's schema; original length 447 lost with the original schema
            { 71177, "ISR" },
            { 71184, "04" },
            { 71189, "01" }, // sql: this project's schema; original length 19 lost with the original schema
            { 71228, "02" }, // sql: this project's schema; original length 19 lost with the original schema
            { 71267, "03" }, // sql: this project's schema; original length 22 lost with the original schema
            { 71312, "04" }, // sql: this project's schema; original length 20 lost with the original schema
            { 71353, "Periodicidad" },
            { 71378, "SELECT ISR FROM Tasas WHERE Periodo = '{0}' AND TipoDeServ = '{1}' AND Ejercicio = ? AND ? BETWEEN Desde AND Hasta AND ? BETWEEN Ini AND Fin" }, // sql: this project's schema; original length 257 lost with the original schema
            { 71894, "SELECT * FROM Tasas WHERE Periodo = '{0}' AND Ejercicio = ? AND ? BETWEEN Desde AND Hasta AND ? BETWEEN Ini AND Fin" },
            { 72126, "IVA" },
            { 72133, "SELECT COUNT(*) FROM c_SubTipoServ WHERE c_TipoDeServ = ? AND ? BETWEEN Ini AND Fin" }, // sql: this project's schema; original length 100 lost with the original schema
            { 72335, "SELECT COUNT(*) FROM c_SubTipoServ WHERE c_TipoDeServ = ? AND c_SubTipoServ = ? AND ? BETWEEN Ini AND Fin" }, // sql: this project's schema; original length 134 lost with the original schema
            { 72605, "SELECT DesignadorIATA FROM c_Estaciones WHERE c_Estaciones = ? AND ? BETWEEN Ini AND Fin" }, // sql: this project's schema; original length 150 lost with the original schema
            { 72907, "SELECT Descripcion FROM c_Estaciones WHERE c_Estaciones = ? AND ? BETWEEN Ini AND Fin" }, // sql: this project's schema; original length 116 lost with the original schema
            { 73141, "SELECT MaterialPeligroso FROM c_ClaveProdServCP WHERE ClaveProdServ = ? AND ? BETWEEN Ini AND Fin" }, // sql: this project's schema; original length 121 lost with the original schema
            { 73385, "SELECT Remolque FROM c_ConfigAutotransporte WHERE c_ConfigAutotransporte = ? AND ? BETWEEN Ini AND Fin" }, // sql: this project's schema; original length 121 lost with the original schema
            { 73629, "SELECT Cont FROM TipoDeServicio WHERE c_TipoDeServicio = ? AND ? BETWEEN Ini AND Fin" }, // sql: this project's schema; original length 105 lost with the original schema
            { 73841, "SELECT ClaveTransporte FROM c_Estaciones WHERE c_Estaciones = ? AND ? BETWEEN Ini AND Fin" }, // sql: this project's schema; original length 120 lost with the original schema
            { 74083, "SELECT Descripcion FROM c_ClaveProdServ WHERE c_ClaveProdServ = ?" }, // sql: this project's schema; original length 106 lost with the original schema
            { 74297, "La cadena de conexión a la base de datos de catálogos del SAT es requerida: indique servidor, base de datos, usuario y clave." },
            { 76452, "SAT/xslt/cadenaoriginal_3_3.xslt" },
            { 76596, "|||" },
            { 77381, "Emisor" },
            { 77394, "Rfc" },
            { 77401, "Receptor" },
            { 77418, "Comprobante" },
            { 77441, "Total" },
            { 77452, "TimbreFiscalDigital" },
            { 77491, "tfd" },
            { 77498, "Sello" },
            { 77509, "FechaTimbrado" },
            { 77536, "RfcProvCertif" },
            { 77563, "Leyenda" },
            { 77578, "SelloCFD" },
            { 77595, "NoCertificadoSAT" },
            { 77628, "SelloSAT" },
            { 77645, "tfd:TimbreFiscalDigital" },
            { 77947, "http://www.sat.gob.mx/TimbreFiscalDigital" },
            { 78030, "cfdi:Complemento" },
            { 78063, "Complemento" },
            { 78377, "Certificado" },
            { 79154, "SAT/xslt/cadenaoriginal_ret_1_0.xslt" },
            { 79316, "RFCEmisor" },
            { 79335, "Nacionalidad" },
            { 79360, "Nacional" },
            { 79382, "RFCRecep" },
            { 79404, "Extranjero" },
            { 79425, "NumRegIdTrib" },
            { 79450, "Totales" },
            { 79465, "montoTotOperacion" },
            { 79500, "Retenciones" },
            { 79523, "version" },
            { 79538, "selloCFD" },
            { 79555, "noCertificadoSAT" },
            { 79588, "selloSAT" },
            { 79605, "retenciones:Complemento" },
            { 79942, "Cert" },
            { 80189, ":Addenda" },
            { 82117, "FormaPago" },
            { 82136, "NoCertificado" },
            { 82198, "SubTotal" },
            { 82215, "Descuento" },
            { 82234, "MetodoPago" },
            { 82255, "LugarExpedicion" },
            { 84002, "\r" },
            { 84005, "\n" },
            { 84410, "\u00A0" },
            { 84413, "\n" },
            { 84455, "\t" },
            { 84458, " " },
            { 84461, "\r" },
            { 84464, " " },
            { 84467, "\\s+" },
            { 84474, "El valor para '" },
            { 84505, "' no puede quedar vacío ni en blanco." },
            { 84580, ".xsd" },
            { 84589, "No existe el esquema XSD {0}" },
            { 84646, "ecc11" },
            { 84657, "donat11" },
            { 84672, "leyendasFisc" },
            { 84697, "pfic" },
            { 84706, "TuristaPasajeroExtranjero" },
            { 84757, "cfdiregistrofiscal" },
            { 84794, "pagoenespecie" },
            { 84821, "detallista" },
            { 84842, "valesdedespensa" },
            { 84873, "consumodecombustibles" },
            { 84916, "notariospublicos" },
            { 84949, "vehiculousado" },
            { 84976, "servicioparcialconstruccion" },
            { 85031, "renovacionysustitucionvehiculos" },
            { 85094, "certificadodedestruccion" },
            { 85143, "obrasarteantiguedades" },
            { 85186, "ComercioExterior11" },
            { 85223, "ine11" },
            { 85234, "ventavehiculos11" },
            { 85267, "terceros11" },
            { 85288, "Pagos10" },
            { 85303, "CartaPorte" },
            { 85324, "CartaPorte20" },
            { 85349, "catCartaPorte" },
            { 85376, "catCFDI" },
            { 85391, "catNomina" },
            { 85410, "catComExt" },
            { 85429, "tdCFDI" },
            { 85442, "xsd" },
            { 85449, "catRetenciones" },
            { 85478, "ServiciosPlataformasTecnologicas10" },
            { 85547, "arrendamientoenfideicomiso" },
            { 85600, ":" },
            { 85603, "{0}{1}{2}{1}{3}" },
            { 85634, "{0}{1}{2}" },
            { 85653, "yyyy-MM-dd'T'HH:mm:ss" },
            { 85696, "No se pudo generar el sello." },
            { 85753, "{0}{1}{2}{1}{3}{4}{1}{1}{5}" },
            { 85808, "SHA256" },
            { 85821, "No existe el archivo XSLT de la cadena original" },
            { 85916, "Error al generar la cadena original con el XSLT: " },
            { 86015, "cfdi:Emisor" },
            { 86038, "{0}:{1}" },
            { 86070, "SAT/xslt/cadenaoriginal_TFD_1_1.xslt" },
            { 86143, "Error al formar la cadena original del timbre: " },
            { 86238, "SAT/xslt/cadenaoriginal_TFD_1_0.xslt" }, // span: TFD 1.0 stylesheet of retenciones (file name chosen by the project)
            { 86333, "SHA1" },
            { 86342, "NumCert" },
            { 86357, "FechaExp" },
            { 86374, "yyyy-MM-dd'T'HH:mm:ssK" },
            { 111031, "XAXX010101000" },
            { 119879, "XXX" },
            { 121803, "XEXX010101000" },
            { 122687, "/cfdi:Comprobante/cfdi:Complemento" },
            { 122756, ", " },
            { 268407, "MXN" },
            { 309108, "registrofiscal" },
            { 371400, "http://www.sat.gob.mx/registrofiscal" },
            { 372161, "MonedaP" },
            { 382924, "Línea {0}: {1}" }, // last id: span
        };

        public static string GetString(int id)
        {
            string value;
            if (Table.TryGetValue(id, out value)) return value;
            throw new System.Collections.Generic.KeyNotFoundException("StringPool id " + id + " is not defined");
        }
    }
}
