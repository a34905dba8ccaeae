/*
 * Managed wrapper that adds a Save operation over the native object returned by
 * nestInitConditionProperties(). Save makes no native call when that pointer is null.
 */
namespace Sylenix.Dental
{
    using System.Runtime.CompilerServices;
    using System.Runtime.ExceptionServices;
    
    using System;
    
    #line 1 "Sylenix.Dental"
    public sealed partial class NestInitConditionProperties : Sylenix.Utils.Properties /* managed wrapper */
    {
            public unsafe void Save()
            {
                if (nestInitConditionProperties() != null)
                    veltezo.ajhy(nestInitConditionProperties());
    
                GC.KeepAlive(this);
            }
    }
    
    #line default
}
