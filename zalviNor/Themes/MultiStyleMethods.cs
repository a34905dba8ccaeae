/*
 * Extends Style with an in-place merge that copies another style's target type narrowing, its
 * BasedOn chain, setters, triggers and resources into the base style.
 */
using System;
using System.Windows;

namespace zalviNor.Themes
{
    public static class MultiStyleMethods
    {
        /// <summary>
        /// Merges two styles together.
        /// </summary>
        /// <param name="style1">The base style.</param>
        /// <param name="style2">The style to merge into the base style.</param>
        public static void Merge(this Style style1, Style style2)
        {
            if (style1 == null)
            {
                throw new ArgumentNullException("style1");
            }
            if (style2 == null)
            {
                throw new ArgumentNullException("style2");
            }
            // The target type is only narrowed: it changes when style2 targets the same or a
            // derived type, otherwise style1 keeps its own.
            if (style1.TargetType.IsAssignableFrom(style2.TargetType))
            {
                style1.TargetType = style2.TargetType;
            }
            // Recursing into the BasedOn chain first adds ancestor setters and triggers before
            // style2's own ones.
            if (style2.BasedOn != null)
            {
                Merge(style1, style2.BasedOn);
            }
            foreach (var setter in style2.Setters)
            {
                style1.Setters.Add(setter);
            }
            foreach (var trigger in style2.Triggers)
            {
                style1.Triggers.Add(trigger);
            }
            // Assigning by key overwrites existing entries, so style2's value wins on duplicate
            // keys.
            foreach (var key in style2.Resources.Keys)
            {
                style1.Resources[key] = style2.Resources[key];
            }
        }
    }
}
