<?xml version="1.0" encoding="utf-8"?>
<!-- The HTML export's custom list: EXPORTSTYLE is the filled exportindex_template.css, HEADERDATA and
     BODYDATA the header and value cells of the chosen fields. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="xml" omit-xml-declaration="yes" indent="yes"/>
  <xsl:param name="pageTitle"/>
  <xsl:param name="details" select="false()"/>
  <xsl:param name="includeCreationDate" select="false()"/>
  <xsl:param name="thumbnails" select="false()"/>
  <xsl:param name="shading" select="false()"/>

  <xsl:template match="/movies">
    <HTML>
      <HEAD>
        <TITLE><xsl:value-of select="$pageTitle"/></TITLE>
        <STYLE><EXPORTSTYLE/></STYLE>
      </HEAD>
      <BODY>
        <h1><xsl:value-of select="$pageTitle"/></h1>
        <div class="navigation">
          <xsl:for-each select="navigation/*">
            <xsl:variable name="text"><xsl:choose><xsl:when test="@pagenum"><xsl:value-of select="@pagenum"/></xsl:when><xsl:otherwise><xsl:value-of select="substring-before(name(), 'link')"/></xsl:otherwise></xsl:choose></xsl:variable>
            <xsl:choose><xsl:when test="@url != ''"><a href="{@url}"><xsl:value-of select="$text"/></a></xsl:when><xsl:otherwise><b><xsl:value-of select="$text"/></b></xsl:otherwise></xsl:choose><xsl:text> </xsl:text>
          </xsl:for-each>
        </div>
        <table>
          <tr>
            <xsl:if test="$thumbnails"><th/></xsl:if>
            <xsl:if test="$details"><th/></xsl:if>
            <HEADERDATA/>
          </tr>
          <xsl:for-each select="movieInfo">
            <tr>
              <xsl:if test="$shading and position() mod 2 = 0"><xsl:attribute name="class">shaded</xsl:attribute></xsl:if>
              <xsl:if test="$thumbnails"><td><xsl:if test="picture != ''"><img src="images/{id}t.jpg" alt=""/></xsl:if></td></xsl:if>
              <xsl:if test="$details"><td><a href="details/{id}.html">&#187;</a></td></xsl:if>
              <BODYDATA/>
            </tr>
          </xsl:for-each>
        </table>
        <xsl:if test="$includeCreationDate"><p><xsl:value-of select="@creationDate"/></p></xsl:if>
      </BODY>
    </HTML>
  </xsl:template>
</xsl:stylesheet>
