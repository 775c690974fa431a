using System;
using System.Xml;
using System.Collections;

namespace Gardanor
{
	/// <summary>
	/// Holds three static key-to-text tables and the active language code, so every instance and
	/// caller shares the same dictionaries and language.
	/// </summary>
	public class Dict
	{
	
		/// <summary>
		/// This class manages dictionaries for multiple languages. The class supports English, 
		/// German and Spanish, but others can easily be added.
		/// </summary>
		/// 
		///Helper class for managing the different dictionaries
		protected static Hashtable engDict = new Hashtable();
		protected static Hashtable gerDict = new Hashtable();
		protected static Hashtable spaDict = new Hashtable();
		
		///This string stores the actual language of the dictionary (ger, eng or spa)
		protected static string language = "eng";
	
		public Dict()
		{
		}
	
	
		/// <summary>
		/// This class initializes the dictionary with the desired language. The language
		/// can be specified either with name or with abbreviation. Note that the language
		/// value of the class is changed, but no dictionaries are loaded. The class uses
		/// English as default, if the language is not recognized.
		/// </summary>
		/// <param name="lang">Language as a full name or abbreviation (German,Ger,ger, English, etc)
		/// </param>
		public static void SetLanguage(string lang) {	        
		   // Names outside these lists leave the language unchanged, so an unrecognised value
		   // keeps the previous choice rather than resetting to English.
		   if ((lang=="English") || (lang=="english") || (lang=="Englisch") || (lang=="Eng") || (lang=="eng")) {
	          language = "eng";
		   }
		   if ((lang=="German") || (lang=="german") || (lang=="Deutsch") || (lang=="Ger") || (lang=="ger")) {
	          language = "ger";
		   }
		   if ((lang=="Spain") || (lang=="spain") || (lang=="Spanisch") || (lang=="Spa") || (lang=="spa")) {          
		      language = "spa";
		   }
		} 
		

		/// <summary>
		/// This property stores the actual abbreviated language internally. Possible are
		/// eng for English, ger for German and spa for Spanish.
		/// </summary>
		public static string Lang {
		   get { return language; }
		}
		
		
		/// <summary>
		/// This functions opens a new dictionary and uses the language that was set before
		/// When the function is called.
		/// </summary>
		/// <param name="fileName">XML Dictionary containing the translations</param>
		public static void Open(string fileName) {
			XmlDocument doc = new XmlDocument();
			// With no resolver, external DTDs and entities are not fetched while the file is
			// loaded.
			doc.XmlResolver = null;
			doc.Load(fileName);
			
			XmlElement root = doc.DocumentElement;
			// A missing root element adds nothing. Entries from earlier calls remain, because the
			// tables are never cleared, so a later file overrides only the keys it repeats.
			if (root!=null) {
				
				foreach(XmlNode node in root.ChildNodes) {                
					
					//Read one entry
					if (node.Name=="entry") {                              
		                // Child elements missing from an entry stay empty. An entry without a key
		                // element is stored under the empty string.
		                string key = "";                        
		                string eng = "";
		                string ger = "";
		                string spa = "";
		                
						//Get the data from one entry
						foreach(XmlNode child in node.ChildNodes) {                        
							switch (child.Name) {
								case "key": key = child.InnerText; break;
								case "english": eng = child.InnerText; break;
								case "german": ger = child.InnerText; break;
								case "spanish": spa = child.InnerText; break;
							}
						}
						
						//fill the hashtables
		                if (eng!="") 
		                	engDict[key] = eng;
		                // An empty or missing translation is skipped so that Get falls back to the
		                // key. It does not overwrite an earlier text for that key.
		                if (ger!="") 
		                	gerDict[key] = ger;
		                if (spa!="") 
		                	spaDict[key] = spa;		                
	                }
		        }   
			}
		}	
		
				
		/// <summary>
		///  This function gets a translation from the dictionary  assuming that it
		///  it is present for the current language. If no translation is present
		///  for the current language, the key itself is returned.
		/// </summary>
		/// <param name="name">The key associated with the translation.</param>
		/// <returns>The translation in the current language</returns>
		public static string Get(string name) {
	
		   // The lookup uses only the active language. A key that has no text in that language
		   // returns the key itself, never another language's text.
		   if ((language=="ger") && (gerDict.Contains(name))) {
			   return (string)gerDict[name];
		   }
		   if ((language=="eng") && (engDict.Contains(name))) {
			   return (string)engDict[name];
		   }
		   if ((language=="spa") && (spaDict.Contains(name))) {
			   return (string)spaDict[name];
		   }
		   
		   return name;
		}
		
	}
}
