/*
 * Parses VRML text into one node for a script. createVrmlFromString hands the text to the
 * StringParser in m_sp, and ReadVRMLfromStringparser skips comment lines and builds the first node
 * it meets. AddVRMLType creates that node through NodeFactory and lets it read its own fields.
 * init must run first, because it sets ScriptNode and World.
 */
using System;
using Gardanor.Scripting;

namespace Gardanor.X3d
{


	public class ScriptBrowserImpl:Gardanor.Scripting.BrowserImpl
	{
			protected ParentNode World;
			
			protected Script ScriptNode;

			/// <summary>Um eine MFString in Tokens zu zerlegen.</summary>
			protected StringParser m_sp;

			
	
			/// <summary>
			/// A world that has a Universe is replaced by that Universe.
			/// </summary>
			public void init(Script ScriptNode,ParentNode World)
			{
				this.ScriptNode = ScriptNode;
				this.World = World;
				if(World!=null && World.Universe!=null)
				{
					this.World = World.Universe;
				}
			 }
	
					
	
			public override TransferType createVrmlFromString(String s)
			{
				NodeImpl savedNode= JScriptNodeHolder.TheNode;
		
				m_sp=new  StringParser(s);
				TransferType result= ReadVRMLfromStringparser();
				

				JScriptNodeHolder.TheNode=savedNode;
			return result;
			}
		
			
			

			public SFNode ReadVRMLfromStringparser()
			{
				String word=m_sp.FirstWord();
				String identifier;
				String name;
				bool test=true;
				bool isCommentary=false;
		
				SFNode result=null;
		
				// A word starting with "#" hides the words that follow it until a "\n" or "\r"
				// token, and "DEF id Type" also sets DefName. Null comes back when the text holds
				// no node or NodeFactory returns none.
				while (!m_sp.IsEnd())
				{
					if(test && word.StartsWith("#"))
					{
						isCommentary=true;
					}
			
					if (!isCommentary && word!="\n" && word!="\r")
					{
						if (word == "DEF")
						{
							identifier=m_sp.NextIdentifier();
							name=m_sp.NextIdentifier();
					
							result=AddVRMLType(name);
							if(result!=null)
							{
								result.DefName=identifier;
							}
							return result;
						}
						return  AddVRMLType(word);
					}
					
					//kommentar
				
			
								
						
					word=m_sp.NextIdentifier();
											
					if(word=="\n" || word=="\r")
					{
						test=true;
						isCommentary=false;
					}
			
					
				}
		
				return result;
			}

			protected SFNode AddVRMLType( String object_type)
			{
				SFNode result=NodeFactory.GetNode( object_type, ScriptNode, World);
				if(result!=null)
				{
					result.ReadFields( m_sp);
				}

				return result;
			}
	
	}
}
