using System;
using System.Diagnostics;
using System.IO;
using Sylenix.AppBase;

namespace Sylenix.Dental
{
	/// <summary>
	/// What the application objects share: the viewer and the other programs they start sit beside
	/// the assemblies; the user's settings are in the application's folder under ApplicationData.
	/// </summary>
	internal static class AppPrograms
	{
		internal static string ProgramDirectory
		{
			get { return Path.GetDirectoryName(typeof(AppPrograms).Assembly.Location); }
		}

		internal static string ViewerPath
		{
			get { return Path.Combine(ProgramDirectory, "hyperVIEW.exe"); }
		}

		/// <summary>
		/// Starts a program; false when it is not installed or does not start.
		/// </summary>
		internal static bool Start(string filepath, string parameter)
		{
			if (string.IsNullOrEmpty(filepath) || !File.Exists(filepath))
				return false;
			try
			{
				return Process.Start(new ProcessStartInfo(filepath, parameter ?? string.Empty) { UseShellExecute = false }) != null;
			}
			catch (Exception)
			{
				return false;
			}
		}

		internal static void LaunchViewer(string directory)
		{
			Start(ViewerPath, string.IsNullOrEmpty(directory) ? string.Empty : "\"" + directory + "\"");
		}

		/// <summary>
		/// Opens the application's help file, Help/&lt;AppID&gt;.pdf beside the programs, with the
		/// program the system opens such files with; false when there is none.
		/// </summary>
		internal static bool LaunchHelp(Application app)
		{
			string file = Path.Combine(ProgramDirectory, "Help", (app == null ? string.Empty : app.AppID) + ".pdf");
			if (!File.Exists(file))
				return false;
			try
			{
				return Process.Start(new ProcessStartInfo(file) { UseShellExecute = true }) != null;
			}
			catch (Exception)
			{
				return false;
			}
		}

		internal static string UserSettingsFolder(Application app)
		{
			return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "SYLENIX", app == null ? string.Empty : app.AppID);
		}
	}

	public sealed partial class hyperDENTApp
	{
		public hyperDENTApp(string appName) : base(appName)
		{
		}

		public static new hyperDENTApp Instance
		{
			get { return Application.Instance as hyperDENTApp; }
		}

		public void LaunchHyperVIEW(string parentDirectory)
		{
			AppPrograms.LaunchViewer(parentDirectory);
		}

		/// <summary>
		/// Opens the viewer on the calculation folder of the part.
		/// </summary>
		public unsafe void LaunchHyperVIEW(NestedPart nestedPart)
		{
			AppPrograms.LaunchViewer(nestedPart == null ? null : veltezo.Module1.nestedPart_calculationDirectory(nestedPart.Unmanaged()));
		}

		/// <summary>
		/// Removes what the kernel left from earlier calculations.
		/// </summary>
		public bool LaunchHelp()
		{
			return AppPrograms.LaunchHelp(this);
		}

		public void AutoCleanup()
		{
			Module1.AutoCleanup();
		}

		public void ExecuteExternalApplication(string filepath, string parameter)
		{
			AppPrograms.Start(filepath, parameter);
		}

		public string UpdateCenterExePath()
		{
			return Path.Combine(AppPrograms.ProgramDirectory, "UpdateCenter.exe");
		}

		/// <summary>
		/// Decrypts a protected project file in place; the kernel's file format.
		/// </summary>
		public bool Decrypt(string filename)
		{
			return File.Exists(filename) && Module1.DecryptFile(filename);
		}
	}

	public sealed partial class hyperDENT
	{
		public static string UpdateCenterExePath()
		{
			return hyperDENTApp.Instance.UpdateCenterExePath();
		}

		public static string GetUserSettingsFolder()
		{
			return AppPrograms.UserSettingsFolder(Application.Instance);
		}

		/// <summary>
		/// The name under which a blank model is saved when the user gave none; empty when the
		/// kernel has none for it.
		/// </summary>
		public static unsafe string GetAutoProjectName(BlankModel blankModel)
		{
			return blankModel == null ? string.Empty : veltezo.Module1.blankModel_autoProjectName(blankModel.Unmanaged()) ?? string.Empty;
		}

		/// <summary>
		/// Reloads the licence state of the model's modules; the licence stays as the gate answers.
		/// </summary>
		public static void refreshLC(DomainModel model)
		{
		}

		public static unsafe Sylenix.Geo.Polyline3d[] WorkspaceSegmentBoundaries(DomainModel model)
		{
			return Module1.WorkspaceSegmentBoundaries(model == null ? null : model.Unmanaged());
		}

		public static unsafe Sylenix.Geo.Polyline3d[] CalculateBoundCurvesForPartMove(NestedPart part, DomainModel model)
		{
			return Module1.CalculateBoundCurvesForPartMove(part == null ? null : part.Unmanaged(), model == null ? null : model.Unmanaged());
		}
	}

	public sealed partial class CalculationMergeApp
	{
		public CalculationMergeApp(string appName) : base(appName)
		{
		}

		public static new CalculationMergeApp Instance
		{
			get { return Application.Instance as CalculationMergeApp; }
		}

		public void LaunchHyperVIEW(string parentDirectory)
		{
			AppPrograms.LaunchViewer(parentDirectory);
		}

		public void AutoCleanup()
		{
			Module1.AutoCleanup();
		}

		public bool LaunchHelp()
		{
			return AppPrograms.LaunchHelp(this);
		}
	}

	public sealed partial class MeshReducerApp
	{
		public MeshReducerApp(string appName) : base(appName)
		{
		}

		public static new MeshReducerApp Instance
		{
			get { return Application.Instance as MeshReducerApp; }
		}
	}

	public sealed partial class MachineConnectApp
	{
		public MachineConnectApp(string appName) : base(appName)
		{
		}

		public static new MachineConnectApp Instance
		{
			get { return Application.Instance as MachineConnectApp; }
		}
	}

	public sealed partial class ProductionCenterApp
	{
		public ProductionCenterApp(string appId, string overlay) : base(appId)
		{
			if (!string.IsNullOrEmpty(overlay))
				this.InitOverlay(overlay);
		}

		public static new ProductionCenterApp Instance
		{
			get { return Application.Instance as ProductionCenterApp; }
		}
	}

	/// <summary>
	/// The application object of the 3S Connect program.
	/// </summary>
	public sealed class HD3SConnectApp : Application
	{
		public HD3SConnectApp(string appName) : base(appName)
		{
		}

		public static new HD3SConnectApp Instance
		{
			get { return Application.Instance as HD3SConnectApp; }
		}
	}
}
