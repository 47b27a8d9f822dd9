/*
 * Builds file and folder paths under the user's roaming and local application-data folders, and
 * reads and writes XML-serialized objects there. Folder names come from ConfigAppDomain, which
 * reads values stored on the current AppDomain and falls back to the project's resource strings,
 * so the same call can resolve to different folders once those values are set. Most path builders
 * create any missing folders one level at a time. They then apply a FileExistsAction to a file
 * already at the target: keep it, delete it, or pick a free numbered name. The serialization
 * helpers go through these builders before calling Serializer, and the remaining members probe
 * write access and edit the Revit library-path table.
 */
using JalleZa.Utilities.SerializationUtils;
using Autodesk.Revit.UI;
using System;
using System.Collections.Generic;
using System.IO;

namespace JalleZa.Utilities.AppDomainUtils
{
    /// <summary>
    /// Stateless static helpers: each call recomputes its paths from the environment and the
    /// AppDomain values, so nothing is cached between calls.
    /// </summary>
    public class ApplicationData
    {
        /// <summary>
        /// What to do when the resolved file already exists. None returns the existing path. Delete
        /// removes the file and returns the same path. AddIndex leaves the file and returns the
        /// first free name with a number before the extension. DeleteOrAddIndex tries to delete and
        /// falls back to a numbered name only if deletion throws.
        /// </summary>
        public enum FileExistsAction
        {
            None,
            Delete,
            DeleteOrAddIndex,
            AddIndex
        }

        /// <summary>
        /// Boolean shortcut: true maps to Delete and false to None, so the numbered-name actions
        /// can't be reached through this overload.
        /// </summary>
        public static string GetFileName(string FileName, bool DeleteIfExist)
        {
            return GetFileName(FileName, DeleteIfExist ? FileExistsAction.Delete : FileExistsAction.None);
        }

        /// <summary>
        /// Same true-to-Delete, false-to-None mapping, but the target is the product folder without
        /// the sub-product level.
        /// </summary>
        public static string GetFileNameInToolsFolder(string FileName, bool DeleteIfExist)
        {
            return GetFileNameInToolsFolder(FileName, DeleteIfExist ? FileExistsAction.Delete : FileExistsAction.None);
        }

        /// <summary>
        /// Returns roaming AppData\product\sub-product without creating anything; each level is the
        /// AppDomain value if one is set, otherwise the resource string.
        /// </summary>
        public static string GetApplicationDataAndToolFolder()
        {
            string folderPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            string product = Properties.Resources.ApplicationData_ProductG26;
            string subProduct = Properties.Resources.ApplicationData_SubProductG26;
            string productFolder = ConfigAppDomain.GetValue("ApplicationData_ProductG26", product);
            string subProductFolder = ConfigAppDomain.GetValue("ApplicationData_SubProductG26", subProduct);
            // Applied after the normal lookup, so when set it wins over both the AppDomain value
            // and the resource default; when unset, GetValue hands back subProductFolder
            // unchanged.
            subProductFolder = ConfigAppDomain.GetValue("ApplicationData_SubProductG26_HACK", subProductFolder);
            return Path.Combine(folderPath, Path.Combine(productFolder, subProductFolder));
        }

        /// <summary>
        /// Unlike the GetApplicationDataAndToolFolder overloads, this creates the subfolder by
        /// default; a nested folderName is passed to InputOutputUtilities.CreateDirectory in one
        /// call.
        /// </summary>
        public static string GetFolderInApplicationDataAndToolFolder(string folderName, bool createIfNotExist = true)
        {
            string applicationDataAndToolFolder = GetApplicationDataAndToolFolder();
            applicationDataAndToolFolder = Path.Combine(applicationDataAndToolFolder, folderName);
            if (createIfNotExist && !InputOutputUtilities.DirectoryExists(applicationDataAndToolFolder))
            {
                InputOutputUtilities.CreateDirectory(applicationDataAndToolFolder);
            }

            return applicationDataAndToolFolder;
        }

