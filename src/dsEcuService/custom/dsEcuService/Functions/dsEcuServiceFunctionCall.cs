using System;
using System.Collections.Generic;
using TorneTec.Hbc.Data;

namespace torneTec.EIF.Datahandler.Application.dsEcuService.Functions
{
    public partial class dsEcuServiceFunctionCall
    {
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
    }
}
