/*
 * Stand-in for the native kernel: the functions the main program's wrappers call beside the
 * generated ones (Module1.Dental.cs). A draw control keeps its part and scene.
 */
internal unsafe partial class Module1
{
	internal static global::veltezo.partDrawControl* partDrawControl_new(global::Sylenix.Dental.NestedPart part, global::Sylenix.Graphics.Scene scene)
	{
		void* p = DentalKernel.New("partDrawControl");
		NativeKernel.Set(p, "NestedPart", part);
		NativeKernel.Set(p, "Scene", scene);
		return (global::veltezo.partDrawControl*)p;
	}
}
