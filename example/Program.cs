// Does the host's part and no more: builds the stand-in data model, fills the symbol table from the
// NAME=0xADDRESS pairs, loads the plug-in and hands it the XML file's top-level nodes, one XmlNodeList
// for each <EntityGenerator>, then prints what was made.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using torneTec.EIF.Datahandler.Application.dsEcuService.Generator;
using torneTec.EIF.Dataobject.Definitions.SWModule;
using TorneTec.Hbc.Data;

namespace dsEcuService.Example
{
    public static class Program
    {
        /// <summary>
        /// args[0] is the XML file's path and every later arg is a NAME=hex pair. Convert with base
        /// 16 reads "Known=0x1000" as the name Known at address 4096.
        /// </summary>
        public static void Main(String[] args)
        {
            Access access = new Access();
            // Register runs first because it creates the symbol and occurrence relations fetched
            // below. Load then writes plug-in providers into the same Generators dictionary, so a
            // provider with a model's name would replace that entry.
            Model.Register(access.DataAspect);
            access.DataAspect.Load(typeof(Generators).Assembly);

            // Every lookup of this name returns the one Relation made in Register. Symbols added
            // here with a null parent become its TopNodes, and any later fetch sees them.
            IRelationAccessor symbols = access.DataAspect.GetRelationAccessor("torneTec_EIF_Datahandler_Symbol");
            foreach (String pair in args.Skip(1))
            {
                String[] parts = pair.Split('=');
                symbols.Add(new IObjectBase[] { new DataObject("torneTec_EIF_Symbol") { ["Name"] = parts[0], ["Address"] = Convert.ToUInt64(parts[1], 16) } }, null);
            }
            // Container keys on key and type together: Access sits under a null key and the
            // symbols under their relation name. A lookup finds each only with that same pair.
            Container handle = new Container("Handle", "Handle of the example host");
            handle.Add(typeof(Access), access);
            handle.Add("torneTec_EIF_Datahandler_Symbol", typeof(IRelationAccessor), symbols);
            Container flags = new Container("Flags", "Flags of the example host");
            // The cast is needed because Children is not on IRelationAccessor; this is the same
            // instance every lookup of this name returns.
            Relation occurrences = (Relation)access.DataAspect.GetRelationAccessor("torneTec_EIF_Datahandler_SWModule_Occurrence");

            XmlDocument document = new XmlDocument();
            document.Load(args[0]);
            foreach (String generatorName in document.DocumentElement.SelectNodes("*/EntityGenerator").Cast<XmlNode>().Select(node => node.InnerText.Trim()).Distinct())
            {
                XmlNodeList nodes = document.DocumentElement.SelectNodes("*[EntityGenerator='" + generatorName + "']");
                // XmlNodeList is not an IList, so this binds to the params overload. The generator
                // gets a one-element argument list holding the node list, and its results line up
                // with nodes by index.
                List<IObjectBase> made = access.DataAspect.GetGenerator<IObjectBase>(generatorName, handle, flags).GenerateMultiple(nodes.Count, nodes).ToList();
                for (Int32 i = 0; i < made.Count; i++)
                {
                    DataObject function = (DataObject)made[i];
                    // A null result stands for a node whose name matched no symbol, as the tests
                    // show for an unknown name.
                    if (function == null)
                    {
                        Console.WriteLine(nodes[i]["Name"].InnerText + ": in no symbol table");
                        continue;
                    }
                    IEnumerable<IObjectBase> attached = (IEnumerable<IObjectBase>)function["Symbols"] ?? new IObjectBase[0];
                    // Flags is stored as a UInt32, so the cast prints member names: 3 shows as
                    // "Read, Write".
                    Console.WriteLine(String.Format("{0} {1} at 0x{2:X}, flags {3}, type \"{4}\", symbols: {5}", function.TypeName, function["Name"], function["Address"],
                        (Occurrence.Flags)(UInt32)function["Flags"], function["Type"], String.Join(", ", attached.Select(symbol => ((DataObject)symbol)["Name"]))));
                    foreach (DataObject child in occurrences.Children(function))
                    {
                        Console.WriteLine("    " + child.TypeName + " " + child["Name"]);
                    }
                }
            }
        }
    }
}
