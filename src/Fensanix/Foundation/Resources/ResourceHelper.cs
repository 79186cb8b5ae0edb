using System;
using System.IO;
using System.Reflection;

namespace Fensanix.Foundation.Resources
{
    public static class ResourceHelper
    {
        public static string ReadResourceContentAsString(Assembly assembly, string resourceName)
        {
            using (Stream stream = assembly.GetManifestResourceStream(resourceName)
                ?? throw new InvalidOperationException($"Resource {resourceName} not found in {assembly.GetName().Name}"))
            using (var reader = new StreamReader(stream))
                return reader.ReadToEnd();
        }
    }
}
