/*
 * Part information properties whose Hidden and Mandatory flags are read and written directly on
 * the native object through NativeModule. Instances are ordered by Name.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;

using Sylenix.Utils;

namespace Sylenix.DentalDB
{
  public sealed partial class PartInformation : Dental.Properties, System.IComparable
  {
    /// <summary>
    /// No value is cached; each get and set crosses into native code with the pointer from
    /// partInformation().
    /// </summary>
    public unsafe bool Hidden
    {
      [return: MarshalAs(UnmanagedType.U1)]
      get
      {
        return NativeModule.IsPartInformationHidden(partInformation());
      }

      [param: MarshalAs(UnmanagedType.U1)]
      set
      {
        NativeModule.SetPartInformationHidden(partInformation(), value);
      }
    }
    public unsafe bool Mandatory
    {
      [return: MarshalAs(UnmanagedType.U1)]
      get
      {
        return NativeModule.IsPartInformationMandatory(partInformation());
      }

      [param: MarshalAs(UnmanagedType.U1)]
      set
      {
        NativeModule.SetPartInformationMandatory(partInformation(), value);
      }
    }

  
#region IComparable Members

    /// <summary>
    /// Null or a different type returns -1; otherwise Name is compared culture-sensitively.
    /// </summary>
    public int CompareTo(object obj)
    {
      PartInformation pSOther = obj as PartInformation;
      if ( pSOther == null ){ return -1; }
      return string.Compare(this.Name, pSOther.Name);
    }
#endregion


  }
}
