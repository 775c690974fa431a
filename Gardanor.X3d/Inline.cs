/*
 * Describes an inline node by its url and bounding box fields, and loads the scene the url points
 * to when ReadImplementation is called. That method takes the first url and resolves it against
 * the world path, or else the universe path. It reads the file through a StringParser, gzip or
 * plain, and parses the text into this node with ReadVRMLfromString. ToCollection and ToArrayList
 * expose the same three fields, the latter in a fixed order.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;

namespace Gardanor.X3d
{
    /// <summary>
    /// The VRML Inline Node
    /// </summary>
    public class Inline:ParentNode
    {
        /// <summary>
        /// url datafield.
        /// </summary>
        public MFString url;

        public SFVec3f bboxCenter;

        public SFVec3f bboxSize;

        /// <summary>
        /// Set as soon as ReadImplementation starts, whether or not a file is then found and read.
        /// </summary>
        public bool IsReadImplementation;
        //-------------------------------------------------------------

        public Inline(SFNode predecessor, ParentNode World) :
            base(predecessor, World)
        {
            init();
        }


        /// <summary>
        /// Initializes the Fields
        /// </summary>
        public void init()
        {
            name = "Inline";
            VrmlDatatype = VrmlDef.Inline;

            url =					new MFString("exposedField", "url", this);
            bboxCenter =					new SFVec3f("field", "bboxCenter", 0, 0, 0, this);
            bboxSize =					new SFVec3f("field", "bboxSize", -1, -1, -1, this);
            implementation = new List<SFNode>();
        }

        public override System.Collections.Hashtable ToCollection()
        {
            System.Collections.Hashtable c = new System.Collections.Hashtable();

            c.Add("url", url);
            c.Add("bboxCenter", bboxCenter);
            c.Add("bboxSize", bboxSize);

            return c;
        }

        /// <summary>
        /// Gets a list of all node fields in the correct ArrayList order
        /// </summary>
        /// <returns>An ArrayList with all nodefields</returns>
        public override System.Collections.ArrayList ToArrayList()
        {
            // Entries go in url, bboxCenter, bboxSize order, unlike the unordered Hashtable from
            // ToCollection.
            ArrayList ret = new ArrayList();

            ret.Add(new FieldListEntry("url", url));
            ret.Add(new FieldListEntry("bboxCenter", bboxCenter));
            ret.Add(new FieldListEntry("bboxSize", bboxSize));

            return ret;
        }

        public void ReadImplementation()
        {
            IsReadImplementation = true;
            StringParser sp = new StringParser();
             string path = "";
            // With no url entry, path stays empty, File.Exists returns false and nothing is read.
            if (url.sfstringlist.Count > 0)
            {
              
                // Quotes are stripped and the path joined to the world path, or to the universe
                // path when the world has none; World.Path "scenes" with the url "\"tree.wrl\""
                // gives scenes\tree.wrl, and Path.Combine keeps a rooted url unchanged.
                path = url.sfstringlist[0].Replace("\"", "");
                string fullPath = path;
                if (World.Path != "")
                    fullPath = System.IO.Path.Combine(World.Path, path);
                else if (Universe != null && Universe.Path != "")
                    fullPath = System.IO.Path.Combine(Universe.Path, path);
                path = fullPath;

            }
            if (System.IO.File.Exists(path))
            {
                try
                {
                    // The file is tested for gzip content and decompressed through a GZipStream if
                    // so, otherwise read as plain text.
                    if (Gardanor.X3d.FileUtil.TestZip(path))
                    {
                        Stream file = new System.IO.Compression.GZipStream(
                                     new System.IO.FileStream(path, FileMode.Open, FileAccess.Read), System.IO.Compression.CompressionMode.Decompress);
                        sp.ReadFromStream(file);
                    }
                    else
                    {
                        FileStream file = new System.IO.FileStream(path, FileMode.Open, FileAccess.Read);
                        StreamReader reader = new System.IO.StreamReader(file);
                        sp.Read(reader, path.Length);
                    }
                }
                catch (Exception)
                {
                }

                // An exception while reading is dropped, and whatever the parser holds at that
                // point is still parsed into this node.
                ReadVRMLfromString(sp.ToString());
                
            }
        }
    }
}