        /// <summary>
        /// Skips the sub-product level: the tool name goes straight under the product folder, e.g.
        /// product P and tool T give AppData\P\T. Creation is opt-in here.
        /// </summary>
        public static string GetApplicationDataAndToolFolder(string toolName, bool createIfNotExist = false)
        {
            string folderPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            string product = Properties.Resources.ApplicationData_ProductG26;
            string productFolder = ConfigAppDomain.GetValue("ApplicationData_ProductG26", product);
            string toolFolder = Path.Combine(folderPath, Path.Combine(productFolder, toolName));
            if (createIfNotExist && !InputOutputUtilities.DirectoryExists(toolFolder))
            {
                InputOutputUtilities.CreateDirectory(toolFolder);
            }

            return toolFolder;
        }

        /// <summary>
        /// Takes both levels verbatim and consults no AppDomain values or resources; nothing is
        /// created.
        /// </summary>
        public static string GetApplicationDataAndToolFolder(string t4rName, string toolWithVersionName)
        {
            string folderPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            return Path.Combine(folderPath, t4rName, toolWithVersionName);
        }

        /// <summary>
        /// Product-level folder only, resolved like the first level of
        /// GetApplicationDataAndToolFolder; nothing is created.
        /// </summary>
        public static string GetApplicationData()
        {
            string folderPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            string product = Properties.Resources.ApplicationData_ProductG26;
            string productFolder = ConfigAppDomain.GetValue("ApplicationData_ProductG26", product);
            return Path.Combine(folderPath, productFolder);
        }

        /// <summary>
        /// Main resolver behind the serialization helpers. The file name may carry subfolders: it
        /// is appended to product\sub-product and then split again, so those subfolders join the
        /// folder part. That folder is created level by level before the FileExistsAction is
        /// applied. With None the returned file may or may not exist.
        /// </summary>
        public static string GetFileName(string FileName, FileExistsAction fileExistsAction)
        {
            // Prepared before anything else, so every later step, including numbered names, sees
            // the prepared name rather than the caller's.
            FileName = StringUtils.PrepareFileName(FileName);
            string folderPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            string product = Properties.Resources.ApplicationData_ProductG26;
            string subProduct = Properties.Resources.ApplicationData_SubProductG26;
            string productFolder = ConfigAppDomain.GetValue("ApplicationData_ProductG26", product);
            string subProductFolder = ConfigAppDomain.GetValue("ApplicationData_SubProductG26", subProduct);
            // For the CLT, OAK and DOCUMENTATION sub-products the level comes from the
            // ApplicationData_SubProductG26StaticFolder value instead, with the resource string,
            // not the configured value, as fallback.
            if (ConfigAppDomain.IsWoodFramingCltOrSmartDocumentation())
            {
                subProductFolder = ConfigAppDomain.GetValue("ApplicationData_SubProductG26StaticFolder", subProduct);
            }

            // Applied last, so it overrides both branches above.
            subProductFolder = ConfigAppDomain.GetValue("ApplicationData_SubProductG26_HACK", subProductFolder);
            string relativeFolder = Path.Combine(productFolder, subProductFolder);
            // Example: product P, sub-product S and name a\b.xml give P\S\a\b.xml, so fileName
            // becomes b.xml and relativeFolder becomes P\S\a.
            string path = Path.Combine(relativeFolder, FileName);
            string fileName = Path.GetFileName(path);
            relativeFolder = Path.GetDirectoryName(path);
            string folder = Path.Combine(folderPath, relativeFolder);
            if (!Directory.Exists(folder))
            {
                // Starts at the AppData root and creates each missing level in turn; the parts are
                // split on backslash only.
                string[] folderNames = relativeFolder.Split('\\');
                string currentFolder = folderPath;
                foreach (string folderName in folderNames)
                {
                    currentFolder = Path.Combine(currentFolder, folderName);
                    if (!Directory.Exists(currentFolder))
                    {
                        Directory.CreateDirectory(currentFolder);
                    }
                }
            }

            string fullName = folder + "\\" + fileName;
            if (File.Exists(fullName))
            {
                switch (fileExistsAction)
                {
                    case FileExistsAction.Delete:
                        // The same path is returned, now free for the caller to write.
                        InputOutputUtilities.DeleteFile(fullName);
                        break;
                    case FileExistsAction.DeleteOrAddIndex:
                        try
                        {
                            // If deletion succeeds, the original path is returned; only a failure,
                            // such as a file held open, leads to a numbered name.
                            File.Delete(fullName);
                        }
                        catch (Exception)
                        {
                            // Numbers start at 1 and the first name not on disk wins: if b.xml
                            // can't be deleted and b1.xml exists, the result is b2.xml. Only the
                            // last segment of FileName is used, so the numbered file goes in the
                            // same folder.
                            int index = 1;
                            do
                            {
                                string indexedName = Path.GetFileNameWithoutExtension(FileName) + index + Path.GetExtension(FileName);
                                fullName = Path.Combine(folder, indexedName);
                                index++;
                            }
                            while (File.Exists(fullName));
                        }

                        break;
                    case FileExistsAction.AddIndex:
                        {
                            // Keeps the existing file and never reuses its name; numbering is the
                            // same as above.
                            int index = 1;
                            do
                            {
                                string indexedName = Path.GetFileNameWithoutExtension(FileName) + index + Path.GetExtension(FileName);
                                fullName = Path.Combine(folder, indexedName);
                                index++;
                            }
                            while (File.Exists(fullName));
                            break;
                        }
                }
            }

            return fullName;
        }

