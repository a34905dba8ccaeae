/*
 * Parses the command-line arguments into an application id and a list of pre-check folders. Each
 * argument is matched case-insensitively against two prefixes. Anything that matches neither
 * prefix is ignored.
 */
using System;
using System.Collections.Generic;
using landaRex;
using fmInterfaceBase;

namespace brasaRio.AppLogic
{
    public static class CommandLineHandler
    {
        #region Public methods

        /// <summary>
        /// Both outputs start as null. preCheckFolders becomes an empty list whenever args is
        /// non-null, so callers can tell a missing array from no folders. If -appId: appears more
        /// than once, the last value wins. Several -preCheck: arguments all add to the same list.
        /// </summary>
        public static void EvaluateCommandLineParameters(string[] args, out string appId, out List<string> preCheckFolders)
        {
            // -appId:hyperDENTHMD
            // -preCheck:<folder>;<folder>

            appId = null;
            preCheckFolders = null;

            if (args != null)
            {
                preCheckFolders = new List<string>();

                int appIdIndent = "-appId:".Length;
                int preCheckIndent = "-preCheck:".Length;

                foreach (string arg in args)
                {
                    if (!string.IsNullOrEmpty(arg))
                    {
                        // The length must be greater than the prefix length. This skips a bare
                        // "-appId:" with no value and keeps Substring from throwing on short
                        // arguments.
                        if ((arg.Length > appIdIndent) && (StringUtil.EqualsNonCaseSensitive(arg.Substring(0, appIdIndent), "-appId:")))
                        {
                            appId = arg.Substring(appIdIndent);
                        }
                        else if ((arg.Length > preCheckIndent) && (StringUtil.EqualsNonCaseSensitive(arg.Substring(0, preCheckIndent), "-preCheck:")))
                        {
                            string[] preCheckStr = StringUtil.SeperateString(arg.Substring(preCheckIndent), ';');
                            if (preCheckStr != null)
                            {
                                foreach (string preCheck in preCheckStr)
                                {
                                    if (!string.IsNullOrEmpty(preCheck))
                                    {
                                        // Trailing separators are trimmed, so "C:\data\" and
                                        // "C:\data" both give the entry "C:\data".
                                        string strippedPath = preCheck.TrimEnd(new char[] { '\\', '/' });
                                        preCheckFolders.Add(strippedPath);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion
    }
}
