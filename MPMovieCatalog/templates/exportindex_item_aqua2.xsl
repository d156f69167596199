<?xml version="1.0" encoding="utf-8"?>
<!-- A ready-made index layout of the HTML export: a list of the movies with their thumbnails. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="xml" omit-xml-declaration="yes" indent="yes"/>
  <xsl:param name="pageTitle"/>
  <xsl:param name="details" select="false()"/>

  <xsl:template match="/movies">
    <HTML>
      <HEAD>
        <TITLE><xsl:value-of select="$pageTitle"/></TITLE>
        <LINK rel="stylesheet" type="text/css" href="exportindex_item_aqua2.css"/>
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
          <xsl:for-each select="movieInfo">
            <tr>
              <td><xsl:if test="picture != ''"><img src="images/{id}t.jpg" alt=""/></xsl:if></td>
              <td>
                <h2>
                  <xsl:choose>
                    <xsl:when test="$details"><a href="details/{id}.html"><xsl:value-of select="title"/></a></xsl:when>
                    <xsl:otherwise><xsl:value-of select="title"/></xsl:otherwise>
                  </xsl:choose>
                </h2>
                <xsl:value-of select="year"/><xsl:text> </xsl:text><xsl:value-of select="director"/><br/>
                <xsl:for-each select="genres/genre"><xsl:if test="position() &gt; 1">, </xsl:if><xsl:value-of select="."/></xsl:for-each>
              </td>
            </tr>
          </xsl:for-each>
        </table>
      </BODY>
    </HTML>
  </xsl:template>
</xsl:stylesheet>
