/*
 * Replaces an installed application folder with the contents of a downloaded archive, then
 * relaunches the application and ends its own process. Main runs ReStartUpdate, which closes the
 * application's processes, empties the install folder and the temp extract folder, extracts the
 * archive into the temp folder and copies its tree over the install folder. CheckCountOfUpdate
 * then compares entry counts of the two trees and may run the update once more. Retry limits and
 * entry counts live in static fields that are never reset, so they are shared by every call in one
 * run. Every step logs through AddLog, and most failures print a warning and wait for Enter on the
 * console.
 */
namespace midaDex
{
  using System;
  using System.Collections.Generic;
  using System.Diagnostics;
  using System.Globalization;
  using System.IO;
  using System.Reflection;
  using System.Security;
  using System.Text;
  using System.Threading;
  using global::SharpCompress.Common;
  using global::SharpCompress.Readers;

  public class Program
  {
    /// <summary>
    /// Counts SecurityException retries in DeleteOldApp across every call in the process; a further
    /// retry is made only while it is below 3.
    /// </summary>
    private static int SecurityCounterExec = 0;
    
    /// <summary>
    /// Counts IOException retries in DeleteOldApp across every call; a further retry is made only
    /// while it is below 3.
    /// </summary>
    private static int WorkOtherAppCounterExec = 0;

    /// <summary>
    /// Running total of files plus folders under the install folder, built up by
    /// CountOfCurrentVersionFile.
    /// </summary>
    private static int CountOfFileCurrentVersion = 0;

    /// <summary>
    /// Running total of files plus folders under the extracted update, built up by
    /// CountOfUpdateVersionFile.
    /// </summary>
    private static int CountOfFileUpdateVersion = 0;

    /// <summary>
    /// Shared failure count for CloseApplications; once it reaches 8 the method stops calling
    /// itself again.
    /// </summary>
    private static int closeApplicationsRetryCount = 0;

    /// <summary>
    /// Shared UnauthorizedAccessException count for CopyNewVersion, limiting retries to while it is
    /// below 3.
    /// </summary>
    private static int tryCounterOfIo = 0;

    /// <summary>
    /// The first argument is the install folder and the second is either the archive path or "-r";
    /// when any argument is given, both must be present or indexing throws.
    /// </summary>
    public static void Main(string[] arg)
    {

      try
      {
        string OldAppPath = string.Empty;
        string NewAppPath = string.Empty;
        int CountLimitedUpdate = 0;
        string TempFolderPath = string.Empty;
        string backupForMinolor = string.Empty;
        if (arg.Length != 0)
        {
          OldAppPath = arg[0];
          NewAppPath = arg[1];
          // Archives are always extracted under the user's temp folder, whatever the install path
          // is.
          TempFolderPath = Path.Combine(Path.GetTempPath(), "TaldeRioExtract"); //temp path of minolor cloud folder for extract rar file;
        }
        else
        {
          // With no arguments, fixed paths are used in place of the command line.
          OldAppPath = @"C:/Users/jdoe/Documents/GitHub/MinolorApplicationSolution/MinolorSolution/MinolorDesktop/bin/Temp/";
          NewAppPath = @"C:/Users/jdoe/AppData/Local/Temp/97fe9419189a4bc2915d7351b952df2d.zip";
          TempFolderPath = Path.Combine(Path.GetTempPath(), "TaldeRioExtract"); //temp path of minolor cloud folder for extract rar file;
        }

        // "-r" skips the whole update and only relaunches the application after a one second
        // pause.
        if (NewAppPath == "-r")
        {
          Thread.Sleep(1000);
        }
        else
        {
          // The update runs once here, and CheckCountOfUpdate may run it a second time when the
          // counts differ.
          ReStartUpdate(OldAppPath, NewAppPath, TempFolderPath);
          CheckCountOfUpdate(OldAppPath, NewAppPath, CountLimitedUpdate, TempFolderPath);
        }

        // The application is started before this process ends itself.
        StartMinolor(OldAppPath);
        KillMe();
      }
      catch (Exception ex)
      {
        // Any failure that reaches this point skips the relaunch and the self-kill, so the process
        // ends normally after printing.
        Console.WriteLine($"Exception: {ex.Message}" + "\nPlease try again.");
      }
    }

