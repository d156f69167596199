/*
 * Static helpers for the catalogue's windows. DownloadImage saves a picture from a URL into a
 * temporary file, IsDropDownMessage tells which window messages open a drop-down, and DrawFontItem
 * paints font list entries. Every temporary file name made through GetTempFileName is kept in
 * tempFiles, so DeleteTempFiles can remove all of them later, including the empty files left by
 * failed downloads.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Net;
using System.IO;
using System.Windows.Forms;
using log4net;
using MPMovieCatalog.Domain;
using MPMovieCatalog.Util.Grabber;
using MPMovieCatalog.Service;

namespace MPMovieCatalog.Util {
	public class Utils {
		private static readonly ILog log = LogManager.GetLogger(typeof(Utils));
		/// <summary>
		/// This list grows for the life of the process; DeleteTempFiles removes the files but
		/// leaves their names here.
		/// </summary>
		private static List<string> tempFiles = new List<string>();

		private const int WM_LBUTTONDOWN = 0x0201;
		private const int WM_LBUTTONDBLCLK = 0x0203;
		private const int WM_SYSKEYDOWN = 0x0104;
		private const int VK_UP = 0x26;
		private const int VK_DOWN = 0x28;
		
		/// <summary>
		/// Always returns a temp file path, even for a null or empty URL or a failed request. In
		/// those cases the file is the empty one that Path.GetTempFileName created, and the error
		/// is only logged.
		/// </summary>
		public static string DownloadImage(string url) {
			string localFileName = GetTempFileName();
            if (!string.IsNullOrEmpty(url)) {
                try {
					HttpWebRequest webRequest = (HttpWebRequest) WebRequest.Create(url);
					webRequest.Timeout = 5000; // timeout 5s

					HttpWebResponse webResponse = (HttpWebResponse) webRequest.GetResponse();
					using(Stream remoteStream = webResponse.GetResponseStream()) {
						byte[] buffer = new byte[900000]; // max 900 KB
                        int len = buffer.Length;
                        int bytesRead = 0;
                        DateTime readStart = DateTime.Now;
                        // Reads until the stream ends or the buffer is full, so a picture over
                        // 900000 bytes is cut off at that size. readStart is reset before each
                        // Read, so the 5 s limit applies to a single read rather than the whole
                        // download, and it is only checked after that read returns.
                        while (len > 0) {
                            readStart = DateTime.Now;
                            int n = remoteStream.Read(buffer, bytesRead, len);
                            if (n == 0) { break; }
                            bytesRead += n;
                            len -= n;
                            if ((DateTime.Now - readStart).TotalSeconds >= 5) {
                                throw new System.Exception("timeout");
                            }
                        }
						// OpenOrCreate opens the existing empty temp file and writes from its
						// start.
						using(FileStream localStream = new FileStream(localFileName, FileMode.OpenOrCreate, FileAccess.Write)) {
							localStream.Write(buffer, 0, bytesRead);
							remoteStream.Close();
							localStream.Close();
						}
					}
				} catch(System.Exception e) {
                    log.Error(string.Format("Error downloading image from \"{0}\" to file \"{1}\"", url, localFileName), e);
				}
            }
			return localFileName;
		}

		public static string GetTempFileName() {
			string tempFileName = Path.GetTempFileName();
			tempFiles.Add(tempFileName);
			return tempFileName;
		}

		public static void DeleteTempFiles() {
			foreach(string tempFileName in tempFiles) {
				try {
					File.Delete(tempFileName);
				} catch(System.Exception e) {
                    log.Error(string.Format("Error deleting file {0}", tempFileName), e);
				}
			}
		}
		public static bool IsDropDownMessage(Message m) {
			// Left clicks always count. A system key-down counts only when it is the up or down
			// arrow with exactly one of the listed lParam values; any other lParam gives false.
			bool isDropDownMessage = m.Msg == WM_LBUTTONDOWN || m.Msg == WM_LBUTTONDBLCLK;
			if (!isDropDownMessage && m.Msg == WM_SYSKEYDOWN) {
				int wParam;
				int lParam;
				wParam = (int) m.WParam;
				lParam = (int) m.LParam;
				if (wParam == VK_DOWN && (lParam == 558891009 || lParam == 542113793) || wParam == VK_UP && (lParam == 558366721 || lParam == 541589505)) {
					isDropDownMessage = true;
				}
			}
			return isDropDownMessage;
		} 

		/// <summary>
		/// Draws a font list's item in its own typeface, trying regular, then bold, then italic;
		/// a family with none of these is drawn in the list's own font.
		/// </summary>
		public static void DrawFontItem(Dictionary<string, FontFamily> families, ComboBox fontComboBox, DrawItemEventArgs e) {
			e.DrawBackground();
			// Index is -1 when the closed, empty box is drawn, and then there is no item to paint.
			if (e.Index >= 0) {
				Font font = e.Font;
				// The item text must be a key of families, or the dictionary lookup throws.
				FontFamily family = families[fontComboBox.Items[e.Index] as string];
				// Some families lack a regular style and constructing one throws.
				if (family.IsStyleAvailable(FontStyle.Regular)) {
					font = new Font(family, e.Font.Size);
				} else if (family.IsStyleAvailable(FontStyle.Bold)) {
					font = new Font(family, e.Font.Size, FontStyle.Bold);
				} else if (family.IsStyleAvailable(FontStyle.Italic)) {
					font = new Font(family, e.Font.Size, FontStyle.Italic);
				}

				using (SolidBrush brush = new SolidBrush(e.ForeColor)) e.Graphics.DrawString(family.Name, font, brush, e.Bounds);
				// Only a font made here is disposed; e.Font belongs to the caller.
				if (font != e.Font) {
					font.Dispose();
				}
			}
			e.DrawFocusRectangle();
		}
	}
}
