using System;

namespace App.Support
{
    /// <summary>
    /// The code hides some of its strings behind numbers. They are not decoded here: every call
    /// refuses.
    /// </summary>
    static class StringLookup
    {
        internal static string GetString(int id)
        {
            throw new NotSupportedException("String " + id + " is hidden and not decoded here.");
        }
    }
}
