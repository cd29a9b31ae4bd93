// Stand-in for the EIF SWModule data model and its definitions (torneTec.EIF.Dataobject): plain objects and
// the entity generators, relations, data accessor and Occurrence data handler that the plug-in asks the
// host's DataAspect for. Not the real data model.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using TorneTec.Hbc.Data;
using TorneTec.Hbc.Data.Helpers.Generator;

namespace torneTec.EIF.Dataobject.Definitions.SWModule
{
    public class Occurrence
    {
        [Flags]
        public enum Flags : UInt32
        {
            None = 0,
            Read = 1,
            Write = 2,
            Execute = 4
        }
    }

    /// <summary>
    /// Plain object of the data model: its entity type and named values.
    /// </summary>
    public class DataObject : IObjectBase
    {
        private readonly Dictionary<String, Object> values = new Dictionary<String, Object>();

        public DataObject(String typeName)
        {
            TypeName = typeName;
        }

        public String TypeName { get; }

        public Object this[String name]
        {
            get { return values.TryGetValue(name, out Object value) ? value : null; }
            set { values[name] = value; }
        }
    }

    /// <summary>
    /// Keeps children under their parent; the top nodes are those added under no parent.
    /// </summary>
    public class Relation : IRelationAccessor
    {
        private readonly List<KeyValuePair<IObjectBase, IObjectBase>> links = new List<KeyValuePair<IObjectBase, IObjectBase>>();

        public IEnumerable<IObjectBase> TopNodes
        {
            get { return Children(null); }
        }

        public void Add(IEnumerable<IObjectBase> children, IObjectBase parent)
        {
            foreach (IObjectBase child in children)
            {
                links.Add(new KeyValuePair<IObjectBase, IObjectBase>(parent, child));
            }
        }

        public List<IObjectBase> Children(IObjectBase parent)
        {
            return links.Where(link => link.Key == parent).Select(link => link.Value).ToList();
        }
    }

    public class DataAccessor<T> : IDataAccessor<T>
    {
        private readonly String name;

        public DataAccessor(String name)
        {
            this.name = name;
        }

        public T GetValue(IObjectBase iObject)
        {
            return (T)((DataObject)iObject)[name];
        }
    }

    /// <summary>
    /// Makes n objects of its entity type, each holding the args under the names of its fields.
    /// </summary>
    public class EntityGenerator : GeneratorBase<IObjectBase>
    {
        private readonly String name;
        private readonly String[] fields;

        public EntityGenerator(String name, params String[] fields)
        {
            this.name = name;
            this.fields = fields;
        }

        public override IEnumerable<IObjectBase> GenerateMultiple1(int n, IList args)
        {
            List<IObjectBase> result = new List<IObjectBase>();
            for (Int32 i = 0; i < n; i++)
            {
                DataObject instance = new DataObject(name);
                for (Int32 j = 0; j < args.Count; j++)
                {
                    instance[fields[j]] = args[j];
                }
                result.Add(instance);
            }
            return result;
        }

        public override string ToString()
        {
            return name;
        }
    }

    /// <summary>
    /// The data handler torneTec_EIF_Datahandler_SWModule_Occurrence: from an XmlNodeList, one occurrence a node,
    /// named from its &lt;Name&gt;.
    /// </summary>
    public class OccurrenceGenerator : GeneratorBase<IObjectBase>
    {
        public override IEnumerable<IObjectBase> GenerateMultiple1(int n, IList args)
        {
            List<IObjectBase> result = new List<IObjectBase>();
            foreach (XmlNode node in (XmlNodeList)args[0])
            {
                result.Add(new DataObject("torneTec_EIF_SWModule_Occurrence") { ["Name"] = node.SelectSingleNode("Name")?.InnerText });
            }
            return result;
        }
    }

    public static class Model
    {
        /// <summary>
        /// Registers the data model's generators, relations and data accessor into a DataAspect.
        /// </summary>
        public static void Register(DataAspect aspect)
        {
            foreach (String signature in new String[] { "void_void", "void_UInt8", "void_UInt16" })
            {
                String name = "torneTec_EIF_SWModule_dsEcuService_Function_" + signature;
                aspect.Generators[name] = args => new EntityGenerator(name, "Name", "Address", "Flags", "Type", "Symbols");
            }
            aspect.Generators["torneTec_EIF_SWModule_dsEcuService_FunctionCall"] = args => new EntityGenerator("torneTec_EIF_SWModule_dsEcuService_FunctionCall", "Address", "Function");
            aspect.Generators["torneTec_EIF_Datahandler_SWModule_Occurrence"] = args => new OccurrenceGenerator();

            Relation symbols = new Relation();
            Relation occurrences = new Relation();
            aspect.RelationAccessors["torneTec_EIF_Datahandler_Symbol"] = args => symbols;
            aspect.RelationAccessors["torneTec_EIF_Datahandler_SWModule_Occurrence"] = args => occurrences;
            // args: a container holding a relation under the key torneTec_EIF_Nameable, a name, a flags container.
            aspect.RelationAccessors["torneTec_EIF_Nameable"] = args =>
            {
                Relation named = new Relation();
                named.Add(((Container)args[0]).Get<IRelationAccessor>("torneTec_EIF_Nameable").TopNodes.Where(o => Equals(((DataObject)o)["Name"], args[1])), null);
                return named;
            };
            aspect.DataAccessors["Address"] = new DataAccessor<UInt64>("Address");
        }
    }
}
