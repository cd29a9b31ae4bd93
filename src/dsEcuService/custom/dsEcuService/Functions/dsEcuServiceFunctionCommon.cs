/*
 * Builds one function object per XML node: it reads the node's Name, Type and Flags, finds the
 * nameable object with that name to get an address, collects the filtered symbols that share that
 * address, and passes all of this to the generator named by the caller. Nodes under "Children" are
 * built by the occurrence generator and linked to the new instance. The list overload calls the
 * single-node overload once per node, in node order. Each generator and accessor is taken from the
 * handle first and from the data aspect only when the handle has none.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Xml;
using torneTec.EIF.Dataobject.Definitions.SWModule;
using torneTec.EIF.Tools;
using TorneTec.Hbc.Data;

namespace torneTec.EIF.Datahandler.Application.dsEcuService.Functions
{
    public class dsEcuServiceFunctionCommon
    {
        #region code generation methods static
        /// <summary>
        /// Methods for user script driven instantiation of entity types.
        /// </summary>
        /// <param name="handle">Code generation handle.</param>
        /// <param name="n">n</param>
        /// <param name="XmlNodes">Xml container.</param>
        /// <returns>Collection of new instances.</returns>
        public static List<IObjectBase> Generate(Container handle, Int32 n, XmlNodeList XmlNodes, Container Flags, string GeneratorName, IRelationAccessor iRelSymbolsFiltered)
        {
            // List to store created instances
            List<IObjectBase> instances = new List<IObjectBase>(n);
            // Call generator to initialize the new instance and fill list
            foreach (XmlNode XmlNode in XmlNodes)
            {
                // The result has one entry per XML node, whatever n is, because n only presets the
                // list capacity; a node with no matching name adds null.
                IObjectBase instance = Generate(handle, XmlNode, Flags, GeneratorName, iRelSymbolsFiltered);
                //Add new instance to result
                instances.Add(instance);
            }
            // Return created instances
            return instances;
        }
        /// <summary>
        /// Methods for user script driven instantiation of entity types.
        /// </summary>
        /// <param name="handle">Code generation handle.</param>
        /// <param name="XmlNode">Xml container.</param>
        /// <returns>Collection of new instances.</returns>
        public static IObjectBase Generate(Container Handle, XmlNode XmlNode, Container Flags, string GeneratorName, IRelationAccessor iRelSymbolsFiltered)
        {
            // Name and Type are read at index 0 below, so a node without those elements makes the
            // lookup throw.
            Dictionary<String, List<String>> XmlContent = XMLImporter.GetXMLContent(XmlNode, torneTec_EIF_SWModule_OccurrenceType);
            // Multiple Flags entries are joined with commas so that Enum.Parse returns their
            // bitwise combination; an unknown name makes Enum.Parse throw.
            Occurrence.Flags OccurrenceFlags = (Occurrence.Flags)Enum.Parse(typeof(Occurrence.Flags), ArrayHandler.ArrayToString(XmlContent["Flags"], ",", (s => s)));

            Access ObjectAccess = Handle.Get<Access>();

            IGenerator<IObjectBase> iGenInstance = ObjectAccess.DataAspect.GetGenerator<IObjectBase>(GeneratorName);
            IGenerator<IObjectBase> iGenChildren = Handle.Get<IGenerator<IObjectBase>>("torneTec_EIF_Datahandler_SWModule_Occurrence") ?? ObjectAccess.DataAspect.GetGenerator<IObjectBase>("torneTec_EIF_Datahandler_SWModule_Occurrence", Handle, Flags);
            IRelationAccessor iRelChildren = Handle.Get<IRelationAccessor>("torneTec_EIF_Datahandler_SWModule_Occurrence") ?? ObjectAccess.DataAspect.GetRelationAccessor("torneTec_EIF_Datahandler_SWModule_Occurrence", Handle);
            IRelationAccessor iRelSymbols = Handle.Get<IRelationAccessor>("torneTec_EIF_Datahandler_Symbol") ?? ObjectAccess.DataAspect.GetRelationAccessor("torneTec_EIF_Datahandler_Symbol", Handle);
            IDataAccessor<UInt64> iDatAddress = Handle.Get<IDataAccessor<UInt64>>("Address") ?? ObjectAccess.DataAspect.GetDataAccessor<UInt64>("Address");

            IObjectBase instance = null;

            // These fresh containers carry the access object, the current object and the symbol
            // relation into the name lookup below.
            Container containerInstanceHandle = new Container("torneTec_EIF_Nameable", "Handle for initializing nameable object");
            Container containerFlags = new Container("dSPAEC_EIF_Nameable", " Handle containing initialization flags for nameable obect");

            containerInstanceHandle.Add(typeof(Access), ObjectAccess);
            containerInstanceHandle.Add(typeof(IObjectBase), Handle.Get<IObjectBase>());
            containerInstanceHandle.Add("torneTec_EIF_Nameable", typeof(IRelationAccessor), iRelSymbols);

            // Gets the nameable relation narrowed to objects carrying the node's Name.
            IRelationAccessor iOccurrence = ObjectAccess.DataAspect.GetRelationAccessor("torneTec_EIF_Nameable", containerInstanceHandle, XmlContent["Name"][0], containerFlags);

            List<IObjectBase> lstSWModule = new List<IObjectBase>(iOccurrence.TopNodes);

            // When the name matches nothing, no instance is built and the node's children are
            // skipped.
            if (lstSWModule.Count == 0)
                return null;

            IObjectBase iObject = lstSWModule[0];
            // Only the first match supplies the address; any further matches are ignored.
            UInt64 address = iDatAddress.GetValue(iObject);

            // Where is lazy, so the address filter runs again each time Symbols is enumerated, in
            // Any and inside the generator.
            IEnumerable<IObjectBase> Symbols = iRelSymbolsFiltered.TopNodes.Where(s => address == iDatAddress.GetValue(s));

            // The symbols overload is used only when at least one filtered symbol has the same
            // address.
            if (Symbols.Any())
            {
                instance = iGenInstance.Generate(XmlContent["Name"][0], address, (UInt32)OccurrenceFlags, XmlContent["Type"][0], Symbols);
            }
            else
            {
                instance = iGenInstance.Generate(XmlContent["Name"][0], address, (UInt32)OccurrenceFlags, XmlContent["Type"][0]);
            }
            // Process sub-elements, if any.

            XmlNodeList ChildrenNodeList = XmlNode.SelectNodes("Children");

            if (0 < ChildrenNodeList.Count)
            {
                // All child nodes go to the occurrence generator in a single call, and the results
                // are then related to the new instance as its children.
                IEnumerable<IObjectBase> Children = iGenChildren.GenerateMultiple(ChildrenNodeList.Count, ChildrenNodeList);
                iRelChildren.Add(Children, instance);
            }

            return instance;
        }
        #endregion code generation methods static

        /// <summary>
        /// Field schema for GetXMLContent; its keys are the ones read from XmlContent above.
        /// </summary>
        private static XMLImporter.XMLImportSchema[] torneTec_EIF_SWModule_OccurrenceType = new XMLImporter.XMLImportSchema[]
		{
			new XMLImporter.XMLImportSchema("Name", XMLImporter.XMLNodeImportType.Element),
			new XMLImporter.XMLImportSchema("EntityGenerator", XMLImporter.XMLNodeImportType.Element, "torneTec_EIF_Datahandler_SWModule_Occurrence"),
			new XMLImporter.XMLImportSchema("Type", XMLImporter.XMLNodeImportType.Element),
			new XMLImporter.XMLImportSchema("Flags", XMLImporter.XMLNodeImportType.Enum)
		};

    }
}
