// Small working replacement for torneTec.EIF.Tools (XML import and argument helpers), written from the
// plug-in's calls. Not the real library.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace torneTec.EIF.Tools
{
    public static class XMLImporter
    {
        public enum XMLNodeImportType
        {
            Element,
            Enum
        }

        /// <summary>
        /// One entry to import: the child elements of that name, read as text or as enum member names.
        /// </summary>
        public class XMLImportSchema
        {
            public XMLImportSchema(String name, XMLNodeImportType type, String defaultValue = null)
            {
                Name = name;
                Type = type;
                Default = defaultValue;
            }

            public String Name { get; }
            public XMLNodeImportType Type { get; }
            public String Default { get; }
        }

        /// <summary>
        /// For each schema entry, the texts of the node's child elements of that name, or the default when
        /// there are none; an Enum entry gives each member name on its own.
        /// </summary>
        public static Dictionary<String, List<String>> GetXMLContent(XmlNode node, XMLImportSchema[] schema)
        {
            Dictionary<String, List<String>> content = new Dictionary<String, List<String>>();
            foreach (XMLImportSchema entry in schema)
            {
                List<String> values = new List<String>();
                foreach (XmlNode child in node.SelectNodes(entry.Name))
                {
                    if (entry.Type == XMLNodeImportType.Enum)
                    {
                        values.AddRange(child.InnerText.Split(',').Select(s => s.Trim()).Where(s => s.Length > 0));
                    }
                    else
                    {
                        values.Add(child.InnerText.Trim());
                    }
                }
                if (values.Count == 0 && entry.Default != null)
                {
                    values.Add(entry.Default);
                }
                content[entry.Name] = values;
            }
            return content;
        }
    }

    public static class ArrayHandler
    {
        public static String ArrayToString<T>(IEnumerable<T> values, String separator, Func<T, String> toString)
        {
            return String.Join(separator, values.Select(toString));
        }
    }

    public static class ArgumentParser
    {
        /// <summary>
        /// The index of the first usage whose types match the args one to one, else -1.
        /// </summary>
        public static Int32 CheckArgumentSchema(IList args, Type[][] usages)
        {
            for (Int32 i = 0; i < usages.Length; i++)
            {
                if (usages[i].Length == args.Count && usages[i].Select((type, j) => type.IsInstanceOfType(args[j])).All(match => match))
                {
                    return i;
                }
            }
            return -1;
        }
    }
}
