using Sylenix.Utils;
using fmInterfaceBase.Interaction.Graphics;

namespace fmInterfaceBase.Windows.Panels
{
}
