/*
 * Builds an object by name from the "IocInCSharp/objects" config section. It finds the named
 * entry, loads that entry's assembly from the entry assembly's folder and creates the type, then
 * gives each configured property a new instance built the same way. Each instance is assigned
 * through reflection.
 */
using System;
using System.Configuration;
using System.Reflection;

namespace IocInCSharp
{
    public class SayHelloFactory
    {
        public static Object Create(string name)
        {
            Assembly assembly;
            Object   obj = null;

            // The trailing separator lets the configured assembly file names be appended directly.
            string path          = System.IO.Path.GetDirectoryName( Assembly.GetEntryAssembly().Location ) + System.IO.Path.DirectorySeparatorChar;
            ConfigInfo configInfo= (ConfigInfo)ConfigurationSettings.GetConfig("IocInCSharp/objects");
            ObjectInfo objInfo   = configInfo.FindByName(name);

            if(objInfo != null)
            {
                assembly = Assembly.LoadFile(path + objInfo.assemblyName);
                // An unknown type name gives null here, so GetType below throws.
                obj      = assembly.CreateInstance(objInfo.typeName);

                Type objType = obj.GetType();

                // set properties of obj
                for(int i=0; i<objInfo.properties.Count; i++)
                {
                    // Setters may be public or not, but must be declared on the object's own type;
                    // inherited properties are not found.
                    PropertyInfo propInfo = (PropertyInfo)objInfo.properties[i];

                    // load assembly & create instance
                    assembly = Assembly.LoadFile(path + propInfo.assemblyName);
                    Object objProp = assembly.CreateInstance(propInfo.typeName);

                    // set propertys
                    objType.InvokeMember(
                        propInfo.propertyName,
                         BindingFlags.SetProperty | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly, null,
                         obj, new Object[] { objProp });
                }
            }

            // Null when no config entry has this name.
            return obj;
        }
    }
}
