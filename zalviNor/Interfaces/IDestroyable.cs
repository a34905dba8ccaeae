using System.Windows;

namespace zalviNor.Interfaces
{
    /// <summary>
    /// An element that releases its subscriptions and contents when it is no longer used.
    /// </summary>
    public interface IDestroyable
    {
        void Destroy();
    }

    public static class Destroyable
    {
        /// <summary>
        /// Destroys the element and every IDestroyable below it in the logical tree, innermost
        /// first.
        /// </summary>
        public static void DestroyElement(object element)
        {
            var dependencyObject = element as DependencyObject;
            if (dependencyObject != null)
            {
                foreach (var child in LogicalTreeHelper.GetChildren(dependencyObject))
                {
                    DestroyElement(child);
                }
            }
            (element as IDestroyable)?.Destroy();
        }
    }
}
