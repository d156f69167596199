<?xml version="1.0" encoding="utf-8"?>
<!-- A ready-made print layout: title, year, director, genres and plot of each movie. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="xml" omit-xml-declaration="yes" indent="yes"/>

  <xsl:template match="/movies">
    <HTML>
      <HEAD>
        <TITLE>Movies</TITLE>
        <STYLE>body { font-family: Arial; font-size: 9pt; } h2 { font-size: 11pt; color: #046688; margin-bottom: 2px; }</STYLE>
      </HEAD>
      <BODY>
        <xsl:for-each select="movieInfo">
          <h2><xsl:value-of select="title"/><xsl:if test="year != ''"> (<xsl:value-of select="year"/>)</xsl:if></h2>
          <p>
            <xsl:value-of select="/movies/metadata/field[@name='Director']/@label"/>: <xsl:value-of select="director"/><br/>
            <xsl:value-of select="/movies/metadata/field[@name='Genres']/@label"/>: <xsl:for-each select="genres/genre"><xsl:if test="position() &gt; 1">, </xsl:if><xsl:value-of select="."/></xsl:for-each><br/>
            <xsl:value-of select="description"/>
          </p>
        </xsl:for-each>
      </BODY>
    </HTML>
  </xsl:template>
</xsl:stylesheet>
