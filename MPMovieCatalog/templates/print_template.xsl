<?xml version="1.0" encoding="utf-8"?>
<!-- The print dialog's custom layout: PRINTSTYLE is the filled print_template.css, HEADERDATA and
     BODYDATA the header and value cells of the chosen fields. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="xml" omit-xml-declaration="yes" indent="yes"/>
  <xsl:param name="reportTitle"/>
  <xsl:param name="thumbnails" select="false()"/>
  <xsl:param name="shading" select="false()"/>

  <xsl:template match="/movies">
    <HTML>
      <HEAD>
        <TITLE><xsl:value-of select="$reportTitle"/></TITLE>
        <STYLE><PRINTSTYLE/></STYLE>
      </HEAD>
      <BODY>
        <h1><xsl:value-of select="$reportTitle"/></h1>
        <table>
          <tr>
            <xsl:if test="$thumbnails"><th/></xsl:if>
            <HEADERDATA/>
          </tr>
          <xsl:for-each select="movieInfo">
            <tr>
              <xsl:if test="$shading and position() mod 2 = 0"><xsl:attribute name="class">shaded</xsl:attribute></xsl:if>
              <xsl:if test="$thumbnails"><td><xsl:if test="picture != ''"><img class="thumb" src="{picture}" alt=""/></xsl:if></td></xsl:if>
              <BODYDATA/>
            </tr>
          </xsl:for-each>
        </table>
      </BODY>
    </HTML>
  </xsl:template>
</xsl:stylesheet>
