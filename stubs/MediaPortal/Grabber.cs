/*
 * Stand-in for MediaPortal's movie grabber types in MediaPortal.Video.Database (the host program
 * is not rebuilt): the interface a grabber script implements, the search result IMDB.IMDBUrl and
 * the details IMDBMovie that FetcherUtils reads.
 */
using System.Collections;

namespace MediaPortal.Video.Database
{
  public interface IIMDBScriptGrabber
  {
    /// <summary>Adds up to limit IMDB.IMDBUrl results for the search to elements.</summary>
    void FindFilm(string strSearch, int iLimit, ArrayList elements);

    bool GetDetails(IMDB.IMDBUrl url, ref IMDBMovie movieDetails);

    string GetName();

    string GetLanguage();
  }

  public class IMDB
  {
    public class IMDBUrl
    {
      public IMDBUrl(string url, string title, string database)
      {
        URL = url;
        Title = title;
        Database = database;
      }

      public string URL { get; set; }
      public string Title { get; set; }
      public string Database { get; set; }
    }
  }

  public class IMDBMovie
  {
    public string Title { get; set; }
    public int Year { get; set; }
    public string TagLine { get; set; }
    public string Director { get; set; }
    public string WritingCredits { get; set; }
    public string IMDBNumber { get; set; }
    public float Rating { get; set; }
    public string Votes { get; set; }
    public int RunTime { get; set; }
    public string MPARating { get; set; }
    public string Plot { get; set; }
    public string Cast { get; set; }
    public string Genre { get; set; }
    public string ThumbURL { get; set; }
  }
}
