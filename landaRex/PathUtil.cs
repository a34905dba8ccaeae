using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.IO;
using System.Security.AccessControl;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace landaRex
{
    /// <summary>
    /// Class for operations with path
    /// </summary>
    public class PathUtil
    {
        /// <summary>
        /// Creates a relative path from one file or folder to another.
        /// </summary>
        /// <param name="fromDirectory">
        ///   Contains the directory that defines the start of the relative path.
        /// </param>
        /// <param name="toPath">
        ///   Contains the path that defines the endpoint of the relative path.
        /// </param>
        /// <returns>
        ///   The relative path from the start directory to the end path.
        /// </returns>
        /// <exception cref="ArgumentNullException"></exception>
        public static string RelativePathTo(string fromDirectory, string toPath)
        {
            if (fromDirectory == null)
                throw new ArgumentNullException("fromDirectory");

            if (toPath == null)
                throw new ArgumentNullException("toPath");

            // Two rooted paths on different drives or shares cannot be made relative to each
            // other, so the target is returned as given. The root comparison ignores case.
            if (Path.IsPathRooted(fromDirectory)
                && Path.IsPathRooted(toPath)
                && string.Compare(Path.GetPathRoot(fromDirectory), Path.GetPathRoot(toPath), true) != 0)
                return toPath;

            StringCollection relativePath = new StringCollection();
            // Only the platform separator is split on, so a path written with forward slashes is
            // treated as one segment.
            string[] fromDirectories = fromDirectory.Split(Path.DirectorySeparatorChar);

            string[] toDirectories = toPath.Split(Path.DirectorySeparatorChar);

            int length = Math.Min(fromDirectories.Length,
                                  toDirectories.Length);

            int lastCommonRoot = -1;

            // find common root
            for (int x = 0; x < length; x++)
            {
                // Segments are compared case-insensitively, matching Windows path semantics.
                // Example: "C:\a\B" and "c:\A\b\x.txt" share three segments and give "x.txt".
                if (string.Compare(fromDirectories[x],
                                   toDirectories[x], true) != 0) break;

                lastCommonRoot = x;
            }
            // No shared first segment means no relative route exists, so the target is returned
            // unchanged.
            if (lastCommonRoot == -1)
                return toPath;

            // add relative folders in from path
            for (int x = lastCommonRoot + 1; x < fromDirectories.Length; x++)
                if (fromDirectories[x].Length > 0)
                    relativePath.Add("..");

            // add to folders to path
            for (int x = lastCommonRoot + 1; x < toDirectories.Length; x++)
                relativePath.Add(toDirectories[x]);

            // create relative path
            string[] relativeParts = new string[relativePath.Count];
            relativePath.CopyTo(relativeParts, 0);

            string newPath = string.Join(Path.DirectorySeparatorChar.ToString(), relativeParts);

            return newPath;
        }

        /// <summary>
        /// Creates absolute path based on place of execution and path relative to Execution path
        /// </summary>
        /// <param name="applicRelativePath"></param>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static string GetAbsolutePath(string applicRelativePath, string fileName)
        {
            // Plain concatenation, not Combine, joins fileName: unless applicRelativePath ends
            // with a separator, the name is glued to the last folder name. An empty string is
            // returned when the file does not exist, never a path to a missing file.
            string curPath = Path.Combine(Application.ExecutablePath, applicRelativePath) + fileName;
            if (File.Exists(curPath))
                return curPath;
            else
                return String.Empty;
        }

        /// <summary>
        /// Creates absolute path based on place of execution and subfolders of executable path/addicts or path to dev
        /// changes
        /// </summary>
        /// <param name="applicRelativePath"></param>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static string GetAbsolutePath(List<string> applicRelativePath, string fileName)
        {
            // A missing list, an empty list or no file name all yield an empty string rather than
            // an exception.
            if (applicRelativePath == null || applicRelativePath.Count == 0 || String.IsNullOrEmpty(fileName))
                return String.Empty;

            //prepare relative folder
            string relativeFolder = Path.GetDirectoryName(fileName);

            // Candidates are tried in list order and the first existing file wins, so earlier
            // entries take priority. Null or empty entries are skipped.
            foreach (string tmp in applicRelativePath)
            {
                if (String.IsNullOrEmpty(tmp))
                    continue;

                // With a folder part in fileName, that folder is appended under each candidate;
                // only the bare file name is then appended, so the folder part is not repeated.
                string prev = (relativeFolder == null || relativeFolder.Equals(String.Empty) ? tmp : Path.Combine(tmp, relativeFolder + "\\"));

                string curPath = Path.Combine(Path.Combine(Application.StartupPath, prev), Path.GetFileName(fileName));

                if (File.Exists(curPath))
                    return curPath;
            }
            return String.Empty;
        }

        /// <summary>
        /// Combine path1 and path2 and test if exists
        /// if combined path exists return it, else return ""
        /// </summary>
        /// <returns></returns>
        public static string GetCombinedPath(string path1, string path2)
        {
            string path = Path.Combine(path1, path2);
            if (Directory.Exists(path) || File.Exists(path))
                return path;
            else
                return "";
        }

        /// <summary>
        /// Check is path valid
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static bool IsPathValid(string path)
        {
            try
            {
                string generatedPath = System.IO.Path.GetFullPath(path);
                // A path counts as valid only when it is already in full canonical form. Relative
                // paths, or paths that normalisation changes (for example "C:\a\..\b"), return
                // false even when they are legal.
                return (generatedPath == path);
            }
            catch
            {
                // Any exception from GetFullPath, such as illegal characters or an overlong path,
                // is reported as invalid.
                return false;
            }
        }

        /// <summary>
        /// Get path of parent folder
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static string GetParentFolderPath(string path)
        {
            if (path == null || path.Equals(String.Empty))
                return String.Empty;

            DirectoryInfo directoryInfo = new DirectoryInfo(path);

            // Parent is null for a root such as "C:\", so reading FullName throws there.
            return directoryInfo.Parent.FullName;
        }

        /// <summary>
        /// Tests folder read rights
        /// </summary>
        /// <param name="destDir"></param>
        /// <returns></returns>
        public static bool HasFolderReadPermission(string destDir)
        {
            return PathUtil.HasFolderPermission(destDir, FileSystemRights.Read);
        }

        /// <summary>
        /// Tests folder write rights
        /// </summary>
        /// <param name="destDir"></param>
        /// <returns></returns>
        public static bool HasFolderWritePermission(string destDir)
        {
            // Modify, not Write, is required, so a folder granting only write-without-delete
            // reports no write permission.
            return PathUtil.HasFolderPermission(destDir, FileSystemRights.Modify);
        }

        /// <summary>
        /// Tests if folder has certain filsystem rights
        /// </summary>
        /// <param name="destDir"></param>
        /// <param name="fileSystemRights"></param>
        /// <returns></returns>
        public static bool HasFolderPermission(string destDir, FileSystemRights fileSystemRights)
        {
            //test 
            if (destDir == null || destDir.Equals(string.Empty) || Directory.Exists(destDir) == false)
                return false;

            bool isAllow = false;
            bool isDeny = false;

            // Retrieve directory security
            DirectorySecurity currentDirectorySecurity = null;

            try
            {
                // Reading the ACL needs its own rights; when that fails, the method reports no
                // permission rather than throwing.
                currentDirectorySecurity = Directory.GetAccessControl(destDir);
            }
            catch (Exception)
            {
                // most likely access denied to obtain the access permissions
                return false;
            }

            if (currentDirectorySecurity == null)
                return false;

            // Retrieve access rules
            // translated remark:
            // The third parameter includes type of return value wich will be returned from GetAccessRules()
            // In this case it is an instance of the SecurityIdentifier Class
            // This class represents a security identifier (SID) – a unique ID
            // wich identifies user o group on local or remote system
            AuthorizationRuleCollection rules =
                currentDirectorySecurity.GetAccessRules(true, true,
                                                        typeof (System.Security.Principal.SecurityIdentifier));

            if (rules == null)
                return false;


            // Iterate throug rule and searh for rule with fileSystemRights

            foreach (FileSystemAccessRule RuleSetToHandle in rules)
            {
                // A rule counts only when it covers every requested flag. A rule granting just
                // part of the rights is ignored for both allow and deny.
                if ((fileSystemRights & RuleSetToHandle.FileSystemRights) == fileSystemRights)
                {
                    if (isAllow == false && RuleSetToHandle.AccessControlType == AccessControlType.Allow)
                    {
                        // Permissions found which grant access to this container
                        isAllow = true;
                    }
                    else if (isDeny == false && RuleSetToHandle.AccessControlType == AccessControlType.Deny)
                    {
                        // Permission found which denies access to this container
                        isDeny = true;
                    }
                }
            }

            // Any single matching deny overrides all allows, and without a matching allow the
            // answer is false. Inherited and explicit rules for every SID are weighed together,
            // not only those of the current user.
            if (isAllow)
                return !isDeny;
            else
                return false;
        }

        /// <summary>
        /// Check file read permission
        /// </summary>
        /// <param name="destFile"></param>
        /// <returns></returns>
        public static bool HasFileReadPermission(string destFile)
        {
            return PathUtil.HasFilePermission(destFile, FileSystemRights.Read);
        }

        /// <summary>
        /// Check file write permission
        /// </summary>
        /// <param name="destFile"></param>
        /// <returns></returns>
        public static bool HasFileWritePermission(string destFile)
        {
            return PathUtil.HasFilePermission(destFile, FileSystemRights.Modify);
        }

        /// <summary>
        /// Check file permission
        /// </summary>
        /// <param name="destFile"></param>
        /// <param name="fileSystemRights"></param>
        /// <returns></returns>
        public static bool HasFilePermission(string destFile, FileSystemRights fileSystemRights)
        {
            //test 
            if (destFile == null || destFile.Equals(string.Empty) || File.Exists(destFile) == false)
                return false;

            bool isAllow = false;
            bool isDeny = false;

            // Retrieve directory security
            FileSecurity currentSecurity = null;

            try
            {
                currentSecurity = File.GetAccessControl(destFile);
            }
            catch (Exception)
            {
                // most likely access denied to obtain the access permissions
                return false;
            }

            if (currentSecurity == null)
                return false;

            // Retrieve access rules
            // translated remark:
            // The third parameter includes type of return value wich will be returned from GetAccessRules()
            // In this case it is an instance of the SecurityIdentifier Class
            // This class represents a security identifier (SID) – a unique ID
            // wich identifies user o group on local or remote system
            AuthorizationRuleCollection rules = currentSecurity.GetAccessRules(true, true, typeof (System.Security.Principal.SecurityIdentifier));

            if (rules == null)
                return false;

            // Iterate throug rule and searh for rule with fileSystemRights

            foreach (FileSystemAccessRule RuleSetToHandle in rules)
            {
                // The same all-flags rule as the folder check applies: partial grants or denies
                // are ignored.
                if ((fileSystemRights & RuleSetToHandle.FileSystemRights) == fileSystemRights)
                {
                    if (isAllow == false && RuleSetToHandle.AccessControlType == AccessControlType.Allow)
                    {
                        // Permissions found which grant access to this container
                        isAllow = true;
                    }
                    else if (isDeny == false && RuleSetToHandle.AccessControlType == AccessControlType.Deny)
                    {
                        // Permission found which denies access to this container
                        isDeny = true;
                    }
                }
            }

            // One matching deny wins over any number of allows.
            if (isAllow)
                return !isDeny;
            else
                return false;
        }

        /// <summary>
        /// Copies Files that matches suffix from one folder to another
        /// </summary>
        /// <param name="sourceDir"></param>
        /// <param name="destDir"></param>
        /// <param name="suffixFilter"></param>
        /// <param name="searchOption"></param>
        public static void CopyFilesDirToDir(string sourceDir, string destDir, string suffixFilter, SearchOption searchOption)
        {
            //check source folder

            if (Directory.Exists(sourceDir) == false || PathUtil.HasFolderReadPermission(sourceDir) == false)
                return;

            //check dest folder

            if (Directory.Exists(destDir) == false)
            {
                // Missing destination folders are created, including intermediate ones. The target
                // folder of a file in a subfolder is created before that file is copied.
                Directory.CreateDirectory(destDir);
            }

            // After creation only read access on the destination is checked, not write, so
            // File.Copy can still throw.
            if (Directory.Exists(destDir) == false || PathUtil.HasFolderReadPermission(destDir) == false)
                return;

            string[] fileStringArray = Directory.GetFiles(sourceDir, suffixFilter, searchOption);

            foreach (string pathToOriginalFile in fileStringArray)
            {
                //test file
                if (String.IsNullOrEmpty(pathToOriginalFile) || File.Exists(pathToOriginalFile) == false || PathUtil.HasFileReadPermission(pathToOriginalFile) == false)
                    continue;

                // Replace swaps every occurrence of sourceDir inside the full path, and it is
                // case-sensitive. The source text must match exactly the way GetFiles returns it.
                string pathToNewFile = pathToOriginalFile.Replace(sourceDir, destDir); //calculate new path
                // Files already present at the destination are never overwritten.
                if (File.Exists(pathToNewFile) == false)
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(pathToNewFile));
                    File.Copy(pathToOriginalFile, pathToNewFile);
                }
            }
        }

        /// <summary>
        /// Returns list of files in source dir that match suffixFilter. 
        /// Doesn't support regex.
        /// </summary>
        /// <param name="sourceDir"></param>
        /// <param name="suffixFilter">suffix is suffix at end, and may begin as regex</param>
        /// <returns></returns>
        public static List<string> GetFiles(string sourceDir, List<string> suffixFilter, SearchOption searchOption)
        {
            List<string> result = new List<string>();
            
            //check source folder
            if (Directory.Exists(sourceDir) == false || PathUtil.HasFolderReadPermission(sourceDir) == false)
                return result;
            
            //prep filter
            if (suffixFilter == null)
                suffixFilter = new List<string>(1);

            // With no filters, every file is listed. Note that this adds "*.*" to the caller's own
            // list when it was passed in empty.
            if (suffixFilter.Count == 0)
                suffixFilter.Add("*.*");

            //make the call per filter
            foreach (string suffix in suffixFilter)
            {
                if (String.IsNullOrEmpty(suffix))
                    continue;

                // Overlapping patterns are not merged, so a file matching two filters appears
                // twice in the result.
                string[] fileStringArray = Directory.GetFiles(sourceDir, suffix, searchOption);

                if (fileStringArray == null)
                    continue;

                foreach (string file in fileStringArray)
                {
                    //test file
                    if (String.IsNullOrEmpty(file))
                        continue;

                    result.Add(file);
                    
                }
            }
            return result;
        }

        /// <summary>
        /// Get Bitmap image file from Execution path based on applicRelativePath
        /// </summary>
        /// <param name="applicRelativePath"></param>
        /// <param name="imFileName"></param>
        /// <returns></returns>
        public static Bitmap GetBitmap(string applicRelativePath, string imFileName, bool makeTransparent)
        {
            Bitmap bitmap = null;
            // GetAbsolutePath returns an empty string for a missing file, so null here means not
            // found.
            string absolutePath = PathUtil.GetAbsolutePath(applicRelativePath, imFileName);
            if (absolutePath != "")
            {
                bitmap = ObjectCache.GetBitmap(absolutePath, makeTransparent);
            }
            return bitmap;
        }

        /// <summary>
        /// Get Bitmap image file from Execution path based on applicRelativePath
        /// </summary>
        /// <param name="applicRelativePath"></param>
        /// <param name="imFileName"></param>
        /// <returns></returns>
        public static Bitmap GetBitmap(List<string> applicRelativePath, string imFileName, bool makeTransparent)
        {
            //test 
            if (applicRelativePath == null || applicRelativePath.Count == 0)
                return null;

            Bitmap bitmap = null;
            string absolutePath = PathUtil.GetAbsolutePath(applicRelativePath, imFileName);
            if (absolutePath != "")
            {
                bitmap = ObjectCache.GetBitmap(absolutePath, makeTransparent);
            }
            return bitmap;
        }

        /// <summary>
        /// Get Icon image file from Execution path based on applicRelativePath
        /// </summary>
        /// <param name="applicRelativePath"></param>
        /// <param name="imFileName"></param>
        /// <returns></returns>
        public static Icon GetIcon(string applicRelativePath, string imFileName)
        {
            Icon icon = null;
            string absolutePath = PathUtil.GetAbsolutePath(applicRelativePath, imFileName);
            if (absolutePath != "")
            {
                // The Icon constructor reads the file immediately and can throw on a malformed
                // file; only absence falls back to the question icon.
                icon = new Icon(absolutePath);
            }
            else
            {
                // A missing file gives a stock system icon instead of null, so callers always get
                // an icon.
                icon = SystemIcons.Question;
            }
            return icon;
        }

        /// <summary>
        /// Get Icon image file from Execution path based on applicRelativePath
        /// </summary>
        /// <param name="applicRelativePath"></param>
        /// <param name="imFileName"></param>
        /// <returns></returns>
        public static Icon GetIcon(List<string> applicRelativePath, string imFileName)
        {
            Icon icon = null;
            string absolutePath = PathUtil.GetAbsolutePath(applicRelativePath, imFileName);
            if (absolutePath != "")
            {
                icon = new Icon(absolutePath);
            }
            else
            {
                icon = SystemIcons.Question;
            }
            return icon;
        }

        /// <summary>
        /// Get Cursor from Executable path
        /// </summary>
        /// <param name="applicRelativePath"></param>
        /// <param name="curFileName"></param>
        /// <returns></returns>
        public static Cursor GetCursor(string applicRelativePath, string curFileName)
        {
            string absolutePath = PathUtil.GetAbsolutePath(applicRelativePath, curFileName);
            // File.Exists is false for the empty string that signals not found, so the default
            // cursor is returned.
            if (File.Exists(absolutePath) == false)
                return Cursors.Default;
            else
                return ObjectCache.GetCursor(absolutePath);
        } //end GetCursor

        /// <summary>
        /// Remove illegal character from path or filename
        /// </summary>
        /// <param name="pathIn"></param>
        /// <returns></returns>
        public static string RemoveIllegalPathChars(String pathIn)
        {
            // Both invalid sets are merged, so separators and colons are stripped too. A full path
            // therefore collapses into one name, for example "C:\a\b" becomes "Cab".
            String regexSearch = new String(Path.GetInvalidFileNameChars()) + new String(Path.GetInvalidPathChars());
            // Escaping is needed because characters like "\" and "]" would otherwise break the
            // character class.
            Regex removeChars = new Regex(string.Format("[{0}]", Regex.Escape(regexSearch)));
            return removeChars.Replace(pathIn, "");
        }

        /// <summary>
        /// If path contains any whitespace, it encapsulate it in quotes
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static String EnsureQuotesForWhitspaces(String path)
        {
            // Only the space character triggers quoting, not tabs. A path that is already quoted
            // gets quoted again.
            if (path != null && path.Contains(" "))
                return "\"" + path + "\"";
            else
                return path;
        }

        /// <summary>
        /// True  if path is full, meaning it is absolute
        /// false if it's local, meanign relative, or if it is null or empty
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static Boolean IsFullPath(String path)
        {
            // Rooted paths whose root is a lone separator, such as "\dir", are relative to the
            // current drive and so are not counted as full. Drive-relative forms like "C:dir" have
            // root "C:" and do pass.
            return !String.IsNullOrWhiteSpace(path) &&
                   path.IndexOfAny(Path.GetInvalidPathChars()) == -1 &&
                   Path.IsPathRooted(path) &&
                   !Path.GetPathRoot(path).Equals(Path.DirectorySeparatorChar.ToString(), StringComparison.Ordinal);
        }
    }
}
