<?xml version="1.0" encoding="UTF-8"?>
<!-- Cadena original de la constancia de retenciones e información de pagos 1.0, con el complemento de servicios de plataformas tecnológicas 1.0 -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform"
	xmlns:retenciones="http://www.sat.gob.mx/esquemas/retencionpago/1"
	xmlns:plataformasTecnologicas="http://www.sat.gob.mx/esquemas/retencionpago/1/PlataformasTecnologicas10">
	<xsl:output method="text" version="1.0" encoding="UTF-8" indent="no"/>
	<xsl:template match="/">
		<xsl:text>|</xsl:text>
		<xsl:apply-templates select="/retenciones:Retenciones"/>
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
	<xsl:template match="retenciones:Retenciones">
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@Version"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@NumCert"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@FolioInt"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@FechaExp"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@CveRetenc"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@DescRetenc"/>
		</xsl:call-template>
		<xsl:apply-templates select="./retenciones:Emisor"/>
		<xsl:apply-templates select="./retenciones:Receptor"/>
		<xsl:apply-templates select="./retenciones:Periodo"/>
		<xsl:apply-templates select="./retenciones:Totales"/>
		<xsl:for-each select="./retenciones:Complemento">
			<xsl:for-each select="./*">
				<xsl:apply-templates select="."/>
			</xsl:for-each>
		</xsl:for-each>
	</xsl:template>
	<xsl:template match="retenciones:Emisor">
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@RFCEmisor"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@NomDenRazSocE"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@CURPE"/>
		</xsl:call-template>
	</xsl:template>
	<xsl:template match="retenciones:Receptor">
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@Nacionalidad"/>
		</xsl:call-template>
		<xsl:apply-templates select="./retenciones:Nacional"/>
		<xsl:apply-templates select="./retenciones:Extranjero"/>
	</xsl:template>
	<xsl:template match="retenciones:Nacional">
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@RFCRecep"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@NomDenRazSocR"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@CURPR"/>
		</xsl:call-template>
	</xsl:template>
	<xsl:template match="retenciones:Extranjero">
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@NumRegIdTrib"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@NomDenRazSocR"/>
		</xsl:call-template>
	</xsl:template>
	<xsl:template match="retenciones:Periodo">
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@MesIni"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@MesFin"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@Ejerc"/>
		</xsl:call-template>
	</xsl:template>
	<xsl:template match="retenciones:Totales">
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@montoTotOperacion"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@montoTotGrav"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@montoTotExent"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@montoTotRet"/>
		</xsl:call-template>
		<xsl:for-each select="./retenciones:ImpRetenidos">
			<xsl:apply-templates select="."/>
		</xsl:for-each>
	</xsl:template>
	<xsl:template match="retenciones:ImpRetenidos">
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@BaseRet"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@Impuesto"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@montoRet"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@TipoPagoRet"/>
		</xsl:call-template>
	</xsl:template>
	<xsl:template match="plataformasTecnologicas:ServiciosPlataformasTecnologicas">
		<!-- Complemento de servicios de plataformas tecnológicas 1.0 -->
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@Version"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@Periodicidad"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@NumServ"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@MonTotServSIVA"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@TotalIVATrasladado"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@TotalIVARetenido"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@TotalISRRetenido"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@DifIVAEntregadoPrestServ"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@MonTotalporUsoPlataforma"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@MonTotalContribucionGubernamental"/>
		</xsl:call-template>
		<xsl:apply-templates select="./plataformasTecnologicas:Servicios"/>
	</xsl:template>
	<xsl:template match="plataformasTecnologicas:Servicios">
		<xsl:for-each select="./plataformasTecnologicas:DetallesDelServicio">
			<xsl:apply-templates select="."/>
		</xsl:for-each>
	</xsl:template>
	<xsl:template match="plataformasTecnologicas:DetallesDelServicio">
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@FormaPagoServ"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@TipoDeServ"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@SubTipServ"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@RFCTerceroAutorizado"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@FechaServ"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@PrecioServSinIVA"/>
		</xsl:call-template>
		<xsl:apply-templates select="./plataformasTecnologicas:ImpuestosTrasladadosdelServicio"/>
		<xsl:apply-templates select="./plataformasTecnologicas:ContribucionGubernamental"/>
		<xsl:apply-templates select="./plataformasTecnologicas:ComisionDelServicio"/>
	</xsl:template>
	<xsl:template match="plataformasTecnologicas:ImpuestosTrasladadosdelServicio">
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
			<xsl:with-param name="valor" select="./@TasaCuota"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@Importe"/>
		</xsl:call-template>
	</xsl:template>
	<xsl:template match="plataformasTecnologicas:ContribucionGubernamental">
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@ImpContrib"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@EntidadDondePagaLaContribucion"/>
		</xsl:call-template>
	</xsl:template>
	<xsl:template match="plataformasTecnologicas:ComisionDelServicio">
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@Base"/>
		</xsl:call-template>
		<xsl:call-template name="Opcional">
			<xsl:with-param name="valor" select="./@Porcentaje"/>
		</xsl:call-template>
		<xsl:call-template name="Requerido">
			<xsl:with-param name="valor" select="./@Importe"/>
		</xsl:call-template>
	</xsl:template>
</xsl:stylesheet>
