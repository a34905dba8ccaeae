/*
 * Delegate receiving a sender and a list of dropped file name strings, returning a bool result.
 */
using System.Collections.Generic;

namespace fmInterfaceBase.Interaction.Graphics
{
    public delegate bool DropFileObjectHandler(object sender, List<string> files);
}
