/*
 * Holds the command-line settings of the main program, adding its own properties to those
 * inherited from Shared.CommandLineOptionsShared, which in turn derives from the landaRex option
 * base.
 */
using System;
using melreLor.Controls;
using landaRex;

namespace melreLor
{
    public sealed class CommandLineOptions : Shared.CommandLineOptionsShared
    {
        /// <summary>
        /// AppId is the only property here marked with MakeValueLowerCase.
        /// </summary>
        [CommandLineOptions.MakeValueLowerCase]
        public string AppId { get; set; }
        public string Overlay { get; set; }
        public string InstallLocation { get; set; }

        /// <summary>
        /// Language is the only property given an explicit CommandLineOption name string.
        /// </summary>
        [CommandLineOption("s:language")]
        public string Language { get; set; }

        public string Log { get; set; }
        public App.Page Page { get; set; }
        public bool PushNews { get; set; }
        public string RestoreDbConfig { get; set; }
        public string RestoreFixtures { get; set; }
        public string RestoreImplInts { get; set; }
        public string RestoreMdf { get; set; }
        public string RestoreOma { get; set; }
        public int RetryCnt { get; set; }
        public bool SelfCall { get; set; }
        public string TicketId { get; set; }
        public Version Version { get; set; }
        public int Wait { get; set; }
    }
}
