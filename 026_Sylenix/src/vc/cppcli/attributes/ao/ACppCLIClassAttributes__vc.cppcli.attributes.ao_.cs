/*
 * Assembly-level attribute that can appear several times; its constructor takes a name and stores
 * nothing.
 */
namespace vc.cppcli.attributes.ao
{
    using System;

#line 1 "vc.cppcli.attributes.ao"

        [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    internal class CppInlineNamespaceAttribute : Attribute
    {
        public CppInlineNamespaceAttribute(string name)
        {
        }
    }

#line default
}
