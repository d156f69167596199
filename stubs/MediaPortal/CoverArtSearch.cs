/*
 * Stand-ins for MediaPortal's cover-art searches on three picture sites (IMP Awards, Amazon,
 * TheMovieDb), which can't be reached from here. Each asks the base address that the environment
 * variable MPMC_COVERART_URL names, at BASE/impawards?title=..&imdb=.., BASE/amazon?title=.. or
 * BASE/tmdb?imdb=.., and takes one picture URL from each line of the answer. No setting, or a
 * failed request, gives no results.
 */
using System;
using System.Collections.Generic;
using System.Net;

namespace MediaPortal.Util
{
  public abstract class CoverArtSearch
  {
    private readonly List<string> m_urls = new List<string>();

    public int Count
    {
      get { return m_urls.Count; }
    }

    public string this[int index]
    {
      get { return m_urls[index]; }
    }

    protected void Query(string query)
    {
      m_urls.Clear();
      string baseUrl = Environment.GetEnvironmentVariable("MPMC_COVERART_URL");
      if (string.IsNullOrEmpty(baseUrl)) return;
      try
      {
        using (WebClient client = new WebClient())
        {
          string answer = client.DownloadString(baseUrl.TrimEnd('/') + "/" + query);
          foreach (string line in answer.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
          {
            m_urls.Add(line.Trim());
          }
        }
      }
      catch (WebException)
      {
      }
    }

    protected static string Escape(string value)
    {
      return Uri.EscapeDataString(value ?? "");
    }
  }

  public class IMPAwardsSearch : CoverArtSearch
  {
    public void SearchCovers(string search, string imdbNumber)
    {
      Query("impawards?title=" + Escape(search) + "&imdb=" + Escape(imdbNumber));
    }
  }

  public class AmazonImageSearch : CoverArtSearch
  {
    public void Search(string search)
    {
      Query("amazon?title=" + Escape(search));
    }
  }

  public class TMDbImageGrabber : CoverArtSearch
  {
    public void Search(string imdbNumber)
    {
      Query("tmdb?imdb=" + Escape(imdbNumber));
    }
  }
}
