/*
 * Renders movies through XSLT templates described by .cti files under the application's templates
 * folder. FindAllTemplates scans those files and caches one Template per name for each
 * TemplateType in the static m_templates. FindTemplateByTypeAndName fills that cache on first use.
 * The TransformMovie and TransformMovies overloads narrow step by step: resolve a template,
 * optionally write each base64 picture to a temp file, build the movie XML, append a metadata
 * block of field labels, then call Template.Transform. Transform compiles the stylesheet on first
 * use, stamps a creationDate, runs it and ensures the output has a HEAD and, when asked, a BASE.
 */
using System;
using System.IO;

using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

using System.Windows.Forms;

using System.Xml;

using System.Xml.Xsl;


using log4net;

using MPMovieCatalog.Domain;
using MPMovieCatalog.Exception;
using MPMovieCatalog.Configuration;


namespace MPMovieCatalog.Util
{
    /// <summary>
    /// Static helpers only. Templates found stay cached in m_templates for the life of the process
    /// unless FindAllTemplates is called with refresh true.
    /// </summary>
    public class TemplateUtils
    {
        /// <summary>Transforms MovieInfo using current view template</summary>
        public static string TransformMovie(MovieInfo movieInfo, Dictionary<string, object> parameters)
        {
            // The view template name comes from the GUI configuration section. If no template
            // matches, the result is an empty string rather than an error.
            Template template = GetCurrentViewTemplate();
            if (template != null)
            {
                // The view path always writes pictures to temp files and always adds the BASE tag.
                return TransformMovie(movieInfo, template, true, true, parameters);
            }
            return "";
        }

        /// <summary>Transforms MovieInfo using template FindTemplateByTypeAndName</summary>
        public static string TransformMovie(MovieInfo movieInfo, TemplateType templateType,
            string templateName, bool generatePicture, bool addBaseTag, Dictionary<string, object> parameters)
        {
            Template template =
              FindTemplateByTypeAndName(templateType, templateName);
            if (template != null)
            {
                return TransformMovie(movieInfo, template, generatePicture, addBaseTag, parameters);
            }
            return "";
        }

        /// <summary>Transforms MovieInfo using template template</summary>
        public static string TransformMovie(MovieInfo movieInfo, Template template,
            bool generatePicture, bool addBaseTag, Dictionary<string, object> parameters)
        {
            if (movieInfo != null)
            {
                // Picture holds base64 text. When it is present and generatePicture is set, it is
                // decoded into a new temp file whose path is assigned to PictureFileName before
                // ToXML runs. Invalid base64 throws FormatException here.
                if (generatePicture && movieInfo.Picture != null && movieInfo.Picture != string.Empty)
                {
                    movieInfo.PictureFileName = Utils.GetTempFileName();
                    File.WriteAllBytes(movieInfo.PictureFileName, Convert.FromBase64String(movieInfo.Picture));
                }
                return TransformMovie(movieInfo.ToXML(), template, addBaseTag, parameters);
            }
            return "";
        }


        /// <summary>Transforms MovieInfo XmlDocument using template template</summary>
        public static string TransformMovie(XmlDocument movieXml, Template template, bool addBaseTag,
            Dictionary<string, object> parameters)
        {
            if (movieXml != null)
            {
                // Appends to the caller's document in place: one metadata element under the root,
                // with one field element per entry of the template resource section. For example,
                // an entry title mapped to Title becomes <field name="title" label="Title"/>.
                // Calling this twice on one document appends two metadata blocks.
                XmlElement node = movieXml.CreateElement("metadata");
                movieXml.DocumentElement.AppendChild(node);

                Dictionary<string, string> fields = ResourceUtils.GetSection("template");
                foreach (string fieldName in fields.Keys)
                {
                    XmlElement element = movieXml.CreateElement("field");
                    XmlAttribute attribute = movieXml.CreateAttribute("name");
                    attribute.Value = fieldName;
                    XmlAttribute labelAttribute = movieXml.CreateAttribute("label");
                    labelAttribute.Value = fields[fieldName];
                    element.Attributes.Append(attribute);
                    element.Attributes.Append(labelAttribute);
                    node.AppendChild(element);
                }

                // The metadata is added even when template is null; the result is then an empty
                // string.
                if (template != null)
                {
                    return template.Transform(movieXml, addBaseTag, parameters);
                }
            }
            return "";
        }

