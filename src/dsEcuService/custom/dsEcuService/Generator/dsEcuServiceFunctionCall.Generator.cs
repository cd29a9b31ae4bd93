using System;
using System.Collections;
using System.Collections.Generic;
using torneTec.EIF.Dataobject.Definitions.SWModule;
using torneTec.EIF.Tools;
using TorneTec.Hbc.Data;
using TorneTec.Hbc.Data.Helpers.Generator;

namespace torneTec.EIF.Datahandler.Application.dsEcuService.Generator
{

    /// <summary>
    /// Code generator for type dsEcuServiceFunctionCall.
    /// </summary>
    public class dsEcuServiceFunctionCall : GeneratorBase<IObjectBase>
    {

        /// <summary>
        /// Set once by the constructor from args[0] and args[1].
        /// </summary>
        Container Handle;
        Container Flags;
        #region code constructors
        /// <summary>
        /// Constructor to initialize the new generator.
        /// </summary>
        /// <param name="args">Arguments for the new generator instance.</param>
        public dsEcuServiceFunctionCall(IList args)
        {
            // Both arguments must be Containers or the cast throws. The generator keeps what Clone
            // returns.
            Handle = ((Container)args[0]).Clone();
            Flags = ((Container)args[1]).Clone();
        }
        #endregion code constructors

        #region code usages
        /// <summary>
        /// No argument shapes are declared for this generator.
        /// </summary>
        private static Type[][] Usages = new Type[][]
        {
        };
        #endregion code usages

        #region code generation methods
        /// <summary>
        /// Returns an enumerator that generates dsEcuServiceFunctionCall instances.
        /// </summary>
        /// <param name="n"></param>
        /// <param name="args"></param>
        /// <returns>Enumerator of type IObjectBase.</returns>
        public override IEnumerable<IObjectBase> GenerateMultiple1(int n, IList args)
        {
            // Check the arguments for their usability

            ArgumentParser.CheckArgumentSchema(args, Usages);
            Access access = Handle.Get<Access>();
            // The looked-up name lacks the Datahandler prefix this class registers under, so it
            // reaches a different generator rather than this one. A generator in the handle takes
            // precedence.
            IGenerator<IObjectBase> generator = Handle.Get<IGenerator<IObjectBase>>("torneTec_EIF_SWModule_dsEcuService_FunctionCall") ?? access.DataAspect.GetGenerator<IObjectBase>("torneTec_EIF_SWModule_dsEcuService_FunctionCall");
            // n and args pass through unchanged.
            return generator.GenerateMultiple1(n, args);
        }
        #endregion code generation methods

        #region code utility methods
        /// <summary>
        /// Creates a string representation of this generator instance.
        /// </summary>
        /// <returns>Generator name.</returns>
        public override string ToString()
        {
            return "torneTec_EIF_Datahandler_SWModule_dsEcuService_FunctionCall";
        }
        #endregion code utility methods
    }
}
