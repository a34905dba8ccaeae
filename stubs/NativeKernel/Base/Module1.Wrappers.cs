/*
 * Stand-in for the native kernel: the map from native objects to their managed wrappers and the
 * observer registrations of the base wrappers (Utils, AppBase, Dental base), over NativeKernel.
 */
internal unsafe partial class Module1
{
	internal static object GetManagedWrapper(void* p) => p == null ? null : NativeKernel.GetWrapper(p);
	internal static void SetManagedWrapper(void* p, object wrapper) => NativeKernel.SetWrapper(p, wrapper);
	internal static void AttachObserver(void* subject, void* observer, object target) => NativeKernel.Observe(subject, observer, target);
	internal static void DetachObserver(void* subject, void* observer) => NativeKernel.Unobserve(subject, observer);
}
