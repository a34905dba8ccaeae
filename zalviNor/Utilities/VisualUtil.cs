using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace zalviNor.Utilities
{
    /// <summary>
    /// Searches of the visual and logical trees.
    /// </summary>
    public static class VisualUtil
    {
        /// <summary>
        /// First descendant in the visual tree of type T with the given name; with an empty name
        /// the first of type T. Null when there is none.
        /// </summary>
        public static T FindChild<T>(this DependencyObject parent, string childName = null) where T : DependencyObject
        {
            if (parent == null)
            {
                return null;
            }
            int count = VisualTreeHelper.GetChildrenCount(parent);
            for (int i = 0; i < count; i++)
            {
                var child = VisualTreeHelper.GetChild(parent, i);
                if (child is T typed && (string.IsNullOrEmpty(childName) || (child as FrameworkElement)?.Name == childName))
                {
                    return typed;
                }
                var found = FindChild<T>(child, childName);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>
        /// All descendants in the visual tree of type T.
        /// </summary>
        public static List<T> FindChildren<T>(DependencyObject parent) where T : DependencyObject
        {
            var result = new List<T>();
            if (parent == null)
            {
                return result;
            }
            int count = VisualTreeHelper.GetChildrenCount(parent);
            for (int i = 0; i < count; i++)
            {
                var child = VisualTreeHelper.GetChild(parent, i);
                if (child is T typed)
                {
                    result.Add(typed);
                }
                result.AddRange(FindChildren<T>(child));
            }
            return result;
        }

        /// <summary>
        /// Like FindChild, through the logical tree (also finds elements not yet rendered).
        /// </summary>
        public static T FindLogicalChild<T>(DependencyObject parent, string childName) where T : DependencyObject
        {
            if (parent == null)
            {
                return null;
            }
            foreach (var item in LogicalTreeHelper.GetChildren(parent))
            {
                var child = item as DependencyObject;
                if (child == null)
                {
                    continue;
                }
                if (child is T typed && (string.IsNullOrEmpty(childName) || (child as FrameworkElement)?.Name == childName))
                {
                    return typed;
                }
                var found = FindLogicalChild<T>(child, childName);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>
        /// Nearest ancestor of type T (visual parent, else logical parent); null when there is none.
        /// </summary>
        public static T TryFindParent<T>(this DependencyObject child) where T : DependencyObject
        {
            var parent = GetParent(child);
            while (parent != null && !(parent is T))
            {
                parent = GetParent(parent);
            }
            return parent as T;
        }

        /// <summary>
        /// The element itself or its first descendant of the given type.
        /// </summary>
        public static Visual GetDescendantByType(Visual element, Type type)
        {
            if (element == null || type.IsInstanceOfType(element))
            {
                return element;
            }
            (element as FrameworkElement)?.ApplyTemplate();
            int count = VisualTreeHelper.GetChildrenCount(element);
            for (int i = 0; i < count; i++)
            {
                var found = GetDescendantByType(VisualTreeHelper.GetChild(element, i) as Visual, type);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        private static DependencyObject GetParent(DependencyObject child)
        {
            if (child == null)
            {
                return null;
            }
            if (child is Visual || child is System.Windows.Media.Media3D.Visual3D)
            {
                var parent = VisualTreeHelper.GetParent(child);
                if (parent != null)
                {
                    return parent;
                }
            }
            return LogicalTreeHelper.GetParent(child);
        }
    }
}
