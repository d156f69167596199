<?xml version="1.0" encoding="utf-8"?>
<!-- The HTML export's custom thumbnails: EXPORTSTYLE is the filled exportthumbindex_template.css; the
     movies stand in a table of indexTableCols columns. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="xml" omit-xml-declaration="yes" indent="yes"/>
  <xsl:param name="pageTitle"/>
  <xsl:param name="details" select="false()"/>
  <xsl:param name="includeCreationDate" select="false()"/>
  <xsl:param name="indexTableCols" select="3"/>
  <xsl:param name="thumbShowCaption" select="false()"/>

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
          <xsl:for-each select="movieInfo[position() mod $indexTableCols = 1 or $indexTableCols = 1]">
            <tr>
              <xsl:for-each select=". | following-sibling::movieInfo[position() &lt; $indexTableCols]">
                <td class="thumb">
                  <xsl:if test="picture != ''"><img src="images/{id}t.jpg" alt=""/><br/></xsl:if>
                  <xsl:choose>
                    <xsl:when test="$details"><a href="details/{id}.html"><xsl:value-of select="title"/></a></xsl:when>
                    <xsl:otherwise><xsl:value-of select="title"/></xsl:otherwise>
                  </xsl:choose>
                  <xsl:if test="$thumbShowCaption"><p><xsl:value-of select="description"/></p></xsl:if>
                </td>
              </xsl:for-each>
            </tr>
          </xsl:for-each>
        </table>
        <xsl:if test="$includeCreationDate"><p><xsl:value-of select="@creationDate"/></p></xsl:if>
      </BODY>
    </HTML>
  </xsl:template>
</xsl:stylesheet>
