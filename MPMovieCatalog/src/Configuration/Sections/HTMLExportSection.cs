/*
 * Exposes the HTML export settings as typed properties over PropertySection storage. Each setting
 * has a private accessor marked with ConfigurationProperty that reads or writes the raw
 * PropertyElement under a fixed key. Each also has a public property that converts: getters read
 * the element through Value or one of its ValueAs conversions, and setters turn the value into
 * text and pass it to SetProperty. The key string in the attribute, in the private accessor and in
 * the public setter must be the same, or reads and writes go to different entries. Fields is the
 * only setting kept as a list, stored as names joined with semicolons.
 */
using System;
using System.Collections;
using System.Configuration;
using System.Text;

using MPMovieCatalog.Util;

namespace MPMovieCatalog.Configuration.Sections
{
  /// <summary>
  /// Every public setter stores text through SetProperty, so the typed view exists only in the
  /// getters' conversions.
  /// </summary>
  public sealed class HTMLExportSection : PropertySection
  {
    #region Properties
    /// <summary>
    /// Declares the movies key to the configuration system so that this["movies"] reaches a known
    /// property. The other private accessors below follow the same pattern, each with its own key.
    /// </summary>
    [ConfigurationProperty("movies")]
    private PropertyElement m_movies
    {
      get
      {
        return (PropertyElement)this["movies"];
      }
      set
      {
        this["movies"] = value;
      }
    }

    [ConfigurationProperty("listType")]
    private PropertyElement m_listType
    {
      get
      {
        return (PropertyElement)this["listType"];
      }
      set
      {
        this["listType"] = value;
      }
    }

    /// <summary>
    /// Read as an int by ItemsPerPage and written back as its decimal text.
    /// </summary>
    [ConfigurationProperty("itemsPerPage")]
    private PropertyElement m_itemsPerPage
    {
      get
      {
        return (PropertyElement)this["itemsPerPage"];
      }
      set
      {
        this["itemsPerPage"] = value;
      }
    }

    [ConfigurationProperty("folder")]
    private PropertyElement m_folder
    {
      get
      {
        return (PropertyElement)this["folder"];
      }
      set
      {
        this["folder"] = value;
      }
    }

    [ConfigurationProperty("indexFileName")]
    private PropertyElement m_indexFileName
    {
      get
      {
        return (PropertyElement)this["indexFileName"];
      }
      set
      {
        this["indexFileName"] = value;
      }
    }

    /// <summary>
    /// Written as lower-case "true" or "false" by OverwriteFiles.
    /// </summary>
    [ConfigurationProperty("overwriteFiles")]
    private PropertyElement m_overwriteFiles
    {
      get
      {
        return (PropertyElement)this["overwriteFiles"];
      }
      set
      {
        this["overwriteFiles"] = value;
      }
    }

    [ConfigurationProperty("openIndexPage")]
    private PropertyElement m_openIndexPage
    {
      get
      {
        return (PropertyElement)this["openIndexPage"];
      }
      set
      {
        this["openIndexPage"] = value;
      }
    }

    [ConfigurationProperty("indexTitle")]
    private PropertyElement m_indexTitle
    {
      get
      {
        return (PropertyElement)this["indexTitle"];
      }
      set
      {
        this["indexTitle"] = value;
      }
    }

    [ConfigurationProperty("indexType")]
    private PropertyElement m_indexType
    {
      get
      {
        return (PropertyElement)this["indexType"];
      }
      set
      {
        this["indexType"] = value;
      }
    }

    [ConfigurationProperty("fontName")]
    private PropertyElement m_fontName
    {
      get
      {
        return (PropertyElement)this["fontName"];
      }
      set
      {
        this["fontName"] = value;
      }
    }

    [ConfigurationProperty("fontSize")]
    private PropertyElement m_fontSize
    {
      get
      {
        return (PropertyElement)this["fontSize"];
      }
      set
      {
        this["fontSize"] = value;
      }
    }

    [ConfigurationProperty("fontColor")]
    private PropertyElement m_fontColor
    {
      get
      {
        return (PropertyElement)this["fontColor"];
      }
      set
      {
        this["fontColor"] = value;
      }
    }

    [ConfigurationProperty("backColor")]
    private PropertyElement m_backColor
    {
      get
      {
        return (PropertyElement)this["backColor"];
      }
      set
      {
        this["backColor"] = value;
      }
    }

    /// <summary>
    /// ThumbSize writes full decimal text here but reads it back through ValueAsLong.
    /// </summary>
    [ConfigurationProperty("thumbSize")]
    private PropertyElement m_thumbSize
    {
      get
      {
        return (PropertyElement)this["thumbSize"];
      }
      set
      {
        this["thumbSize"] = value;
      }
    }

