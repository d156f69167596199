/*
 * Stand-in for MediaPortal's MediaPortal.Configuration.Config (MediaPortal is the host program and
 * is not rebuilt). Every folder it names lies under one base folder: the environment variable
 * MEDIAPORTAL_DIR, or the host program's folder when it is not set.
 */
using System;
using System.IO;

namespace MediaPortal.Configuration
{
  public static class Config
  {
    public enum Dir
    {
      Config,
      Database,
      Thumbs
    }

    private static string BasePath
    {
      get
      {
        string dir = Environment.GetEnvironmentVariable("MEDIAPORTAL_DIR");
        return string.IsNullOrEmpty(dir) ? AppDomain.CurrentDomain.BaseDirectory : dir;
      }
    }

    internal static string GetFolder(Dir dir)
    {
      string folder = dir == Dir.Thumbs ? Path.Combine(BasePath, "thumbs") : BasePath;
      Directory.CreateDirectory(folder);
      return folder;
    }

    public static string GetFile(Dir dir, string fileName)
    {
      return Path.Combine(GetFolder(dir), fileName);
    }
  }
}