    /// <summary>
    /// For each name, kills every matching process and then checks again, looping until none with
    /// that name remain, so a process that respawns keeps the loop going.
    /// </summary>
    private static void CloseApplications()
    {
      try
      {
        List<string> listOfProcess = new List<string>();
        listOfProcess.Add("TaldeRio");
        listOfProcess.Add("Minolor Cloud");
        listOfProcess.Add("talderio");
        listOfProcess.Add("Minolor Cloud");
        listOfProcess.Add("TaldeRio.vshost");
        foreach (string processName in listOfProcess)
        {
          while (true)
          {
            foreach (Process process in Process.GetProcessesByName(processName))
            {
              Console.WriteLine("kill " + process);
              Thread.Sleep(100);
              process.Kill();
              AddLog(MethodInfo.GetCurrentMethod().Name, "kill " + process);
            }

            if (Process.GetProcessesByName(processName).Length == 0)
            {
              break;
            }
          }
        }
      }
      catch (Exception ex)
      {
        // An exception, such as a process already gone when Kill is called, restarts the whole
        // list from the first name.
        AddLog(MethodInfo.GetCurrentMethod().Name, ex.Message, ex.StackTrace);
        closeApplicationsRetryCount++;
        if (closeApplicationsRetryCount < 8)
        {
          CloseApplications();
        }
      }
    }

    /// <summary>
    /// Empties path: files are deleted and subfolders are emptied and removed, but path itself is
    /// kept. A failure on one entry is printed and skipped. Only GetDirectories or GetFiles on path
    /// itself can throw out of this method.
    /// </summary>
    private static void DeleteDirectory(string path, bool recursive)
    {
      // Delete all files and sub-folders?
      if (recursive)
      {
        foreach (var subfolder in Directory.GetDirectories(path))
        {
          try
          {
            DeleteDirectory(subfolder, recursive);
            Directory.Delete(subfolder);
            AddLog(MethodInfo.GetCurrentMethod().Name, "Delete application Directory successfull.");
          }
          catch (Exception e)
          {
            Console.WriteLine("Bad Exception on File '{0}': {1}", subfolder, e.Message);
            AddLog(MethodInfo.GetCurrentMethod().Name, e.Message, e.StackTrace);
          }
        }
      }

      foreach (var file in Directory.GetFiles(path))
      {
        try
        {
          File.Delete(file);
        }
        catch (Exception e)
        {
          Console.WriteLine("Bad Exception on File '{0}': {1}", file, e.Message);
        }
      }
    }

    /// <summary>
    /// Retries the delete only for IOException and SecurityException, after the user presses Enter
    /// and the application processes are closed again. Because DeleteDirectory keeps the root
    /// folder, the Exists check stays true after a partial delete.
    /// </summary>
    private static void DeleteOldApp(string PathOldApp)
    {
      try
      {
        DeleteDirectory(PathOldApp, true);
      }
      catch (IOException ioException)
      {
        Console.WriteLine("Delegting Warning : {0}", ioException.Message);
        Console.ReadLine();
        CloseApplications();
        AddLog(MethodInfo.GetCurrentMethod().Name, ioException.Message, ioException.StackTrace);
        WorkOtherAppCounterExec++;
        if (Directory.Exists(PathOldApp) && WorkOtherAppCounterExec < 3)
        {
          DeleteOldApp(PathOldApp);
        }
      }
      catch (SecurityException securityException)
      {
        Console.WriteLine("Delegting Warning : {0}", securityException.Message);
        Console.ReadLine();
        AddLog(MethodInfo.GetCurrentMethod().Name, securityException.Message, securityException.StackTrace);
        CloseApplications();
        SecurityCounterExec++;
        if (Directory.Exists(PathOldApp) && SecurityCounterExec < 3)
        {
          DeleteOldApp(PathOldApp);
        }
      }
      catch (Exception exception)
      {
        Console.WriteLine("Delegting Warning : {0}", exception.Message);
        Console.ReadLine();
        AddLog(MethodInfo.GetCurrentMethod().Name, exception.Message, exception.StackTrace);
      }
    }

