/*
 * Base scene class for model views that runs its own cleanup before the Graphics Scene disposal.
 * The protected constructor leaves creation to subclasses such as ModelScene3d. Both disposal
 * paths pass the same flag on to Scene.
 */
namespace Sylenix.Dental
{
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System.Runtime.ExceptionServices;
    
    using Sylenix.Graphics;
    
    #line 1 "Sylenix.Dental"
    public partial class ModelScene : Scene
    {
            protected ModelScene()
            {
            }

            [HandleProcessCorruptedStateExceptions]
            protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
            {
                if (A_0)
                {
                    // The finally block makes base.Dispose run even if aodw throws, so the Scene
                    // part is still released.
                    try
                    {
                        this.aodw();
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
            private void finalizeScene()
            {
            }
    }
    
    #line default
}
