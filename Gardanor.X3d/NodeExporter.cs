/*
 * Builds VRML text for one node: either a red wire box around its geometry, or the geometry
 * itself, wrapped in its enclosing nodes so the fragment keeps their placement. Each enclosing
 * node is opened with its name, a brace or bracket and the fields from Header, and Tail closes
 * them in reverse order. GetBBox leaves the box's local center and size in the static LastCenter
 * and LastDim. GetBoundingBox then carries them out through the enclosing Transforms into
 * CenterInScene and LastDimInScene. VrmlExporter.OnlyGeometry is true only while the geometry part
 * is produced.
 */
using System;
using Gardanor.X3d;


using System.Collections;
using System.Text ;

 namespace Gardanor.X3d{
	/// <summary>Exports 3d geometry into a format, which could be used by a website inside a script by using the
	///browser object of Vrml97. </summary>
	public class NodeExporter
	{
		
		/// <summary>
		/// Translation of the last box written by GetBBox, in local coordinates; every GetBBox call
		/// overwrites it.
		/// </summary>
		protected static SFVec3f LastCenter;
		protected static SFVec3f LastDim;
		/// <summary>
		/// LastCenter and LastDim after GetBoundingBox has carried them through the enclosing
		/// Transforms; null when no box was written. They are static, so all callers share them.
		/// </summary>
		public static  SFVec3f CenterInScene;
		public static  SFVec3f LastDimInScene;


		
		/// <summary>
		/// Each GetBBox call overwrites LastCenter and LastDim, so when the implementation has
		/// several nodes only the last box is later moved into scene coordinates.
		/// </summary>
		protected static String OnPrototypeBB(ProtoType pt)
		{
			System.Text.StringBuilder result = new System.Text.StringBuilder();

			if(pt.implementation!=null)
			{
				foreach(object obj in pt.implementation)
				{
					if(obj!=null)
					{
						SFNode sfn=(SFNode)obj;
						result.Append( GetGeometryBB( sfn) );
					}
				}
			}

			return result.ToString();
		}
		
		protected static String GetGeometryBB(SFNode snode)
		{
			if(snode==null)
			{
				return "";
			}
	
			System.Text.StringBuilder result = new System.Text.StringBuilder();
			
			result.Append(GetBBox(BoundingBoxUtil.GetBoundingBox(snode)));
			

			return result.ToString();
		}
		
		/// <summary>
		/// The first entry becomes the translation and the second the scale of a unit cube with
		/// corners at ±0.5, drawn as six four-point polylines that cover all twelve edges. A VRML
		/// Transform scales before it translates, so center (1,2,3) and size (2,4,6) give a box
		/// from (0,0,0) to (2,4,6). At least two entries are needed.
		/// </summary>
		protected static String GetBBox(MFVec3f mfvecs)
		{
			if(mfvecs==null)
			{
				return "";
			}
	
			SmallSFVec3f min=mfvecs.vec3flist[0];
			SmallSFVec3f max=mfvecs.vec3flist[1];
			SFVec3f center=new SFVec3f(min);
			LastCenter=center;
			SFVec3f size=new SFVec3f(max);
			LastDim=size;
			return "Transform { \r\n"+
				"                translation "+center.FieldString+" \r\n"+
				"                scale "+size.FieldString+"\r\n"+
				"                children [ \r\n"+
				"# Halbdurchsichtige Box vorerst auskommentiert, da dadurch die Selektion erschwert wurde.\r\n"+
				"#                  Shape { geometry  Box { size 1 1 1 }  \r\n"+
				"#                      appearance Appearance {\r\n"+
				"#                            material   Material { emissiveColor 1 1 1 transparency 0.7 }\r\n"+
				"#                        }\r\n"+
				"#                      }\r\n"+
				"\r\n" +
				"Shape {\r\n" +
				"    appearance\tAppearance {\r\n"+
				"      material\tMaterial {\r\n"+
				"      transparency 0.1\r\n"+
				"\t  diffuseColor 1 0 0 #rot\r\n" +
				"\t  emissiveColor\t1 0 0 #ROT\r\n" +
				"\t\t  specularColor\t0.6 0.6 0.6\r\n"+
				"\t}\r\n" +
				"\r\n" +
				"    }\r\n" +
				"\r\n" +
				"    geometry\tIndexedLineSet {\r\n"+
				"\t\tcoord Coordinate  {\r\n"+
				"\t\t\tpoint [-0.5 -0.5 0.5, 0.5 -0.5 0.5, 0.5 -0.5 -0.5, -0.5 -0.5 -0.5,\r\n"+
				"\t\t\t\t-0.5  0.5 0.5, 0.5  0.5 0.5,\t0.5  0.5 -0.5, -0.5  0.5 -0.5]\r\n"+
				"\t\t\t}\r\n"+
				"\t\t\tcoordIndex [3,2,1,0,-1,\r\n"+
				"\t\t\t\t0,1,5,4,-1,\r\n"+
				"\t\t\t\t1,2,6,5,-1,\r\n"+
				"\t\t\t\t2,3,7,6,-1,\r\n"+
				"\t\t\t\t3,0,4,7,-1,\r\n"+
				"\t\t\t\t4,5,6,7,-1\t ]\r\n"+
				"\r\n" +
				"    }\r\n" +
				"\r\n" +
				"  }\r\n"+
				"                  ]\r\n" +
				"}";
		}
		
		
		/// <summary>
		/// Walks from tnode up through Parent and stops at the SceneGraph. Each tagged ancestor
		/// other than the target, a prototype or a Switch is pushed, with its child-node collection
		/// pushed just before it when it has one. Being pushed last, the outermost ancestor pops
		/// first, followed by its collection, so the text nests as Name{ children[ ... ] }.
		/// Clearing the statics first keeps an earlier call's box from being reported.
		/// </summary>
		public static String  GetBoundingBox(SFNode node,System.Windows.Forms.TreeNode tnode,MFVec3f bboxFromBM)
		{
			CenterInScene=null;
			LastCenter=null;
			LastDim=null;
			if(node==null)
			{
				return "";
			}
			
			if( (node.VrmlDatatype & VrmlDef.MFNode)==VrmlDef.MFNode )
			{
				return "";
			}

			Stack nodes = new Stack();
			System.Windows.Forms.TreeNode current=tnode;
			while(current!=null)
			{
				if(current.Tag!=null)
				{
					TreeNodeTag tn=(TreeNodeTag)current.Tag;
					if(tn.VrmlNode!=null)
					{
						SFNode sfn=(SFNode)tn.VrmlNode;
						if(node!=sfn && sfn.VrmlDatatype!=VrmlDef.ExternProtoType && sfn.VrmlDatatype!=VrmlDef.ProtoType && sfn.VrmlDatatype!=VrmlDef.Switch)
						{
							if(sfn is SceneGraph)
							{
								break;
							}
							if(VrmlUtil.HasChildNodes(sfn))
							{
								nodes.Push(VrmlUtil.GetChildNodes(sfn));
							}
							nodes.Push(sfn);
						}
					}
				}
				current=current.Parent;
			}
			
			return GetBoundingBox(node,nodes,bboxFromBM);
		}
		
		/// <summary>
		/// Nodes must hold SFNode items with the outermost first, as the other overload builds
		/// them; this call empties it.
		/// </summary>
		public static String  GetBoundingBox(SFNode node,Stack Nodes,MFVec3f bboxFromBM)
		{
			if(node==null)
			{
				return "";
			}
			
			if( (node.VrmlDatatype & VrmlDef.MFNode)==VrmlDef.MFNode )
			{
				return "";
			}



			// Opens each enclosing node with its header; the nodes that get opened are kept on
			// openedNodes so they can be closed in reverse order.
			System.Text.StringBuilder result= new System.Text.StringBuilder();
			SFNode nd=null;

			Stack openedNodes=new Stack();
			// A single node gets "{" only when it has child nodes, and a collection always gets
			// "[". Only opened nodes are closed below, but Header is written for every non-null
			// node that is not a Script.
			while(Nodes.Count>=1)
			{

					nd=(SFNode)Nodes.Pop();

					if(nd!=null && nd.VrmlDatatype!=VrmlDef.Script )
					{

						if(nd.VrmlDatatype!=VrmlDef.MFNode)
						{
							if(VrmlUtil.HasChildNodes(nd))
							{
								result.Append( nd.Name+"{\n");
								openedNodes.Push(nd);
							}					
						}else
						{

							result.Append( nd.Name+"[\n");
							openedNodes.Push(nd);
						}
						result.Append(Header(nd));

					}
				

			}
		
			nd=node;

			VrmlExporter.OnlyGeometry=true;
			// A caller-supplied box holds the min and max corners, which are turned into the
			// center and size GetBBox expects: min (0,0,0) and max (2,4,6) give center (1,2,3) and
			// size (2,4,6).
			if(bboxFromBM!=null)
			{
				 SFVec3f min=new SFVec3f(bboxFromBM.vec3flist[0]);
				SFVec3f max=new SFVec3f(bboxFromBM.vec3flist[1]);
				MFVec3f mvf=new MFVec3f("exposedField", "BoundingBox", null);
				mvf.Add(new SFVec3f[]{new SFVec3f("exposedField", "center", (max.x+min.x)/2,(max.y+min.y)/2,(max.z+min.z)/2,null)});
				mvf.Add(new SFVec3f[]{new SFVec3f("exposedField", "size", (max.x-min.x),(max.y-min.y),(max.z-min.z),null)});
				

				result.Append(GetBBox(mvf));
			}else if(nd.VrmlDatatype==VrmlDef.ProtoType || nd.VrmlDatatype==VrmlDef.ExternProtoType )
			{
				ProtoType pt=(ProtoType)nd;
				result.Append( OnPrototypeBB(pt));
			}else 
			{
				
				result.Append( GetGeometryBB( nd) );

			}
			VrmlExporter.OnlyGeometry=false;
			CenterInScene=null;
			if(LastCenter!=null)
			{
				
				CenterInScene=new SFVec3f(LastCenter);
				
			}
			
			SFVec3f transferedValues=null;
			LastDimInScene=null;
			if(LastDim!=null)
			{
				transferedValues=new SFVec3f();
				transferedValues.x=0;
				transferedValues.y=0;
				transferedValues.z=0;
				
				LastDimInScene=new SFVec3f(LastDim);
			}
				
				
			// openedNodes pops the innermost node first, so Transforms are applied from the box
			// outward, turning local coordinates into scene coordinates; other nodes are only
			// closed.
			while(openedNodes.Count>0)
			{
			
				nd=(SFNode)openedNodes.Pop();
				
				if(nd is Transform)
				{
					if(CenterInScene!=null)
					{
						Transform t=(Transform)nd;
						SmallSFVec3f vec=CenterInScene.ToSmallSFVec3f();
						vec=t.Apply(vec);
						CenterInScene=new SFVec3f(vec);					
					}
					if(LastDimInScene!=null)
					{
						Transform t=(Transform)nd;
						SmallSFVec3f vec=LastDimInScene.ToSmallSFVec3f();
						vec=t.Apply(vec);
						// Removing the translation from Apply's result keeps the size from being
						// shifted by the Transform's placement.
						vec.x=vec.x-t.translation.x;
						vec.y=vec.y-t.translation.y;
						vec.z=vec.z-t.translation.z;
						LastDimInScene=new SFVec3f(vec);
						//muß hinzuaddiert werden, um eine Verschiebung um die skalierte Länge des baumes zu ermöglichen.
						vec=transferedValues.ToSmallSFVec3f();
						vec=t.Apply(vec);
						transferedValues=new SFVec3f(vec);
					}
				}
				
				result.Append(Tail(nd));

			}
		


			return result.ToString() ;
		}

		/// <summary>
		/// Ancestors are found through Predecessor, up to but not including node.World. Pushing
		/// them while climbing makes the outermost pop first, and Script ancestors are not wrapped.
		/// A null node fails at the type check below.
		/// </summary>
		public static String GetVrml(SFNode node)
		{
			System.Text.StringBuilder result = new System.Text.StringBuilder();
			Stack nodes = new Stack();
			SFNode tmpNode = node;
			
			while((tmpNode!=null) && (tmpNode!=node.World))
			{
				
				nodes.Push(tmpNode);
				tmpNode=tmpNode.Predecessor;
			}
			

			Stack resultStack=new Stack();
			
			
			// Stops at one item, so the node itself is exported rather than opened as a wrapper.
			while(nodes.Count>1)
			{
				tmpNode=(SFNode)nodes.Pop();
				if(tmpNode.VrmlDatatype!=VrmlDef.Script)
				{
					resultStack.Push(tmpNode);
					if(tmpNode.VrmlDatatype!=VrmlDef.MFNode)
					{
						result.Append( tmpNode.Name+"{\n");
					}else
					{

						result.Append( tmpNode.Name+"[\n");
					}
					result.Append(Header(tmpNode));
				}
			}

			// The stack is empty when node is its own World, which is then exported without
			// wrappers.
			if(nodes.Count==0)
			{
				tmpNode=node;
				
			}else
			{
				tmpNode=(SFNode)nodes.Pop();
			}

			VrmlExporter.OnlyGeometry=true;
			if(tmpNode.VrmlDatatype==VrmlDef.ProtoType || tmpNode.VrmlDatatype==VrmlDef.ExternProtoType)
			{
				ProtoType pt=(ProtoType)tmpNode;
				result.Append( VrmlExporter.GetImplementationGeometry(ref pt));
			}else 
			{
				result.Append( VrmlExporter.GetGeometry(ref tmpNode));
			}
			VrmlExporter.OnlyGeometry=false;


			while(resultStack.Count>0)
			{
				tmpNode=(SFNode)resultStack.Pop();
				result.Append(Tail(tmpNode));
			}

			return result.ToString() ;
		}

		/// <summary>
		/// Matches the opening text: "] " for an MFNode collection, "} " for any other node.
		/// </summary>
		protected static String Tail(SFNode sfnode)
		{
			
			if(sfnode.VrmlDatatype!=VrmlDef.MFNode )
			{
				return "} \n";
			}else
			{
				return "] \n";
			}
		}
		
		/// <summary>Von anderen Knoten geerbte öffentliche Felder. Nur solche Felder werden auf den
		/// Datenaustauschmodus mit Vrml gesetzt. Ansonsten bringen foreach nodes, also  "field node whatever { }",
		/// und foreach routes,also ROUTE x TO y zu einer Endlosschleife im Browser</summary>
		protected static String Header(SFNode sfnode)
		{
			System.Text.StringBuilder result = new System.Text.StringBuilder();
			// Only changed fields with the field flag that are neither SFNode nor MFNode are
			// written. Hashtable enumeration order is unspecified, so the written field order need
			// not follow the node's.
			Hashtable list=sfnode.ToCollection();
			if(list!=null)
			{
				IDictionaryEnumerator enumerator=list.GetEnumerator();
				
				while(enumerator.MoveNext())
				{
				
					VRMLDatatype vrmlDatatype=null;
					// A value that is not a VRMLDatatype leaves vrmlDatatype null through the
					// empty catch, and the entry is skipped.
					try
					{

						vrmlDatatype=(VRMLDatatype)enumerator.Value;						
						
					}catch(Exception)
					{
					}
					
					
					if(vrmlDatatype!=null && vrmlDatatype.Changed &&
							vrmlDatatype.DataType!="MFNode"
							&& vrmlDatatype.DataType!="SFNode"
							&& vrmlDatatype.field)
						{
							// Only ExternProtoType and Transform nodes produce text. An
							// ExternProtoType writes only the fields named in OrigFields, and
							// every other node type gets an empty header.
							if(sfnode.VrmlDatatype==VrmlDef.ExternProtoType )
							{
							
								ExternProtoType extern_pt=(ExternProtoType)sfnode;
								bool inOrigFields=false;
								foreach(VRMLDatatype origField in extern_pt.OrigFields)
									if(origField!=null && origField.Name==enumerator.Key.ToString()) inOrigFields=true;
							 	if(inOrigFields)
							 	{
									result.Append(enumerator.Key.ToString()+" "+vrmlDatatype.FieldString+"#proto \n");
							 	}

							
							}else if(sfnode.VrmlDatatype==VrmlDef.Transform)
							{
								result.Append(enumerator.Key.ToString()+" "+vrmlDatatype.FieldString+" #"+sfnode.VrmlDatatype+"\n");
							}
						

						}
				}
				
			}
    		return result.ToString();
		}
	}
}
