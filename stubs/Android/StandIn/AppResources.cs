// Stand-in for the Android resource system (aapt's packed resources): finds the app's generated Resource
// class by reflection, maps an id back to its kind and name, and reads the XML files the app ships under
// <app assembly folder>/Resources (layout, values/strings.xml, values/colors.xml, menu).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace Android.StandIn
{
    /// <summary>
    /// Maps resource ids to names and files. Load reads every public static int field in the nested
    /// classes of the app's generated Resource type into maps both ways and picks the Resources
    /// folder. The lookups then throw Android's NotFoundException for unknown ids or files. Layout
    /// ids absent from Resource.Id get fresh numbers, and string and color values are read lazily
    /// from every XML file under values on first use.
    /// </summary>
    public static class AppResources
    {
        static Assembly _assembly;
        static string _root;
        static readonly Dictionary<int, (string Kind, string Name)> _byId = new Dictionary<int, (string, string)>();
        static readonly Dictionary<(string, string), int> _byName = new Dictionary<(string, string), int>();
        static Dictionary<string, string> _strings;
        static Dictionary<string, string> _colors;
        static readonly Dictionary<string, int> _generatedIds = new Dictionary<string, int>();
        static int _nextGeneratedId = 0x0f000001;

        public static readonly XNamespace AndroidNs = "http://schemas.android.com/apk/res/android";

        public static Assembly AppAssembly => _assembly;

        /// <summary>Points the resources at the app assembly: its Resource class and its Resources folder.</summary>
        public static void Load(Assembly appAssembly)
        {
            _assembly = appAssembly;
            var dir = Path.GetDirectoryName(appAssembly.Location) ?? ".";
            _root = Path.Combine(dir, "Resources");
            if (!Directory.Exists(Path.Combine(_root, "layout")) && Directory.Exists(Path.Combine(dir, "src", "Resources", "layout")))
                _root = Path.Combine(dir, "src", "Resources");
            _byId.Clear();
            _byName.Clear();
            _strings = null;
            _colors = null;
            var resource = appAssembly.GetTypes().FirstOrDefault(t => t.Name == "Resource" && t.GetNestedType("Layout") != null);
            if (resource == null)
                return;
            foreach (var kind in resource.GetNestedTypes())
            {
                foreach (var field in kind.GetFields(BindingFlags.Public | BindingFlags.Static))
                {
                    if (field.FieldType != typeof(int))
                        continue;
                    int value = (int)field.GetValue(null);
                    _byId[value] = (kind.Name, field.Name);
                    _byName[(kind.Name, field.Name)] = value;
                }
            }
        }

        /// <summary>Loads the resources of the assembly that holds the given app type, unless loaded already.</summary>
        public static void EnsureLoaded(Type appType)
        {
            if (_assembly == null && appType != null && appType.Assembly != typeof(AppResources).Assembly)
                Load(appType.Assembly);
        }

        public static bool TryGetName(int id, out string kind, out string name)
        {
            if (_byId.TryGetValue(id, out var entry))
            {
                kind = entry.Kind;
                name = entry.Name;
                return true;
            }
            foreach (var pair in _generatedIds)
            {
                if (pair.Value == id)
                {
                    kind = "Id";
                    name = pair.Key;
                    return true;
                }
            }
            kind = null;
            name = null;
            return false;
        }

        public static string NameOf(int id)
        {
            return TryGetName(id, out _, out var name) ? name : null;
        }

        static Exception NotFound(string what) => new Android.Content.Res.Resources.NotFoundException(what);

        /// <summary>The name of a resource id of the given kind; throws as Android does when unknown.</summary>
        public static string NameOf(int id, string kind)
        {
            if (TryGetName(id, out var k, out var name) && k == kind)
                return name;
            throw NotFound("Resource ID #0x" + id.ToString("x") + " (" + kind + ")");
        }

        /// <summary>The id of a view named in a layout ("@+id/x"); ids missing from Resource.Id get a fresh number.</summary>
        public static int IdFor(string name)
        {
            if (_byName.TryGetValue(("Id", name), out int id))
                return id;
            if (!_generatedIds.TryGetValue(name, out id))
            {
                id = _nextGeneratedId++;
                _generatedIds[name] = id;
            }
            return id;
        }

        public static XDocument LoadXml(string folder, int id, string kind)
        {
            var name = NameOf(id, kind);
            return LoadXml(folder, name);
        }

        public static XDocument LoadXml(string folder, string name)
        {
            var path = Path.Combine(_root ?? "Resources", folder, name + ".xml");
            if (!File.Exists(path))
                throw NotFound("File res/" + folder + "/" + name + ".xml");
            return XDocument.Load(path);
        }

        static Dictionary<string, string> ReadValues(string element)
        {
            var result = new Dictionary<string, string>();
            var dir = Path.Combine(_root ?? "Resources", "values");
            if (!Directory.Exists(dir))
                return result;
            foreach (var file in Directory.GetFiles(dir, "*.xml"))
            {
                var doc = XDocument.Load(file);
                foreach (var e in doc.Root.Elements(element))
                {
                    var name = (string)e.Attribute("name");
                    if (name != null)
                        result[name] = Unescape(e.Value);
                }
            }
            return result;
        }

        static string Unescape(string text)
        {
            if (text.Length >= 2 && text[0] == '"' && text[text.Length - 1] == '"')
                text = text.Substring(1, text.Length - 2);
            return text.Replace("\\n", "\n").Replace("\\'", "'").Replace("\\\"", "\"").Replace("\\@", "@").Replace("\\?", "?");
        }

        public static string GetString(int id)
        {
            return GetStringByName(NameOf(id, "String"));
        }

        public static string GetStringByName(string name)
        {
            if (_strings == null)
                _strings = ReadValues("string");
            if (_strings.TryGetValue(name, out var text))
                return ResolveText(text);
            throw NotFound("String resource '" + name + "' (res/values/strings.xml)");
        }

        public static int GetColor(int id)
        {
            return GetColorByName(NameOf(id, "Color"));
        }

        public static int GetColorByName(string name)
        {
            if (_colors == null)
                _colors = ReadValues("color");
            if (_colors.TryGetValue(name, out var text))
            {
                text = text.Trim();
                if (text.StartsWith("@color/"))
                    return GetColorByName(text.Substring(7));
                return Android.Graphics.Color.ParseColor(text).ToArgb();
            }
            throw NotFound("Color resource '" + name + "' (res/values/colors.xml)");
        }

        /// <summary>Resolves a layout or menu attribute value: "@string/key" reads strings.xml, other text stands.</summary>
        public static string ResolveText(string value)
        {
            if (value == null)
                return null;
            if (value.StartsWith("@string/"))
                return GetStringByName(value.Substring(8));
            // This gives the bare name, where Android gives the framework string's text.
            if (value.StartsWith("@android:string/"))
                return value.Substring(16);
            return value;
        }

        /// <summary>The name in "@+id/name", "@id/name" or "@android:id/name".</summary>
        public static string IdName(string value)
        {
            if (value == null)
                return null;
            int slash = value.IndexOf('/');
            return slash >= 0 ? value.Substring(slash + 1) : value;
        }

        public static string Attr(XElement e, string name)
        {
            return (string)e.Attribute(AndroidNs + name);
        }
    }
}