    /// <summary>
    /// Writes every archive entry under TempFolderpath with full paths and overwrites files. Any
    /// entry whose key resolves outside that folder stops extraction with an exception, but entries
    /// already written stay on disk.
    /// </summary>
    private static void Extract(string newPath, string TempFolderpath)
    {
      try
      {
        //Open the file as a FileStream for the Reader.
        using (FileStream fileStream = File.OpenRead(newPath))
        {
          //Use standard options.
          ReaderOptions options = new ReaderOptions { LeaveStreamOpen = true };

          //Use overwrite options.
          ExtractionOptions extractOptions = new ExtractionOptions { ExtractFullPath = true, Overwrite = true };

          // The reader format is detected from the stream contents, not from the file extension.
          IReader reader = ReaderFactory.Open(fileStream, options);
          Directory.CreateDirectory(TempFolderpath);
          while (reader.MoveToNextEntry())
          {
            if (!IsInsideDirectory(TempFolderpath, reader.Entry.Key))
            {
              throw new InvalidOperationException("Archive entry '" + reader.Entry.Key + "' is outside the extract folder.");
            }

            reader.WriteEntryToDirectory(TempFolderpath, extractOptions);
          }

          fileStream.Close();
          AddLog(MethodInfo.GetCurrentMethod().Name, "exctract rar file successfull");
        }
      }
      catch (Exception ex)
      {
        Console.WriteLine($"cannot extract!!!");
        Console.ReadLine();
        AddLog(MethodInfo.GetCurrentMethod().Name, "cannot extract!!!");
        // The exception is rethrown after the user presses Enter, so ReStartUpdate stops before
        // copying and Main's handler takes over.
        throw;
      }
    }

