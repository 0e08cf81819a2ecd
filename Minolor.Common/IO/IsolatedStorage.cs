/*
 * On first use of the class, the static constructor opens the user, domain and assembly isolated
 * store and records its root path. It then makes sure a Log folder exists under it and deletes
 * every file there except four rotating log names. Next it moves a log number kept in the
 * application settings on to the next slot and creates that file if it is not there yet. After
 * that, one static path names the current log file: writes append lines to it, and reads return
 * its lines, its whole text or a copy in memory.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Security.Policy;
using System.Text;
using Minolor.Common.Helpers;
using System.Runtime.CompilerServices;
using System.Reflection;
using Minolor.Common.ServiceLocators;

namespace Minolor.Common.IO
{
    public static class IsolatedStorage
    {
        #region Private Variables

        /// <summary>
        /// Together with the extension, this forms names such as "logfile3.log", which must match
        /// an entry in the keep-list in ManageIsolatedDirectories.
        /// </summary>
        private const string LOG_FILE_NAME = "logfile";
        private const string LOG_FILE_EXTENSION = ".log";
        private const string BRABETRO_DIRECTORY_NAME = "shokalog";        

        /// <summary>
        /// Set once during type initialization; it is public and writable, so code elsewhere can
        /// change it.
        /// </summary>
        public static string BRABETRO_ISOLATED_ROOT_DIRECTORY = string.Empty;        
        /// <summary>
        /// Marked volatile so that a thread reading it sees the path set by initialization.
        /// </summary>
        private static volatile string currentIsolatedFilePath = string.Empty; 

        #endregion

        #region Constructor

        static IsolatedStorage()
        {
            InitializeIsolatedStorage();
        }

        #endregion

        #region Private Functions
        
        private static void InitializeIsolatedStorage()
        {
            using (var isolatedStorage = GetIsolatedFileStorage())
            {
                // The store's root path is read from the non-public RootDirectory property by
                // reflection, because no public member gives it; Mono names that property Root.
                var rootFlags = BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.FlattenHierarchy;
                BRABETRO_ISOLATED_ROOT_DIRECTORY = (string)(isolatedStorage.GetType().GetProperty("RootDirectory", rootFlags)
                    ?? isolatedStorage.GetType().GetProperty("Root", rootFlags))
                    .GetValue(isolatedStorage, null);
                isolatedStorage.Close();
            }
            ManageIsolatedDirectories();
        }

        private static IsolatedStorageFile GetIsolatedFileStorage()
        {
            // The domain and assembly identities both come from Url evidence, so the same store
            // comes back as long as that evidence does not change.
            return IsolatedStorageFile.GetStore(IsolatedStorageScope.User | IsolatedStorageScope.Domain | IsolatedStorageScope.Assembly,
                           typeof(Url), typeof(Url));
        }

        private static void ManageIsolatedDirectories()
        {
            // The log folder is nested under the store root as <root>\shokalog\Log.
            var logDirectory = Path.Combine(BRABETRO_ISOLATED_ROOT_DIRECTORY, BRABETRO_DIRECTORY_NAME, "Log");
            if (!Directory.Exists(logDirectory))
            {
                Directory.CreateDirectory(logDirectory);
            }

            var validLogfiles = new List<string>
            {
                "logfile1.log",
                "logfile2.log",
                "logfile3.log",
                "logfile4.log"
            };

            var logfiles = Directory.EnumerateFiles(logDirectory, "*.*");
            // Names are lowercased before the check, so "LogFile2.LOG" is kept but "logfile5.log"
            // or "notes.txt" is deleted.
            foreach (var path in logfiles.Where(p => !validLogfiles.Contains(Path.GetFileName(p).ToLower())))
            {
                File.Delete(path);
            }

            var fileName = string.Empty;

            // This runs inside the static constructor, so the container must be able to resolve
            // the settings helper before any IsolatedStorage member is first touched.
            var settingHelper = ServiceLocators.IocContainer.Instance.Resolve<IApplicationSettingsHelper>();
            var settings = settingHelper.GetSetting();
            if(settings == null)
            {
                settings = new Data.Model.Setting();
            }

            var settingLogFileId = settings.LogFileId;
            // Slots cycle through 1 to 4 across starts: stored 0 or 4 becomes 1, stored 2 becomes
            // 3, and so on. Any other value is left as it is.
            switch (settingLogFileId)
            {
                case 0:
                case 4:
                    {
                        settings.LogFileId = 1;
                        break;
                    }
                case 1:
                case 2:
                case 3:
                    {
                        ++settings.LogFileId;
                        break;
                    }
            }
            
            // The new number is saved before the file is chosen, so the next start moves on to the
            // following slot.
            settingHelper.SaveSetting(settings);

            fileName = string.Format("{0}{1}{2}", LOG_FILE_NAME, settings.LogFileId, LOG_FILE_EXTENSION);
            var filePath = logDirectory + @"\"+ fileName;
            // This enumerates the folder again and checks for the exact path, building it with a
            // backslash. An existing file is kept, and later writes append to its old content.
            if (!logfiles.Contains(filePath))
            {
                // The handle from File.Create is closed at once so that WriteToIsolated can open
                // the file itself.
                File.Create(filePath).Close();
            }
            currentIsolatedFilePath = filePath;
            
        }

        #endregion

        [MethodImpl(MethodImplOptions.Synchronized)]
        public static void WriteToIsolated(string content)
        {            
            // The writer is opened in append mode and disposed on each call, so no handle stays
            // open between writes. The Synchronized attribute serializes callers on the type.
            using (StreamWriter sw = new StreamWriter(currentIsolatedFilePath, true))
            {                
                sw.WriteLine(content);
                sw.Close();
            }
        }

        /// <summary>
        /// With no name given, it reads the current log file. Any failure, such as a missing file,
        /// yields an empty sequence and drops any lines already read.
        /// </summary>
        public static IEnumerable<string> ReadFileLines(string fileName = "")
        {
            try
            {
                var fileLines = new List<string>();
                if (string.IsNullOrEmpty(fileName))
                {
                    fileName = currentIsolatedFilePath;
                }
                    using (StreamReader sr = new StreamReader(fileName))
                {
                    while (!sr.EndOfStream)
                    {
                        fileLines.Add(sr.ReadLine());
                    }
                    sr.Close();
                }
                return fileLines;
            }
            catch
            {
                return Enumerable.Empty<string>();
            }
        }

        /// <summary>
        /// Like ReadFileLines, it falls back to the current log file and returns an empty string on
        /// any failure.
        /// </summary>
        public static string ReadFileContent(string fileName = "")
        {
            try
            {                
                StringBuilder sb = new StringBuilder();
                if (string.IsNullOrEmpty(fileName))
                {
                    fileName = currentIsolatedFilePath;
                }
                using (StreamReader sr = new StreamReader(fileName))
                {
                    sb.Append(sr.ReadToEnd());
                    sr.Close();
                }
                return sb.ToString();
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// There is no try here, so I/O errors reach the caller. After CopyTo the memory stream is
        /// positioned at its end, so the caller must seek to 0 before reading it and dispose it
        /// afterwards.
        /// </summary>
        public static Stream ReadFileContentAsStream()
        {
            var stream = new MemoryStream();
            using (FileStream sourceStream = new FileStream(currentIsolatedFilePath, FileMode.Open, FileAccess.Read))
            {
                sourceStream.CopyTo(stream);
                sourceStream.Close();
            }
            return stream;
        }

        /// <summary>
        /// Return the current log file absolute path
        /// </summary>
        /// <returns>String corresponds to current log file's absolute path</returns>
        public static string GetLogFilePath()
        {
            return currentIsolatedFilePath;
        }

        /// <summary>
        /// Return the Minolor Isolated Storage root directory information
        /// </summary>
        /// <returns>Absolute directory of the minolor root IsolatedStorage</returns>
        public static string GetMinolorIsolatedRootDirectory()
        {
            return BRABETRO_ISOLATED_ROOT_DIRECTORY;
        }
    }
}