        /// <summary>Transforms ArrayList of MovieInfos using template FindTemplateByTypeAndName</summary>
        public static string TransformMovies(ArrayList movies, TemplateType templateType,
            string templateName, bool generatePicture, bool addBaseTag, Dictionary<string, object> parameters)
        {
            Template template =
              FindTemplateByTypeAndName(templateType, templateName);
            if (template != null)
            {
                return TransformMovies(movies, template, generatePicture, addBaseTag, parameters);
            }
            return "";
        }

        /// <summary>Transforms ArrayList of MovieInfos using template template</summary>
        public static string TransformMovies(ArrayList movies, Template template,
            bool generatePicture, bool addBaseTag, Dictionary<string, object> parameters)
        {
            if (movies != null)
            {
                // Builds a movies root with one movieInfo child per movie, each filled by
                // MovieInfo.ToXML(element). An empty list still yields the bare root, so the
                // template runs on no movies.
                XmlDocument moviesXml = new XmlDocument();
                XmlElement root = moviesXml.CreateElement("movies");
                moviesXml.AppendChild(root);

                // Every item must be a MovieInfo: any other type fails the foreach cast, and a
                // null item throws on first use.
                foreach (MovieInfo movieInfo in movies)
                {
                    if (generatePicture && movieInfo.Picture != null && movieInfo.Picture != string.Empty)
                    {
                        movieInfo.PictureFileName = Utils.GetTempFileName();
                        File.WriteAllBytes(movieInfo.PictureFileName, Convert.FromBase64String(movieInfo.Picture));
                    }
                    XmlElement element = moviesXml.CreateElement("movieInfo");
                    root.AppendChild(element);
                    movieInfo.ToXML(element);
                }

                return TransformMovies(moviesXml, template, addBaseTag, parameters);
            }
            return "";
        }

        /// <summary>Transforms ArrayList OF MovieInfos XmlDocument using template template</summary>
        public static string TransformMovies(XmlDocument moviesXml, Template template,
            bool addBaseTag, Dictionary<string, object> parameters)
        {
            if (moviesXml != null)
            {
                // Same metadata block as the single-movie overload, appended after all the
                // movieInfo children.
                XmlElement node = moviesXml.CreateElement("metadata");
                moviesXml.DocumentElement.AppendChild(node);

                Dictionary<string, string> fields = ResourceUtils.GetSection("template");
                foreach (string fieldName in fields.Keys)
                {
                    XmlElement element = moviesXml.CreateElement("field");
                    XmlAttribute attribute = moviesXml.CreateAttribute("name");
                    attribute.Value = fieldName;
                    XmlAttribute labelAttribute = moviesXml.CreateAttribute("label");
                    labelAttribute.Value = fields[fieldName];
                    element.Attributes.Append(attribute);
                    element.Attributes.Append(labelAttribute);
                    node.AppendChild(element);
                }

                if (template != null)
                {
                    return template.Transform(moviesXml, addBaseTag, parameters);
                }
            }
            return "";
        }

        /// <summary>
        /// Returns a new list of the cached templates for the type. refresh true rescans the disk
        /// even when a cache entry exists.
        /// </summary>
        public static List<Template> FindAllTemplates(TemplateType templateType, bool refresh)
        {
            Dictionary<string, Template> templates = null;
            m_templates.TryGetValue(templateType.ToString(), out templates);
            if (templates == null || refresh)
            {
                // An existing dictionary is cleared in place rather than replaced, so it remains
                // the one stored in m_templates.
                if (templates != null)
                {
                    templates.Clear();
                }
                else
                {
                    templates = new Dictionary<string, Template>();
                    m_templates[templateType.ToString()] = templates;
                }

                // Creating the folder first keeps GetFiles from failing when it is absent.
                // CreateDirectory does nothing if the folder already exists.
                Directory.CreateDirectory(Application.StartupPath + "\\templates");
                DirectoryInfo directoryInfo = new DirectoryInfo(Application.StartupPath + "\\templates");
                FileInfo[] descriptions = directoryInfo.GetFiles("*.cti",
                     System.IO.SearchOption.AllDirectories);

                foreach (FileInfo descriptionFile in descriptions)
                {
                    try
                    {
                        XmlDocument descriptionXml = new XmlDocument();
                        // With no resolver, no external DTDs or entities are fetched while loading
                        // the description.
                        descriptionXml.XmlResolver = null;
                        descriptionXml.Load(descriptionFile.FullName);
                        XmlNode typeNode = descriptionXml.SelectSingleNode("//templateInfo/type");
                        // The type text is compared case-insensitively through IsType, and files
                        // for other types are skipped. A type element with no text throws and is
                        // caught below.
                        if (typeNode != null && templateType.IsType(typeNode.FirstChild.Value))
                        {
                            XmlNode nameNode = descriptionXml.SelectSingleNode("//templateInfo/name");
                            // A missing or empty name, description or fileName element throws
                            // here. The catch logs it and skips only that file, so the scan goes
                            // on.
                            string templateName = nameNode.FirstChild.Value;
                            XmlNode descriptionNode = descriptionXml.SelectSingleNode("//templateInfo/description");
                            string templateDescription = descriptionNode.FirstChild.Value;
                            XmlNode fileNameNode = descriptionXml.SelectSingleNode("//templateInfo/fileName");
                            string fileName = fileNameNode.FirstChild.Value;
                            // Keyed by name, so a later file with the same name replaces an
                            // earlier one. fileName is kept as written and later resolved against
                            // the templates root, not the .cti file's own subfolder.
                            templates[templateName] = new Template(templateName, templateDescription, fileName);
                        }
                    }
                    catch (System.Exception ex)
                    {
                        log.Error(string.Format("Error reading template description file: {0}, message: {1}",
                             descriptionFile.FullName, ex.Message), ex);
                    }
                }
            }
            // Copied out so callers cannot change the cached dictionary. The order follows the
            // dictionary's enumeration.
            List<Template> result = new List<Template>();
            foreach (Template template in templates.Values)
            {
                result.Add(template);
            }
            return result;
        }

