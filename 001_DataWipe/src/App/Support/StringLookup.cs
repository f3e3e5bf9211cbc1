using System;

namespace App.Support
{
    /// <summary>
    /// The code hides some of its strings behind numbers. They are not decoded here: every call
    /// refuses.
    /// </summary>
    static class StringLookup
    {
        internal static string c606683eb6dc52aee8f01bbcd9e9ae353(int id)
        {
            throw new NotSupportedException("String " + id + " is hidden and not decoded here.");
        }
    }
}
