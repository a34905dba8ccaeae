using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using Sylenix.Dental;
using Sylenix.Utils;

namespace Sylenix.AppBase
{
	/// <summary>
	/// Start and end of an application: command line, overlay, the settings (definitions in
	/// config/globals.xml, user values in ApplicationData\SYLENIX\&lt;AppID&gt;\[&lt;overlay&gt;_]settings.xml
	/// with a backup beside it) and the check of the configured directories.
	/// </summary>
	public partial class Application
	{
		private static Application sInstance;
		private string mAppID;
		private readonly List<string> mCommandline = new List<string>();
		private string mOverlay;
		private AppGlobals mAppSettings;
		private bool mAppSettingsLoadedFromBackup;
		private MissingDirectoryData mLastMissDirectory;

		public unsafe Application(string appName) : this()
		{
			this.mAppID = appName;
			this.SetUnmanaged((valmebex.iRefObj*)Module1.@new(8UL));
			sInstance = this;
		}

		public static Application Instance
		{
			get { return sInstance; }
		}

		public string AppID
		{
			get { return this.mAppID; }
		}

		/// <summary>
		/// The product name and version the installation's settings name.
		/// </summary>
		public string AppName
		{
			get { return this.mAppSettings?.GetValue("applicationname") as string ?? this.mAppID; }
		}

		public string AppVersion
		{
			get { return this.mAppSettings?.GetValue("applicationversion") as string ?? string.Empty; }
		}

		public string Overlay
		{
			get { return this.mOverlay; }
		}

		/// <summary>
		/// Given on the command line as -internaloverlay:&lt;id&gt;.
		/// </summary>
		public string InternalOverlay
		{
			get { return this.commandlineValue("-internaloverlay:"); }
		}

		public AppGlobals AppSettings
		{
			get { return this.mAppSettings; }
		}

		public bool AppSettingsLoadedFromBackup
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get { return this.mAppSettingsLoadedFromBackup; }
		}

		public MissingDirectoryData LastMissDirectory
		{
			get { return this.mLastMissDirectory; }
			set { this.mLastMissDirectory = value; }
		}

		public void AddCommandlineParameter(string parameter)
		{
			this.mCommandline.Add(parameter);
		}