        public static string GetCurrentViewTemplateName()
        {
            // A new ConfigurationWrapper is built on each call.
            ConfigurationWrapper configWrapper = new ConfigurationWrapper();
            return configWrapper.GUISection.Template;
        }

        private static Template GetCurrentViewTemplate()
        {
            return FindTemplateByTypeAndName(TemplateType.View, GetCurrentViewTemplateName());
        }

        public static Template FindTemplateByTypeAndName(TemplateType templateType, string templateName)
        {
            Dictionary<string, Template> templates = null;
            m_templates.TryGetValue(templateType.ToString(), out templates);
            // The first request for a type scans the disk. Later requests use the cache and do not
            // look for new files.
            if (templates == null)
            {
                FindAllTemplates(templateType, false);
            }
            // After the scan, an entry for the type exists. An unknown name yields null, and a
            // null name makes TryGetValue throw ArgumentNullException.
            if (m_templates.TryGetValue(templateType.ToString(), out templates))
            {
                Template template = null;
                templates.TryGetValue(templateName, out template);
                return template;
            }
            return null;
        }

        /// <summary>
        /// Reads a text file under the templates folder and replaces placeholders. Each key is
        /// upper-cased and written as an empty tag, so key title replaces every &lt;TITLE/&gt; with
        /// its value. Values are inserted as given, and placeholders with no matching key stay in
        /// the text.
        /// </summary>
        public static string PrepareTemplate(string fileName, Dictionary<string, string> parameters)
        {
            string templateFileName =
              string.Format("{0}\\templates\\{1}", Application.StartupPath, fileName);
            
            StreamReader sr = new StreamReader(templateFileName);
            string template = sr.ReadToEnd();
            sr.Close();
            
            foreach (string key in parameters.Keys)
            {
                string value = parameters[key];
                
                template = template.Replace(string.Format("<{0}/>", key.ToUpper()), value);
                
            }

            return template;
        }

        private static readonly ILog log = LogManager.GetLogger(typeof(TemplateUtils));

        private static Dictionary<string, Dictionary<string, Template>> m_templates =
          new Dictionary<string, Dictionary<string, Template>>();
    }

    /// <summary>
    /// Holds either a template described by a .cti file or a raw XSLT string. The compiled
    /// transform is built on the first Transform call and reused after that.
    /// </summary>
    public class Template
    {
        public Template(string name, string description, string fileName)
        {
            Name = name;
            Description = description;
            FileName = fileName;
        }

        /// <summary>
        /// Name, Description and FileName stay null, so LoadTemplate falls through to
        /// TemplateString.
        /// </summary>
        public Template(string templateString)
        {
            TemplateString = templateString;
        }

        public string Name { get; set; }

        public string Description { get; set; }

        public string FileName { get; set; }

        public string TemplateString { get; set; }