    [ConfigurationProperty("includeCreationDate")]
    private PropertyElement m_includeCreationDate
    {
      get
      {
        return (PropertyElement)this["includeCreationDate"];
      }
      set
      {
        this["includeCreationDate"] = value;
      }
    }

    [ConfigurationProperty("customLayoutType")]
    private PropertyElement m_customLayoutType
    {
      get
      {
        return (PropertyElement)this["customLayoutType"];
      }
      set
      {
        this["customLayoutType"] = value;
      }
    }

    [ConfigurationProperty("shadingEnabled")]
    private PropertyElement m_shadingEnabled
    {
      get
      {
        return (PropertyElement)this["shadingEnabled"];
      }
      set
      {
        this["shadingEnabled"] = value;
      }
    }

    [ConfigurationProperty("showThumb")]
    private PropertyElement m_showThumb
    {
      get
      {
        return (PropertyElement)this["showThumb"];
      }
      set
      {
        this["showThumb"] = value;
      }
    }

    /// <summary>
    /// Holds Field names separated by ';', not Field objects.
    /// </summary>
    [ConfigurationProperty("fields")]
    private PropertyElement m_fields
    {
      get
      {
        return (PropertyElement)this["fields"];
      }
      set
      {
        this["fields"] = value;
      }
    }

    [ConfigurationProperty("columnsCount")]
    private PropertyElement m_columnsCount
    {
      get
      {
        return (PropertyElement)this["columnsCount"];
      }
      set
      {
        this["columnsCount"] = value;
      }
    }
    
    [ConfigurationProperty("thumbBackColor")]
    private PropertyElement m_thumbBackColor
    {
      get
      {
        return (PropertyElement)this["thumbBackColor"];
      }
      set
      {
        this["thumbBackColor"] = value;
      }
    }
    
    [ConfigurationProperty("showDescription")]
    private PropertyElement m_showDescription
    {
      get
      {
        return (PropertyElement)this["showDescription"];
      }
      set
      {
        this["showDescription"] = value;
      }
    }
    
    [ConfigurationProperty("indexTemplate")]
    private PropertyElement m_indexTemplate
    {
      get
      {
        return (PropertyElement)this["indexTemplate"];
      }
      set
      {
        this["indexTemplate"] = value;
      }
    }

    [ConfigurationProperty("createDetails")]
    private PropertyElement m_createDetails
    {
      get
      {
        return (PropertyElement)this["createDetails"];
      }
      set
      {
        this["createDetails"] = value;
      }
    }

    [ConfigurationProperty("detailsTemplate")]
    private PropertyElement m_detailsTemplate
    {
      get
      {
        return (PropertyElement)this["detailsTemplate"];
      }
      set
      {
        this["detailsTemplate"] = value;
      }
    }

    /// <summary>
    /// Stored as the decimal text of the int, so 25 becomes "25", and read back through ValueAsInt.
    /// </summary>
    public int Movies
    {
      get
      {
        return m_movies.ValueAsInt;
      }
      set
      {
        SetProperty("movies", value.ToString());
      }
    }

    public int ListType
    {
      get
      {
        return m_listType.ValueAsInt;
      }
      set
      {
        SetProperty("listType", value.ToString());
      }
    }

    public int ItemsPerPage
    {
      get
      {
        return m_itemsPerPage.ValueAsInt;
      }
      set
      {
        SetProperty("itemsPerPage", value.ToString());
      }
    }

    /// <summary>
    /// The string is stored and returned as given, with no conversion.
    /// </summary>
    public string Folder
    {
      get
      {
        return m_folder.Value;
      }
      set
      {
        SetProperty("folder", value);
      }
    }

    public string IndexFileName
    {
      get
      {
        return m_indexFileName.Value;
      }
      set
      {
        SetProperty("indexFileName", value);
      }
    }

    /// <summary>
    /// bool.ToString gives "True" or "False". Lower-casing it stores "true" or "false", the form
    /// written by every boolean setter here.
    /// </summary>
    public bool OverwriteFiles
    {
      get
      {
        return m_overwriteFiles.ValueAsBoolean;
      }
      set
      {
        SetProperty("overwriteFiles", value.ToString().ToLower());
      }
    }

    public bool OpenIndexPage
    {
      get
      {
        return m_openIndexPage.ValueAsBoolean;
      }
      set
      {
        SetProperty("openIndexPage", value.ToString().ToLower());
      }
    }

    public string IndexTitle
    {
      get
      {
        return m_indexTitle.Value;
      }
      set
      {
        SetProperty("indexTitle", value);
      }
    }

    /// <summary>
    /// Stored as the int's decimal text, like ListType and CustomLayoutType.
    /// </summary>
    public int IndexType
    {
      get
      {
        return m_indexType.ValueAsInt;
      }
      set
      {
        SetProperty("indexType", value.ToString());
      }
    }