        /// <summary>
        /// Local (non-roaming) counterpart: creates LocalAppData\Folder level by level, with no
        /// name preparation. Only the Delete action is acted on; any other action returns the path
        /// whether or not the file exists.
        /// </summary>
        public static string GetFileNameInUserLocal(string Folder, string FileName, FileExistsAction fileExistsAction)
        {
            string folderPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            string folder = Path.Combine(folderPath, Folder);
            if (!Directory.Exists(folder))
            {
                string[] folderNames = Folder.Split('\\');
                string currentFolder = folderPath;
                for (int i = 0; i <= folderNames.Length - 1; i++)
                {
                    currentFolder = currentFolder + "\\" + folderNames[i];
                    if (!Directory.Exists(currentFolder))
                    {
                        Directory.CreateDirectory(currentFolder);
                    }
                }
            }

            string fullName = Path.Combine(folder, FileName);
            if (File.Exists(fullName) && fileExistsAction == FileExistsAction.Delete)
            {
                InputOutputUtilities.DeleteFile(fullName);
            }

            return fullName;
        }

        /// <summary>
        /// Folder is a caller-supplied absolute path; the existence handling matches GetFileName,
        /// with numbered names combined with Folder.
        /// </summary>
        public static string GetFileNameInFolder(string FileName, string Folder, FileExistsAction fileExistsAction)
        {
            if (!Directory.Exists(Folder))
            {
                // A FileName without a directory yields one empty part, which makes the loop
                // create Folder itself (Folder plus a trailing backslash).
                string[] folderNames = (Path.GetDirectoryName(FileName) ?? string.Empty).Split('\\');
                string currentFolder = Folder;
                for (int i = 0; i <= folderNames.Length - 1; i++)
                {
                    currentFolder = currentFolder + "\\" + folderNames[i];
                    if (!Directory.Exists(currentFolder))
                    {
                        Directory.CreateDirectory(currentFolder);
                    }
                }
            }

            string fullName = Folder + "\\" + FileName;
            if (File.Exists(fullName))
            {
                switch (fileExistsAction)
                {
                    case FileExistsAction.Delete:
                        InputOutputUtilities.DeleteFile(fullName);
                        break;
                    case FileExistsAction.DeleteOrAddIndex:
                        try
                        {
                            File.Delete(fullName);
                        }
                        catch (Exception)
                        {
                            int index = 1;
                            do
                            {
                                string indexedName = Path.GetFileNameWithoutExtension(FileName) + index + Path.GetExtension(FileName);
                                fullName = Path.Combine(Folder, indexedName);
                                index++;
                            }
                            while (File.Exists(fullName));
                        }

                        break;
                    case FileExistsAction.AddIndex:
                        {
                            int index = 1;
                            do
                            {
                                string indexedName = Path.GetFileNameWithoutExtension(FileName) + index + Path.GetExtension(FileName);
                                fullName = Path.Combine(Folder, indexedName);
                                index++;
                            }
                            while (File.Exists(fullName));
                            break;
                        }
                }
            }

            return fullName;
        }

