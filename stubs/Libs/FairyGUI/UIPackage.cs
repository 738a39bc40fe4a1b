// Stand-in for FairyGUI's UIPackage and UIObjectFactory: packages read from <Resources.RootPath>/UI/<Package>.xml, objects built from them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using FairyGUI.Utils;
using UnityEngine;

namespace FairyGUI
{
    /// <summary>
    /// Packages here are XML description files under Resources.RootPath, where FairyGUI reads its
    /// published binary package files. CreateObject, CreateObjectFromURL and GetItemURL also load a
    /// package that was never added, by scanning the UI folder, where FairyGUI gives null for such
    /// a package.
    /// </summary>
    public class UIPackage
    {
        static Dictionary<string, UIPackage> _packages = new Dictionary<string, UIPackage>();

        static Dictionary<string, Type> _kinds = new Dictionary<string, Type>
        {
            { "component", typeof(GComponent) }, { "button", typeof(GButton) }, { "label", typeof(GLabel) },
            { "progressbar", typeof(GProgressBar) }, { "slider", typeof(GSlider) }, { "text", typeof(GTextField) },
            { "richtext", typeof(GRichTextField) }, { "input", typeof(GTextInput) }, { "image", typeof(GImage) },
            { "loader", typeof(GLoader) }, { "graph", typeof(GGraph) }, { "list", typeof(GList) },
            { "movieclip", typeof(GMovieClip) }, { "group", typeof(GGroup) }
        };

        Dictionary<string, XElement> _itemsById = new Dictionary<string, XElement>();
        Dictionary<string, XElement> _itemsByName = new Dictionary<string, XElement>();

        public string id { get; private set; }
        public string name { get; private set; }

        public static UIPackage AddPackage(string descFilePath)
        {
            XElement root = XElement.Load(Path.Combine(Resources.RootPath, descFilePath + ".xml"));
            UIPackage pkg = GetById((string)root.Attribute("id"));
            if (pkg != null)
            {
                return pkg;
            }
            pkg = new UIPackage();
            pkg.id = (string)root.Attribute("id");
            pkg.name = (string)root.Attribute("name");
            foreach (XElement item in root.Elements())
            {
                pkg._itemsById[(string)item.Attribute("id")] = item;
                pkg._itemsByName[(string)item.Attribute("name")] = item;
            }
            _packages[pkg.id] = pkg;
            _packages[pkg.name] = pkg;
            return pkg;
        }

        public static UIPackage GetById(string id)
        {
            UIPackage pkg;
            return id != null && _packages.TryGetValue(id, out pkg) && pkg.id == id ? pkg : null;
        }

        public static UIPackage GetByName(string name)
        {
            UIPackage pkg;
            return name != null && _packages.TryGetValue(name, out pkg) && pkg.name == name ? pkg : null;
        }

        public static void RemoveAllPackages()
        {
            _packages.Clear();
        }

        // a loaded package by id or name, else the one in the UI folder whose description has that id or name
        static UIPackage Find(string idOrName)
        {
            UIPackage pkg;
            if (_packages.TryGetValue(idOrName, out pkg))
            {
                return pkg;
            }
            string dir = Path.Combine(Resources.RootPath, "UI");
            if (Directory.Exists(dir))
            {
                foreach (string file in Directory.GetFiles(dir, "*.xml"))
                {
                    XElement root = XElement.Load(file);
                    if ((string)root.Attribute("id") == idOrName || (string)root.Attribute("name") == idOrName)
                    {
                        return AddPackage("UI/" + Path.GetFileNameWithoutExtension(file));
                    }
                }
            }
            return null;
        }

        public static GObject CreateObject(string pkgName, string resName)
        {
            return CreateObject(pkgName, resName, null);
        }

        public static GObject CreateObject(string pkgName, string resName, Type userClass)
        {
            UIPackage pkg = Find(pkgName);
            XElement item = null;
            if (pkg == null || !pkg._itemsByName.TryGetValue(resName, out item))
            {
                Debug.LogError("FairyGUI: resource not found - " + resName + " in " + pkgName);
                return null;
            }
            return pkg.Create(item, userClass);
        }

