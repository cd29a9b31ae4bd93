// Stand-in for the TorneTec.Hbc.Data framework, the host that loads the plug-in: only what the plug-in
// calls, plus the host's loading of a plug-in assembly. Not the real framework.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace TorneTec.Hbc.Data
{
    /// <summary>
    /// Any object of the data model.
    /// </summary>
    public interface IObjectBase
    {
    }

    /// <summary>
    /// Makes objects of the data model.
    /// </summary>
    public interface IGenerator<T>
    {
        T Generate(params object[] args);
        IEnumerable<T> GenerateMultiple(int n, params object[] args);
        IEnumerable<T> GenerateMultiple(int n, IList args);
        IEnumerable<T> GenerateMultiple1(int n, IList args);
    }

    /// <summary>
    /// Relation between objects: the top nodes and the children added under a parent.
    /// </summary>
    public interface IRelationAccessor
    {
        IEnumerable<IObjectBase> TopNodes { get; }
        void Add(IEnumerable<IObjectBase> children, IObjectBase parent);
    }

    /// <summary>
    /// Reads one value of an object.
    /// </summary>
    public interface IDataAccessor<T>
    {
        T GetValue(IObjectBase iObject);
    }

    /// <summary>
    /// Entries told apart by key and type.
    /// </summary>
    public class Container
    {
        private readonly Dictionary<(String, Type), Object> entries = new Dictionary<(String, Type), Object>();
        private readonly String name;
        private readonly String description;

        public Container(String name, String description)
        {
            this.name = name;
            this.description = description;
        }

        public void Add(Type type, Object value)
        {
            Add(null, type, value);
        }

        public void Add(String key, Type type, Object value)
        {
            entries[(key, type)] = value;
        }

        public T Get<T>()
        {
            return Get<T>(null);
        }

        /// <summary>
        /// The entry of that key and type, else default (null).
        /// </summary>
        public T Get<T>(String key)
        {
            return entries.TryGetValue((key, typeof(T)), out Object value) ? (T)value : default(T);
        }

        public Container Clone()
        {
            Container clone = new Container(name, description);
            foreach (KeyValuePair<(String, Type), Object> entry in entries)
            {
                clone.entries.Add(entry.Key, entry.Value);
            }
            return clone;
        }
    }

    /// <summary>
    /// Marks a class that provides the generator of that name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class GeneratorAttribute : Attribute
    {
        public GeneratorAttribute(String name)
        {
            Name = name;
        }

        public String Name { get; }
    }

    /// <summary>
    /// Marks the method that creates the generator of that name from (IInitializationInfo, IList args).
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class GeneratorProviderAttribute : GeneratorAttribute
    {
        public GeneratorProviderAttribute(String name) : base(name)
        {
        }
    }

    /// <summary>
    /// Access to the data model.
    /// </summary>
    public class Access
    {
        public DataAspect DataAspect { get; } = new DataAspect();
    }

    /// <summary>
    /// Generators, relation accessors and data accessors by name.
    /// </summary>
    public class DataAspect
    {
        public Dictionary<String, Func<object[], Object>> Generators = new Dictionary<String, Func<object[], Object>>();
        public Dictionary<String, Func<object[], IRelationAccessor>> RelationAccessors = new Dictionary<String, Func<object[], IRelationAccessor>>();
        public Dictionary<String, Object> DataAccessors = new Dictionary<String, Object>();

        public IGenerator<T> GetGenerator<T>(String name, params object[] args)
        {
            return (IGenerator<T>)Generators[name](args);
        }

        public IRelationAccessor GetRelationAccessor(String name, params object[] args)
        {
            return RelationAccessors[name](args);
        }

        public IDataAccessor<T> GetDataAccessor<T>(String name)
        {
            return (IDataAccessor<T>)DataAccessors[name];
        }

        /// <summary>
        /// Registers, for each class of the plug-in marked [Generator], each [GeneratorProvider] method under its name.
        /// </summary>
        public void Load(Assembly plugIn)
        {
            foreach (Type type in plugIn.GetTypes().Where(t => t.IsDefined(typeof(GeneratorAttribute), false)))
            {
                foreach (MethodInfo provider in type.GetMethods(BindingFlags.Public | BindingFlags.Static))
                {
                    foreach (GeneratorProviderAttribute attribute in provider.GetCustomAttributes<GeneratorProviderAttribute>())
                    {
                        Generators[attribute.Name] = args => provider.Invoke(null, new object[] { null, args });
                    }
                }
            }
        }
    }
}

namespace TorneTec.Hbc.Data.Management
{
    /// <summary>
    /// What the host tells a generator provider about its start.
    /// </summary>
    public interface IInitializationInfo
    {
    }
}

namespace TorneTec.Hbc.Data.Helpers.Generator
{
    /// <summary>
    /// Serves every form of IGenerator through GenerateMultiple1.
    /// </summary>
    public abstract class GeneratorBase<T> : IGenerator<T>
    {
        public abstract IEnumerable<T> GenerateMultiple1(int n, IList args);

        public T Generate(params object[] args)
        {
            return GenerateMultiple1(1, args).FirstOrDefault();
        }

        public IEnumerable<T> GenerateMultiple(int n, params object[] args)
        {
            return GenerateMultiple1(n, args);
        }

        public IEnumerable<T> GenerateMultiple(int n, IList args)
        {
            return GenerateMultiple1(n, args);
        }
    }
}
