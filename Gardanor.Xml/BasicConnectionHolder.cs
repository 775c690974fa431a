/*
 * Parses connection definitions: FromXml turns each Item child into a BasicConnection and stores
 * it in Connections under its name attribute.
 */
using System.Xml;
using System.Collections;

namespace Gardanor.Xml
{
	public class BasicConnectionHolder
	{
		
		/// <summary>
		/// A later Item with the same name replaces the earlier one.
		/// </summary>
		public Hashtable Connections = new Hashtable();
		
		public BasicConnectionHolder()
		{
		}
		
		public void FromXml(System.Xml.XmlNode xnode)
		{
			foreach (System.Xml.XmlNode itm in xnode.ChildNodes)
			{
				if (itm.Name == "Item")
				{
					var bc = new BasicConnection(itm); 
					Connections[bc.Name] = bc;
				}
			}
		}
	}
	
	public class BasicConnection{
		
		public string Name;
		public string Nodename;
		public string Type;
		public string Special;
		
		/// <summary>
		/// A missing name attribute makes GetNamedItem return null, so InnerText throws.
		/// Fields/Field children set NodeName, Type and Special; if several Field elements carry
		/// one of these, the last one wins, and any that are absent stay null.
		/// </summary>
		public BasicConnection(System.Xml.XmlNode xnode)
		{
			Name = xnode.Attributes.GetNamedItem("name").InnerText;
			foreach (XmlNode node in xnode.ChildNodes)
				{
					if (node.Name == "Fields")
					{
						foreach (XmlNode field in node.ChildNodes)
						{
							if (field.Name == "Field")
							{
								foreach (XmlNode pair in field.ChildNodes)
									{
										if (pair.Name == "NodeName")
										{
											Nodename = pair.InnerText;
										}
										if (pair.Name == "Type")
										{
											Type = pair.InnerText;
										}
										if (pair.Name == "Special")
										{
											Special = pair.InnerText;
										}
									}
							}
						}
					}
				}
			
		}
	}
}
