<?xml version="1.0" encoding="UTF-8"?>
<!-- Cadena original del CFDI 3.3 (Anexo 20 del SAT), con los complementos que arma el SDK: nómina 1.2, comercio exterior 1.1, pagos 1.0, Carta Porte 2.0, impuestos locales, instituciones educativas y detallista -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform"
	xmlns:cfdi="http://www.sat.gob.mx/cfd/3"
	xmlns:nomina12="http://www.sat.gob.mx/nomina12"
	xmlns:cce11="http://www.sat.gob.mx/ComercioExterior11"
	xmlns:pago10="http://www.sat.gob.mx/Pagos"
	xmlns:cartaporte20="http://www.sat.gob.mx/CartaPorte20"
	xmlns:implocal="http://www.sat.gob.mx/implocal"
	xmlns:iedu="http://www.sat.gob.mx/iedu"
	xmlns:detallista="http://www.sat.gob.mx/detallista">
	<xsl:output method="text" version="1.0" encoding="UTF-8" indent="no"/>
	<xsl:template match="/">
		<xsl:text>|</xsl:text>
		<xsl:apply-templates select="/cfdi:Comprobante"/>
		<xsl:text>||</xsl:text>
	</xsl:template>
	<!-- Utilerías: un atributo requerido se escribe siempre, uno opcional solo si existe; espacios normalizados -->
	<xsl:template name="Requerido">
		<xsl:param name="valor"/>
		<xsl:text>|</xsl:text>
		<xsl:call-template name="ManejaEspacios">
			<xsl:with-param name="s" select="$valor"/>
		</xsl:call-template>
	</xsl:template>
	<xsl:template name="Opcional">
		<xsl:param name="valor"/>
		<xsl:if test="$valor">
			<xsl:text>|</xsl:text>
			<xsl:call-template name="ManejaEspacios">
				<xsl:with-param name="s" select="$valor"/>
			</xsl:call-template>
		</xsl:if>
	</xsl:template>
	<xsl:template name="ManejaEspacios">
		<xsl:param name="s"/>
		<xsl:value-of select="normalize-space(string($s))"/>
	</xsl:template>
	<xsl:template match="cfdi:Comprobante">
		<!-- Comprobante: atributos en el orden del esquema, luego sus nodos y los complementos -->
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@Version"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@Serie"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@Folio"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@Fecha"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@FormaPago"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@NoCertificado"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@CondicionesDePago"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@SubTotal"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@Descuento"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@Moneda"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@TipoCambio"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@Total"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@TipoDeComprobante"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@MetodoPago"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@LugarExpedicion"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@Confirmacion"/>
		</xsl:call-template>
		<xsl:apply-templates select="./cfdi:CfdiRelacionados"/>
		<xsl:apply-templates select="./cfdi:Emisor"/>
		<xsl:apply-templates select="./cfdi:Receptor"/>
		<xsl:apply-templates select="./cfdi:Conceptos"/>
		<xsl:apply-templates select="./cfdi:Impuestos"/>
		<xsl:for-each select="./cfdi:Complemento">
			<xsl:for-each select="./*">
				<xsl:apply-templates select="."/>
			</xsl:for-each>
		</xsl:for-each>
	</xsl:template>
	<xsl:template match="cfdi:CfdiRelacionados">
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@TipoRelacion"/>
		</xsl:call-template>
		<xsl:for-each select="./cfdi:CfdiRelacionado">
			<xsl:call-template name="Requerido">
				<xsl:with-param name="valor" select="./@UUID"/>
			</xsl:call-template>
		</xsl:for-each>
	</xsl:template>
	<xsl:template match="cfdi:Emisor">
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@Rfc"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@Nombre"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@RegimenFiscal"/>
		</xsl:call-template>
	</xsl:template>
	<xsl:template match="cfdi:Receptor">
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@Rfc"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@Nombre"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@ResidenciaFiscal"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@NumRegIdTrib"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@UsoCFDI"/>
		</xsl:call-template>
	</xsl:template>
	<xsl:template match="cfdi:Conceptos">
		<xsl:for-each select="./cfdi:Concepto">
			<xsl:apply-templates select="."/>
		</xsl:for-each>
	</xsl:template>
	<xsl:template match="cfdi:Comprobante/cfdi:Impuestos">
		<xsl:for-each select="./cfdi:Retenciones/cfdi:Retencion">
			<xsl:apply-templates select="."/>
		</xsl:for-each>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@TotalImpuestosRetenidos"/>
		</xsl:call-template>
		<xsl:for-each select="./cfdi:Traslados/cfdi:Traslado">
			<xsl:apply-templates select="."/>
		</xsl:for-each>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@TotalImpuestosTrasladados"/>
		</xsl:call-template>
	</xsl:template>
	<xsl:template match="cfdi:Comprobante/cfdi:Impuestos/cfdi:Retenciones/cfdi:Retencion">
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@Impuesto"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@Importe"/>
		</xsl:call-template>
	</xsl:template>
	<xsl:template match="cfdi:Comprobante/cfdi:Impuestos/cfdi:Traslados/cfdi:Traslado">
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@Impuesto"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@TipoFactor"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@TasaOCuota"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@Importe"/>
		</xsl:call-template>
	</xsl:template>
	<xsl:template match="cfdi:Concepto">
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@ClaveProdServ"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@NoIdentificacion"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@Cantidad"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@ClaveUnidad"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@Unidad"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@Descripcion"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@ValorUnitario"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@Importe"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@Descuento"/>
		</xsl:call-template>
		<xsl:for-each select="./cfdi:Impuestos/cfdi:Traslados/cfdi:Traslado">
			<xsl:apply-templates select="."/>
		</xsl:for-each>
		<xsl:for-each select="./cfdi:Impuestos/cfdi:Retenciones/cfdi:Retencion">
			<xsl:apply-templates select="."/>
		</xsl:for-each>
		<xsl:for-each select="./cfdi:InformacionAduanera">
			<xsl:apply-templates select="."/>
		</xsl:for-each>
		<xsl:apply-templates select="./cfdi:CuentaPredial"/>
		<xsl:apply-templates select="./cfdi:ComplementoConcepto"/>
		<xsl:for-each select="./cfdi:Parte">
			<xsl:apply-templates select="."/>
		</xsl:for-each>
	</xsl:template>
	<xsl:template match="cfdi:Concepto/cfdi:Impuestos/cfdi:Traslados/cfdi:Traslado">
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@Base"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@Impuesto"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@TipoFactor"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@TasaOCuota"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@Importe"/>
		</xsl:call-template>
	</xsl:template>
	<xsl:template match="cfdi:Concepto/cfdi:Impuestos/cfdi:Retenciones/cfdi:Retencion">
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@Base"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@Impuesto"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@TipoFactor"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@TasaOCuota"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@Importe"/>
		</xsl:call-template>
	</xsl:template>
	<xsl:template match="cfdi:InformacionAduanera">
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@NumeroPedimento"/>
		</xsl:call-template>
	</xsl:template>
	<xsl:template match="cfdi:CuentaPredial">
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@Numero"/>
		</xsl:call-template>
	</xsl:template>
	<xsl:template match="cfdi:ComplementoConcepto">
		<xsl:for-each select="./*">
			<xsl:apply-templates select="."/>
		</xsl:for-each>
	</xsl:template>
	<xsl:template match="cfdi:Parte">
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@ClaveProdServ"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@NoIdentificacion"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@Cantidad"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@Unidad"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@Descripcion"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@ValorUnitario"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@Importe"/>
		</xsl:call-template>
		<xsl:for-each select="./cfdi:InformacionAduanera">
			<xsl:apply-templates select="."/>
		</xsl:for-each>
	</xsl:template>
	<xsl:template match="nomina12:Nomina">
		<!-- Complemento de nómina 1.2 -->
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@Version"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@TipoNomina"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@FechaPago"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@FechaInicialPago"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@FechaFinalPago"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@NumDiasPagados"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@TotalPercepciones"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@TotalDeducciones"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@TotalOtrosPagos"/>
		</xsl:call-template>
		<xsl:apply-templates select="./nomina12:Emisor"/>
		<xsl:apply-templates select="./nomina12:Receptor"/>
		<xsl:apply-templates select="./nomina12:Percepciones"/>
		<xsl:apply-templates select="./nomina12:Deducciones"/>
		<xsl:apply-templates select="./nomina12:OtrosPagos"/>
		<xsl:apply-templates select="./nomina12:Incapacidades"/>
	</xsl:template>
	<xsl:template match="nomina12:Emisor">
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@Curp"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@RegistroPatronal"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@RfcPatronOrigen"/>
		</xsl:call-template>
		<xsl:apply-templates select="./nomina12:EntidadSNCF"/>
	</xsl:template>
	<xsl:template match="nomina12:EntidadSNCF">
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@OrigenRecurso"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@MontoRecursoPropio"/>
		</xsl:call-template>
	</xsl:template>
	<xsl:template match="nomina12:Receptor">
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@Curp"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@NumSeguridadSocial"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@FechaInicioRelLaboral"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@Antigüedad"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@TipoContrato"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@Sindicalizado"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@TipoJornada"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@TipoRegimen"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@NumEmpleado"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@Departamento"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@Puesto"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@RiesgoPuesto"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@PeriodicidadPago"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@Banco"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@CuentaBancaria"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@SalarioBaseCotApor"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@SalarioDiarioIntegrado"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@ClaveEntFed"/>
		</xsl:call-template>
		<xsl:for-each select="./nomina12:SubContratacion">
			<xsl:apply-templates select="."/>
		</xsl:for-each>
	</xsl:template>
	<xsl:template match="nomina12:SubContratacion">
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@RfcLabora"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@PorcentajeTiempo"/>
		</xsl:call-template>
	</xsl:template>
	<xsl:template match="nomina12:Percepciones">
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@TotalSueldos"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@TotalSeparacionIndemnizacion"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@TotalJubilacionPensionRetiro"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@TotalGravado"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@TotalExento"/>
		</xsl:call-template>
		<xsl:for-each select="./nomina12:Percepcion">
			<xsl:apply-templates select="."/>
		</xsl:for-each>
		<xsl:apply-templates select="./nomina12:JubilacionPensionRetiro"/>
		<xsl:apply-templates select="./nomina12:SeparacionIndemnizacion"/>
	</xsl:template>
	<xsl:template match="nomina12:Percepcion">
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@TipoPercepcion"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@Clave"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@Concepto"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@ImporteGravado"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@ImporteExento"/>
		</xsl:call-template>
		<xsl:apply-templates select="./nomina12:AccionesOTitulos"/>
		<xsl:for-each select="./nomina12:HorasExtra">
			<xsl:apply-templates select="."/>
		</xsl:for-each>
	</xsl:template>
	<xsl:template match="nomina12:AccionesOTitulos">
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@ValorMercado"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@PrecioAlOtorgarse"/>
		</xsl:call-template>
	</xsl:template>
	<xsl:template match="nomina12:HorasExtra">
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@Dias"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@TipoHoras"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@HorasExtra"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@ImportePagado"/>
		</xsl:call-template>
	</xsl:template>
	<xsl:template match="nomina12:JubilacionPensionRetiro">
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@TotalUnaExhibicion"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@TotalParcialidad"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@MontoDiario"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@IngresoAcumulable"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@IngresoNoAcumulable"/>
		</xsl:call-template>
	</xsl:template>
	<xsl:template match="nomina12:SeparacionIndemnizacion">
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@TotalPagado"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@NumAñosServicio"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@UltimoSueldoMensOrd"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@IngresoAcumulable"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@IngresoNoAcumulable"/>
		</xsl:call-template>
	</xsl:template>
	<xsl:template match="nomina12:Deducciones">
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@TotalOtrasDeducciones"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@TotalImpuestosRetenidos"/>
		</xsl:call-template>
		<xsl:for-each select="./nomina12:Deduccion">
			<xsl:apply-templates select="."/>
		</xsl:for-each>
	</xsl:template>
	<xsl:template match="nomina12:Deduccion">
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@TipoDeduccion"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@Clave"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@Concepto"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@Importe"/>
		</xsl:call-template>
	</xsl:template>
	<xsl:template match="nomina12:OtrosPagos">
		<xsl:for-each select="./nomina12:OtroPago">
			<xsl:apply-templates select="."/>
		</xsl:for-each>
	</xsl:template>
	<xsl:template match="nomina12:OtroPago">
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@TipoOtroPago"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@Clave"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@Concepto"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@Importe"/>
		</xsl:call-template>
		<xsl:apply-templates select="./nomina12:SubsidioAlEmpleo"/>
		<xsl:apply-templates select="./nomina12:CompensacionSaldosAFavor"/>
	</xsl:template>
	<xsl:template match="nomina12:SubsidioAlEmpleo">
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@SubsidioCausado"/>
		</xsl:call-template>
	</xsl:template>
	<xsl:template match="nomina12:CompensacionSaldosAFavor">
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@SaldoAFavor"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@Año"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@RemanenteSalFav"/>
		</xsl:call-template>
	</xsl:template>
	<xsl:template match="nomina12:Incapacidades">
		<xsl:for-each select="./nomina12:Incapacidad">
			<xsl:apply-templates select="."/>
		</xsl:for-each>
	</xsl:template>
	<xsl:template match="nomina12:Incapacidad">
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@DiasIncapacidad"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@TipoIncapacidad"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@ImporteMonetario"/>
		</xsl:call-template>
	</xsl:template>
	<xsl:template match="cce11:ComercioExterior">
		<!-- Complemento de comercio exterior 1.1 -->
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@Version"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@MotivoTraslado"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@TipoOperacion"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@ClaveDePedimento"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@CertificadoOrigen"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@NumCertificadoOrigen"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@NumeroExportadorConfiable"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@Incoterm"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@Subdivision"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@Observaciones"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@TipoCambioUSD"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@TotalUSD"/>
		</xsl:call-template>
		<xsl:apply-templates select="./cce11:Emisor"/>
		<xsl:for-each select="./cce11:Propietario">
			<xsl:apply-templates select="."/>
		</xsl:for-each>
		<xsl:apply-templates select="./cce11:Receptor"/>
		<xsl:for-each select="./cce11:Destinatario">
			<xsl:apply-templates select="."/>
		</xsl:for-each>
		<xsl:apply-templates select="./cce11:Mercancias"/>
	</xsl:template>
	<xsl:template match="cce11:Emisor">
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@Curp"/>
		</xsl:call-template>
		<xsl:apply-templates select="./cce11:Domicilio"/>
	</xsl:template>
	<xsl:template match="cce11:Propietario">
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@NumRegIdTrib"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@ResidenciaFiscal"/>
		</xsl:call-template>
	</xsl:template>
	<xsl:template match="cce11:Receptor">
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@NumRegIdTrib"/>
		</xsl:call-template>
		<xsl:apply-templates select="./cce11:Domicilio"/>
	</xsl:template>
	<xsl:template match="cce11:Destinatario">
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@NumRegIdTrib"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@Nombre"/>
		</xsl:call-template>
		<xsl:for-each select="./cce11:Domicilio">
			<xsl:apply-templates select="."/>
		</xsl:for-each>
	</xsl:template>
	<xsl:template match="cce11:Domicilio">
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@Calle"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@NumeroExterior"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@NumeroInterior"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@Colonia"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@Localidad"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@Referencia"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@Municipio"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@Estado"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@Pais"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@CodigoPostal"/>
		</xsl:call-template>
	</xsl:template>
	<xsl:template match="cce11:Mercancias">
		<xsl:for-each select="./cce11:Mercancia">
			<xsl:apply-templates select="."/>
		</xsl:for-each>
	</xsl:template>
	<xsl:template match="cce11:Mercancia">
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@NoIdentificacion"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@FraccionArancelaria"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@CantidadAduana"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@UnidadAduana"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@ValorUnitarioAduana"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@ValorDolares"/>
		</xsl:call-template>
		<xsl:for-each select="./cce11:DescripcionesEspecificas">
			<xsl:apply-templates select="."/>
		</xsl:for-each>
	</xsl:template>
	<xsl:template match="cce11:DescripcionesEspecificas">
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@Marca"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@Modelo"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@SubModelo"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@NumeroSerie"/>
		</xsl:call-template>
	</xsl:template>
	<xsl:template match="pago10:Pagos">
		<!-- Complemento para recepción de pagos 1.0 -->
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@Version"/>
		</xsl:call-template>
		<xsl:for-each select="./pago10:Pago">
			<xsl:apply-templates select="."/>
		</xsl:for-each>
	</xsl:template>
	<xsl:template match="pago10:Pago">
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@FechaPago"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@FormaDePagoP"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@MonedaP"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@TipoCambioP"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@Monto"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@NumOperacion"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@RfcEmisorCtaOrd"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@NomBancoOrdExt"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@CtaOrdenante"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@RfcEmisorCtaBen"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@CtaBeneficiario"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@TipoCadPago"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@CertPago"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@CadPago"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@SelloPago"/>
		</xsl:call-template>
		<xsl:for-each select="./pago10:DoctoRelacionado">
			<xsl:apply-templates select="."/>
		</xsl:for-each>
		<xsl:for-each select="./pago10:Impuestos">
			<xsl:apply-templates select="."/>
		</xsl:for-each>
	</xsl:template>
	<xsl:template match="pago10:DoctoRelacionado">
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@IdDocumento"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@Serie"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@Folio"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@MonedaDR"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@TipoCambioDR"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@MetodoDePagoDR"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@NumParcialidad"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@ImpSaldoAnt"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@ImpPagado"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@ImpSaldoInsoluto"/>
		</xsl:call-template>
	</xsl:template>
	<xsl:template match="pago10:Impuestos">
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@TotalImpuestosRetenidos"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@TotalImpuestosTrasladados"/>
		</xsl:call-template>
		<xsl:apply-templates select="./pago10:Retenciones"/>
		<xsl:apply-templates select="./pago10:Traslados"/>
	</xsl:template>
	<xsl:template match="pago10:Retenciones">
		<xsl:for-each select="./pago10:Retencion">
			<xsl:apply-templates select="."/>
		</xsl:for-each>
	</xsl:template>
	<xsl:template match="pago10:Retencion">
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@Impuesto"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@Importe"/>
		</xsl:call-template>
	</xsl:template>
	<xsl:template match="pago10:Traslados">
		<xsl:for-each select="./pago10:Traslado">
			<xsl:apply-templates select="."/>
		</xsl:for-each>
	</xsl:template>
	<xsl:template match="pago10:Traslado">
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@Impuesto"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@TipoFactor"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@TasaOCuota"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@Importe"/>
		</xsl:call-template>
	</xsl:template>
	<xsl:template match="cartaporte20:CartaPorte">
		<!-- Complemento Carta Porte 2.0 -->
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@Version"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@TranspInternac"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@EntradaSalidaMerc"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@PaisOrigenDestino"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@ViaEntradaSalida"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@TotalDistRec"/>
		</xsl:call-template>
		<xsl:apply-templates select="./cartaporte20:Ubicaciones"/>
		<xsl:apply-templates select="./cartaporte20:Mercancias"/>
		<xsl:apply-templates select="./cartaporte20:FiguraTransporte"/>
	</xsl:template>
	<xsl:template match="cartaporte20:Ubicaciones">
		<xsl:for-each select="./cartaporte20:Ubicacion">
			<xsl:apply-templates select="."/>
		</xsl:for-each>
	</xsl:template>
	<xsl:template match="cartaporte20:Ubicacion">
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@TipoUbicacion"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@IDUbicacion"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@RFCRemitenteDestinatario"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@NombreRemitenteDestinatario"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@NumRegIdTrib"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@ResidenciaFiscal"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@NumEstacion"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@NombreEstacion"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@NavegacionTrafico"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@FechaHoraSalidaLlegada"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@TipoEstacion"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@DistanciaRecorrida"/>
		</xsl:call-template>
		<xsl:apply-templates select="./cartaporte20:Domicilio"/>
	</xsl:template>
	<xsl:template match="cartaporte20:Domicilio">
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@Calle"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@NumeroExterior"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@NumeroInterior"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@Colonia"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@Localidad"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@Referencia"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@Municipio"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@Estado"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@Pais"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@CodigoPostal"/>
		</xsl:call-template>
	</xsl:template>
	<xsl:template match="cartaporte20:Mercancias">
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@PesoBrutoTotal"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@UnidadPeso"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@PesoNetoTotal"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@NumTotalMercancias"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@CargoPorTasacion"/>
		</xsl:call-template>
		<xsl:for-each select="./cartaporte20:Mercancia">
			<xsl:apply-templates select="."/>
		</xsl:for-each>
		<xsl:apply-templates select="./cartaporte20:Autotransporte"/>
		<xsl:apply-templates select="./cartaporte20:TransporteMaritimo"/>
		<xsl:apply-templates select="./cartaporte20:TransporteAereo"/>
		<xsl:apply-templates select="./cartaporte20:TransporteFerroviario"/>
	</xsl:template>
	<xsl:template match="cartaporte20:Mercancia">
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@BienesTransp"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@ClaveSTCC"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@Descripcion"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@Cantidad"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@ClaveUnidad"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@Unidad"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@Dimensiones"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@MaterialPeligroso"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@CveMaterialPeligroso"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@Embalaje"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@DescripEmbalaje"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@PesoEnKg"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@ValorMercancia"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@Moneda"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@FraccionArancelaria"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@UUIDComercioExt"/>
		</xsl:call-template>
		<xsl:for-each select="./cartaporte20:Pedimentos">
			<xsl:apply-templates select="."/>
		</xsl:for-each>
		<xsl:for-each select="./cartaporte20:GuiasIdentificacion">
			<xsl:apply-templates select="."/>
		</xsl:for-each>
		<xsl:for-each select="./cartaporte20:CantidadTransporta">
			<xsl:apply-templates select="."/>
		</xsl:for-each>
		<xsl:apply-templates select="./cartaporte20:DetalleMercancia"/>
	</xsl:template>
	<xsl:template match="cartaporte20:Pedimentos">
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@Pedimento"/>
		</xsl:call-template>
	</xsl:template>
	<xsl:template match="cartaporte20:GuiasIdentificacion">
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@NumeroGuiaIdentificacion"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@DescripGuiaIdentificacion"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@PesoGuiaIdentificacion"/>
		</xsl:call-template>
	</xsl:template>
	<xsl:template match="cartaporte20:CantidadTransporta">
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@Cantidad"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@IDOrigen"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@IDDestino"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@CvesTransporte"/>
		</xsl:call-template>
	</xsl:template>
	<xsl:template match="cartaporte20:DetalleMercancia">
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@UnidadPesoMerc"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@PesoBruto"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@PesoNeto"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@PesoTara"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@NumPiezas"/>
		</xsl:call-template>
	</xsl:template>
	<xsl:template match="cartaporte20:Autotransporte">
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@PermSCT"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@NumPermisoSCT"/>
		</xsl:call-template>
		<xsl:apply-templates select="./cartaporte20:IdentificacionVehicular"/>
		<xsl:apply-templates select="./cartaporte20:Seguros"/>
		<xsl:apply-templates select="./cartaporte20:Remolques"/>
	</xsl:template>
	<xsl:template match="cartaporte20:IdentificacionVehicular">
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@ConfigVehicular"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@PlacaVM"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@AnioModeloVM"/>
		</xsl:call-template>
	</xsl:template>
	<xsl:template match="cartaporte20:Seguros">
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@AseguraRespCivil"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@PolizaRespCivil"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@AseguraMedAmbiente"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@PolizaMedAmbiente"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@AseguraCarga"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@PolizaCarga"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@PrimaSeguro"/>
		</xsl:call-template>
	</xsl:template>
	<xsl:template match="cartaporte20:Remolques">
		<xsl:for-each select="./cartaporte20:Remolque">
			<xsl:apply-templates select="."/>
		</xsl:for-each>
	</xsl:template>
	<xsl:template match="cartaporte20:Remolque">
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@SubTipoRem"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@Placa"/>
		</xsl:call-template>
	</xsl:template>
	<xsl:template match="cartaporte20:TransporteMaritimo">
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@PermSCT"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@NumPermisoSCT"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@NombreAseg"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@NumPolizaSeguro"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@TipoEmbarcacion"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@Matricula"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@NumeroOMI"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@AnioEmbarcacion"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@NombreEmbarc"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@NacionalidadEmbarc"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@UnidadesDeArqBruto"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@TipoCarga"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@NumCertITC"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@Eslora"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@Manga"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@Calado"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@LineaNaviera"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@NombreAgenteNaviero"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@NumAutorizacionNaviero"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@NumViaje"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@NumConocEmbarc"/>
		</xsl:call-template>
		<xsl:for-each select="./cartaporte20:Contenedor">
			<xsl:apply-templates select="."/>
		</xsl:for-each>
	</xsl:template>
	<xsl:template match="cartaporte20:TransporteMaritimo/cartaporte20:Contenedor">
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@MatriculaContenedor"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@TipoContenedor"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@NumPrecinto"/>
		</xsl:call-template>
	</xsl:template>
	<xsl:template match="cartaporte20:TransporteAereo">
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@PermSCT"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@NumPermisoSCT"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@MatriculaAeronave"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@NombreAseg"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@NumPolizaSeguro"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@NumeroGuia"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@LugarContrato"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@CodigoTransportista"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@RFCEmbarcador"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@NumRegIdTribEmbarc"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@ResidenciaFiscalEmbarc"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@NombreEmbarcador"/>
		</xsl:call-template>
	</xsl:template>
	<xsl:template match="cartaporte20:TransporteFerroviario">
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@TipoDeServicio"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@TipoDeTrafico"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@NombreAseg"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@NumPolizaSeguro"/>
		</xsl:call-template>
		<xsl:for-each select="./cartaporte20:DerechosDePaso">
			<xsl:apply-templates select="."/>
		</xsl:for-each>
		<xsl:for-each select="./cartaporte20:Carro">
			<xsl:apply-templates select="."/>
		</xsl:for-each>
	</xsl:template>
	<xsl:template match="cartaporte20:DerechosDePaso">
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@TipoDerechoDePaso"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@KilometrajePagado"/>
		</xsl:call-template>
	</xsl:template>
	<xsl:template match="cartaporte20:Carro">
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@TipoCarro"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@MatriculaCarro"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@GuiaCarro"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@ToneladasNetasCarro"/>
		</xsl:call-template>
		<xsl:for-each select="./cartaporte20:Contenedor">
			<xsl:apply-templates select="."/>
		</xsl:for-each>
	</xsl:template>
	<xsl:template match="cartaporte20:Carro/cartaporte20:Contenedor">
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@TipoContenedor"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@PesoContenedorVacio"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@PesoNetoMercancia"/>
		</xsl:call-template>
	</xsl:template>
	<xsl:template match="cartaporte20:FiguraTransporte">
		<xsl:for-each select="./cartaporte20:TiposFigura">
			<xsl:apply-templates select="."/>
		</xsl:for-each>
	</xsl:template>
	<xsl:template match="cartaporte20:TiposFigura">
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@TipoFigura"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@RFCFigura"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@NumLicencia"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@NombreFigura"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@NumRegIdTribFigura"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@ResidenciaFiscalFigura"/>
		</xsl:call-template>
		<xsl:for-each select="./cartaporte20:PartesTransporte">
			<xsl:apply-templates select="."/>
		</xsl:for-each>
		<xsl:apply-templates select="./cartaporte20:Domicilio"/>
	</xsl:template>
	<xsl:template match="cartaporte20:PartesTransporte">
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@ParteTransporte"/>
		</xsl:call-template>
	</xsl:template>
	<xsl:template match="implocal:ImpuestosLocales">
		<!-- Complemento de impuestos locales 1.0 -->
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@version"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@TotaldeRetenciones"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@TotaldeTraslados"/>
		</xsl:call-template>
		<xsl:for-each select="./implocal:RetencionesLocales">
			<xsl:call-template name="Requerido">
				<xsl:with-param name="valor" select="./@ImpLocRetenido"/>
			</xsl:call-template>
			<xsl:call-template name="Requerido">
				<xsl:with-param name="valor" select="./@TasadeRetencion"/>
			</xsl:call-template>
			<xsl:call-template name="Requerido">
				<xsl:with-param name="valor" select="./@Importe"/>
			</xsl:call-template>
		</xsl:for-each>
		<xsl:for-each select="./implocal:TrasladosLocales">
			<xsl:call-template name="Requerido">
				<xsl:with-param name="valor" select="./@ImpLocTrasladado"/>
			</xsl:call-template>
			<xsl:call-template name="Requerido">
				<xsl:with-param name="valor" select="./@TasadeTraslado"/>
			</xsl:call-template>
			<xsl:call-template name="Requerido">
				<xsl:with-param name="valor" select="./@Importe"/>
			</xsl:call-template>
		</xsl:for-each>
	</xsl:template>
	<xsl:template match="iedu:instEducativas">
		<!-- Complemento concepto de instituciones educativas privadas 1.0 -->
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@version"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@nombreAlumno"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@CURP"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@nivelEducativo"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@autRVOE"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@rfcPago"/>
		</xsl:call-template>
	</xsl:template>
	<xsl:template match="detallista:detallista">
		<!-- Complemento detallista 1.3.1 -->
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@type"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@contentVersion"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@documentStructureVersion"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@documentStatus"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./detallista:requestForPaymentIdentification/detallista:entityType"/>
		</xsl:call-template>
		<xsl:for-each select="./detallista:specialInstruction">
			<xsl:call-template name="Requerido">
				<xsl:with-param name="valor" select="./@code"/>
			</xsl:call-template>
			<xsl:for-each select="./detallista:text">
				<xsl:call-template name="Requerido">
					<xsl:with-param name="valor" select="."/>
				</xsl:call-template>
			</xsl:for-each>
		</xsl:for-each>
		<xsl:for-each select="./detallista:orderIdentification/detallista:referenceIdentification">
			<xsl:call-template name="Requerido">
				<xsl:with-param name="valor" select="."/>
			</xsl:call-template>
			<xsl:call-template name="Requerido">
				<xsl:with-param name="valor" select="./@type"/>
			</xsl:call-template>
		</xsl:for-each>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./detallista:orderIdentification/detallista:ReferenceDate"/>
		</xsl:call-template>
		<xsl:for-each select="./detallista:AdditionalInformation/detallista:referenceIdentification">
			<xsl:call-template name="Requerido">
				<xsl:with-param name="valor" select="."/>
			</xsl:call-template>
			<xsl:call-template name="Requerido">
				<xsl:with-param name="valor" select="./@type"/>
			</xsl:call-template>
		</xsl:for-each>
		<xsl:for-each select="./detallista:DeliveryNote/detallista:referenceIdentification">
			<xsl:call-template name="Requerido">
				<xsl:with-param name="valor" select="."/>
			</xsl:call-template>
		</xsl:for-each>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./detallista:DeliveryNote/detallista:ReferenceDate"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./detallista:buyer/detallista:gln"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./detallista:buyer/detallista:contactInformation/detallista:personOrDepartmentName/detallista:text"/>
		</xsl:call-template>
		<xsl:for-each select="./detallista:seller">
			<xsl:call-template name="Requerido">
				<xsl:with-param name="valor" select="./detallista:gln"/>
			</xsl:call-template>
			<xsl:call-template name="Requerido">
				<xsl:with-param name="valor" select="./detallista:alternatePartyIdentification"/>
			</xsl:call-template>
			<xsl:call-template name="Requerido">
				<xsl:with-param name="valor" select="./detallista:alternatePartyIdentification/@type"/>
			</xsl:call-template>
		</xsl:for-each>
		<xsl:for-each select="./detallista:shipTo">
			<xsl:call-template name="Opcional">
				<xsl:with-param name="valor" select="./detallista:gln"/>
			</xsl:call-template>
			<xsl:call-template name="Opcional">
				<xsl:with-param name="valor" select="./detallista:nameAndAddress/detallista:name"/>
			</xsl:call-template>
			<xsl:call-template name="Opcional">
				<xsl:with-param name="valor" select="./detallista:nameAndAddress/detallista:streetAddressOne"/>
			</xsl:call-template>
			<xsl:call-template name="Opcional">
				<xsl:with-param name="valor" select="./detallista:nameAndAddress/detallista:city"/>
			</xsl:call-template>
			<xsl:call-template name="Opcional">
				<xsl:with-param name="valor" select="./detallista:nameAndAddress/detallista:postalCode"/>
			</xsl:call-template>
		</xsl:for-each>
		<xsl:for-each select="./detallista:InvoiceCreator">
			<xsl:call-template name="Opcional">
				<xsl:with-param name="valor" select="./detallista:gln"/>
			</xsl:call-template>
			<xsl:call-template name="Requerido">
				<xsl:with-param name="valor" select="./detallista:alternatePartyIdentification"/>
			</xsl:call-template>
			<xsl:call-template name="Requerido">
				<xsl:with-param name="valor" select="./detallista:alternatePartyIdentification/@type"/>
			</xsl:call-template>
			<xsl:call-template name="Opcional">
				<xsl:with-param name="valor" select="./detallista:nameAndAddress/detallista:name"/>
			</xsl:call-template>
			<xsl:call-template name="Opcional">
				<xsl:with-param name="valor" select="./detallista:nameAndAddress/detallista:streetAddressOne"/>
			</xsl:call-template>
			<xsl:call-template name="Opcional">
				<xsl:with-param name="valor" select="./detallista:nameAndAddress/detallista:city"/>
			</xsl:call-template>
			<xsl:call-template name="Opcional">
				<xsl:with-param name="valor" select="./detallista:nameAndAddress/detallista:postalCode"/>
			</xsl:call-template>
		</xsl:for-each>
		<xsl:for-each select="./detallista:Customs">
			<xsl:call-template name="Requerido">
				<xsl:with-param name="valor" select="./detallista:gln"/>
			</xsl:call-template>
		</xsl:for-each>
		<xsl:for-each select="./detallista:currency">
			<xsl:call-template name="Requerido">
				<xsl:with-param name="valor" select="./@currencyISOCode"/>
			</xsl:call-template>
			<xsl:for-each select="./detallista:currencyFunction">
				<xsl:call-template name="Requerido">
					<xsl:with-param name="valor" select="."/>
				</xsl:call-template>
			</xsl:for-each>
			<xsl:call-template name="Opcional">
				<xsl:with-param name="valor" select="./detallista:rateOfChange"/>
			</xsl:call-template>
		</xsl:for-each>
		<xsl:for-each select="./detallista:paymentTerms">
			<xsl:call-template name="Requerido">
				<xsl:with-param name="valor" select="./@paymentTermsEvent"/>
			</xsl:call-template>
			<xsl:call-template name="Opcional">
				<xsl:with-param name="valor" select="./@PaymentTermsRelationTime"/>
			</xsl:call-template>
			<xsl:for-each select="./detallista:netPayment">
				<xsl:call-template name="Requerido">
					<xsl:with-param name="valor" select="./@netPaymentTermsType"/>
				</xsl:call-template>
				<xsl:for-each select="./detallista:paymentTimePeriod/detallista:timePeriodDue">
					<xsl:call-template name="Requerido">
						<xsl:with-param name="valor" select="./@timePeriod"/>
					</xsl:call-template>
					<xsl:call-template name="Requerido">
						<xsl:with-param name="valor" select="./detallista:value"/>
					</xsl:call-template>
				</xsl:for-each>
			</xsl:for-each>
			<xsl:for-each select="./detallista:discountPayment">
				<xsl:call-template name="Requerido">
					<xsl:with-param name="valor" select="./@discountType"/>
				</xsl:call-template>
				<xsl:call-template name="Requerido">
					<xsl:with-param name="valor" select="./detallista:percentage"/>
				</xsl:call-template>
			</xsl:for-each>
		</xsl:for-each>
		<xsl:for-each select="./detallista:allowanceCharge">
			<xsl:call-template name="Requerido">
				<xsl:with-param name="valor" select="./@allowanceChargeType"/>
			</xsl:call-template>
			<xsl:call-template name="Requerido">
				<xsl:with-param name="valor" select="./@settlementType"/>
			</xsl:call-template>
			<xsl:call-template name="Opcional">
				<xsl:with-param name="valor" select="./@sequenceNumber"/>
			</xsl:call-template>
			<xsl:call-template name="Opcional">
				<xsl:with-param name="valor" select="./detallista:specialServicesType"/>
			</xsl:call-template>
			<xsl:for-each select="./detallista:monetaryAmountOrPercentage/detallista:rate">
				<xsl:call-template name="Requerido">
					<xsl:with-param name="valor" select="./@base"/>
				</xsl:call-template>
				<xsl:call-template name="Requerido">
					<xsl:with-param name="valor" select="./detallista:percentage"/>
				</xsl:call-template>
			</xsl:for-each>
		</xsl:for-each>
		<xsl:for-each select="./detallista:lineItem">
			<xsl:call-template name="Opcional">
				<xsl:with-param name="valor" select="./@type"/>
			</xsl:call-template>
			<xsl:call-template name="Opcional">
				<xsl:with-param name="valor" select="./@number"/>
			</xsl:call-template>
			<xsl:call-template name="Requerido">
				<xsl:with-param name="valor" select="./detallista:tradeItemIdentification/detallista:gtin"/>
			</xsl:call-template>
			<xsl:for-each select="./detallista:alternateTradeItemIdentification">
				<xsl:call-template name="Requerido">
					<xsl:with-param name="valor" select="."/>
				</xsl:call-template>
				<xsl:call-template name="Requerido">
					<xsl:with-param name="valor" select="./@type"/>
				</xsl:call-template>
			</xsl:for-each>
			<xsl:for-each select="./detallista:tradeItemDescriptionInformation">
				<xsl:call-template name="Opcional">
					<xsl:with-param name="valor" select="./@language"/>
				</xsl:call-template>
				<xsl:call-template name="Requerido">
					<xsl:with-param name="valor" select="./detallista:longText"/>
				</xsl:call-template>
			</xsl:for-each>
			<xsl:call-template name="Requerido">
				<xsl:with-param name="valor" select="./detallista:invoicedQuantity"/>
			</xsl:call-template>
			<xsl:call-template name="Requerido">
				<xsl:with-param name="valor" select="./detallista:invoicedQuantity/@unitOfMeasure"/>
			</xsl:call-template>
			<xsl:for-each select="./detallista:aditionalQuantity">
				<xsl:call-template name="Requerido">
					<xsl:with-param name="valor" select="."/>
				</xsl:call-template>
				<xsl:call-template name="Requerido">
					<xsl:with-param name="valor" select="./@QuantityType"/>
				</xsl:call-template>
			</xsl:for-each>
			<xsl:call-template name="Opcional">
				<xsl:with-param name="valor" select="./detallista:grossPrice/detallista:Amount"/>
			</xsl:call-template>
			<xsl:call-template name="Opcional">
				<xsl:with-param name="valor" select="./detallista:netPrice/detallista:Amount"/>
			</xsl:call-template>
			<xsl:for-each select="./detallista:AdditionalInformation/detallista:referenceIdentification">
				<xsl:call-template name="Requerido">
					<xsl:with-param name="valor" select="."/>
				</xsl:call-template>
				<xsl:call-template name="Requerido">
					<xsl:with-param name="valor" select="./@type"/>
				</xsl:call-template>
			</xsl:for-each>
			<xsl:for-each select="./detallista:Customs">
				<xsl:call-template name="Opcional">
					<xsl:with-param name="valor" select="./detallista:gln"/>
				</xsl:call-template>
				<xsl:for-each select="./detallista:alternatePartyIdentification">
					<xsl:call-template name="Requerido">
						<xsl:with-param name="valor" select="."/>
					</xsl:call-template>
					<xsl:call-template name="Requerido">
						<xsl:with-param name="valor" select="./@type"/>
					</xsl:call-template>
				</xsl:for-each>
				<xsl:call-template name="Requerido">
					<xsl:with-param name="valor" select="./detallista:ReferenceDate"/>
				</xsl:call-template>
				<xsl:call-template name="Requerido">
					<xsl:with-param name="valor" select="./detallista:nameAndAddress/detallista:name"/>
				</xsl:call-template>
			</xsl:for-each>
			<xsl:for-each select="./detallista:LogisticUnits/detallista:serialShippingContainerCode">
				<xsl:call-template name="Requerido">
					<xsl:with-param name="valor" select="."/>
				</xsl:call-template>
				<xsl:call-template name="Requerido">
					<xsl:with-param name="valor" select="./@type"/>
				</xsl:call-template>
			</xsl:for-each>
			<xsl:for-each select="./detallista:palletInformation">
				<xsl:call-template name="Requerido">
					<xsl:with-param name="valor" select="./detallista:palletQuantity"/>
				</xsl:call-template>
				<xsl:for-each select="./detallista:description">
					<xsl:call-template name="Requerido">
						<xsl:with-param name="valor" select="."/>
					</xsl:call-template>
					<xsl:call-template name="Requerido">
						<xsl:with-param name="valor" select="./@type"/>
					</xsl:call-template>
				</xsl:for-each>
				<xsl:call-template name="Requerido">
					<xsl:with-param name="valor" select="./detallista:transport/detallista:methodOfPayment"/>
				</xsl:call-template>
			</xsl:for-each>
			<xsl:for-each select="./detallista:extendedAttributes/detallista:lotNumber">
				<xsl:call-template name="Requerido">
					<xsl:with-param name="valor" select="."/>
				</xsl:call-template>
				<xsl:call-template name="Opcional">
					<xsl:with-param name="valor" select="./@productionDate"/>
				</xsl:call-template>
			</xsl:for-each>
			<xsl:for-each select="./detallista:allowanceCharge">
				<xsl:call-template name="Requerido">
					<xsl:with-param name="valor" select="./@allowanceChargeType"/>
				</xsl:call-template>
				<xsl:call-template name="Opcional">
					<xsl:with-param name="valor" select="./@settlementType"/>
				</xsl:call-template>
				<xsl:call-template name="Opcional">
					<xsl:with-param name="valor" select="./@sequenceNumber"/>
				</xsl:call-template>
				<xsl:call-template name="Opcional">
					<xsl:with-param name="valor" select="./detallista:specialServicesType"/>
				</xsl:call-template>
				<xsl:call-template name="Requerido">
					<xsl:with-param name="valor" select="./detallista:monetaryAmountOrPercentage/detallista:percentagePerUnit"/>
				</xsl:call-template>
				<xsl:call-template name="Opcional">
					<xsl:with-param name="valor" select="./detallista:monetaryAmountOrPercentage/detallista:ratePerUnit/detallista:amountPerUnit"/>
				</xsl:call-template>
			</xsl:for-each>
			<xsl:for-each select="./detallista:tradeItemTaxInformation">
				<xsl:call-template name="Requerido">
					<xsl:with-param name="valor" select="./detallista:taxTypeDescription"/>
				</xsl:call-template>
				<xsl:call-template name="Opcional">
					<xsl:with-param name="valor" select="./detallista:referenceNumber"/>
				</xsl:call-template>
				<xsl:for-each select="./detallista:tradeItemTaxAmount">
					<xsl:call-template name="Requerido">
						<xsl:with-param name="valor" select="./detallista:taxPercentage"/>
					</xsl:call-template>
					<xsl:call-template name="Requerido">
						<xsl:with-param name="valor" select="./detallista:taxAmount"/>
					</xsl:call-template>
				</xsl:for-each>
				<xsl:call-template name="Opcional">
					<xsl:with-param name="valor" select="./detallista:taxCategory"/>
				</xsl:call-template>
			</xsl:for-each>
			<xsl:call-template name="Opcional">
				<xsl:with-param name="valor" select="./detallista:totalLineAmount/detallista:grossAmount/detallista:Amount"/>
			</xsl:call-template>
			<xsl:call-template name="Requerido">
				<xsl:with-param name="valor" select="./detallista:totalLineAmount/detallista:netAmount/detallista:Amount"/>
			</xsl:call-template>
		</xsl:for-each>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./detallista:totalAmount/detallista:Amount"/>
		</xsl:call-template>
		<xsl:for-each select="./detallista:TotalAllowanceCharge">
			<xsl:call-template name="Requerido">
				<xsl:with-param name="valor" select="./@allowanceOrChargeType"/>
			</xsl:call-template>
			<xsl:call-template name="Opcional">
				<xsl:with-param name="valor" select="./detallista:specialServicesType"/>
			</xsl:call-template>
			<xsl:call-template name="Opcional">
				<xsl:with-param name="valor" select="./detallista:Amount"/>
			</xsl:call-template>
		</xsl:for-each>
	</xsl:template>
</xsl:stylesheet>
