/*
 * Sealed 3D model scene whose disposal runs its own cleanup and then hands the same flag down to
 * ModelScene. Teardown therefore goes from this class to ModelScene and then to Scene.
 */
namespace Sylenix.Dental
{
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System.Runtime.ExceptionServices;
    
    
    #line 1 "Sylenix.Dental"
    public sealed class ModelScene3d : ModelScene
    {
            [HandleProcessCorruptedStateExceptions]
            protected sealed override void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
            {
                if (A_0)
                {
                    // The try/finally keeps the base chain running even if destroyScene throws;
                    // both local cleanup methods have empty bodies.
                    try
                    {
                        this.destroyScene();
                    }
                    finally
                    {
                        base.Dispose(true);
                    }
                }
                else
                {
                    try
                    {
                        this.finalizeScene();
                    }
                    finally
                    {
                        base.Dispose(false);
                    }
                }
            }
            private void destroyScene()
            {
            }

            private void finalizeScene()
            {
            }
    }
    
    #line default
}