        public string Transform(XmlDocument movieXml, bool addBaseTag, Dictionary<string, object> parameters)
        {
            if (xslTransform == null)
            {
                LoadTemplate();
            }
            // The root gets a creationDate attribute, created if missing. On each call it is
            // overwritten with the current local time as formatted by the DateTime type converter.
            XmlAttribute attr = movieXml.DocumentElement.Attributes.GetNamedItem("creationDate") as XmlAttribute;
            if (attr == null)
            {
                attr = movieXml.CreateAttribute("creationDate");
                movieXml.DocumentElement.Attributes.Append(attr);
            }
            DateTime timeStamp = DateTime.Now;
            TypeConverter converter = TypeDescriptor.GetConverter(timeStamp);
            attr.Value = (string)converter.ConvertTo(timeStamp, typeof(string));
            // Each parameter is passed with an empty namespace URI, so a value reaches the
            // stylesheet only through a top-level xsl:param with the same unqualified name.
            XsltArgumentList argumentList = new XsltArgumentList();
            if (parameters != null)
            {
                foreach (KeyValuePair<string, object> parameter in parameters)
                {
                    argumentList.AddParam(parameter.Key, "", parameter.Value);
                }
            }
            StringWriter writer = new StringWriter();
            // The XSLT output is parsed back as XML, so the template must produce a well-formed
            // document; otherwise LoadXml throws XmlException.
            xslTransform.Transform(new XmlNodeReader(movieXml), argumentList, new XmlTextWriter(writer));
            XmlDocument document = new XmlDocument();
            document.XmlResolver = null;
            document.LoadXml(writer.ToString());

            // XML names are case-sensitive, so both spellings of head are looked for; without
            // either, a HEAD is appended at the end of the root.
            XmlNode head = document.SelectSingleNode("//HEAD | //head");
            if (head == null)
            {
                head = document.CreateElement("HEAD");
                document.DocumentElement.AppendChild(head);
            }
            if (addBaseTag)
            {
                // The // path searches the whole document, not only the head, so a BASE anywhere
                // counts as present. A new BASE points at the templates folder with a trailing
                // backslash, so relative links resolve there. It is placed first in the head,
                // ahead of them.
                XmlNode baseTag = head.SelectSingleNode("//BASE | //base");
                if (baseTag == null)
                {
                    baseTag = document.CreateElement("BASE");
                    ((XmlElement)baseTag).SetAttribute("href", Application.StartupPath + "\\templates\\");
                    head.PrependChild(baseTag);
                }
            }
            writer = new StringWriter();

            // The edited document is written out again, so the caller gets the reparsed XML, not
            // the raw XSLT output.
            document.WriteTo(new XmlTextWriter(writer));
            return writer.ToString();
        }

        private void LoadTemplate()
        {
            // Stays [none] in the log and exception message when the template comes from
            // TemplateString.
            string templateFileName = "[none]";
            try
            {
                xslTransform = new XslCompiledTransform();
                // FileName wins when set and is resolved under the templates folder.
                // TemplateString is used only when FileName is empty, and when both are empty
                // nothing is loaded.
                if (!string.IsNullOrEmpty(FileName))
                {
                    templateFileName =
                      string.Format("{0}\\templates\\{1}", Application.StartupPath, FileName);
                    xslTransform.Load(templateFileName);
                }
                else
                {
                    if (!string.IsNullOrEmpty(TemplateString))
                    {
                        xslTransform.Load(XmlReader.Create(new StringReader(TemplateString)));
                    }
                }
            }
            catch (System.Exception ex)
            {
                log.Error(
                  string.Format("Error loading template file: {0}, message: {1}",
                    templateFileName, ex.Message), ex);
                // The failure is logged and rethrown as a catalog exception. xslTransform is
                // cleared, so a later call retries the load.
                xslTransform = null;
                throw new MPMovieCatalogException(
                  string.Format("Error loading template file: {0}", templateFileName), ex);
            }
        }

        public override string ToString()
        {
            // Returns Description, which is null for a template built from a string.
            return Description;
        }

        /// <summary>
        /// Stays null until the first Transform call loads it.
        /// </summary>
        private XslCompiledTransform xslTransform;
        private static readonly ILog log = LogManager.GetLogger(typeof(Template));

    }

    /// <summary>
    /// A closed set of four values, since the constructor is private. ToString gives the key used
    /// in m_templates, and IsType matches .cti type text ignoring case, so View matches "view" or
    /// "VIEW".
    /// </summary>
    public class TemplateType
    {
        private string m_templateType;

        private TemplateType(string templateType)
        {
            m_templateType = templateType;
        }

        public static TemplateType View = new TemplateType("view");

        public static TemplateType Print = new TemplateType("print");

        public static TemplateType ExportIndex = new TemplateType("exportIndex");

        public static TemplateType ExportDetails = new TemplateType("exportDetails");

        public override string ToString()
        {
            return m_templateType;
        }

        public bool IsType(string templateType)
        {
            return m_templateType.Equals(templateType, StringComparison.OrdinalIgnoreCase);
        }
    }
}