        /// <summary>
        /// The configured product folder name alone, the same first level the other resolvers use.
        /// </summary>
        public static string GetToolNameFolderName()
        {
            string product = Properties.Resources.ApplicationData_ProductG26;
            return ConfigAppDomain.GetValue("ApplicationData_ProductG26", product);
        }

        /// <summary>
        /// Returns Folder\FolderName, creating each missing level of FolderName under Folder; no
        /// file check is done.
        /// </summary>
        public static string GetFolderNameInFolder(string FolderName, string Folder, FileExistsAction fileExistsAction)
        {
            string folder = Path.Combine(Folder, FolderName);
            if (!Directory.Exists(folder))
            {
                string[] folderNames = FolderName.Split('\\');
                string currentFolder = Folder;
                for (int i = 0; i <= folderNames.Length - 1; i++)
                {
                    currentFolder = currentFolder + "\\" + folderNames[i];
                    if (!Directory.Exists(currentFolder))
                    {
                        Directory.CreateDirectory(currentFolder);
                    }
                }
            }

            return folder;
        }

        /// <summary>
        /// Resolves directly in the product folder, one level above GetFileName's target, and does
        /// no name preparation; the existence handling is the same.
        /// </summary>
        public static string GetFileNameInToolsFolder(string FileName, FileExistsAction fileExistsAction)
        {
            string folderPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            string product = Properties.Resources.ApplicationData_ProductG26;
            string productFolder = ConfigAppDomain.GetValue("ApplicationData_ProductG26", product);
            string path = Path.Combine(folderPath, productFolder);
            if (!Directory.Exists(path))
            {
                // A configured product value containing backslashes is created level by level from
                // the AppData root.
                string[] folderNames = productFolder.Split('\\');
                string currentFolder = folderPath;
                for (int i = 0; i <= folderNames.Length - 1; i++)
                {
                    currentFolder = currentFolder + "\\" + folderNames[i];
                    if (!Directory.Exists(currentFolder))
                    {
                        Directory.CreateDirectory(currentFolder);
                    }
                }
            }

            string fullName = path + "\\" + FileName;
            if (File.Exists(fullName))
            {
                switch (fileExistsAction)
                {
                    case FileExistsAction.Delete:
                        InputOutputUtilities.DeleteFile(fullName);
                        break;
                    case FileExistsAction.DeleteOrAddIndex:
                        try
                        {
                            File.Delete(fullName);
                        }
                        catch (Exception)
                        {
                            int index = 1;
                            do
                            {
                                string indexedName = Path.GetFileNameWithoutExtension(FileName) + index + Path.GetExtension(FileName);
                                fullName = Path.Combine(path, indexedName);
                                index++;
                            }
                            while (File.Exists(fullName));
                        }

                        break;
                    case FileExistsAction.AddIndex:
                        {
                            int index = 1;
                            do
                            {
                                string indexedName = Path.GetFileNameWithoutExtension(FileName) + index + Path.GetExtension(FileName);
                                fullName = Path.Combine(path, indexedName);
                                index++;
                            }
                            while (File.Exists(fullName));
                            break;
                        }
                }
            }

            return fullName;
        }

        /// <summary>
        /// Overwrites: GetFileName with true deletes any existing file before Serializer writes the
        /// new one.
        /// </summary>
        public static void SerializeXml(object oSerializationObject, string sFileName)
        {
            string fileName = GetFileName(sFileName, true);
            Serializer.SerializeXml(oSerializationObject, fileName);
        }

        /// <summary>
        /// Variant with caller-given product and sub-product names, so no AppDomain values or
        /// resources are consulted. Creates the folder chain, deletes any existing file through
        /// GetFullPath, then writes.
        /// </summary>
        public static void SerializeXml(object oSerializationObject, string sFileName, string productFolder, string subProductFolder)
        {
            string path = Path.Combine(productFolder, subProductFolder);
            string folderPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            string folder = Path.Combine(folderPath, path);
            if (!Directory.Exists(folder))
            {
                string[] folderNames = path.Split('\\');
                string currentFolder = folderPath;
                for (int i = 0; i <= folderNames.Length - 1; i++)
                {
                    currentFolder = currentFolder + "\\" + folderNames[i];
                    if (!Directory.Exists(currentFolder))
                    {
                        Directory.CreateDirectory(currentFolder);
                    }
                }
            }

            string fullPath = GetFullPath(folder, sFileName, FileExistsAction.Delete);
            Serializer.SerializeXml(oSerializationObject, fullPath);
        }

