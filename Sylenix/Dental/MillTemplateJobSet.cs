/*
 * Declares an empty job-set class with no state, only a constructor.
 */
using fmAppBase.SWIG;
using velteZo;

namespace Sylenix.Dental
{ 
  public sealed class MillTemplateJobSet
  {
    public MillTemplateJobSet()
    {

    }

  } //End class MillTemplateJobSet

 }
