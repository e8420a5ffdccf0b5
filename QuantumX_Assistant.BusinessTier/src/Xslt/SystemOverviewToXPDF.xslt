<?xml version="1.0" encoding="utf-8"?>
<!-- System overview (see DeviceHelper.CreateSystemOverviewPdf) as a page for XPDF: the PC and a block per module. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns:fo="http://www.w3.org/1999/XSL/Format">
  <xsl:output method="xml" indent="yes" encoding="utf-8"/>
  <xsl:template match="/SystemOverview">
    <fo:root>
      <fo:layout-master-set>
        <fo:simple-page-master master-name="A4" page-height="29.7cm" page-width="21cm" margin="2cm">
          <fo:region-body/>
        </fo:simple-page-master>
      </fo:layout-master-set>
      <fo:page-sequence master-reference="A4">
        <fo:flow flow-name="xsl-region-body">
          <fo:block font-size="14pt" font-weight="bold">System overview</fo:block>
          <fo:block><xsl:value-of select="AppName"/> - <xsl:value-of select="CreationDate"/></fo:block>
          <fo:block>CPU: <xsl:value-of select="System/CPU"/>, RAM: <xsl:value-of select="System/RAM"/>, OS: <xsl:value-of select="System/OSVersion"/></fo:block>
          <xsl:for-each select="Device">
            <fo:block space-before="6pt" font-weight="bold"><xsl:value-of select="Type"/> - <xsl:value-of select="Name"/> (<xsl:value-of select="SerialNo"/>)</fo:block>
            <xsl:for-each select="*[not(self::Type or self::Name or self::SerialNo)]">
              <fo:block><xsl:value-of select="local-name()"/>: <xsl:value-of select="."/></fo:block>
            </xsl:for-each>
          </xsl:for-each>
        </fo:flow>
      </fo:page-sequence>
    </fo:root>
  </xsl:template>
</xsl:stylesheet>