        // "ui://" + package id + item id, or "ui://" + package name + "/" + item name
        public static GObject CreateObjectFromURL(string url)
        {
            UIPackage pkg = null;
            XElement item = null;
            if (url != null && url.StartsWith("ui://"))
            {
                int pos = url.IndexOf('/', 5);
                if (pos == -1 && url.Length > 13)
                {
                    pkg = Find(url.Substring(5, 8));
                    if (pkg != null)
                    {
                        pkg._itemsById.TryGetValue(url.Substring(13), out item);
                    }
                }
                else if (pos != -1)
                {
                    pkg = Find(url.Substring(5, pos - 5));
                    if (pkg != null)
                    {
                        pkg._itemsByName.TryGetValue(url.Substring(pos + 1), out item);
                    }
                }
            }
            if (item == null)
            {
                Debug.LogError("FairyGUI: resource not found - " + url);
                return null;
            }
            return pkg.Create(item, null);
        }

        public static string GetItemURL(string pkgName, string resName)
        {
            UIPackage pkg = Find(pkgName);
            XElement item;
            if (pkg == null || !pkg._itemsByName.TryGetValue(resName, out item))
            {
                return null;
            }
            return "ui://" + pkg.id + (string)item.Attribute("id");
        }

        // the registered class for the item's URL, else the class of its kind; a component then builds its children
        GObject Create(XElement item, Type userClass)
        {
            string url = "ui://" + id + (string)item.Attribute("id");
            Type type = userClass ?? UIObjectFactory.GetExtension(url) ?? Kind(item.Name.LocalName == "component" ? (string)item.Attribute("extension") : item.Name.LocalName);
            GObject obj = (GObject)Activator.CreateInstance(type);
            obj.resourceURL = url;
            obj.name = (string)item.Attribute("name");
            obj.SetSize((float?)item.Attribute("width") ?? 0, (float?)item.Attribute("height") ?? 0);
            GComponent com = obj as GComponent;
            if (com != null)
            {
                com.ConstructFromXML(new XML(item, this));
            }
            return obj;
        }

        static Type Kind(string kind)
        {
            Type type;
            return kind != null && _kinds.TryGetValue(kind, out type) ? type : typeof(GComponent);
        }

        // one <child> of a component: a nested item (of this package or of the one its pkg names) or a plain kind
        internal GObject CreateChild(XElement e)
        {
            GObject obj = null;
            string src = (string)e.Attribute("src");
            if (src != null)
            {
                string pkgId = (string)e.Attribute("pkg");
                UIPackage pkg = pkgId == null ? this : Find(pkgId);
                XElement item = null;
                if (pkg != null && pkg._itemsById.TryGetValue(src, out item))
                {
                    obj = pkg.Create(item, null);
                }
                else
                {
                    Debug.LogError("FairyGUI: resource not found - " + src + " in " + (pkgId ?? name));
                }
            }
            if (obj == null)
            {
                obj = (GObject)Activator.CreateInstance(Kind((string)e.Attribute("type")));
            }
            obj.name = (string)e.Attribute("name") ?? string.Empty;
            string text = (string)e.Attribute("text");
            if (text != null)
            {
                obj.text = text;
            }
            obj.visible = (string)e.Attribute("visible") != "false";
            if (e.Attribute("width") != null)
            {
                obj.SetSize((float)e.Attribute("width"), (float?)e.Attribute("height") ?? obj.height);
            }
            GList list = obj as GList;
            if (list != null)
            {
                list.defaultItem = (string)e.Attribute("defaultItem");
                list.row = (string)e.Attribute("layout") == "row";
                for (int i = (int?)e.Attribute("items") ?? 0; i > 0; i--)
                {
                    list.AddItemFromPool();
                }
            }
            return obj;
        }
    }

    public class UIObjectFactory
    {
        static Dictionary<string, Type> _extensions = new Dictionary<string, Type>();

        public static void SetPackageItemExtension(string url, Type type)
        {
            if (url == null)
            {
                throw new Exception("Invaild url: " + url);
            }
            _extensions[url] = type;
        }

        internal static Type GetExtension(string url)
        {
            Type type;
            return _extensions.TryGetValue(url, out type) ? type : null;
        }
    }
}
