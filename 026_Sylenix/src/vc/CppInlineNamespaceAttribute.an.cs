/*
 * Repeatable assembly-level attribute whose constructor takes a string and keeps no state.
 */
using System;

namespace vc { namespace cppcli { namespace attributes { namespace an {
[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
internal class CppInlineNamespaceAttribute: Attribute
{
  public CppInlineNamespaceAttribute(string paramValue)
  {
  }
}
} } } }
