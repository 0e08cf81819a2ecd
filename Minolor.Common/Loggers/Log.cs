/*
 * Appends log entries as formatted text to a timestamped file under the isolated root, and keeps
 * short side files for handled and unhandled exceptions. Each Set* method fills the static fields
 * that describe the pending entry while holding _logLock, then calls AppendLog, which formats them
 * through LogFormatter, GetLogCode and GetMsg. Exception entries also rewrite a side file with the
 * recent tail of the log, and those whose code prefix contains 10000 can start a mail of the
 * unhandled folder. Files are created when the active one is missing, and the log is cut to its
 * last 100 lines at LimitLine.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Minolor.Common.IO;
using Minolor.Common.Network;
using Minolor.Configuration;

namespace Minolor.Common.Loggers
{
   public class Log
    {

       /// <summary>
       /// Every entry method locks on this. The pending entry lives in the static fields below, so
       /// without the lock two threads could mix fields from different entries.
       /// </summary>
       private static String _logLock = String.Empty;
       /// <summary>
       /// Once the main log has this many lines, AppendLog shrinks it to its last 100 lines.
       /// </summary>
       private const int LimitLine = 10000;
       /// <summary>
       /// Text shown after "DT :". Depending on the caller it holds elapsed milliseconds, null or
       /// two tabs.
       /// </summary>
       private static String _duration = String.Empty;

       /// <summary>
       /// UTC time of the entry; LogFormatter prints its date and time.
       /// </summary>
       private static DateTime _dateTime;
       private static TimeZone _localZone;
       private static TimeZoneInfo _zone;
       /// <summary>
       /// Path of the current main log. It stays null until CreateLogFileOnce creates a file, so
       /// the first AppendLog goes down the creation path.
       /// </summary>
       private static string activeLogFile;
       /// <summary>
       /// Side files that receive the tail of the main log for unhandled and handled exceptions.
       /// </summary>
       private static string activeLogFileUnhandelException;
       private static string activeLogFilehandelException;
       private static DateTime _iranTime;
       /// <summary>
       /// The log code as decimal text. GetLogCode parses it back and pads it to six digits.
       /// </summary>
       private static string _code;
       private static string _msg;
       private static string _hint;
       private static WhoisLog _whoIsLog;
       private static CategoryLog _category;
       private static TypeOfLog _type;




       public static void SetInfolog(Int32 logCode, DateTime startTime, String hint, WhoisLog whoIsLog, CategoryLog category, Object message = null)
       {

           lock (_logLock)
           {
               _whoIsLog = whoIsLog;
               _category = category;
               _type = TypeOfLog.Info;
               _localZone = TimeZone.CurrentTimeZone;
               // ToUniversalTime gives the UTC time that the log line shows.
               _dateTime = _localZone.ToUniversalTime(DateTime.Now);
               _zone = TimeZoneInfo.FindSystemTimeZoneById("Iran Standard Time");
               _iranTime = TimeZoneInfo.ConvertTime(_dateTime, _zone);
               _code = logCode.ToString();
               // Elapsed time since startTime, rounded up to whole milliseconds. Example: 12.3 ms
               // gives "13".
               _duration = Math.Ceiling(((decimal)(DateTime.Now - startTime).TotalMilliseconds)).ToString();
               if (message != null)
               {

                   _msg = message.ToString();

               }
               else
               {
                   _msg = null;
               }

               _hint = hint;


               AppendLog();
           }
       }

       /// <summary>
       /// With _duration null, GetMsg writes "DT : " directly followed by the separator.
       /// </summary>
       public static void SetInfolog(Int32 logCode, String hint, WhoisLog whoIsLog, CategoryLog category, Object message = null)
       {
           lock (_logLock)
           {
               _whoIsLog = whoIsLog;
               _category = category;
               _type = TypeOfLog.Info;
               _localZone = TimeZone.CurrentTimeZone;
               _dateTime = _localZone.ToUniversalTime(DateTime.Now);
               _zone = TimeZoneInfo.FindSystemTimeZoneById("Iran Standard Time");
               _iranTime = TimeZoneInfo.ConvertTime(_dateTime, _zone);
               _code = logCode.ToString();
               _duration = null;
               if (message != null)
               {

                   _msg = message.ToString();

               }
               else
               {
                   _msg = null;
               }

               _hint = hint;


               AppendLog();
           }
       }

       /// <summary>
       /// Info entry with only a code and a hint; it names no reader and no category.
       /// </summary>
       public static void SetInfolog(Int32 logCode, String hint)
       {
           SetInfolog(logCode, hint, WhoisLog.UnspecifiedUse, CategoryLog.Empty);
       }

       /// <summary>
       /// Warning entry whose duration is computed as in the timed info overload.
       /// </summary>
       public static void SetWarninglog(Int32 logCode, DateTime startTime, String hint, WhoisLog whoIsLog, CategoryLog category, Object message = null)
       {
           lock (_logLock)
           {
               _whoIsLog = whoIsLog;
               _category = category;
               _type = TypeOfLog.Warning;
               _hint = hint;
               _localZone = TimeZone.CurrentTimeZone;
               _dateTime = _localZone.ToUniversalTime(DateTime.Now);
               _zone = TimeZoneInfo.FindSystemTimeZoneById("Iran Standard Time");
               _iranTime = TimeZoneInfo.ConvertTimeFromUtc(_dateTime, _zone);
               _code = logCode.ToString();
               _duration = Math.Ceiling(((decimal)(DateTime.Now - startTime).TotalMilliseconds)).ToString();
               if (message != null)
               {

                   _msg = message.ToString();

               }
               else
               {
                   _msg = null;
               }

               _hint = hint;


               AppendLog();
           }
       }

       /// <summary>
       /// Warning entry whose duration column holds two tabs instead of a number.
       /// </summary>
       public static void SetWarninglog(Int32 logCode, String hint, WhoisLog whoIsLog, CategoryLog category, Object message = null)
       {
           lock (_logLock)
           {
               _whoIsLog = whoIsLog;
               _category = category;
               _type = TypeOfLog.Warning;
               _hint = hint;
               _localZone = TimeZone.CurrentTimeZone;
               _dateTime = _localZone.ToUniversalTime(DateTime.Now);
               _zone = TimeZoneInfo.FindSystemTimeZoneById("Iran Standard Time");
               _iranTime = TimeZoneInfo.ConvertTimeFromUtc(_dateTime, _zone);
               _code = logCode.ToString();
               _duration = "\t\t";
               if (message != null)
               {

                   _msg = message.ToString();

               }
               else
               {
                   _msg = null;
               }

               _hint = hint;


               AppendLog();
           }
       }

       /// <summary>
       /// The stack trace is added after a newline, so one exception can span several file lines.
       /// With a null message, the entry holds only the stack trace.
       /// </summary>
       public static void SetException(Int32 logCode, string hint, WhoisLog whoIsLog, CategoryLog category, Object message = null, Object stackTrace = null)
       {
           lock (_logLock)
           {
               _whoIsLog = whoIsLog;
               _category = category;
               _hint = hint;
               _type = TypeOfLog.Exception;
               _localZone = TimeZone.CurrentTimeZone;
               _dateTime = _localZone.ToUniversalTime(DateTime.Now);
               _zone = TimeZoneInfo.FindSystemTimeZoneById("Iran Standard Time");
               _iranTime = TimeZoneInfo.ConvertTime(_dateTime, _zone);
               _code = logCode.ToString();
               _duration = "\t\t";
               if (message != null)
               {

                   _msg = message.ToString();

               }
               else
               {
                   _msg = null;
               }

               if (stackTrace != null)
               {
                   _msg += string.Format("\n {0}", stackTrace);
               }


               AppendLog();
           }
       }

       /// <summary>
       /// Public entry point; the work is done in SetHeader.
       /// </summary>
       public static void SetlogHeader(string minolorVersion, string ramCapacity, string oS, string osVersion, string aRCH)
       {
           SetHeader(minolorVersion, ramCapacity, oS, osVersion, aRCH);
       }

       public static void SetlogFooter()
       {
           SetFooter();
       }

       /// <summary>
       /// Builds the prefix from one letter for the type, one for the reader and two for the
       /// category, then adds the code padded to six digits; values not listed add nothing.
       /// Example: Exception, Support, Exceptions and 99629 give "ESEP099629". Info,
       /// UnspecifiedUse, Empty and 5 give "I000005".
       /// </summary>
       private static String GetLogCode(TypeOfLog type, WhoisLog who, CategoryLog cat)
       {
           string logCode = "";
           switch (type)
           {
               case TypeOfLog.Exception:
                   logCode += "E";
                   break;
               case TypeOfLog.Info:
                   logCode += "I";
                   break;
               case TypeOfLog.Warning:
                   logCode += "W";
                   break;
           }

           switch (who)
           {
               case WhoisLog.developer:
                   logCode += "P";
                   break;

               case WhoisLog.Support:
                   logCode += "S";
                   break;
           }

           switch (cat)
           {
               case CategoryLog.Dalmevel_In_Event:
                   logCode += "VI";
                   break;
               case CategoryLog.Dalmevel_Out_Event:
                   logCode += "VO";
                   break;
               case CategoryLog.Dalmevel_Request:
                   logCode += "VR";
                   break;
               case CategoryLog.Config_File:
                   logCode += "CO";
                   break;
               case CategoryLog.CPU_Usage_Bandwidth:
                   logCode += "CB";
                   break;
               case CategoryLog.Database:
                   logCode += "DB";
                   break;
               case CategoryLog.Exceptions:
                   logCode += "EP";
                   break;
               case CategoryLog.Methods:
                   logCode += "ME";
                   break;
               case CategoryLog.Rabbit_MQ:
                   logCode += "RM";
                   break;
               case CategoryLog.TCP_Port:
                   logCode += "PO";
                   break;
               case CategoryLog.VBS_Web_Service:
                   logCode += "VS";
                   break;
               case CategoryLog.Dalmevel_Portal_Web_Service:
                   logCode += "VP";
                   break;
               case CategoryLog.Information:
                   logCode += "IF";
                   break;
               case CategoryLog.MessageActions:
                   logCode += "MA";
                   break;
               case CategoryLog.VbsMessage:
                   logCode += "VM";
                   break;
           }

           // The format only pads, so a code above 999999 keeps all of its digits.
           logCode += int.Parse(_code).ToString("000000");

           return logCode;
       }


       private static String GetMsg()
       {

           return String.Format("DT : {0}\t|\t{1}", _duration, _msg);

       }

       /// <summary>
       /// Layout: code, date, time and "DT : duration | message", joined by tab-bar-tab separators.
       /// </summary>
       private static String LogFormatter()
       {
           return String.Format("{0}\t|\t{1}\t|\t{2}\t|\t{3}"

              , GetLogCode(_type, _whoIsLog, _category)
              , _dateTime.ToString("yyyy/MM/dd")
              , _dateTime.ToString("HH:mm:ss.fff")
              , GetMsg()
              );
       }


       /// <summary>
       /// Calls CreateLogFileOnce up to LogCreationRetryNumber times with no pause. A count of zero
       /// or less returns false without trying.
       /// </summary>
       private static Boolean CreateLogFile()
       {
           var retryActions = ConfigurationManager.GetRetryActions();
           int retryTime = retryActions.LogCreationRetryNumber;
           for (int i = 0; i < retryTime; i++)
           {
               if (CreateLogFileOnce())
               {
                   return true;
               }
           }

           return false;
       }

       /// <summary>
       /// Names one file after the local time to the second and creates it in each of the taldeRio,
       /// taldeRioUNEX and taldeRioHEX folders, making the folders first. An active path changes
       /// only when its file is newly created, so a second call within the same second leaves the
       /// paths as they were. Any exception returns false.
       /// </summary>
       private static Boolean CreateLogFileOnce()
       {
           try
           {
               var root = IsolatedStorage.BRABETRO_ISOLATED_ROOT_DIRECTORY;
               var logFile = DateTime.Now.ToString("yyyy-MM-dd HH-mm-ss") + ".log";
               var logFilePath = Path.Combine(Path.Combine(root, "taldeRio"), logFile);
               var logFilePathUnhandelException = Path.Combine(Path.Combine(root, "taldeRioUNEX"), logFile);
               var logFilePathHandelException = Path.Combine(Path.Combine(root, "taldeRioHEX"), logFile);
               while (!System.IO.Directory.Exists(Path.Combine(root, "taldeRio")))
               {
                   System.IO.Directory.CreateDirectory(Path.Combine(root, "taldeRio"));
               }

               while (!System.IO.Directory.Exists(Path.Combine(root, "taldeRioUNEX")))
               {
                   System.IO.Directory.CreateDirectory(Path.Combine(root, "taldeRioUNEX"));
               }

               while (!System.IO.Directory.Exists(Path.Combine(root, "taldeRioHEX")))
               {
                   System.IO.Directory.CreateDirectory(Path.Combine(root, "taldeRioHEX"));
               }
               if (!File.Exists(logFilePath))
               {

                   File.Create(logFilePath).Close();
                   activeLogFile = logFilePath;
               }

               if (!File.Exists(logFilePathUnhandelException))
               {

                   File.Create(logFilePathUnhandelException).Close();
                   activeLogFileUnhandelException = logFilePathUnhandelException;
               }


               if (!File.Exists(logFilePathHandelException))
               {

                   File.Create(logFilePathHandelException).Close();
                   activeLogFilehandelException = logFilePathHandelException;
               }


               return true;
           }
           catch (Exception e)
           {

               return false;

           }

       }

       /// <summary>
       /// Overwrites LogFileName with the last 100 lines of the main log, plus str when str isn't
       /// null. The side file therefore holds only the tail around the latest entry.
       /// </summary>
       static void SaveLogToOtherFile(string str, string LogFileName)
       {
           // Reversing, taking 100 and reversing back keeps the last 100 lines in their original
           // order.
           var lines = File.ReadLines(activeLogFile).Reverse().Take(100).ToList();
           lines.Reverse();
           if (str != null)
           {
               lines.Add(str);
           }
           File.WriteAllLines(LogFileName, lines);
       }


       /// <summary>
       /// Runs under the caller's _logLock and writes the entry those fields describe.
       /// </summary>
       private static void AppendLog()
       {
           try
           {
               var str = LogFormatter();
               if (File.Exists(activeLogFile))
               {
                   if (File.ReadAllLines(activeLogFile).Length < LimitLine)
                   {

                       if (str.Substring(0, 1) == "E")
                       {
                           // The first ten chars hold the prefix and code. Code 10000 gives
                           // "ESEP010000", which goes to the unhandled file and can start a mail.
                           // Code 99629 gives "ESEP099629", which goes to the handled file.
                           if (str.Substring(0, 10).Contains("10000") == true)
                           {
                               using (var stream2 = File.AppendText(activeLogFile))
                               {
                                   stream2.WriteLine(str);
                               }
                               SaveLogToOtherFile(str, activeLogFileUnhandelException);

                               if (ConfigurationManager.GetAutoBugReport())
                               {
                                   // The mail runs on a task, so the write path doesn't wait for
                                   // it while holding the lock.
                                   Task.Factory.StartNew(() => SendEmailForSupport());
                               }
                           }
                           else
                           {
                               using (var stream = File.AppendText(activeLogFile))
                               {
                                   stream.WriteLine(str);
                               }
                               SaveLogToOtherFile(str, activeLogFilehandelException);
                           }
                       }

                       else
                       {
                           using (var stream = File.AppendText(activeLogFile))
                           {
                               stream.WriteLine(str);
                           }
                       }


                     }
                   // 10000 Line
                   else
                   {
                       // The limit is reached: the main log is rewritten with its last 100 lines,
                       // and the current entry is not written.
                       SaveLogToOtherFile(null, activeLogFile);

                   }
               }
               else
               {
                   // Tries again after one second. If the files still cannot be created, the
                   // current entry is dropped so the log lock is released.
                   while (CreateLogFile() == false)
                   {
                       System.Threading.Thread.Sleep(1000);
                       if (CreateLogFile() == false)
                       {
                           return;
                       }
                   }

                   // The recursive call writes the entry now that a file exists.
                   AppendLog();
               }

           }
           catch (Exception e)
           {

               // Any write failure starts a new set of timestamped files, and the failing entry is
               // not written.
               CreateLogFile();
           }
       }

       /// <summary>
       /// Gathers every file in taldeRioUNEX and passes them to MailManager.EmailSend on a task. A
       /// false result is logged as info 11111 and an exception as 98800. The 98800 entry's prefix,
       /// "ESME098800", holds no 10000, so a failed mail can't start another mail.
       /// </summary>
       private static void SendEmailForSupport()
       {
           Task.Factory.StartNew(() =>
           {
               try
               {
                   List<string> files = new List<string>();
                   foreach (var file in System.IO.Directory.GetFiles(Path.Combine(IsolatedStorage.BRABETRO_ISOLATED_ROOT_DIRECTORY, "taldeRioUNEX")))
                   {
                       files.Add(file);
                   }
                   if (MailManager.EmailSend("clientsupport@support.example", files) == false)
                   {
                       SetInfolog(11111, "dont send Log file", WhoisLog.Support, CategoryLog.Information, "dont send Log file for support team");
                   }
               }
               catch(Exception e)
               {

                   SetException(98800, "LOGGER_EXCEPTION_CODE", WhoisLog.Support, CategoryLog.Methods, e.Message, e.StackTrace);
               }
           });

       }


       /// <summary>
       /// If the file is missing, the header retries creation without any delay, then recurses to
       /// write the header; if the file still cannot be created, the header is dropped.
       /// </summary>
       private static void SetHeader(string minolorVersion, string RamCapacity, string OS, string OsVersion, string ARCK)
       {
           try
           {

               if (File.Exists(activeLogFile))
               {
                   using (var logFile = new StreamWriter(File.Open(activeLogFile, FileMode.Append), Encoding.UTF8))
                   {
                       // The header time is local time, while entry lines show UTC.
                       logFile.WriteLine(String.Format("start Time : {0}  |MinolorVersion : {1} |Ram Capacity : {2} |OS : {3} |Os Version : {4}  {5} |",
                           DateTime.Now,
                           minolorVersion,
                           RamCapacity,
                           OS,
                           OsVersion,
                           ARCK)
                           );
                       logFile.Close();
                   }
               }
               else
               {

                   while (CreateLogFile() == false)
                   {
                       if (CreateLogFile() == false)
                       {
                           return;
                       }
                   }

                   SetHeader(minolorVersion, RamCapacity, OS, OsVersion, ARCK);

               }

           }
           catch (Exception e)
           {

               CreateLogFile();
               // Rethrows after trying to create new files, so a header failure reaches the
               // caller, unlike an entry failure.
               throw;
           }
       }

       /// <summary>
       /// Appends an end line with the local time. The handling of a missing file and the rethrow
       /// match SetHeader.
       /// </summary>
       private static void SetFooter()
       {
           try
           {

               if (File.Exists(activeLogFile))
               {
                   using (var logFile = new StreamWriter(File.Open(activeLogFile, FileMode.Append), Encoding.UTF8))
                   {
                       logFile.WriteLine(String.Format("End Of Log File {0}", DateTime.Now)

                           );
                       logFile.Close();
                   }
               }
               else
               {
                   while (CreateLogFile() == false)
                   {
                       if (CreateLogFile() == false)
                       {
                           return;
                       }
                   }

                   SetFooter();
               }

           }
           catch (Exception e)
           {

               CreateLogFile();
               throw;
           }
       }
    }
}