    /// <summary>
    /// An empty or null key counts as outside, so Extract rejects such an entry.
    /// </summary>
    private static bool IsInsideDirectory(string baseDirectory, string entryKey)
    {
      if (string.IsNullOrEmpty(entryKey))
      {
        return false;
      }

      string basePath = Path.GetFullPath(baseDirectory).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
      string targetPath = Path.GetFullPath(Path.Combine(basePath, entryKey));
      // The base path is forced to end with exactly one separator, so a sibling such as
      // "C:\Temp\TaldeRioExtractX\a" does not pass as inside "C:\Temp\TaldeRioExtract".
      // Comparison ignores case to match Windows path rules.
      return targetPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// Copies the tree under NewPath into Oldpath, so Oldpath is the destination. Subfolders are
    /// created when missing and copied with overwrite on.
    /// </summary>
    private static void CopyNewVersion(string Oldpath, string NewPath, bool OverWrite)
    {
      try
      {
        DirectoryInfo dir = new DirectoryInfo(NewPath);
        foreach (FileInfo item in dir.GetFiles())
        {
          // CopyTo replaces an existing target only when OverWrite is set; otherwise it throws
          // IOException when the target already exists.
          item.CopyTo(Path.Combine(Oldpath, item.Name), OverWrite);
        }

        foreach (DirectoryInfo item in dir.GetDirectories())
        {
          if (!Directory.Exists(Path.Combine(Oldpath, item.Name)))
          {
            Directory.CreateDirectory(Path.Combine(Oldpath, item.Name));
          }

          CopyNewVersion(Path.Combine(Oldpath, item.Name), Path.Combine(NewPath, item.Name), true);
        }

        AddLog(MethodInfo.GetCurrentMethod().Name, "copy update file to application root successfull");
      }
      catch (UnauthorizedAccessException e)
      {
        // The retry runs before the warning is printed, so one failure may print several warnings
        // as the nested calls unwind.
        tryCounterOfIo++;
        if (Directory.Exists(Oldpath) && tryCounterOfIo < 3)
        {
          CopyNewVersion(Oldpath, NewPath, true);
        }

        Console.WriteLine("Copy Warning : {0}\n \n permision", e.Message);
        Console.ReadLine();
        AddLog(MethodInfo.GetCurrentMethod().Name, e.Message, e.StackTrace);
      }
      catch (ArgumentNullException e)
      {
        Console.WriteLine("Delegting Warning : {0}\n \n nullException", e.Message);
        Console.ReadLine();
        AddLog(MethodInfo.GetCurrentMethod().Name, e.Message, e.StackTrace);
      }
      catch (ArgumentException e)
      {
        Console.WriteLine("Delegting Warning : {0}\n \n disOrSourceIsWhiteSpace", e.Message);
        Console.ReadLine();
        AddLog(MethodInfo.GetCurrentMethod().Name, e.Message, e.StackTrace);
      }
      catch (PathTooLongException e)
      {
        Console.WriteLine("Delegting Warning : {0}\n \n charLengh ", e.Message);
        Console.ReadLine();
        AddLog(MethodInfo.GetCurrentMethod().Name, e.Message, e.StackTrace);
      }
      catch (DirectoryNotFoundException e)
      {
        Console.WriteLine("Delegting Warning : {0}\n \n NotFound", e.Message);
        Console.ReadLine();
        AddLog(MethodInfo.GetCurrentMethod().Name, e.Message, e.StackTrace);
      }
      catch (FileNotFoundException e)
      {
        Console.WriteLine("Delegting Warning : {0}\n \n FileNotFound", e.Message);
        Console.ReadLine();
        AddLog(MethodInfo.GetCurrentMethod().Name, e.Message, e.StackTrace);
      }
      catch (IOException e)
      {
        Console.WriteLine("Delegting Warning : {0}\n \n IOException", e.Message);
        Console.ReadLine();
        AddLog(MethodInfo.GetCurrentMethod().Name, e.Message, e.StackTrace);
      }
      catch (NotSupportedException e)
      {
        Console.WriteLine("Delegting Warning : {0}\n \n notSupportedException", e.Message);
        Console.ReadLine();
        AddLog(MethodInfo.GetCurrentMethod().Name, e.Message, e.StackTrace);
      }
      catch (Exception e)
      {
        Console.WriteLine("Delegting Warning : {0}\n \n exception", e.Message);
        Console.ReadLine();
        AddLog(MethodInfo.GetCurrentMethod().Name, e.Message, e.StackTrace);
        throw;
      }
    }

    /// <summary>
    /// Adds one for each file and each subfolder at every depth, and returns the shared running
    /// total. For example, two files plus one subfolder holding three files gives 2 + 1 + 3 = 6. A
    /// missing folder adds nothing.
    /// </summary>
    private static int CountOfCurrentVersionFile(string CurrentVertion)
    {
      if (Directory.Exists(CurrentVertion))
      {
        DirectoryInfo dir = new DirectoryInfo(CurrentVertion);
        foreach (FileInfo item in dir.GetFiles())
        {
          CountOfFileCurrentVersion++;
        }

        foreach (DirectoryInfo item in dir.GetDirectories())
        {
          CountOfFileCurrentVersion++;
          CountOfCurrentVersionFile(Path.Combine(CurrentVertion, item.Name));
        }
      }

      return CountOfFileCurrentVersion;
    }

    private static int CountOfUpdateVersionFile(string UpdateVertion)
    {
      if (Directory.Exists(UpdateVertion))
      {
        DirectoryInfo dir = new DirectoryInfo(UpdateVertion);
        foreach (FileInfo item in dir.GetFiles())
        {
          CountOfFileUpdateVersion++;
        }

        foreach (DirectoryInfo item in dir.GetDirectories())
        {
          CountOfFileUpdateVersion++;
          CountOfUpdateVersionFile(Path.Combine(UpdateVertion, item.Name));
        }
      }

      return CountOfFileUpdateVersion;
    }

    /// <summary>
    /// Reports success when the two trees hold the same number of entries; names and contents are
    /// not compared.
    /// </summary>
    private static bool IsUpdate(string CurrentVersionPath, string UpdateVersionPath)
    {
      if (CountOfCurrentVersionFile(CurrentVersionPath) == CountOfUpdateVersionFile(UpdateVersionPath))
      {
        AddLog(MethodInfo.GetCurrentMethod().Name, "current version same by Udate server");
        return true;
      }
      else
      {
        AddLog(MethodInfo.GetCurrentMethod().Name, "current version diffrent by Udate server");
      }

      return false;
    }

    /// <summary>
    /// The order matters: processes are closed and given two seconds to exit before their files are
    /// deleted, and the extract folder is emptied before new entries are written into it.
    /// </summary>
    private static void ReStartUpdate(string OldPath, string NewAppPath, string TempFolderPath)
    {
      CloseApplications();
      Thread.Sleep(2000);
      if (Directory.Exists(OldPath))
      {
        DeleteOldApp(OldPath);
      }

      if (Directory.Exists(OldPath) == false && Directory.Exists(OldPath))
      {
        Directory.CreateDirectory(Path.Combine(OldPath, "TaldeRio"));
      }

      if (Directory.Exists(TempFolderPath))
      { // TempFolderPath == temp path of minolor cloud folder for extract rar file
        DeleteOldApp(TempFolderPath);
      }

      Extract(NewAppPath, TempFolderPath);

      // Copying from the extract root puts the archive's top-level folders inside the install
      // folder.
      CopyNewVersion(OldPath, TempFolderPath, true);
      AddLog(MethodInfo.GetCurrentMethod().Name, "Update successfull");
    }

    /// <summary>
    /// The executable path is built by plain string concatenation, so CurrentPath must end with a
    /// separator. For example, "C:/App/" gives "C:/App/TaldeRio". Nothing is started when the
    /// folder is missing.
    /// </summary>
    private static void StartMinolor(string CurrentPath)
    {
      if (Directory.Exists(CurrentPath))
      {
        ProcessStartInfo procinfo = new ProcessStartInfo();
        procinfo.FileName = CurrentPath + "TaldeRio";
        procinfo.WorkingDirectory = CurrentPath;
        AddLog(MethodInfo.GetCurrentMethod().Name, "starting minolor application");
        Process.Start(procinfo);
      }
    }

    /// <summary>
    /// CountLimitedUpdate comes in as 0 from Main, so the comparison runs and a mismatch triggers
    /// exactly one more ReStartUpdate.
    /// </summary>
    private static void CheckCountOfUpdate(string OldPath, string NewAppPath, int CountLimitedUpdate, string TempFolderPath)
    {
      if (CountLimitedUpdate <= 3)
      {
        // The install folder is compared with the "TaldeRio" subfolder of the extract folder,
        // not with the extract root.
        if (!IsUpdate(OldPath, Path.Combine(TempFolderPath, "TaldeRio")))
        {
          CountLimitedUpdate++;
          ReStartUpdate(OldPath, NewAppPath, TempFolderPath);
        }
      }
      else
      {
        Console.WriteLine("Program Can Not Update Please Install Last Version");
        Console.ReadLine();
        AddLog(MethodInfo.GetCurrentMethod().Name, "Program Can Not Update Please Install Last Version");
      }
    }

    /// <summary>
    /// Kill ends the process at once, so nothing after the call in Main runs.
    /// </summary>
    private static void KillMe()
    {
      AddLog(MethodInfo.GetCurrentMethod().Name, "killing update server");
      Process.GetCurrentProcess().Kill();
    }

    /// <summary>
    /// Appends one line to UpdateLog only when the Updater folder under the temp path already
    /// exists; the folder is never created here. Each line holds the method name, the date in the
    /// Persian calendar with no time of day, and the message.
    /// </summary>
    private static void AddLog(string MethodName, string message, string stackTrace = null)
    {
      try
      {
        StringBuilder err = new StringBuilder();

        string logFilePath = Path.Combine(Path.GetTempPath(), "minolor") + "\\Updater";
        if (Directory.Exists(logFilePath))
        {
          string logFile = Path.Combine(logFilePath, "UpdateLog");
          if (!File.Exists(logFile))
          {
            // Close releases the handle from File.Create so that AppendText can open the file.
            File.Create(logFile).Close();
          }

          DateTime dt = DateTime.Now.Date;
          PersianCalendar pc = new PersianCalendar();
          string persianDate = String.Format("{0}/{1}/{2}", pc.GetYear(dt), pc.GetMonth(dt), pc.GetDayOfMonth(dt));
          string logLine = String.Format("Method Name = {0}\t,\tTime = {1}\t,\tMessage = {2}", MethodName, persianDate, message, stackTrace);
          using (StreamWriter writer = File.AppendText(logFile))
          {
            writer.WriteLine(logLine);
          }
        }
      }
      catch (Exception exception)
      {
        Console.WriteLine($"can not add log in log file");
        Console.ReadLine();
        // Logging failures are rethrown after the user presses Enter.
        throw;
      }
    }
  }
}
