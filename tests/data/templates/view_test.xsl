<?xml version="1.0" encoding="utf-8"?>
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:template match="/movieInfo">
    <HTML><BODY><p>Test view of <xsl:value-of select="title"/></p></BODY></HTML>
  </xsl:template>
</xsl:stylesheet>
