// Stand-in for Xamarin.Mac's Foundation, which needs the macOS Objective-C runtime: only the
// members that DataWipe calls. Objects are plain .NET objects; nothing is bridged.
using System;

namespace Foundation
{
    public class NSObject : IDisposable
    {
        public NSObject() { }

        public NSObject(IntPtr handle) { }

        public void Dispose() { }
    }

    public class NSString : NSObject
    {
        readonly string value = "";

        public NSString() { }

        public NSString(string str)
        {
            value = str;
        }

        public static explicit operator NSString(string str)
        {
            return new NSString(str);
        }

        public override string ToString()
        {
            return value;
        }
    }

    public class NSUrl : NSObject
    {
        public string Path { get; private set; }

        public static NSUrl FromFilename(string path)
        {
            return new NSUrl { Path = path };
        }
    }

    /// <summary>
    /// The name under which the storyboard knows a controller class.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class RegisterAttribute : Attribute
    {
        public RegisterAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class OutletAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Method)]
    public class ActionAttribute : Attribute
    {
        public ActionAttribute(string selector)
        {
            Selector = selector;
        }

        public string Selector { get; }
    }
}
