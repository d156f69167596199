<?xml version="1.0" encoding="utf-8"?>
<!-- The movie view: the fields of MovieInfo.ToXML's document with the captions of its metadata. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="xml" omit-xml-declaration="yes" indent="yes"/>

  <xsl:template name="row">
    <xsl:param name="field"/>
    <xsl:param name="value"/>
    <tr>
      <th><xsl:value-of select="/movieInfo/metadata/field[@name=$field]/@label"/></th>
      <td><xsl:copy-of select="$value"/></td>
    </tr>
  </xsl:template>

  <xsl:template match="/movieInfo">
    <HTML>
      <HEAD>
        <TITLE><xsl:value-of select="title"/></TITLE>
        <STYLE>body { font-family: Arial; font-size: 9pt; background: #eaf2f8; } h1 { color: #046688; font-size: 14pt; } th { text-align: left; vertical-align: top; color: #046688; padding-right: 8px; }</STYLE>
      </HEAD>
      <BODY>
        <h1><xsl:value-of select="title"/><xsl:if test="year != ''"> (<xsl:value-of select="year"/>)</xsl:if></h1>
        <xsl:if test="tagline != ''"><p><i><xsl:value-of select="tagline"/></i></p></xsl:if>
        <xsl:if test="picture != ''"><img src="{picture}" alt="" style="float: right; max-width: 200px;"/></xsl:if>
        <table>
          <xsl:call-template name="row"><xsl:with-param name="field">Director</xsl:with-param><xsl:with-param name="value" select="director/text()"/></xsl:call-template>
          <xsl:call-template name="row"><xsl:with-param name="field">Writer</xsl:with-param><xsl:with-param name="value" select="writer/text()"/></xsl:call-template>
          <xsl:call-template name="row"><xsl:with-param name="field">Runtime</xsl:with-param><xsl:with-param name="value" select="runtime/text()"/></xsl:call-template>
          <xsl:call-template name="row"><xsl:with-param name="field">IMDBRating</xsl:with-param><xsl:with-param name="value" select="imdbRating/text()"/></xsl:call-template>
          <xsl:call-template name="row"><xsl:with-param name="field">IMDBNumber</xsl:with-param><xsl:with-param name="value" select="imdbNumber/text()"/></xsl:call-template>
          <xsl:call-template name="row"><xsl:with-param name="field">IMDBVotes</xsl:with-param><xsl:with-param name="value" select="imdbVotes/text()"/></xsl:call-template>
          <xsl:call-template name="row"><xsl:with-param name="field">MPAARating</xsl:with-param><xsl:with-param name="value" select="mpaaRating/text()"/></xsl:call-template>
          <xsl:call-template name="row"><xsl:with-param name="field">IsWatched</xsl:with-param><xsl:with-param name="value" select="isWatched/text()"/></xsl:call-template>
          <xsl:call-template name="row"><xsl:with-param name="field">DiscId</xsl:with-param><xsl:with-param name="value" select="discId/text()"/></xsl:call-template>
          <tr>
            <th><xsl:value-of select="metadata/field[@name='Genres']/@label"/></th>
            <td><xsl:for-each select="genres/genre"><xsl:if test="position() &gt; 1">, </xsl:if><xsl:value-of select="."/></xsl:for-each></td>
          </tr>
          <tr>
            <th><xsl:value-of select="metadata/field[@name='Actors']/@label"/></th>
            <td><xsl:for-each select="actors/actor"><xsl:value-of select="."/><br/></xsl:for-each></td>
          </tr>
          <tr>
            <th><xsl:value-of select="metadata/field[@name='Files']/@label"/></th>
            <td><xsl:for-each select="files/file"><xsl:value-of select="."/><br/></xsl:for-each></td>
          </tr>
          <xsl:if test="mediaInfo">
            <tr>
              <th><xsl:value-of select="metadata/field[@name='MediaInfo']/@label"/></th>
              <td><xsl:for-each select="mediaInfo/*[. != '']"><xsl:value-of select="name()"/>: <xsl:value-of select="."/><br/></xsl:for-each></td>
            </tr>
          </xsl:if>
        </table>
        <h2><xsl:value-of select="metadata/field[@name='Description']/@label"/></h2>
        <p><xsl:value-of select="description"/></p>
      </BODY>
    </HTML>
  </xsl:template>
</xsl:stylesheet>
