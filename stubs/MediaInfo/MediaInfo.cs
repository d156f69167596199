/*
 * Stand-in for the MediaInfo .NET wrapper (no registry serves one): a thin P/Invoke wrapper over
 * the MediaInfo library, libmediainfo.so.0 from Debian's libmediainfo0v5.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace MediaInfoLib
{
  public class MediaInfo
  {
    private const string Library = "libmediainfo.so.0";

    [DllImport(Library)] private static extern IntPtr MediaInfoA_New();
    [DllImport(Library)] private static extern void MediaInfoA_Delete(IntPtr handle);
    [DllImport(Library)] private static extern IntPtr MediaInfoA_Open(IntPtr handle, string fileName);
    [DllImport(Library)] private static extern IntPtr MediaInfoA_Option(IntPtr handle, string option, string value);
    [DllImport(Library)] private static extern IntPtr MediaInfoA_Inform(IntPtr handle, IntPtr reserved);
    [DllImport(Library)] private static extern void MediaInfoA_Close(IntPtr handle);

    private readonly IntPtr m_handle = MediaInfoA_New();

    public int Open(string fileName)
    {
      // the catalogue builds Windows paths; the library gets this system's separators
      return (int)MediaInfoA_Open(m_handle, fileName.Replace('\\', Path.DirectorySeparatorChar));
    }

    public string Option(string option, string value)
    {
      return Marshal.PtrToStringAnsi(MediaInfoA_Option(m_handle, option, value));
    }

    public string Inform()
    {
      return Marshal.PtrToStringAnsi(MediaInfoA_Inform(m_handle, IntPtr.Zero));
    }

    public void Close()
    {
      MediaInfoA_Close(m_handle);
    }

    ~MediaInfo()
    {
      MediaInfoA_Delete(m_handle);
    }
  }
}