        /// <summary>
        /// Resolving with DeleteIfExist true already removes an existing file; it also creates the
        /// folder chain if it is missing.
        /// </summary>
        public static void DeleteFile(string sFileName)
        {
            InputOutputUtilities.DeleteFile(GetFileName(sFileName, true));
        }

        /// <summary>
        /// Returns null when the file is absent. Resolving with false leaves files alone but still
        /// creates missing folders, and Serializer errors reach the caller.
        /// </summary>
        public static object DeserializeXml(Type oSerializationClass, string sFileName)
        {
            string fileName = GetFileName(sFileName, false);
            if (File.Exists(fileName))
            {
                return Serializer.DeserializeXml(oSerializationClass, fileName, false, false);
            }

            return null;
        }

        /// <summary>
        /// Read counterpart of the four-argument SerializeXml: no folders are created and a missing
        /// file gives null.
        /// </summary>
        public static object DeserializeXml(Type oSerializationClass, string sFileName, string productFolder, string subProductFolder)
        {
            string path = Path.Combine(productFolder, subProductFolder);
            string fullPath = GetFullPath(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), path), sFileName, FileExistsAction.None);
            if (File.Exists(fullPath))
            {
                return Serializer.DeserializeXml(oSerializationClass, fullPath, false, false);
            }

