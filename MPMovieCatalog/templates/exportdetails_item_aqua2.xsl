<?xml version="1.0" encoding="utf-8"?>
<!-- A ready-made details page of the HTML export: one movie, the picture that HtmlExporter wrote
     and the links to the first, previous, next and last movie and up to its index page. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="xml" omit-xml-declaration="yes" indent="yes"/>

  <xsl:template match="/movieInfo">
    <HTML>
      <HEAD>
        <TITLE><xsl:value-of select="title"/></TITLE>
        <LINK rel="stylesheet" type="text/css" href="exportdetails_item_aqua2.css"/>
      </HEAD>
      <BODY>
        <div class="navigation">
          <xsl:for-each select="navigation/*">
            <xsl:variable name="text"><xsl:choose><xsl:when test="@pagenum"><xsl:value-of select="@pagenum"/></xsl:when><xsl:otherwise><xsl:value-of select="substring-before(name(), 'link')"/></xsl:otherwise></xsl:choose></xsl:variable>
            <xsl:choose><xsl:when test="@url != ''"><a href="{@url}"><xsl:value-of select="$text"/></a></xsl:when><xsl:otherwise><b><xsl:value-of select="$text"/></b></xsl:otherwise></xsl:choose><xsl:text> </xsl:text>
          </xsl:for-each>
        </div>
        <h1><xsl:value-of select="title"/><xsl:if test="year != ''"> (<xsl:value-of select="year"/>)</xsl:if></h1>
        <xsl:if test="picture != ''"><img src="../images/{id}.jpg" alt=""/></xsl:if>
        <table>
          <tr><th><xsl:value-of select="metadata/field[@name='Director']/@label"/></th><td><xsl:value-of select="director"/></td></tr>
          <tr><th><xsl:value-of select="metadata/field[@name='Writer']/@label"/></th><td><xsl:value-of select="writer"/></td></tr>
          <tr><th><xsl:value-of select="metadata/field[@name='Runtime']/@label"/></th><td><xsl:value-of select="runtime"/></td></tr>
          <tr><th><xsl:value-of select="metadata/field[@name='IMDBRating']/@label"/></th><td><xsl:value-of select="imdbRating"/></td></tr>
          <tr><th><xsl:value-of select="metadata/field[@name='Genres']/@label"/></th><td><xsl:for-each select="genres/genre"><xsl:if test="position() &gt; 1">, </xsl:if><xsl:value-of select="."/></xsl:for-each></td></tr>
          <tr><th><xsl:value-of select="metadata/field[@name='Actors']/@label"/></th><td><xsl:for-each select="actors/actor"><xsl:if test="position() &gt; 1">, </xsl:if><xsl:value-of select="."/></xsl:for-each></td></tr>
        </table>
        <p><xsl:value-of select="description"/></p>
      </BODY>
    </HTML>
  </xsl:template>
</xsl:stylesheet>
