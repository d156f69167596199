using System;
using System.Collections;
using System.IO;
using System.Text;
using MPMovieCatalog.Domain;
using MPMovieCatalog.Util;

namespace MPMovieCatalog.Export {
	/// <summary>
	/// Writes a delimited text file: an optional line of the fields' names, then a line for each
	/// movie with the fields' values, each enclosed in the qualifier; line breaks inside a value are
	/// replaced by LineBreaks.
	/// </summary>
	public class TextExporter : Exporter {
		public TextExporter(ArrayList movies, string fileName, string encodingName, bool includeFieldNames,
			string delimiter, string qualifier, string lineBreaks, ArrayList fields)
			: base(ResourceUtils.GetString("textExport", 18), movies, fileName) {
			EncodingName = encodingName;
			IncludeFieldNames = includeFieldNames;
			Delimiter = delimiter;
			Qualifier = qualifier;
			LineBreaks = lineBreaks;
			Fields = fields;
		}

		public string EncodingName { get; set; }
		public bool IncludeFieldNames { get; set; }
		public string Delimiter { get; set; }
		public string Qualifier { get; set; }
		public string LineBreaks { get; set; }
		public ArrayList Fields { get; set; }

		protected override void Export() {
			using (StreamWriter writer = new StreamWriter(FileName, false, Encoding.GetEncoding(EncodingName))) {
				if (IncludeFieldNames) {
					ArrayList names = new ArrayList();
					foreach (Field field in Fields) {
						names.Add(field.DisplayName);
					}
					writer.WriteLine(FormatLine(names));
				}

				int i = 0;
				foreach (MovieInfo movie in Movies) {
					if (CancellationPending) {
						IsCancelled = true;
						break;
					}
					OnProgress(++i);
					ArrayList values = new ArrayList();
					foreach (Field field in Fields) {
						values.Add(movie.GetType().GetProperty(field.DataPropertyName).GetValue(movie, null));
					}
					writer.WriteLine(FormatLine(values));
				}
			}
		}

		private string FormatLine(ArrayList values) {
			string[] texts = new string[values.Count];
			for (int i = 0; i < values.Count; i++) {
				string text = Convert.ToString(values[i]) ?? "";
				// An empty replacement means "do not replace".
				if (LineBreaks.Length > 0) {
					text = text.Replace("\r\n", "\n").Replace("\n", LineBreaks);
				}
				texts[i] = Qualifier + text + Qualifier;
			}
			return string.Join(Delimiter, texts);
		}
	}
}
