/*
 * Loads an assembly stored as a manifest resource of the executing assembly, where the resource is
 * named after that assembly's simple name plus two '&' characters. The static constructor
 * registers both resolve handlers and then loads that name. When normal probing cannot find it,
 * AssemblyResolve fires and OnAssemblyResolve builds the assembly from the bytes in the embedded
 * stream. OnResourceResolve then answers resource requests that match one of the loaded assembly's
 * resource names. Initialize has no body; calling it makes the static constructor run.
 */
using System;
using System.Reflection;
using System.IO;

namespace App.Support
{
    class EmbeddedAssemblyLoader
    {
        static readonly Assembly resourceAssembly;
        static EmbeddedAssemblyLoader()
        {
            AppDomain.CurrentDomain.ResourceResolve += new ResolveEventHandler(OnResourceResolve);
            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(OnAssemblyResolve);
            Assembly currentAssembly = Assembly.GetExecutingAssembly();
            string resourceName = GetResourceName(currentAssembly);
            resourceAssembly = Assembly.Load(resourceName);
        }

        static Assembly OnResourceResolve(object sender, ResolveEventArgs args)
        {
            if (resourceAssembly != null)
            {
                foreach (string resourceName in resourceAssembly.GetManifestResourceNames())
                {
                    if (resourceName == args.Name)
                    {
                        return resourceAssembly;
                    }
                }
                return null;
            }
            else
            {
                return resourceAssembly;
            }
        }
        static Assembly OnAssemblyResolve(object sender, ResolveEventArgs args)
        {
            Assembly currentAssembly = Assembly.GetExecutingAssembly();

            string resourceName = GetResourceName(currentAssembly);
            if (args.Name.StartsWith(resourceName))
            {
                using (Stream stream = currentAssembly.GetManifestResourceStream(resourceName))
                {
                    byte[] content = ResourceReader.ReadBytes(97L, stream);
                    return Assembly.Load(content);
                }
            }

            return null;
        }

        /// <summary>
        /// Example: a full name "App, Version=..., Culture=..." gives "App&amp;&amp;". Because the
        /// string is on the left, each '&amp;' is joined as text rather than added as a number.
        /// </summary>
        static string GetResourceName(Assembly assembly)
        {
            string fullName = assembly.FullName;
            int commaIndex = fullName.IndexOf(',');
            if (commaIndex >= 0)
            {
                fullName = fullName.Substring(0, commaIndex);
            }
            return fullName + '&' + '&';
        }

        internal static void Initialize()
        {
        }
    }
}
