/*
 * Contract for a named tag exposing its items as a Hashtable.
 */
using System.Collections;

namespace Gardanor.Xml
{
	public interface ITag
	{
		string GetName();
		Hashtable GetItems();
	}
	
}
