/*
 * Declares named option access: read a flag or a string, and write a string value.
 */
namespace Gardanor
{
	public interface IOptions
	{
        bool GetFlag(string name);
        string GetStringValue(string name);
        void SetValue(string name, string strvalue);
	}
}
