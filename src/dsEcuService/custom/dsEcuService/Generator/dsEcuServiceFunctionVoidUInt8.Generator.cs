using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using torneTec.EIF.Datahandler.Application.dsEcuService.Functions;
using torneTec.EIF.Dataobject.Definitions.SWModule;
using torneTec.EIF.Tools;
using TorneTec.Hbc.Data;
using TorneTec.Hbc.Data.Helpers.Generator;

namespace torneTec.EIF.Datahandler.Application.dsEcuService.Generator
{

    /// <summary>
    /// Code generator for type dsEcuServiceFunctionVoidUInt8.
    /// </summary>
    public class dsEcuServiceFunctionVoidUInt8 : GeneratorBase<IObjectBase>
    {

        Container Handle;
        Container Flags;
        IRelationAccessor iRelSymbolsFiltered;
        #region code constructors
        /// <summary>
        /// Constructor to initialize the new generator.
        /// </summary>
        /// <param name="args">Arguments for the new generator instance.</param>
        public dsEcuServiceFunctionVoidUInt8(IList args)
        {
            // Both arguments must be Containers or the cast throws. The generator keeps what Clone
            // returns.
            Handle = ((Container)args[0]).Clone();
            Flags = ((Container)args[1]).Clone();

            // Read from the handle once, at construction. Unlike the lookups in the common path,
            // there is no data aspect fallback.
            iRelSymbolsFiltered = Handle.Get<IRelationAccessor>("torneTec_EIF_Datahandler_Symbol");
        }
        #endregion code constructors

        #region code usages
        /// <summary>
        /// The order is the contract with the switch below: index 0 is a node list and index 1 a
        /// single node.
        /// </summary>
        private static Type[][] Usages = new Type[][]
        {
            new Type[]{typeof(XmlNodeList)},
            new Type[]{typeof(XmlNode)}
        };
        #endregion code usages

        #region code generation methods
        /// <summary>
        /// Returns an enumerator that generates dsEcuServiceFunctionVoidUInt8 instances.
        /// </summary>
        /// <param name="n"></param>
        /// <param name="args"></param>
        /// <returns>Enumerator of type IObjectBase.</returns>
        public override IEnumerable<IObjectBase> GenerateMultiple1(int n, IList args)
        {
            // Check the arguments for their usability

            int parameterUsageIndex = ArgumentParser.CheckArgumentSchema(args, Usages);
            switch (parameterUsageIndex)
            {

                case 0:
                    // n only sizes the result. The node list decides how many instances come back.
                    return Functions.dsEcuServiceFunctionVoidUInt8.Generate(Handle, n, (XmlNodeList)args[0], Flags, iRelSymbolsFiltered);
                case 1:
                    // Wrapped so both shapes return a list. The entry is null when no nameable
                    // object matches the node's name.
                    return new List<IObjectBase> { Functions.dsEcuServiceFunctionVoidUInt8.Generate(Handle, (XmlNode)args[0], Flags, iRelSymbolsFiltered) };
                default:
                    // Any other index forwards to the generator named without the Datahandler
                    // prefix, preferring one held in the handle.
                    return (Handle.Get<IGenerator<IObjectBase>>("torneTec_EIF_SWModule_dsEcuService_Function_void_UInt8") ?? Handle.Get<Access>().DataAspect.GetGenerator<IObjectBase>("torneTec_EIF_SWModule_dsEcuService_Function_void_UInt8")).GenerateMultiple(n, args);
            }
        }
        #endregion code generation methods

        #region code utility methods
        /// <summary>
        /// Creates a string representation of this generator instance.
        /// </summary>
        /// <returns>Generator name.</returns>
        public override string ToString()
        {
            return "torneTec_EIF_Datahandler_SWModule_dsEcuService_Function_void_UInt8";
        }
        #endregion code utility methods
    }
}
