<?xml version="1.0" encoding="utf-8"?>
<!-- Brings the system parameters a module reports into the form the updater reads (clSystemParameters);
     the modules report that form already, so every node is copied as it is. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="xml" encoding="utf-8" />
  <xsl:template match="@*|node()">
    <xsl:copy>
      <xsl:apply-templates select="@*|node()" />
    </xsl:copy>
  </xsl:template>
</xsl:stylesheet>
