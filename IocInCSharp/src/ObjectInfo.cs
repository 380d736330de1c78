using System.Collections;

namespace IocInCSharp
{
    /// <summary>
    /// Infomation about target object element
    /// </summary>
    class ObjectInfo
    {
        public string name;
        public string assemblyName;
        public string typeName;

        /// <summary>
        /// PropertyInfo items, set on the object in this order.
        /// </summary>
        public ArrayList properties = new ArrayList();
    }
}
