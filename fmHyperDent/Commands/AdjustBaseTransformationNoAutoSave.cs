/*
 * Variant of the base-transformation adjustment command with automatic saving switched off; it
 * shares the base command's icon name.
 */
using System.Windows.Forms;
using Sylenix.Dental;
using Sylenix.Utils;
using fmInterfaceBase.Commands;
using fmInterfaceBase.Forms;

namespace fmHyperDent.Commands
{
	public sealed class AdjustBaseTransformationNoAutoSave : AdjustBaseTransformation
	{
		public AdjustBaseTransformationNoAutoSave()
		{
            mDoAutoSave = false;
		}

		public static string GetIconName(CommandContext cc)
		{
			return "AdjustBaseTransformation";
		}
	}
}
