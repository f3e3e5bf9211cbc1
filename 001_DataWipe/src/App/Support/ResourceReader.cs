using System;
using System.IO;

namespace App.Support
{
    /// <summary>
    /// The code hides its embedded resources. They are not decoded here: every call refuses.
    /// </summary>
    static class ResourceReader
    {
        internal static byte[] ReadBytes(long key, Stream stream)
        {
            throw new NotSupportedException("The resource is hidden and not decoded here.");
        }
    }
}
