/*
 * Stand-in for the helpers of MediaPortal's MediaPortal.Util (the host program is not rebuilt):
 * cover-art file names in the thumbnail folder, file deletion, the drive checks and the thumbnail
 * maker, which really scales a picture with System.Drawing.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using MediaPortal.Configuration;

namespace MediaPortal.Util
{
  public static class Thumbs
  {
    public static string MovieTitle
    {
      get { return Path.Combine(Config.GetFolder(Config.Dir.Thumbs), "Videos", "Title"); }
    }

    public static int ThumbResolution { get { return 100; } }
    public static int ThumbLargeResolution { get { return 500; } }
    public static bool SpeedThumbsSmall { get { return false; } }
    public static bool SpeedThumbsLarge { get { return false; } }
  }

  public static class Utils
  {
    private static string MakeFileName(string name)
    {
      foreach (char c in Path.GetInvalidFileNameChars())
      {
        name = name.Replace(c, '_');
      }
      return name.Replace('\\', '_');
    }

    public static string GetCoverArtName(string folder, string name)
    {
      return Path.Combine(folder, MakeFileName(name) + ".jpg");
    }

    public static string GetLargeCoverArtName(string folder, string name)
    {
      return Path.Combine(folder, MakeFileName(name) + "L.jpg");
    }

    public static void FileDelete(string fileName)
    {
      try
      {
        if (File.Exists(fileName)) File.Delete(fileName);
      }
      catch (Exception) { }
    }

    public static bool IsDVD(string path)
    {
      string root = Path.GetPathRoot(path);
      return !string.IsNullOrEmpty(root) && new DriveInfo(root).DriveType == DriveType.CDRom;
    }

    public static string GetDriveSerial(string path)
    {
      return new DriveInfo(Path.GetPathRoot(path)).VolumeLabel;
    }
  }

  public static class Picture
  {
    /// <summary>
    /// Scales the picture to fit in width x height, keeping its aspect, and saves it as JPEG;
    /// false when it can't be read or written.
    /// </summary>
    public static bool CreateThumbnail(string source, string destination, int width, int height, int rotation, bool fastMode)
    {
      try
      {
        using (Image image = Image.FromFile(source))
        {
          double scale = Math.Min(Math.Min((double)width / image.Width, (double)height / image.Height), 1.0);
          using (Bitmap thumb = new Bitmap(image, Math.Max(1, (int)(image.Width * scale)), Math.Max(1, (int)(image.Height * scale))))
          {
            Directory.CreateDirectory(Path.GetDirectoryName(destination));
            thumb.Save(destination, ImageFormat.Jpeg);
          }
        }
        return true;
      }
      catch (Exception)
      {
        return false;
      }
    }
  }
}
