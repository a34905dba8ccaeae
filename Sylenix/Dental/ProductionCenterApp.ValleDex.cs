using System.Diagnostics;
using System.IO;

namespace Sylenix.Dental
{
	public sealed partial class ProductionCenterApp
	{
		/// <summary>
		/// The product context of the licence ticket in use; no licence is granted here, so no
		/// ticket gives one and it is 0.
		/// </summary>
		public int ProductContext
		{
			get { return 0; }
		}

		/// <summary>
		/// The file version of the batch engine fmHyperDentBB.exe installed beside the program;
		/// null when it is not installed.
		/// </summary>
		public string GetHyperDentBbVersion()
		{
			string engine = Path.Combine(Path.GetDirectoryName(typeof(ProductionCenterApp).Assembly.Location), "fmHyperDentBB.exe");
			return File.Exists(engine) ? FileVersionInfo.GetVersionInfo(engine).FileVersion : null;
		}
	}
}
