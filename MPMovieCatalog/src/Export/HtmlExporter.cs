/*
 * Writes a movie list out as a static HTML site. Each movie's base64 picture becomes a JPEG, with
 * an optional thumbnail, and the template images and stylesheets are copied alongside. Index pages
 * and optional per-movie details pages are rendered through XML templates. Export runs the steps
 * in order: images first, then index pages in one of three layouts while recording which index
 * page holds each movie, then details pages that use that record to link back to their list page.
 * Each generated page gets a navigation element whose link URLs are computed here and left empty
 * where no target exists.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using MPMovieCatalog.Domain;
using MPMovieCatalog.Util;

namespace MPMovieCatalog.Export
{
  public class HtmlExporter : Exporter
  {
    private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(HtmlExporter));
    /// <summary>
    /// Built from the executable's folder and ends in a backslash, so template names are appended
    /// directly; the template images folder sits beneath it.
    /// </summary>
    private static string TEMPLATES_PATH = Application.StartupPath + @"\templates\";
    private static string TEMPLATES_IMAGES_PATH = TEMPLATES_PATH + "images";

    /// <summary>
    /// The base receives a localized export name, the movie list and the output folder, which the
    /// methods here use as FileName, the root of the generated site.
    /// </summary>
    public HtmlExporter(ArrayList movies, HtmlListType listType, int moviesPerPage, string folderName, 
      string indexFileName, bool overwriteFiles, string indexTitle, Template indexTemplate, Template detailsTemplate, int thumbSize, 
      Dictionary<string, object> parameters)
      :base(ResourceUtils.GetString("htmlExport"), movies, folderName)
    {
      ListType = listType;
      MoviesPerPage = moviesPerPage;
      IndexFileName = indexFileName;
      OverwriteFiles = overwriteFiles;
      IndexTitle = indexTitle;
      IndexTemplate = indexTemplate;
      DetailsTemplate = detailsTemplate;
      ThumbSize = thumbSize;
      Parameters = parameters;
    }

    #region ordinary implementation

    public int MoviesPerPage { get; set; }
    public HtmlListType ListType { get; set; }
    public string IndexFileName { get; set; }
    public bool OverwriteFiles { get; set; }
    public string IndexTitle { get; set; }
    public Template IndexTemplate { get; set; }
    public Template DetailsTemplate { get; set; }
    public int ThumbSize { get; set; }
    public Dictionary<string, object> Parameters { get; set; }    
    
    #endregion

    /// <summary>
    /// Pages are written with backslash-joined paths under FileName; the stylesheet named after the
    /// index template is copied beside the index pages when the template folder has one.
    /// </summary>
    protected override void Export()
    {
      OnProgress(0, ResourceUtils.GetString("preparingRootDirectory"));
      Directory.CreateDirectory(FileName);

      ExportImages();

      if (File.Exists(TEMPLATES_PATH + IndexTemplate.Name + ".css"))
      {
        File.Copy(TEMPLATES_PATH + IndexTemplate.Name + ".css", FileName + @"\" + IndexTemplate.Name + ".css", true);
      }

      Dictionary<string, object> parameters = new Dictionary<string, object>();
      parameters.Add("pageTitle", IndexTitle);
      // Tells the index template whether details pages are generated, since they exist only when a
      // details template is set.
      parameters.Add("details", !(DetailsTemplate == null));
      if (Parameters != null)
      {
        // Caller parameters are added after the two built-in ones, so a caller key of "pageTitle"
        // or "details" makes Add throw.
        foreach (string key in Parameters.Keys)
        {
          parameters.Add(key, Parameters[key]);
        }
      }

      OnProgress(0, ResourceUtils.GetString("exportingIndexPages"));
      //map for saving page number of each movie (need this for linking list to detail page)
      Dictionary<long, int> moviesPageNumber = new Dictionary<long, int>();

      // Single writes one page under IndexFileName exactly as given and leaves the page map empty;
      // the other layouts name pages from IndexFileName without its extension.
      if (ListType == HtmlListType.Single)
      {
        string resultXml = TemplateUtils.TransformMovies(Movies, IndexTemplate, false, false, parameters);
        StreamWriter sw = new StreamWriter(FileName + @"\" + IndexFileName);
        sw.Write(resultXml);
        sw.Close();

        OnProgress(100, ResourceUtils.GetString("exportingIndexPages"));
      }
      else if (ListType == HtmlListType.Alphabetical)
      {
        // Groups movies by the upper-cased first character of the name, with every digit folded
        // into one "0-9" group; the sorted keys become the page order and are passed on as page
        // labels. A movie with an empty name makes Substring throw.
        SortedList<string, ArrayList> movieSpellings = new SortedList<string, ArrayList>();
        foreach (MovieInfo movie in Movies)
        {
          string moviePrefix = movie.Name.Substring(0, 1).ToUpper();
          if (moviePrefix.ToCharArray()[0] >= '0' && moviePrefix.ToCharArray()[0] <= '9')
            moviePrefix = "0-9";
          ArrayList prefixMovies;
          if (!movieSpellings.TryGetValue(moviePrefix, out prefixMovies))
          {
            prefixMovies = new ArrayList();
            movieSpellings.Add(moviePrefix, prefixMovies);
          }
          prefixMovies.Add(movie);
        }
        int pageCount = movieSpellings.Count;
        for (int i = 0; i < pageCount; i++)
        {
          foreach (MovieInfo movie in movieSpellings[movieSpellings.Keys[i]])
          {
            // Movie Ids must be unique here, since Add throws on a repeated key.
            moviesPageNumber.Add(movie.Id, i);
          }
          GenerateIndexPage(movieSpellings[movieSpellings.Keys[i]], i, pageCount, movieSpellings.Keys, parameters);
        }
      }
      else if (ListType == HtmlListType.Paged)
      {
        //calc page count
        int pageCount = Math.Max(1, (Movies.Count + MoviesPerPage - 1) / MoviesPerPage);
        // Ceiling division: 25 movies at 10 per page gives (25 + 9) / 10 = 3 pages, and with no
        // movies Math.Max still yields one empty page.
        for (int i = 0; i < pageCount; i++)
        {
          //calc first record in page and page record count
          int firstMovieIndex = i * MoviesPerPage;
          // The last page may be short: for page 2 of that example, firstMovieIndex is 20 and
          // movieCount is min(30, 25) - 20 = 5.
          int movieCount = Math.Min(firstMovieIndex + MoviesPerPage, Movies.Count) - firstMovieIndex;

          foreach (MovieInfo movie in Movies.GetRange(firstMovieIndex, movieCount))
          {
            moviesPageNumber.Add(movie.Id, i);
          }
          GenerateIndexPage(Movies.GetRange(firstMovieIndex, movieCount), i, pageCount, null, parameters);
        }
      }

      // Runs after the index pages so that each details page can link back to the page holding its
      // movie.
      ExportDetails(moviesPageNumber);
    }

    /// <summary>
    /// Movie pictures go into FileName\images, and CopyDirectory then merges the template images
    /// into that same folder, overwriting any files with the same name.
    /// </summary>
    private void ExportImages() 
    {
      System.Drawing.Image.GetThumbnailImageAbort dummyCallBack = new System.Drawing.Image.GetThumbnailImageAbort(ThumbnailCallback);
      //copy all images
      string imagesPath = string.Format(@"{0}\images", FileName);
      Directory.CreateDirectory(imagesPath);
      int i = 0;
      foreach (MovieInfo movie in Movies) 
      {
        // Progress counts movies already handled, for example 3 of 8 gives 300 / 8 = 37 percent.
        int percent = ++i * 100 / Movies.Count;
        OnProgress(percent, 
          string.Format(ResourceUtils.GetString("exportingHtmlImages"), i, Movies.Count));
        if ((movie.Picture != null) && (movie.Picture != string.Empty))
        {
          // Both paths are assigned to every movie with a picture, even when the files are kept or
          // no thumbnail is made, and this happens before any page is generated.
          movie.PictureFileName = imagesPath + @"\" + movie.Id + ".jpg";
          movie.Thumb = imagesPath + @"\" + movie.Id + "t.jpg";

          // Equivalent to writing when the picture file is missing or OverwriteFiles is set; the
          // thumbnail is rewritten only together with the full picture.
          if (!File.Exists(movie.PictureFileName) || (File.Exists(movie.PictureFileName) && OverwriteFiles))
          {
            //save image
            MemoryStream stream = new MemoryStream(Convert.FromBase64String(movie.Picture));
            Bitmap image = new Bitmap(stream);
            // Saved through a FileStream, whose path Mono maps like the others; its native image
            // writer does not.
            using (FileStream file = File.Create(movie.PictureFileName)) image.Save(file, System.Drawing.Imaging.ImageFormat.Jpeg);

            //if thumbnail size is valid, save thumb image
            if (ThumbSize > 0)
            {
              // Thumbnails have a width of ThumbSize and keep the aspect ratio with integer
              // division, so a 400x600 picture at ThumbSize 100 becomes 100x150.
              using (System.Drawing.Image thumbnailImage = image.GetThumbnailImage(ThumbSize, ThumbSize * image.Height / image.Width, dummyCallBack, IntPtr.Zero))
              using (FileStream file = File.Create(movie.Thumb)) thumbnailImage.Save(file, System.Drawing.Imaging.ImageFormat.Jpeg);
            }
            image.Dispose();
            stream.Dispose();
          }
        }
      }

      OnProgress(0, ResourceUtils.GetString("exportingHtmlTemplatesImages"));
      //copy template images
      CopyDirectory(TEMPLATES_IMAGES_PATH, FileName);
      OnProgress(100, ResourceUtils.GetString("exportingHtmlTemplatesImages"));
    }

    /// <summary>
    /// Passed to GetThumbnailImage, which requires an abort callback, and it never requests an
    /// abort.
    /// </summary>
    public bool ThumbnailCallback()
    {
      return false;
    }

    /// <summary>
    /// Each details page is written to FileName\details\&lt;Id&gt;.html in list order, with its own
    /// stylesheet copied into that folder, and an existing page is kept unless OverwriteFiles is
    /// set.
    /// </summary>
    private void ExportDetails(Dictionary<long, int> moviesPageNumber) 
    {
      if (DetailsTemplate != null)
      {
        string movieDetailsFolder = string.Format(@"{0}\details", FileName);
        Directory.CreateDirectory(movieDetailsFolder);

        if (File.Exists(Application.StartupPath + @"\templates\" + DetailsTemplate.Name + ".css"))
        {
          File.Copy(Application.StartupPath + @"\templates\" + DetailsTemplate.Name + ".css", movieDetailsFolder + @"\" + DetailsTemplate.Name + ".css", true);
        }

        for (int i = 0; i < Movies.Count; i++)
        {
          int percent = (i + 1) * 100 / Movies.Count;
          OnProgress(percent, string.Format(ResourceUtils.GetString("exportingHtmlDetailsPages"), i + 1, Movies.Count));
          MovieInfo movie = Movies[i] as MovieInfo;
          string detailsFileName = movieDetailsFolder + @"\" + movie.Id + ".html";
          if (!File.Exists(detailsFileName) || (File.Exists(detailsFileName) && OverwriteFiles))
          {
            XmlDocument movieXml = movie.ToXML();
            
            //appends navigation nodes
            XmlElement navigationNode = movieXml.CreateElement("navigation");
            movieXml.DocumentElement.AppendChild(navigationNode);
            
            XmlElement firstLink = movieXml.CreateElement("firstlink");
            navigationNode.AppendChild(firstLink);
            XmlAttribute firstLinkUrlAttribute = movieXml.CreateAttribute("url");
            firstLink.Attributes.Append(firstLinkUrlAttribute);
            // At a boundary the url attribute is still created but stays empty. The first movie
            // has empty first and previous links, and the last movie has empty last and next
            // links, which lets the template tell the two cases apart.
            if (i > 0)
              firstLinkUrlAttribute.Value = ((MovieInfo)Movies[0]).Id + ".html";

            XmlElement lastLink = movieXml.CreateElement("lastlink");
            navigationNode.AppendChild(lastLink);
            XmlAttribute lastLinkUrlAttribute = movieXml.CreateAttribute("url");
            lastLink.Attributes.Append(lastLinkUrlAttribute);
            if (i < Movies.Count - 1)
              lastLinkUrlAttribute.Value = ((MovieInfo)Movies[Movies.Count - 1]).Id + ".html";

            XmlElement prevLink = movieXml.CreateElement("prevlink");
            navigationNode.AppendChild(prevLink);
            XmlAttribute prevLinkUrlAttribute = movieXml.CreateAttribute("url");
            prevLink.Attributes.Append(prevLinkUrlAttribute);
            if (i > 0)
              prevLinkUrlAttribute.Value = ((MovieInfo)Movies[i - 1]).Id + ".html";

            XmlElement nextLink = movieXml.CreateElement("nextlink");
            navigationNode.AppendChild(nextLink);
            XmlAttribute nextLinkUrlAttribute = movieXml.CreateAttribute("url");
            nextLink.Attributes.Append(nextLinkUrlAttribute);
            if (i < Movies.Count - 1)
              nextLinkUrlAttribute.Value = ((MovieInfo)Movies[i + 1]).Id + ".html";

            //find page with list that contains current movie
            int pageNumber = 0;
            // A movie missing from the map, as in the Single layout, falls back to page 0.
            if (moviesPageNumber != null && moviesPageNumber.ContainsKey(movie.Id))
            {
              pageNumber = moviesPageNumber[movie.Id];
            }
            // Must match the file naming in GenerateIndexPage: page 0 keeps the bare index name
            // and page n appends n, so with IndexFileName "index.htm" page 2 is "index2.html". The
            // extension is always replaced with ".html", except for the single list, which is
            // written under IndexFileName as given.
            string upLinkFileName = ListType == HtmlListType.Single ? IndexFileName : Path.GetFileNameWithoutExtension(IndexFileName) + (pageNumber > 0 ? pageNumber.ToString() : "") + ".html";
            XmlElement upLink = movieXml.CreateElement("uplink");
            navigationNode.AppendChild(upLink);
            XmlAttribute upLinkUrlAttribute = movieXml.CreateAttribute("url");
            upLink.Attributes.Append(upLinkUrlAttribute);
            // The details pages live one folder below the index pages, hence the parent-relative
            // prefix.
            upLinkUrlAttribute.Value = "../" + upLinkFileName;

            string resultXml = TemplateUtils.TransformMovie(movieXml, DetailsTemplate, false, null);

            StreamWriter sw = new StreamWriter(detailsFileName);
            sw.Write(resultXml);
            sw.Close();
          }
        }
      }
    }

    /// <summary>
    /// Builds a movies root with one movieInfo element per movie on this page, appends navigation,
    /// renders it with the index template, and writes it under the same name the details up-links
    /// expect.
    /// </summary>
    private void GenerateIndexPage(ArrayList pageMovies, int pageNumber, int pageCount, IList<string> pageNumbers, Dictionary<string, object> parameters)
    {
      int percent = (pageNumber + 1) * 100 / pageCount;
      OnProgress(percent, string.Format(ResourceUtils.GetString("exportingHtmlIndexPages"), pageNumber + 1, pageCount));
      XmlDocument moviesXml = new XmlDocument();
      //create root element
      XmlElement rootElement = moviesXml.CreateElement("movies");
      moviesXml.AppendChild(rootElement);
      //create <movieInfo> element for each movie
      foreach (MovieInfo movie in pageMovies)
      {
        XmlElement movieNode = moviesXml.CreateElement("movieInfo");
        rootElement.AppendChild(movieNode);
        movie.ToXML(movieNode);
      }
      GenerateIndexPageNavigation(moviesXml, pageNumber, pageCount, pageNumbers);
      string resultXml = TemplateUtils.TransformMovies(moviesXml, IndexTemplate, false, parameters);
      // Page 0 takes the bare name and later pages append their index, so "list.htm" yields
      // list.html, list1.html and so on.
      string indexFileName = Path.GetFileNameWithoutExtension(IndexFileName) + (pageNumber > 0 ? pageNumber.ToString() : "") + ".html";
      StreamWriter sw = new StreamWriter(FileName + @"\" + indexFileName);
      sw.Write(resultXml);
      sw.Close();
    }

    /// <summary>
    /// For each page a pagelink is written whose label is the alphabetical key when one exists, or
    /// else the 1-based page number, and whose url is empty for the current page. Then come first,
    /// last, previous and next links, each empty where no such page exists. For "movies.htm" on
    /// page 3 of 5, previous is movies2.html, next and last are movies4.html, and first is
    /// movies.html.
    /// </summary>
    private void GenerateIndexPageNavigation(XmlDocument moviesXml, int pageNumber, int pageCount, IList<string> pageNumbers)
    {
      string indexFile = Path.GetFileNameWithoutExtension(IndexFileName);
      //get root element
      XmlElement rootElem = moviesXml.DocumentElement;
      XmlElement navigationNode = moviesXml.CreateElement("navigation");
      rootElem.AppendChild(navigationNode);
      //loop through all pages
      for (int i = 0; i < pageCount; i++)
      {
        string pageNumberAsString = (pageNumbers == null || pageNumbers.Count <= i) ? (i + 1).ToString() : pageNumbers[i];
        //create <pagelink> element
        XmlElement pageLink = moviesXml.CreateElement("pagelink");
        navigationNode.AppendChild(pageLink);
        XmlAttribute pageLinkAttribute = moviesXml.CreateAttribute("url");
        pageLink.Attributes.Append(pageLinkAttribute);
        if (i != pageNumber)
        {
          pageLinkAttribute.Value = indexFile + (i > 0 ? i.ToString() : "") + ".html";
        }
        XmlAttribute pageNumberAttribute = moviesXml.CreateAttribute("pagenum");
        pageLink.Attributes.Append(pageNumberAttribute);
        pageNumberAttribute.Value = pageNumberAsString;
      }
      //create <firstlink> element
      XmlElement firstLink = moviesXml.CreateElement("firstlink");
      navigationNode.AppendChild(firstLink);
      XmlAttribute firstLinkAttribute = moviesXml.CreateAttribute("url");
      firstLink.Attributes.Append(firstLinkAttribute);
      if (pageNumber != 0)
      {
        firstLinkAttribute.Value = indexFile + ".html";
      }
      //create <lastlink> element
      XmlElement lastLink = moviesXml.CreateElement("lastlink");
      navigationNode.AppendChild(lastLink);
      XmlAttribute lastLinkAttribute = moviesXml.CreateAttribute("url");
      lastLink.Attributes.Append(lastLinkAttribute);
      if (pageNumber < pageCount - 1)
      {
        // This branch only runs when pageCount is at least 2, so the appended index is never 0 and
        // cannot clash with the bare first-page name.
        lastLinkAttribute.Value = indexFile + (pageCount - 1) + ".html";
      }
      //create <prevlink> element
      XmlElement prevLink = moviesXml.CreateElement("prevlink");
      navigationNode.AppendChild(prevLink);
      XmlAttribute prevLinkAttribute = moviesXml.CreateAttribute("url");
      prevLink.Attributes.Append(prevLinkAttribute);
      if (pageNumber > 0)
      {
        // Stepping back to page 0 must drop the number, so page 1's previous link is the bare
        // index name.
        prevLinkAttribute.Value = indexFile + (pageNumber - 1 > 0 ? (pageNumber - 1).ToString() : "") + ".html";
      }
      //create <nextlink> element
      XmlElement nextLink = moviesXml.CreateElement("nextlink");
      navigationNode.AppendChild(nextLink);
      XmlAttribute nextLinkAttribute = moviesXml.CreateAttribute("url");
      nextLink.Attributes.Append(nextLinkAttribute);
      if (pageNumber < pageCount - 1)
      {
        nextLinkAttribute.Value = indexFile + (pageNumber + 1) + ".html";
      }
    }

    /// <summary>
    /// Recreates sourceDir as a subfolder of destDir named after its last segment, copying files
    /// with overwrite and recursing into subfolders. Any exception, such as a missing source
    /// folder, is logged and stops the copy of that branch without failing the export.
    /// </summary>
    private void CopyDirectory(string sourceDir, string destDir)
    {
      try
      {
        DirectoryInfo dirSource = new DirectoryInfo(sourceDir);
        string newDestDir = destDir + @"\" + dirSource.Name;
        Directory.CreateDirectory(newDestDir);

        string[] files = Directory.GetFiles(sourceDir);
        foreach (string file in files)
        {
          File.Copy(file, newDestDir + @"\" + Path.GetFileName(file), true);
        }

        DirectoryInfo[] subDirs = dirSource.GetDirectories();
        foreach (DirectoryInfo subDir in subDirs)
        {
          CopyDirectory(subDir.FullName, newDestDir);
        }
      }
      catch (System.Exception ex)
      {
        log.Error(string.Format("Error coping directory: {0} to: {1}, message: {2}", sourceDir, destDir, ex.Message), ex);
      }
    }
  }
}
