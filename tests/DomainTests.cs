/*
 * Checks domain types without the server: how ShareFile splits a stored name into file name and
 * folder, how MovieInfo joins its lists and writes XML, and the name ordering that NamedEntity
 * gives to entities.
 */
using System.Collections;
using MPMovieCatalog.Domain;
using Xunit;

namespace MPMovieCatalog.Tests
{
  public class DomainTests
  {
    [Fact]
    public void ShareFileNormalizesNameAndPath()
    {
      // The leading backslash is expected to be trimmed from Name but kept in StorageName, and the
      // folder gains a trailing backslash. With the path "unknown", ToString gives the name alone.
      ShareFile file = new ShareFile(@"\Movie.avi", @"D:\Films");
      Assert.Equal("Movie.avi", file.Name);
      Assert.Equal(@"D:\Films\", file.Path);
      Assert.Equal(@"\Movie.avi", file.StorageName);
      Assert.Equal(@"D:\Films\Movie.avi", file.ToString());
      Assert.False(file.Exist);
      Assert.Equal("Movie.avi", new ShareFile("Movie.avi", "unknown").ToString());
    }

    [Fact]
    public void MovieInfoXmlJoinsListsAndWritesDecimalDots()
    {
      MovieInfo movie = new MovieInfo();
      movie.Title = "Heat";
      // The rating is set with a decimal comma, but the XML is expected to hold 7.5 with a dot. A
      // movie with no media info writes no mediaInfo node.
      movie.IMDBRating = "7,5";
      Actor first = new Actor();
      first.Name = "Al Pacino";
      Actor second = new Actor();
      second.Name = "Val Kilmer";
      movie.AddActor(first);
      movie.AddActor(second);

      Assert.Equal("Al Pacino / Val Kilmer", movie.ActorsToString(" / "));
      Assert.Equal("", movie.GenresAsString);
      System.Xml.XmlDocument xml = movie.ToXML();
      Assert.Equal("7.5", xml.SelectSingleNode("/movieInfo/imdbRating").InnerText);
      Assert.Equal(2, xml.SelectNodes("/movieInfo/actors/actor").Count);
      Assert.Null(xml.SelectSingleNode("/movieInfo/mediaInfo"));
    }

    [Fact]
    public void EntitiesSortByNameWithNullsFirst()
    {
      Genre nameless = new Genre();
      Genre drama = new Genre();
      drama.Name = "Drama";
      Genre action = new Genre();
      action.Name = "Action";
      ArrayList genres = new ArrayList(new object[] { drama, action, nameless });
      // ArrayList.Sort uses the entities' CompareTo, so the nameless genre comes first. Comparing
      // an entity with a plain string is expected to throw ArgumentException.
      genres.Sort();
      Assert.Same(nameless, genres[0]);
      Assert.Same(action, genres[1]);
      Assert.Equal(1, NamedEntity.CompareByName(drama, null));
      Assert.Throws<System.ArgumentException>(() => drama.CompareTo("Drama"));
    }
  }
}
