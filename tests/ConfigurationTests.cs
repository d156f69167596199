/*
 * Checks how configuration sections parse and keep their settings, and how ResourceUtils falls
 * back to English for missing strings. The language is global, so the last test always restores
 * English in its finally block for the tests that follow.
 */
using System.Collections;
using MPMovieCatalog.Configuration;
using MPMovieCatalog.Configuration.Sections;
using MPMovieCatalog.Util;
using Xunit;

namespace MPMovieCatalog.Tests
{
  // the language files are linked beside the test host by the server fixture, and the language is global
  [Collection("server")]
  public class ConfigurationTests
  {
    [Fact]
    public void ColumnsSettingDropsUnknownFieldsAndBadWidths()
    {
      GUISection section = new GUISection();
      // The setting is a semicolon list of Name or Name:Width entries. Bogus, an unknown field, is
      // expected to be dropped, and Year:x to keep its field with width 0, which leaves three
      // columns.
      section.SetProperty("columns", "Title:120;Bogus:5;Year:x;Genres");
      ArrayList columns = section.Columns;

      Assert.Equal(3, columns.Count);
      Assert.Equal(120, ((Column)columns[0]).Width);
      Assert.Equal(Fields.Year, ((Column)columns[1]).Field);
      Assert.Equal(0, ((Column)columns[1]).Width);
      Assert.Equal("GenresAsString", ((Column)columns[2]).DataPropertyName);
      Assert.Null(Fields.FindFieldByName("Bogus"));
    }

    [Fact]
    public void FieldSettingsKeepTheirOrder()
    {
      TextExportSection section = new TextExportSection();
      section.Fields = new ArrayList(new Field[] { Fields.Genres, Fields.Title });
      Assert.Equal(new object[] { Fields.Genres, Fields.Title }, section.Fields.ToArray());
    }

    [Fact]
    public void MissingStringsFallBackToEnglish()
    {
      try
      {
        ResourceUtils.SetCurrentLanguage("Deutsch");
        // Deutsch has its own string for main 6 but is expected to borrow E&xit and the template
        // Title from English. An unknown id gives an empty string, and so does any id once an
        // unknown language is set.
        Assert.Equal("Filme: {0}", ResourceUtils.GetString("main", 6));
        Assert.Equal("E&xit", ResourceUtils.GetString("main", 1));
        Assert.Equal("Title", ResourceUtils.GetSection("template")["Title"]);
        Assert.Equal("", ResourceUtils.GetString("main", 999));
        ResourceUtils.SetCurrentLanguage("Klingon");
        Assert.Equal("", ResourceUtils.GetString("main", 1));
      }
      finally
      {
        ResourceUtils.SetCurrentLanguage("English");
      }
    }
  }
}
