/*
 * Field access kinds and a tag connection holding named fields.
 */
using System.Collections.Generic;
namespace Gardanor.Xml
{
	public enum FieldTypes
	{
		eventIn,
		eventOut,
		exposedField,
		field,
		/// <summary>
		/// Explicitly -1; the others count from 0.
		/// </summary>
		unknown = -1
	}

	public interface ITagConnection
	{
		string TagName {get; set;}
		string ServerName {get; set;}

		Dictionary<string, FieldTag> Fields{get;}

		void AddField(VrmlEventInfo eventInfo, ref System.Collections.Hashtable vrmlEvents);
	}	
}
