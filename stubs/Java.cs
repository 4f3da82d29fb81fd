// Stand-in for the Java types of Xamarin.Android (Java.Lang, Java.Util, Java.Interop) that the project calls.
using System;
using System.Globalization;

namespace Java.Lang
{
    public class Object { }

    public class String(string text) : Object
    {
        public override string ToString() => text;
    }
}

namespace Java.Util
{
    public class Locale(string language, string country)
    {
        /// <summary>
        /// The default here follows .NET's current culture, not the device's language settings.
        /// </summary>
        public static Locale Default { get; set; } = FromCulture(CultureInfo.CurrentCulture.Name.Split('-'));
        public override string ToString() => country == "" ? language : language + "_" + country;
        static Locale FromCulture(string[] parts) => new Locale(parts[0], parts.Length > 1 ? parts[^1] : "");
    }
}

namespace Java.Interop
{
    public class ExportAttribute : Attribute { public ExportAttribute(string name) { } }
}
