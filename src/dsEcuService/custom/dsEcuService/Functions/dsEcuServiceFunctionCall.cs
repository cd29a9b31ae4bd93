using System;
using System.Collections.Generic;
using TorneTec.Hbc.Data;

namespace torneTec.EIF.Datahandler.Application.dsEcuService.Functions
{
    public partial class dsEcuServiceFunctionCall
    {
        /// <summary>
        /// Builds n instances, all from the same address and function. An n of zero gives an empty
        /// list, and a negative n makes the List constructor throw.
        /// </summary>
        public static List<IObjectBase> Generate(Container handle, Int32 n, UInt64 address, IObjectBase iObjectFunction, Container Flags)
        {
            // List to store created instances
            List<IObjectBase> instances = new List<IObjectBase>(n);
            // Call generator to initialize the new instance and fill list
            for (int i = 0; i < n; i++)
            {
                IObjectBase instance = Generate(handle, address, iObjectFunction, Flags);
                //Add new instance to result
                instances.Add(instance);
            }
            // Return created instances
            return instances;
        }
        /// <summary>
        /// Methods for user script driven instantiation of entity types.
        /// </summary>
        /// <param name="Handle">Code generation handle.</param>
        /// <param name="address">Address of the call.</param>
        /// <param name="iObjectFunction">Called function.</param>
        /// <returns>New instance.</returns>
        public static IObjectBase Generate(Container Handle, UInt64 address, IObjectBase iObjectFunction, Container Flags)
        {
            Access ObjectAccess = Handle.Get<Access>();
            // A generator placed in the handle under this name wins. The data aspect is asked only
            // when the handle has none.
            IGenerator<IObjectBase> iGenInstance = Handle.Get<IGenerator<IObjectBase>>("torneTec_EIF_SWModule_dsEcuService_FunctionCall") ?? ObjectAccess.DataAspect.GetGenerator<IObjectBase>("torneTec_EIF_SWModule_dsEcuService_FunctionCall");
            return iGenInstance.Generate(address, iObjectFunction);
        }
    }
}