    public string FontName
    {
      get
      {
        return m_fontName.Value;
      }
      set
      {
        SetProperty("fontName", value);
      }
    }

    /// <summary>
    /// Written with decimal.ToString() and read back through ValueAsDecimal.
    /// </summary>
    public decimal FontSize
    {
      get
      {
        return m_fontSize.ValueAsDecimal;
      }
      set
      {
        SetProperty("fontSize", value.ToString());
      }
    }

    public string FontColor
    {
      get
      {
        return m_fontColor.Value;
      }
      set
      {
        SetProperty("fontColor", value);
      }
    }

    public string BackColor
    {
      get
      {
        return m_backColor.Value;
      }
      set
      {
        SetProperty("backColor", value);
      }
    }

    /// <summary>
    /// Declared as decimal but read through ValueAsLong, so the getter returns a whole number
    /// widened to decimal. For example, setting 120 stores "120" and reads back 120.
    /// </summary>
    public decimal ThumbSize
    {
      get
      {
        return m_thumbSize.ValueAsLong;
      }
      set
      {
        SetProperty("thumbSize", value.ToString());
      }
    }

    public bool IncludeCreationDate
    {
      get
      {
        return m_includeCreationDate.ValueAsBoolean;
      }
      set
      {
        SetProperty("includeCreationDate", value.ToString().ToLower());
      }
    }

    public int CustomLayoutType
    {
      get
      {
        return m_customLayoutType.ValueAsInt;
      }
      set
      {
        SetProperty("customLayoutType", value.ToString());
      }
    }

    public bool ShadingEnabled
    {
      get
      {
        return m_shadingEnabled.ValueAsBoolean;
      }
      set
      {
        SetProperty("shadingEnabled", value.ToString().ToLower());
      }
    }

    public bool ShowThumb
    {
      get
      {
        return m_showThumb.ValueAsBoolean;
      }
      set
      {
        SetProperty("showThumb", value.ToString().ToLower());
      }
    }

    /// <summary>
    /// Built anew on every read, so changing the returned list does not change the setting until it
    /// is assigned back.
    /// </summary>
    public ArrayList Fields
    {
      get
      {
        ArrayList fields = new ArrayList();
        string strFields = m_fields.Value;
        // Each piece of the ';'-separated text is looked up with FindFieldByName. Names with no
        // match are dropped: for "title;year;foo", where foo has no match, the list holds two
        // fields.
        foreach (string fieldName in strFields.Split(';'))
        {
          Field field = MPMovieCatalog.Util.Fields.FindFieldByName(fieldName);
          if (field != null)
            fields.Add(field);
        }
        return fields;
      }
      set
      {
        // Joins the Field names with ';' and no trailing separator, so title and year give
        // "title;year", the form the getter splits. Every item must be a Field, or the foreach
        // cast fails.
        StringBuilder strFields = new StringBuilder();
        foreach (Field field in value)
        {
          if (strFields.Length > 0)
            strFields.Append(";");
          strFields.Append(field.Name);
        }
        SetProperty("fields", strFields.ToString());
      }
    }

    /// <summary>
    /// Exposed as decimal but read through ValueAsInt, so only whole numbers come back.
    /// </summary>
    public decimal ColumnsCount
    {
      get
      {
        return m_columnsCount.ValueAsInt;
      }
      set
      {
        SetProperty("columnsCount", value.ToString());
      }
    }

    /// <summary>
    /// Stored as text, like FontColor and BackColor.
    /// </summary>
    public string ThumbBackColor
    {
      get
      {
        return m_thumbBackColor.Value;
      }
      set
      {
        SetProperty("thumbBackColor", value);
      }
    }

    public bool ShowDescription
    {
      get
      {
        return m_showDescription.ValueAsBoolean;
      }
      set
      {
        SetProperty("showDescription", value.ToString().ToLower());
      }
    }

    /// <summary>
    /// The template setting is kept as plain text, with no check that it exists.
    /// </summary>
    public string IndexTemplate
    {
      get
      {
        return m_indexTemplate.Value;
      }
      set
      {
        SetProperty("indexTemplate", value);
      }
    }

    /// <summary>
    /// Stored as lower-case "true" or "false" like the other boolean settings.
    /// </summary>
    public bool CreateDetails
    {
      get
      {
        return m_createDetails.ValueAsBoolean;
      }
      set
      {
        SetProperty("createDetails", value.ToString().ToLower());
      }
    }

    public string DetailsTemplate
    {
      get
      {
        return m_detailsTemplate.Value;
      }
      set
      {
        SetProperty("detailsTemplate", value);
      }
    }
    #endregion
  }
}
