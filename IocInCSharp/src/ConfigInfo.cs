using System.Collections;

namespace IocInCSharp
{
    /// <summary>
    /// Root config information element
    /// </summary>
    class ConfigInfo
    {
        /// <summary>
        /// Holds ObjectInfo items in the order they appear in the configuration.
        /// </summary>
        public ArrayList Objects = new ArrayList();

        /// <summary>
        /// find object in the config by name attribute
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public ObjectInfo FindByName(string name)
        {
            // Linear search; the first match wins, so later duplicates are never returned.
            foreach (ObjectInfo obj in Objects)
            {
                if (obj.name == name)
                    return obj;
            }
            // Null means no such name; callers must check it.
            return null;
        }
    }
}
