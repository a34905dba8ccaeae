/*
 * Orders tool holders by Name using String.Compare. Null or non-ToolHolder arguments return -1.
 */
using System;

using veltezo;

namespace Sylenix.Dental
{
    public sealed class ToolHolder : Properties, IComparable
    {
        public sealed override int CompareTo(object obj)
        {
            ToolHolder tool = obj as ToolHolder;
            if (tool == null)
                return -1;
            return String.Compare(this.Name, tool.Name);
        }
    }
}
