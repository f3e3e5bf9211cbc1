/*
 * Assembly-only attribute whose single string argument the constructor ignores.
 */
using System;

namespace App.Support
{
    [AttributeUsage(AttributeTargets.Assembly)]
    class AssemblyInfoAttribute : System.Attribute
    {
        public AssemblyInfoAttribute(string str) { }
    }
}
