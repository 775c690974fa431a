/*
 * Stores a server and name pair and joins them into one key string.
 */
namespace Gardanor.Xml
{
    public class WinModTagInfo
    {
        public string server;
        public string name;

        public WinModTagInfo(string pServer, string pName)
        {
            server = pServer;
            name = pName;
        }

        /// <summary>
        /// Joins as server/name, so "a" and "b" give "a/b"; a null part becomes empty.
        /// </summary>
        public string GetUniqueString() { return server + "/" + name; }
    }
}