		private string commandlineValue(string prefix)
		{
			string value = null;
			foreach (string p in this.mCommandline)
			{
				if (p != null && p.Length > prefix.Length && p.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
					value = p.Substring(prefix.Length);
			}
			return value;
		}

		/// <summary>
		/// Null or empty means no overlay.
		/// </summary>
		public void InitOverlay(string overlay)
		{
			this.mOverlay = string.IsNullOrEmpty(overlay) ? null : overlay;
		}

		internal static string ConfigDirectory
		{
			get { return Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(Application).Assembly.Location), "..", "config")); }
		}

		private string settingsFile
		{
			get
			{
				return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "SYLENIX", this.mAppID,
					(this.mOverlay == null ? string.Empty : this.mOverlay + "_") + "settings.xml");
			}
		}

		/// <summary>
		/// Creates the settings from their definitions; missing or broken definitions end the start
		/// with EXC_GSETTINGS.
		/// </summary>
		public void InitClassModel()
		{
			try
			{
				AppGlobals.Release();
				this.mAppSettings = AppGlobals.Create(Path.Combine(ConfigDirectory, "globals.xml"));
			}
			catch (Exception e)
			{
				ExitCode.LastErrorCode = ExitCode.EXC_GSETTINGS();
				throw new InvalidOperationException(new LocString("Msg_EGlobalSettings", "Global settings are corrupt, missing or inaccessible.").GetString(), e);
			}
		}

		/// <summary>
		/// Reads the user's settings; a broken file is replaced by its backup
		/// (AppSettingsLoadedFromBackup), and without a file the defaults stay. The native
		/// application's observers then hear "finalizeLoadAppSettings".
		/// </summary>
		public unsafe void LoadAppSettings()
		{
			if (this.mAppSettings == null)
				this.InitClassModel();
			string file = this.settingsFile;
			this.mAppSettingsLoadedFromBackup = false;
			if (File.Exists(file) || File.Exists(file + ".bak"))
				this.loadAppSettings(file);
			Module1.FinalizeLoadAppSettings(this.Unmanaged());
		}

		private void loadAppSettings(string file)
		{
			try
			{
				this.mAppSettings.Load(file);
			}
			catch (Exception e) when (e is IOException || e is System.Xml.XmlException || e is FormatException || e is UnauthorizedAccessException)
			{
				try
				{
					this.InitClassModel();
					this.mAppSettings.Load(file + ".bak");
					this.mAppSettingsLoadedFromBackup = true;
				}
				catch (Exception)
				{
					ExitCode.LastErrorCode = ExitCode.EXC_GSETTINGS();
					LocString text = new LocString("Msg_EUserSettings", "Settings file '[File]' cannot be read.");
					text.InsertParameter("File", file);
					throw new InvalidOperationException(text.GetString(), e);
				}
			}
		}

		/// <summary>
		/// The file written before becomes the backup.
		/// </summary>
		public void SaveAppSettings()
		{
			if (this.mAppSettings == null)
				return;
			string file = this.settingsFile;
			Directory.CreateDirectory(Path.GetDirectoryName(file));
			if (File.Exists(file))
				File.Copy(file, file + ".bak", true);
			this.mAppSettings.Save(file);
		}

		/// <summary>
		/// Every directory setting must exist. A missing one is reported through LastMissDirectory
		/// and an exception (EXC_CONFIGDIR); the Behavior the caller then sets on LastMissDirectory
		/// is applied by the next check.
		/// </summary>
		public void CheckConfigDirectories()
		{
			if (this.mAppSettings == null)
				return;
			foreach (string name in this.mAppSettings.GetProperties())
			{
				PropertyInfo info = this.mAppSettings.GetInfo(name);
				if (info.CustomType != "directory")
					continue;
				string path = this.mAppSettings.GetValue(name) as string;
				string defaultPath = info.DefaultValue as string;
				MissingDirectoryData miss = this.mLastMissDirectory;
				if (!Directory.Exists(path) && miss != null && miss.PropName == name)
				{
					switch (miss.Behavior)
					{
						case MissingDirectoryBehavior.CreateFromProp:
							Directory.CreateDirectory(path);
							break;
						case MissingDirectoryBehavior.CreateFromDefault:
							Directory.CreateDirectory(defaultPath);
							this.mAppSettings.SetValue(name, path = defaultPath);
							break;
						case MissingDirectoryBehavior.CreateFromSelected:
							Directory.CreateDirectory(miss.SelectedPath);
							this.mAppSettings.SetValue(name, path = miss.SelectedPath);
							break;
					}
					miss.Behavior = MissingDirectoryBehavior.Undefined;
				}
				if (Directory.Exists(path))
					continue;
				miss = new MissingDirectoryData();
				miss.PropName = name;
				miss.CurrentPath = path;
				miss.DefaultPath = defaultPath;
				this.mLastMissDirectory = miss;
				ExitCode.LastErrorCode = ExitCode.EXC_CONFIGDIR();
				LocString text = new LocString("Msg_EDirNotFoundConfig", "[Label]:\nConfiguration path '[Dir]' not found.\n(Default path: '[Def]')");
				text.InsertParameter("Label", info.Label.GetString());
				text.InsertParameter("Dir", path);
				text.InsertParameter("Def", defaultPath);
				throw new DirectoryNotFoundException(text.GetString());
			}
		}

		/// <summary>
		/// The installation is usable when its settings name a readable product version.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public bool CheckInstalledVersion()
		{
			Version version;
			return Version.TryParse(this.AppVersion, out version);
		}

		/// <summary>
		/// The database the settings name (configdbpath) must be there and no newer than the program.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool CheckDatabaseVersion()
		{
			return Module1.CheckDatabaseVersion(this.Unmanaged(), this.mAppSettings?.GetValue("configdbpath") as string, this.AppVersion);
		}

		/// <summary>
		/// Applies the settings given on the command line as -s:&lt;name&gt;:&lt;value&gt;.
		/// </summary>
		public void FinalizeInitialization()
		{
			foreach (string p in this.mCommandline)
			{
				if (this.mAppSettings == null || p == null || !p.StartsWith("-s:", StringComparison.OrdinalIgnoreCase))
					continue;
				string[] parts = p.Split(new[] { ':' }, 3);
				if (parts.Length == 3 && parts[1].Length > 0)
					this.mAppSettings.SetValue(parts[1], parts[2]);
			}
		}

		public void DeInitialize()
		{
			AppGlobals.Release();
			this.mAppSettings = null;
		}

		public void Exit()
		{
			this.DeInitialize();
			if (sInstance == this)
				sInstance = null;
			this.Dispose();
		}

		//
		// Licensing: the kernel's licence manager answers whether a module is licensed.
		//

		public unsafe void InitLicensing(int licenseInfo, [MarshalAs(UnmanagedType.U1)] bool licenseFlag, string licenseSource)
		{
			Module1.InitLicensing(this.Unmanaged(), licenseSource);
		}

		public unsafe void InitLicensing(string module, int licenseType, [MarshalAs(UnmanagedType.U1)] bool runningAsTrial, string identityId)
		{
			Module1.InitLicensing(this.Unmanaged(), module);
		}

		public unsafe void InitLicensingFromLicenseCenter(string module, int[] features)
		{
			Module1.InitLicensing(this.Unmanaged(), module);
		}

		public unsafe DateTime TicketExpiration
		{
			get { return Module1.LicenseTicketExpiration(this.Unmanaged()); }
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool cl(string mod)
		{
			return Module1.CheckLicense(this.Unmanaged(), mod);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool cl(string mod, ref LocString msg)
		{
			if (Module1.CheckLicense(this.Unmanaged(), mod))
				return true;
			msg = new LocString("Msg_NoLicE", "No license found");
			return false;
		}
	}
}
