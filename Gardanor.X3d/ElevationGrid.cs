/*
 * Represents an elevation grid node. init creates every field with its default value, plus default
 * Color, Normal and TextureCoordinate children. ToCollection exposes the fields by name for
 * writers, and ReadSubNode replaces a child with a node parsed from XML. GetBoundingBox derives a
 * box from the heights and the grid dimensions and spacing, then caches it in currentBoundingBox.
 */
using System;
using System.Xml;
using System.Windows.Forms;
namespace Gardanor.X3d
{
	/// <summary>
	/// Summary description for ElevationGrid.
	/// </summary>
	public class ElevationGrid : GeometryNode
	{
		public ElevationGrid(SFNode predecessor,ParentNode World):base(predecessor,World)
		{
			init();
		}

		public MFFloat set_height;
		public SFNode color;
		public SFNode normal;
		public SFNode texCoord;
		public MFFloat height;
		public SFBool ccw;
		public SFBool colorPerVertex;
		public SFFloat creaseAngle;
		public SFBool normalPerVertex;
		public SFBool solid;
		public SFInt32 xDimension;
		public SFFloat xSpacing;
		public SFInt32 zDimension;
		public SFFloat zSpacing;
		/// <summary>
		/// Cache for GetBoundingBox, holding two single-entry lists: the center, then the size. It
		/// stays null until the first call computes it.
		/// </summary>
		protected MFVec3f currentBoundingBox;
	
		public void init()
		{
            name = "ElevationGrid";
            VrmlDatatype = VrmlDef.ElevationGrid;
			color=new Color(this,World);
			normal=new Normal(this,World);
			texCoord=new TextureCoordinate(this,World);
			set_height=new MFFloat("eventIn","set_height",this);
			height=new MFFloat("field","height",this);
			ccw=new SFBool("field","ccw",true,this);
			colorPerVertex=new SFBool("field","colorPerVertex",true,this);
			creaseAngle=new SFFloat("field","creaseAngle",0,this);
			normalPerVertex=new SFBool("field","normalPerVertex",true,this);
			solid=new SFBool("field","solid",true,this);
			// Dimensions default to zero and spacings to one, so with the defaults GetBoundingBox
			// gets size x = (0-1)*1 = -1.
			xDimension=new SFInt32("field","xDimension",0,this);
			xSpacing=new SFFloat("field","xSpacing",1,this);
			zDimension=new SFInt32("field","zDimension",0,this);
			zSpacing=new SFFloat("field","zSpacing",1,this);
		}
	
		/// <summary>
		/// Maps each field's VRML name to its object. The exporter walks this table, so a field
		/// missing here is not written.
		/// </summary>
		public override System.Collections.Hashtable ToCollection()
		{
			System.Collections.Hashtable h;
			h=new System.Collections.Hashtable();
			h.Add("set_height",set_height);
			h.Add("color",color);
			h.Add("normal",normal);
			h.Add("texCoord",texCoord);
			h.Add("height",height);
			h.Add("ccw",ccw);
			h.Add("colorPerVertex",colorPerVertex);
			h.Add("creaseAngle",creaseAngle);
			h.Add("normalPerVertex",normalPerVertex);
			h.Add("solid",solid);
			h.Add("xDimension",xDimension);
			h.Add("xSpacing",xSpacing);
			h.Add("zDimension",zDimension);
			h.Add("zSpacing",zSpacing);
			return h;

		}

		public override MFVec3f GetBoundingBox()
		{
			// Once computed, the box is returned from the cache.
			if(currentBoundingBox!=null)
			{
				return currentBoundingBox;
			}
			currentBoundingBox=new MFVec3f();
			SFVec3f center, size;
			center=new SFVec3f();
			size=new SFVec3f();
			float minh,maxh;
			minh=0;maxh=0;
			bool first=true;
			// The first height seeds both min and max. With no heights both stay 0, so the box is
			// flat and centred at y 0.
			foreach(double f in height.sffloatlist)
			{
				if(first)
				{
					minh=maxh=(float)f;
				}
				first=false;
				if(minh>f)
				{
					minh=(float)f;
				}
				if(maxh<f)
				{
					maxh=(float)f;
				}
			}
			// The extent spans dimension-1 gaps: xDimension 5 and xSpacing 2 give size.x = 4*2 = 8
			// and center.x = 4, since the grid starts at the local origin.
			size.x=(float)(((int)xDimension-1f)*(double)xSpacing);
			size.y=(float)(maxh-minh);
			size.z=(float)(((int)zDimension-1f)*(double)zSpacing);
            center.x=(float)size.x/2;
			// Heights 1 and 5 give size y 4 and center y 3.
			center.y=(float)(maxh+minh)/2;
			center.z=(float)size.z/2;
			currentBoundingBox.Add(new SFVec3f[1]{center});
			currentBoundingBox.Add(new SFVec3f[1]{size});

			return currentBoundingBox;
		}
		public override void ReadSubNode(XmlNode xNode)
		{
			// XML names starting with '#' are text, comment or whitespace nodes, so they carry no
			// child.
			if(xNode.Name.StartsWith("#"))
			{
				return;
			}
			SFNode node;
			// When TestUse yields null, NodeFactory builds a node from the element name. If that
			// is null too, the element is ignored.
			node=TestUse(xNode);
			if(node==null)
			{
				node=NodeFactory.GetNode(xNode.Name,this,World);
			}
			if(node==null)
			{
				return;
			}
			// Fields are read before the switch, so the node is filled even when its kind is then
			// rejected with a message box.
			node.ReadFields(xNode);
			switch(xNode.Name)
			{
				
				case "Normal":
					normal=node;
					// Marking the new child changed makes the exporter write it, since the
					// exporter writes only changed fields.
					normal.Changed=true;
					break;
				case "Color":
					color=node;
					color.Changed=true;
					break;
				case "TextureCoordinate":
					texCoord=node;
					texCoord.Changed=true;
					break;
				default:
					MessageBox.Show("Subnode "+xNode.Name+" in "+Name+" not supported");
					break;
			}
			
		}
	}
}
