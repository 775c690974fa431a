/*
 * Loads an XML documentation file once, on the first lookup, into a static dictionary, then
 * answers description lookups by node or field name. readDoc walks chapter, section and
 * nested-section elements and stores entries built by GetInfoString. Outer sections are keyed by
 * their title, and nested sections by "outer title.inner title" and also by their id attribute if
 * present.
 */
using System;
using System.Xml;
using System.Windows.Forms;
using System.Collections.Specialized;

namespace Gardanor.X3d
{
  /// <summary>
  /// class containing the documentation strings for X3d/VRML nodes and fields
  /// </summary>
public class VrmlDoc
  {
    /// <summary>
    /// Null until the first GetDescription call; after that it is the shared cache for every later
    /// lookup. StringDictionary keys are case-insensitive.
    /// </summary>
    protected static StringDictionary Docu;

    protected static void readDoc()
    {
      Docu = new StringDictionary();
      // Any load or parse error is swallowed and leaves Docu empty or partly filled. Because Docu
      // is then non-null, the file is not read again and missing names return "".
      try
      {
        XmlDocument doc = new XmlDocument();
        if (Dict.Lang == "ger")
          doc.Load(AppHelper.Path + "/Doc/VrmlDoc.xml");
        else
          doc.Load(AppHelper.Path + "/Doc/VrmlDoc_eng.xml");

        // Only a root element named "chapter" is read.
        foreach (XmlNode chapter in doc.ChildNodes)
        {
          if (chapter.Name == "chapter")
            foreach (XmlNode section in chapter.ChildNodes)
            {
              if (section.Name == "section")
              {
                string title = "";
                System.Text.StringBuilder desc = new System.Text.StringBuilder();
                foreach (XmlNode node in section.ChildNodes)
                {
                  if (node.Name == "section")
                  {
                    string sectitle = "";
                    System.Text.StringBuilder secdesc = new System.Text.StringBuilder();
                    string id = "";
                    XmlNode attr = node.Attributes.GetNamedItem("id");
                    if (attr != null)
                      id = attr.Value;

                    foreach (XmlNode subnode in node.ChildNodes)
                    {

                      if (subnode.Name == "title")
                        sectitle = subnode.InnerText;

                      if (subnode.Name == "para")
                        secdesc.Append(subnode.InnerText + "\n");
                    }
                    if (id != "")
                      Docu[id] = GetInfoString(secdesc.ToString(), sectitle);

                    // The prefix is the outer title read so far, so a title element must come
                    // before its nested sections: outer "Shape" with inner "geometry" gives
                    // "Shape.geometry".
                    Docu[title + "." + sectitle] = GetInfoString(secdesc.ToString(), sectitle);
                  }

                  if (node.Name == "title")
                    title = node.InnerText;

                  if (node.Name == "para")
                    desc.Append(node.InnerText + "\n");
                }
                // Holds only the outer section's own para text, not that of nested sections.
                Docu[title] = GetInfoString(desc.ToString(), title);
              }
            }
        }
      }
      catch (Exception)
      {
      }
    }

    /// <summary>
    /// With Lang "ger", desc "A" and name "B", this returns
    /// "&lt;summary&gt;&lt;ger&gt;A&lt;/ger&gt;&lt;/summary&gt;&lt;Name&gt;&lt;ger&gt;B&lt;/ger&gt;&lt;/Name&gt;".
    /// </summary>
    private static string GetInfoString(string desc, string name)
    {
      System.Text.StringBuilder sb = new System.Text.StringBuilder();
      sb.Append("<summary>");
      sb.Append("<" + Dict.Lang + ">");
      sb.Append(desc);
      sb.Append("</" + Dict.Lang + ">");
      sb.Append("</summary>");
      sb.Append("<Name>");
      sb.Append("<" + Dict.Lang + ">");
      sb.Append(name);
      sb.Append("</" + Dict.Lang + ">");
      sb.Append("</Name>");
      return sb.ToString();
    }

    public VrmlDoc()
    {
    }

    /// <summary>
    /// Returns the description string of the passed VRML/Gardanor3D field or node
    /// </summary>
    /// <param name="name">VRML/Gardanor3D field or node name</param>
    /// <returns>description in a string</returns>
    public static string GetDescription(string name)
    {
      if (Docu == null)
        readDoc();

      if (Docu.ContainsKey(name))
        return Docu[name];

      return "";
    }
  }
}
