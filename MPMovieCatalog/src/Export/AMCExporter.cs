/*
 * Exports movies as an XML catalog with a root AntMovieCatalog, a Catalog and a Contents element,
 * and one Movie element per movie whose details are stored as attributes. Movies are numbered from
 * 1 in list order. That number drives both the progress report and the names of picture files,
 * which are decoded from base64 and written next to the output file while the document is built.
 * The document is saved last, overwriting FileName in the encoding named by EncodingName.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Xml;
using MPMovieCatalog.Domain;
using MPMovieCatalog.Util;

namespace MPMovieCatalog.Export {
	public class AMCExporter : Exporter {
		public AMCExporter(ArrayList movies, string fileName, string encodingName) : base(ResourceUtils.GetString("amcExport", 4), movies, fileName) {
			EncodingName = encodingName;
		}

		public string EncodingName { get; set; }

		protected override void Export() {
			XmlDocument xmlDoc = new XmlDocument();
			XmlElement amc = xmlDoc.CreateElement("AntMovieCatalog");
			xmlDoc.AppendChild(amc);

			XmlElement catalog = xmlDoc.CreateElement("Catalog");
			amc.AppendChild(catalog);

			XmlElement contents = xmlDoc.CreateElement("Contents");
			catalog.AppendChild(contents);

			int i = 0;
			foreach(MovieInfo movie in Movies) {
				// Pre-increment makes the first movie 1, matching its Number attribute.
				OnProgress(++i);
				XmlElement xmlMovie = xmlDoc.CreateElement("Movie");
				contents.AppendChild(xmlMovie);
				xmlMovie.Attributes.Append(CreateAttribute(xmlDoc, "Number", i.ToString()));
				xmlMovie.Attributes.Append(CreateAttribute(xmlDoc, "Checked", "True"));
				// Ratings use '.' as the decimal separator, so "7,5" is written as "7.5"; the
				// comparison with "unknown" is case-sensitive.
				if(!string.IsNullOrEmpty(movie.IMDBRating) && !movie.IMDBRating.Equals("unknown")) {
					xmlMovie.Attributes.Append(CreateAttribute(xmlDoc, "Rating", movie.IMDBRating.Replace(',', '.')));
				}
				string originalTitle;
				string translatedTitle;
				string formattedTitle;
				ParseTitle(movie.Name, out originalTitle, out translatedTitle, out formattedTitle);
				xmlMovie.Attributes.Append(CreateAttribute(xmlDoc, "OriginalTitle", originalTitle));
				xmlMovie.Attributes.Append(CreateAttribute(xmlDoc, "TranslatedTitle", translatedTitle));
				xmlMovie.Attributes.Append(CreateAttribute(xmlDoc, "FormattedTitle", formattedTitle));
				xmlMovie.Attributes.Append(CreateAttribute(xmlDoc, "Director", movie.Director));
				xmlMovie.Attributes.Append(CreateAttribute(xmlDoc, "Category", GenerateList(movie.Genres)));
				xmlMovie.Attributes.Append(CreateAttribute(xmlDoc, "Year", movie.Year));
				xmlMovie.Attributes.Append(CreateAttribute(xmlDoc, "Length", movie.Runtime.ToString()));
				xmlMovie.Attributes.Append(CreateAttribute(xmlDoc, "Actors", GenerateList(movie.Actors)));
				xmlMovie.Attributes.Append(CreateAttribute(xmlDoc, "Description", FormatDescription(movie.Description)));
				if(movie.Picture != null && movie.Picture != string.Empty) {
					// Picture
					string picturePath = string.Format("{0}\\{1}_{2}.jpg", Path.GetDirectoryName(FileName), Path.GetFileNameWithoutExtension(FileName), i);
					// An invalid base64 picture makes Convert.FromBase64String throw, which stops
					// the export before the XML file is saved.
					File.WriteAllBytes(picturePath, Convert.FromBase64String(movie.Picture));
					xmlMovie.Attributes.Append(CreateAttribute(xmlDoc, "Picture", Path.GetFileName(picturePath)));
				}
			}

			// Encoding.GetEncoding throws for an unrecognised encoding name.
			using (StreamWriter sw = new StreamWriter(FileName, false, Encoding.GetEncoding(EncodingName))) {
				xmlDoc.Save(sw);
			}

		}

		private XmlAttribute CreateAttribute(XmlDocument xmlDocument, string name, string value) {
			XmlAttribute attribute = xmlDocument.CreateAttribute(name);
			attribute.Value = value;
			return attribute;
		} 

		/// <summary>
		/// Splits on '/': "Le Titre/The Title" gives translated "Le Titre", original "The Title"
		/// and formatted "Le Titre (The Title)". A title without '/' fills original and formatted
		/// with the whole title and leaves translated empty, and segments after the second are
		/// ignored.
		/// </summary>
		private void ParseTitle(string title, out string originalTitle, out string translatedTitle, out string formattedTitle) {
			originalTitle = translatedTitle = formattedTitle = "";
			string [] splittedTitle = title.Split(new char[] { '/' });
			if(splittedTitle.Length == 1) {
				originalTitle = splittedTitle[0];
				formattedTitle = splittedTitle[0];
			} else if (splittedTitle.Length > 1) {
				translatedTitle = splittedTitle[0];
				originalTitle = splittedTitle[1];
				formattedTitle = string.Format("{0} ({1})", splittedTitle[0], splittedTitle[1]);
			}
		}

		/// <summary>
		/// Joins the Name of each item with "; ", and every item must be a NamedEntity or the cast
		/// in the loop fails.
		/// </summary>
		private string GenerateList(ArrayList list) {
			StringBuilder stringBuilder = new StringBuilder();
			foreach(NamedEntity named in list) {
				if(stringBuilder.Length > 0) {
					stringBuilder.Append("; ");
				}
				stringBuilder.Append(named.Name);
			}
			return stringBuilder.ToString();

		}

		/// <summary>
		/// Replaces each "\n" with "|", so "\r\n" becomes "\r|"; null or empty text is returned
		/// unchanged.
		/// </summary>
		private string FormatDescription(string description) {
			if (!string.IsNullOrEmpty(description)) {
				return description.Replace("\n", "|");
			}
			return description;
		}
	}
}
