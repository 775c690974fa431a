/*
 * Writes a scene graph as VRML 2.0 text. PrepareDXF writes the header, then passes each top-level
 * node to GetGeometry, or a prototype's implementation nodes to GetImplementationGeometry.
 * GetGeometry recurses through nodes and node-valued fields, writing only changed fields, and
 * nests output using the static indent through IndentString. Because indent and OnlyGeometry are
 * static, every call shares them, and PrepareDXF resets indent to zero first.
 */
using System;
using System.IO;
using System.Text;
using System.Collections;
using System.Windows.Forms;
namespace Gardanor.X3d
{
	/// <summary>
	/// Summary description for VrmlExporter.
	/// </summary>
	public class VrmlExporter
	{
		public VrmlExporter()
		{
			
		}
		/// <summary>
		/// Current nesting depth. GetGeometry raises it around each block and lowers it afterwards.
		/// </summary>
		public static int indent=0;
		public static int PrepareDXF(string filename,SceneGraph sGraph)
		{
			indent=0;
			// The file is created or overwritten, and the writer is closed even when writing
			// throws.
			FileStream fs=new FileStream(filename,FileMode.Create,FileAccess.Write);
			StreamWriter sw=new StreamWriter(fs);
			try
			{
				sw.Write("#VRML V2.0 utf8\n\r");
				foreach (SFNode node in sGraph.children)
				{
					if(node!=null)
					{
						SFNode node1;
						node1 = node;
						if(node1.VrmlDatatype==VrmlDef.ProtoType || node1.VrmlDatatype==VrmlDef.ExternProtoType)
						{
							ProtoType pt;
							pt=(ProtoType)node1;
							sw.Write(GetImplementationGeometry(ref pt));
						}
						else
						{
							sw.Write(GetGeometry(ref node1));
						}
					}
				}
				sw.Flush();
			}
			finally
			{
				sw.Close();
			}
			return 0;
		}
		public static string GetImplementationGeometry(ref ProtoType pt)
		{
			string s;
			s="";
			if(pt.implementation!=null)
			{
				foreach(object o in pt.implementation)
				{
					if(o!=null)
					{
						SFNode node;
						node=(SFNode)o;
						s+=GetGeometry(ref node);
					}
				}
			}
			return s;
		}
		/// <summary>
		/// True only for Transform, Shape, Group and IndexedFaceSet.
		/// </summary>
		public static bool IsGeometry(VrmlDef vrmlDatatype)
		{
			switch(vrmlDatatype)
			{
				case VrmlDef.Transform:
				case VrmlDef.Shape:
				case VrmlDef.Group:
				case VrmlDef.IndexedFaceSet:
				{
					return true;
				}


			}
			return false;
		}
        /// <summary>
        /// When set, materials become a red emissive stub and textures become empty, and
        /// IndexedFaceSet colors and texture fields are dropped.
        /// </summary>
        public static bool OnlyGeometry = false;
		public static string GetGeometry(ref SFNode snode)
		{
			if(snode==null)
			{
				return "";
			}
			if(OnlyGeometry && snode.VrmlDatatype==VrmlDef.Material)
			{
				return "Material { emissiveColor 1 0 0 }\n";
			}
			if(OnlyGeometry && snode.VrmlDatatype==VrmlDef.ImageTexture)
			{
				return "ImageTexture {  }\n";
			}
            if (OnlyGeometry && snode.VrmlDatatype == VrmlDef.Inline)
            {
                Inline inline;
                inline = (Inline)snode;
                // Only the first implementation node of an Inline is written. An Inline with none
                // yields the red material stub.
                foreach (SFNode node in inline.implementation)
                {
                    SFNode node1;
                    node1 = node;
                    return GetGeometry(ref node1);
                }
                return "Material { emissiveColor 1 0 0 }\n";
            }
			if(snode.VrmlDatatype==VrmlDef.ProtoType || snode.VrmlDatatype==VrmlDef.ExternProtoType)
			{
				ProtoType pt;
				pt=(ProtoType)snode;
				return GetImplementationGeometry(ref pt);
			}
			StringBuilder sb;
			sb=new StringBuilder();
		
			if(snode.VrmlDatatype==VrmlDef.Switch)
			{
				Switch s;
				s=(Switch)snode;
				// A Switch writes only its chosen child. An out-of-range whichChoice such as -1
				// falls through, and the Switch itself is written with its fields.
				if(s.whichChoice.value>=0 && s.whichChoice.value<s.choice.nodelist.Count)
				{
					SFNode node;
                    node = s.choice.nodelist[s.whichChoice.value];
					return GetGeometry(ref node);
				}
			}
			else if(snode.VrmlDatatype==VrmlDef.LOD)
			{
				LOD lod;
				lod=(LOD)snode;
				//try to return all
				if(lod.level.nodelist.Count>0)
				{
					sb.Append("Transform { children [\n\r");
					IEnumerator ie=lod.level.nodelist.GetEnumerator();
					
					string s;
					string maxgeom;
					maxgeom="";
					while(ie.MoveNext())
					{
						SFNode node;
						 node=(SFNode)ie.Current;
						s=GetGeometry(ref node);
						// Only the level with the longest text is kept, wrapped in a Transform. An
						// LOD with no levels gives an empty string.
						if(s.Length>maxgeom.Length)
						{
							maxgeom=s;
						}
					}
					sb.Append(maxgeom);
					sb.Append("] }\n\r");
				}
				return sb.ToString();
			}
			else if(snode.VrmlDatatype==VrmlDef.Script)
			{
				return "";
			}
			
			
			// MFNode values are written as a bracketed list, each element on its own line one
			// level deeper.
			if(snode.DataType=="MFNode")
			{
				MFNode mfn;
				mfn=(MFNode)snode;
				sb.Append(IndentString);

				if(snode.DefName!="")
					sb.Append("DEF "+snode.DefName);
				
				sb.Append(" [\n\r");
				indent++;
				IEnumerator ie=mfn.nodelist.GetEnumerator();
				
				while(ie.MoveNext())
				{
					SFNode node;
					node=(SFNode)ie.Current;
					sb.Append(IndentString+" "+GetGeometry(ref node)+"\n\r");
				}
				
				indent--;
				sb.Append(IndentString+"]\n\r");
			}
			else
			{
			
				
				sb.Append(IndentString);
			

				if(snode.DefName!="")
					sb.Append("DEF "+snode.DefName);
				sb.Append(" "+snode.Name+" ");
				sb.Append(" {\n\r");
				indent++;

				
				// Fields come from a Hashtable, so their output order is not the declaration
				// order.
				Hashtable fields=snode.ToCollection();

				

				if(fields!=null)
				{

					IDictionaryEnumerator ie=fields.GetEnumerator();
					while(ie.MoveNext())
					{
						VRMLDatatype d;
						d=(VRMLDatatype)ie.Value;
						// Only changed fields are written, so defaults are omitted; eventIns and
						// eventOuts are never written.
						if(d!=null && d.Changed && (d.field || !d.eventIn && !d.eventOut) && !(d.Name=="addChildren" || d.Name=="removeChildren"))
						{
							if(OnlyGeometry)
							{
								if(d.Name=="color" && snode.VrmlDatatype==VrmlDef.IndexedFaceSet)
								{
									continue;
								}
								if(d.Name=="texture")
								{
									continue;
								}
							}


							SFNode node1;
							node1=null;

							try
							{
								// A failed cast means the field is a plain value, written from its
								// FieldString with NaN and Infinity replaced by 0. Node-valued
								// fields recurse.
								node1=(SFNode)d;
							}
							catch
							{
							}
							if(node1==null)
							{
                                sb.Append(IndentString + " " + ie.Key.ToString() + " " + d.FieldString.Replace("NaN", "0").Replace("Infinity", "0") + "\n\r");
							}
							else
							{
								sb.Append(IndentString+" "+ie.Key.ToString()+" "+GetGeometry(ref node1)+"\n\r");
							}
						}
					}
				}
				indent--;
				sb.Append(IndentString+"}\n\r");
			}
			return sb.ToString();



		}
		/// <summary>
		/// One space per indent level, so a depth of 3 gives three spaces.
		/// </summary>
		public static string IndentString
		{
			get
			{
				string s;
				s="";
				for(int i=0;i<indent;i++)
				{
					s+=" ";
				}
				return s;
			}
		}
	}
}
