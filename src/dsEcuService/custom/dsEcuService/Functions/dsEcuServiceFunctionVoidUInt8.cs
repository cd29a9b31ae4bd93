using System;
using System.Collections.Generic;
using System.Xml;
using TorneTec.Hbc.Data;

namespace torneTec.EIF.Datahandler.Application.dsEcuService.Functions
{
    /// <summary>
    /// Binds the common XML import path to the void_UInt8 function generator. Both Generate
    /// overloads forward unchanged apart from that name.
    /// </summary>
    public class dsEcuServiceFunctionVoidUInt8
    {
        #region code generation methods static
        /// <summary>
        /// Methods for user script driven instantiation of entity types.
        /// </summary>
        /// <param name="handle">Code generation handle.</param>
        /// <param name="n">n</param>
        /// <param name="XmlNodes">Xml container.</param>
        /// <returns>Collection of new instances.</returns>
        public static List<IObjectBase> Generate(Container handle, Int32 n, XmlNodeList XmlNodes, Container Flags, IRelationAccessor iRelSymbolsFiltered)
        {
            // ToString returns the same name. The matching generator class registers under the
            // Datahandler-prefixed form instead.
            return dsEcuServiceFunctionCommon.Generate(handle, n, XmlNodes, Flags, "torneTec_EIF_SWModule_dsEcuService_Function_void_UInt8", iRelSymbolsFiltered);
        }
        /// <summary>
        /// Methods for user script driven instantiation of entity types.
        /// </summary>
        /// <param name="handle">Code generation handle.</param>
        /// <param name="XmlNode">Xml container.</param>
        /// <returns>Collection of new instances.</returns>
        public static IObjectBase Generate(Container Handle, XmlNode XmlNode, Container Flags, IRelationAccessor iRelSymbolsFiltered)
        {
            // A null result means the node's name matched no nameable object.
            return dsEcuServiceFunctionCommon.Generate(Handle, XmlNode, Flags, "torneTec_EIF_SWModule_dsEcuService_Function_void_UInt8", iRelSymbolsFiltered);
        }
        #endregion code generation methods static

        #region code generators
        #endregion code generators

        #region code constructors
        #endregion code constructors

        #region code utility methods
        /// <summary>
        /// Creates a string representation of this generator instance.
        /// </summary>
        /// <returns>Generator name.</returns>
        public override string ToString()
        {
            return "torneTec_EIF_SWModule_dsEcuService_Function_void_UInt8";
        }
        #endregion code utility methods
    }
}
