using System;
using System.Collections;
using torneTec.EIF.Datahandler.Application.dsEcuService.Generator;
using torneTec.EIF.Tools;
using TorneTec.Hbc.Data;
using TorneTec.Hbc.Data.Management;

namespace torneTec.EIF.Datahandler.Application.dsEcuService.Generator
{
    /// <summary>
    /// Generator provider class for provison of code generators.
    /// </summary>
    [Generator("torneTec_EIF_Datahandler_SWModule_dsEcuService_Function_void_UInt8")]
    [Generator("torneTec_EIF_Datahandler_SWModule_dsEcuService_FunctionCall")]
    [Generator("torneTec_EIF_Datahandler_SWModule_dsEcuService_Function_void_void")]
    [Generator("torneTec_EIF_Datahandler_SWModule_dsEcuService_Function_void_UInt16")]
    public class Generators
    {
        #region ParameterSets
        /// <summary>
        /// A single parameter set of two Containers, matching the constructors, which cast args[0]
        /// and args[1] to Container.
        /// </summary>
        private static Type[][] ParameterSetsOccurrence = new Type[][]
		{
			new Type[]{ typeof(Container), typeof(Container)},
        };
        #endregion ParameterSets

        #region Generator declartions
        /// <summary>
        /// Generator provider method for dsEcuServiceFunctionCall instance generatation.
        /// </summary>
        /// <param name="initInfo"></param>
        /// <param name="args"></param>
        /// <returns>New dsEcuServiceFunctionCall generator instance.</returns>
        [GeneratorProvider("torneTec_EIF_Datahandler_SWModule_dsEcuService_FunctionCall")]
        public static IGenerator<IObjectBase> FunctionCall(IInitializationInfo initInfo, IList args)
        {
            // Each provider builds a new generator from args. args must hold at least two
            // Containers, otherwise the constructor throws on the index or on the cast.
            return new dsEcuServiceFunctionCall(args);
        }
        /// <summary>
        /// Generator provider method for dsEcuServiceFunctionVoidVoid instance generatation.
        /// </summary>
        /// <param name="initInfo"></param>
        /// <param name="args"></param>
        /// <returns>New dsEcuServiceFunctionVoidVoid generator instance.</returns>
        [GeneratorProvider("torneTec_EIF_Datahandler_SWModule_dsEcuService_Function_void_void")]
        public static IGenerator<IObjectBase> FunctionVoidVoid(IInitializationInfo initInfo, IList args)
        {
            // The provider name on each method matches one Generator attribute on this class and
            // the ToString of the class it builds.
            return new dsEcuServiceFunctionVoidVoid(args);
        }
        /// <summary>
        /// Generator provider method for dsEcuServiceFunctionVoidUInt8 instance generatation.
        /// </summary>
        /// <param name="initInfo"></param>
        /// <param name="args"></param>
        /// <returns>New dsEcuServiceFunctionVoidUInt8 generator instance.</returns>
        [GeneratorProvider("torneTec_EIF_Datahandler_SWModule_dsEcuService_Function_void_UInt8")]
        public static IGenerator<IObjectBase> FunctionVoidUInt8(IInitializationInfo initInfo, IList args)
        {
            // The name string is the lookup key. Renaming it here alone leaves the attribute and
            // ToString on the old name.
            return new dsEcuServiceFunctionVoidUInt8(args);
        }
        /// <summary>
        /// Generator provider method for dsEcuServiceFunctionVoidUInt16 instance generatation.
        /// </summary>
        /// <param name="initInfo"></param>
        /// <param name="args"></param>
        /// <returns>New dsEcuServiceFunctionVoidUInt16 generator instance.</returns>
        [GeneratorProvider("torneTec_EIF_Datahandler_SWModule_dsEcuService_Function_void_UInt16")]
        public static IGenerator<IObjectBase> FunctionVoidUInt16(IInitializationInfo initInfo, IList args)
        {
            return new dsEcuServiceFunctionVoidUInt16(args);
        }
        #endregion Generator declartions
    }
}
