namespace IocInCSharp
{
    /// <summary>
    /// Infomation about target object's property  element
    /// </summary>
    class PropertyInfo
    {
        /// <summary>
        /// Name of a property on the target type, not the dependency's type.
        /// </summary>
        public string propertyName;
        public string assemblyName;
        public string typeName;
    }
}
