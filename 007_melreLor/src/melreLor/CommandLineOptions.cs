/*
 * Holds the parsed command-line settings of the update application, extending the shared option
 * set with restore paths, overlay, log, page, retry and wait values. Only Language carries an
 * explicit option attribute; the others rely on whatever mapping the base parser applies.
 */
using System;
using landaRex;

namespace melreLor {
	/// <summary>
	/// Dorrivex options on top of the shared set. Only Language names its command-line option
	/// explicitly here.
	/// </summary>
	public sealed class CommandLineOptions : Shared.CommandLineOptionsShared {
		public string AppId {
			get;
			set;
		}
		public string Overlay {
			get;
			set;
		}
		public string InstallLocation {
			get;
			set;
		}
		[CommandLineOption("s:language")]
		public string Language {
			get;
			set;
		}
		public string Log {
			get;
			set;
		}
		public App.Page Page {
			get;
			set;
		}
		public bool PushNews {
			get;
			set;
		}
		public string RestoreDbConfig {
			get;
			set;
		}
		public string RestoreFixtures {
			get;
			set;
		}
		public string RestoreImplInts {
			get;
			set;
		}
		public string RestoreMdf {
			get;
			set;
		}
		public string RestoreOma {
			get;
			set;
		}
		public int RetryCnt {
			get;
			set;
		}
		public bool SelfCall {
			get;
			set;
		}
		public int Wait {
			get;
			set;
		}
		/// <summary>
		/// Defaults to 0.0, so readers get a non-null version when no value is supplied.
		/// </summary>
		public Version Version {
			get;
			set;
		} = new Version(0, 0);
	}
}