            return null;
        }

        /// <summary>
        /// Path only, with the same layout as the explicit-folder SerializeXml; nothing is created
        /// or deleted.
        /// </summary>
        public static string GetFilePath(string sFileName, string productFolder, string subProductFolder)
        {
            string path = Path.Combine(productFolder, subProductFolder);
            return GetFullPath(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), path), sFileName, FileExistsAction.None);
        }

        /// <summary>
        /// Shared existence handling for a folder that must already exist, since none is created
        /// here. Numbered names follow the GetFileName scheme: the first free number from 1.
        /// </summary>
        public static string GetFullPath(string folder, string FileName, FileExistsAction fileExistsAction)
        {
            string fullName = folder + "\\" + FileName;
            if (File.Exists(fullName))
            {
                switch (fileExistsAction)
                {
                    case FileExistsAction.Delete:
                        InputOutputUtilities.DeleteFile(fullName);
                        break;
                    case FileExistsAction.DeleteOrAddIndex:
                        try
                        {
                            File.Delete(fullName);
                        }
                        catch (Exception)
                        {
                            int index = 1;
                            do
                            {
                                string indexedName = Path.GetFileNameWithoutExtension(FileName) + index + Path.GetExtension(FileName);
                                fullName = Path.Combine(folder, indexedName);
                                index++;
                            }
                            while (File.Exists(fullName));
                        }

                        break;
                    case FileExistsAction.AddIndex:
                        {
                            int index = 1;
                            do
                            {
                                string indexedName = Path.GetFileNameWithoutExtension(FileName) + index + Path.GetExtension(FileName);
                                fullName = Path.Combine(folder, indexedName);
                                index++;
                            }
                            while (File.Exists(fullName));
                            break;
                        }
                }
            }

            return fullName;
        }

        /// <summary>
        /// Probes write access by creating, writing and deleting a small file. It uses the resource
        /// product and sub-product names directly, ignoring AppDomain overrides. Any exception
        /// gives false and success gives true.
        /// </summary>
        public static bool CheckWritePermissionsInApplicationDataFolder()
        {
            string folderPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            string product = Properties.Resources.ApplicationData_ProductG26;
            string subProduct = Properties.Resources.ApplicationData_SubProductG26;
            string path = Path.Combine(product, subProduct);
            string folder = Path.Combine(folderPath, path);
            string probeFile = folder + "\\test_Permissions.txt";
            if (Directory.Exists(folder))
            {
                try
                {
                    // FileMode.Create overwrites a probe file left by an earlier run instead of
                    // failing on it.
                    using (FileStream stream = new FileStream(probeFile, FileMode.Create))
                    {
                        using (TextWriter textWriter = new StreamWriter(stream))
                        {
                            textWriter.WriteLine("some text");
                        }
                    }

                    File.Delete(probeFile);
                }
                catch (UnauthorizedAccessException)
                {
                    return false;
                }
                catch (Exception)
                {
                    return false;
                }
            }
            else
            {
                // Without the product folder, the AppData root is probed instead.
                probeFile = folderPath + "\\test_Permissions.txt";
                try
                {
                    using (FileStream stream = new FileStream(probeFile, FileMode.Create))
                    {
                        using (TextWriter textWriter = new StreamWriter(stream))
                        {
                            textWriter.WriteLine("sometext");
                        }
                    }

                    File.Delete(probeFile);
                }
                catch (UnauthorizedAccessException)
                {
                    return false;
                }
                catch (Exception)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Same probe in a caller-given folder, except that a missing folder returns true without
        /// any test.
        /// </summary>
        public static bool CheckWritePermissionsInApplicationDataFolder(string folder)
        {
            string path = folder + "\\test_Permissions.txt";
            if (Directory.Exists(folder))
            {
                try
                {
                    using (FileStream stream = new FileStream(path, FileMode.Create))
                    {
                        using (TextWriter textWriter = new StreamWriter(stream))
                        {
                            textWriter.WriteLine("some text");
                        }
                    }

                    File.Delete(path);
                }
                catch (UnauthorizedAccessException)
                {
                    return false;
                }
                catch (Exception)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Any exception during resolution or deserialization returns null, the same result as a
        /// missing file, so callers can't tell the two apart.
        /// </summary>
        public static object DeserializeXml(Type oSerializationClass, string sFileName, bool catchExceptions)
        {
            try
            {
                string fileName = GetFileName(sFileName, false);
                if (File.Exists(fileName))
                {
                    return Serializer.DeserializeXml(oSerializationClass, fileName, false, false);
                }

                return null;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Takes a full path with no resolution or folder creation. The flag becomes the last
        /// argument to Serializer.DeserializeXml, which the other read helpers pass as false.
        /// </summary>
        public static object DeserializeXmlFromPath(Type oSerializationClass, string fullPath, bool useCanDeserializeToCheck = false)
        {
            if (File.Exists(fullPath))
            {
                return Serializer.DeserializeXml(oSerializationClass, fullPath, false, useCanDeserializeToCheck);
            }

            return null;
        }

        /// <summary>
        /// Resolves with None: an existing file is kept and missing folders are created.
        /// </summary>
        public static string GetFilePath(string sFileName)
        {
            return GetFileName(sFileName, false);
        }

        /// <summary>
        /// Moves a file within the resolved area by copy then delete. The target is resolved with
        /// deletion first, because the two-argument File.Copy throws when the destination exists.
        /// All errors are swallowed: a failed copy leaves the old file, and a failed delete leaves
        /// both.
        /// </summary>
        public static void RenameFile(string pathOld, string pathNew)
        {
            try
            {
                string oldFile = GetFileName(pathOld, false);
                string newFile = GetFileName(pathNew, true);
                File.Copy(oldFile, newFile);
                File.Delete(oldFile);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Writes straight to the given path with no resolution, folder creation or existence
        /// check.
        /// </summary>
        public static void SerializeXmlWithPath(object oSerializationObject, string fullPath)
        {
            Serializer.SerializeXml(oSerializationObject, fullPath);
        }

        /// <summary>
        /// Rewrites an existing file while keeping its creation and last-write times. The times are
        /// read first, the new content goes to a temp file stamped with them, and the temp file is
        /// copied over the target and removed. Any failure falls back to writing the target
        /// directly, so the content is saved but the times may change; a new file is simply
        /// written.
        /// </summary>
        public static void SerializeXmlWithPreservedDates(object oSerializationObject, string fullPath)
        {
            if (File.Exists(fullPath))
            {
                try
                {
                    string fileTempName = FileUtils.FileNameUtils.GetFileTempName(fullPath);
                    DateTime lastWriteTime = FileUtils.FileInfoUtils.GetLastWriteTime(fullPath);
                    DateTime creationTime = FileUtils.FileInfoUtils.GetCreationTime(fullPath);
                    Serializer.SerializeXml(oSerializationObject, fileTempName);
                    FileUtils.FileInfoUtils.SetCreationTime(fileTempName, creationTime);
                    FileUtils.FileInfoUtils.SetLastWriteTime(fileTempName, lastWriteTime);
                    InputOutputUtilities.CopyFile(fileTempName, fullPath);
                    InputOutputUtilities.DeleteFile(fileTempName);
                }
                catch
                {
                    Serializer.SerializeXml(oSerializationObject, fullPath);
                }
            }
            else
            {
                Serializer.SerializeXml(oSerializationObject, fullPath);
            }
        }

        /// <summary>
        /// Path only; nothing is created.
        /// </summary>
        public static string GetFolderPath(string productFolder, string subProductFolder)
        {
            string path = Path.Combine(productFolder, subProductFolder);
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), path);
        }

        /// <summary>
        /// Errors from File.Delete are swallowed, so a file that can't be removed stays without
        /// notice.
        /// </summary>
        public static void DeleteFileByFullPath(string fullPath)
        {
            try
            {
                File.Delete(fullPath);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Copies into the resolved application-data path, deleting any file already there so that
        /// the non-overwriting File.Copy can succeed. Returns the destination path, or an empty
        /// string on any failure.
        /// </summary>
        public static string CopyFile2IsolatedStorage(string sourceFullFileName, string destinationFileName)
        {
            string fileName = GetFileName(destinationFileName, true);
            try
            {
                File.Copy(sourceFullFileName, fileName);
                return fileName;
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Registers a library path in Revit under the display name prefixed with "T4B ". Entries
        /// under the bare name and both prefixed forms are first removed through
        /// RemoveFromLibraryPath, then the table is read again.
        /// </summary>
        [Obsolete("Please use UnifiedRevitInstallation Module")]
        public static void SetLibraryPaths(UIControlledApplication application, string displayName, string libraryPath)
        {
            RemoveFromLibraryPath(application, displayName);
            IDictionary<string, string> libraryPaths = application.ControlledApplication.GetLibraryPaths();
            displayName = "T4B " + displayName;
            foreach (KeyValuePair<string, string> item in libraryPaths)
            {
                // Returning right after changing the dictionary keeps the foreach from advancing
                // over a modified collection, which would throw. An entry that already has the
                // same path is left untouched.
                if (item.Key.Equals(displayName))
                {
                    if (!item.Value.Equals(libraryPath))
                    {
                        libraryPaths.Remove(item);
                        libraryPaths.Add(displayName, libraryPath);
                        application.ControlledApplication.SetLibraryPaths(libraryPaths);
                    }

                    return;
                }
            }

            // No entry under the prefixed name: add it and save the whole table back.
            libraryPaths.Add(displayName, libraryPath);
            application.ControlledApplication.SetLibraryPaths(libraryPaths);
        }

        [Obsolete("Please use UnifiedRevitInstallation Module")]
        public static void RemoveLibraryPath(UIControlledApplication application, string displayName, string libraryPath)
        {
        }

        /// <summary>
        /// removes the available library path of a tool
        /// </summary>
        /// <param name="application">the revit application</param>
        /// <param name="displayName">the display name if the tool</param>
        [Obsolete("Please use UnifiedRevitInstallation Module")]
        public static void RemoveFromLibraryPath(UIControlledApplication application, string displayName)
        {
            try
            {
                IDictionary<string, string> libraryPaths = application.ControlledApplication.GetLibraryPaths();
                string key = "T4B " + displayName;
                bool removed = false;
                // Three spellings are checked: the bare name and the "T4B " and "T4R " prefixed
                // forms.
                if (libraryPaths.ContainsKey(displayName))
                {
                    libraryPaths.Remove(displayName);
                    removed = true;
                }

                if (libraryPaths.ContainsKey(key))
                {
                    libraryPaths.Remove(key);
                    removed = true;
                }

                key = "T4R " + displayName;
                if (libraryPaths.ContainsKey(key))
                {
                    libraryPaths.Remove(key);
                    removed = true;
                }

                // The table is written back only if something was removed; any failure, including
                // one from Revit, is swallowed.
                if (removed)
                {
                    application.ControlledApplication.SetLibraryPaths(libraryPaths);
                }
            }
            catch
            {
            }
        }
    }
}
