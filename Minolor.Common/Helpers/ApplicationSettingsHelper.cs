/*
 * Keeps a User, a Setting and a DalmevelUserEntity in one SettingObjectContext, which
 * DataContractSerializer stores as context.bin under
 * IsolatedStorage.BRABETRO_ISOLATED_ROOT_DIRECTORY. The static constructor writes a default file
 * once if none exists. Each getter reads the whole file and returns one model, substituting an
 * empty model where one is missing. Each save reads the file, replaces one model and rewrites the
 * whole file, so the other models are kept. Errors are logged and become null results or saves
 * that write nothing.
 */
using System;
using System.Configuration;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using Minolor.Common.Data.Model;
using Minolor.Common.IO;
using Minolor.Common.Loggers;
using Minolor.Common.ServiceLocators;

namespace Minolor.Common.Helpers
{
    using Log = Minolor.Common.Loggers.Log;

    [ServiceLocators.Dependency(typeof(IApplicationSettingsHelper), typeof(ApplicationSettingsHelper))]
    public class ApplicationSettingsHelper : IApplicationSettingsHelper
    {
        private const String SETTINGS_FILE_NAME = "context.bin";

        /// <summary>
        /// Runs once before the type is first used, so a later read normally finds a file.
        /// </summary>
        static ApplicationSettingsHelper()
        {
            CreateDataBase();
        }
        /// <summary>
        /// Writes a new User and Setting only when the file is missing. DalmevelUserEntity stays
        /// null, and GetDalmevelUser fills it in when reading. A failure is logged and leaves no
        /// file, so GetContext then returns a fresh empty context.
        /// </summary>
        private static void CreateDataBase()
        {
            try
            {
                if (!File.Exists(GetContextPath()))
                {
                    using (var stream = File.Create(GetContextPath()))
                    {
                        var serializer = new DataContractSerializer(typeof(SettingObjectContext));
                        serializer.WriteObject(stream
                            , new SettingObjectContext()
                            {
                                UserModel = new User(),
                                SettingModel = new Setting()
                            });
                        stream.Close();
                    }
                }
            }
            catch (Exception e)
            {
                Log.SetException(99629, "APPLICATION_HELPER_BYTE_TO_STRING_EXCEPTION_CODE", WhoisLog.Support, CategoryLog.Exceptions, e.Message, e.StackTrace);
            }
        }
        /// <summary>
        /// Synchronized locks on this instance, so saves through one helper don't interleave.
        /// File.Create truncates the old content before the whole context is written.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private void SaveChanges(SettingObjectContext context)
        {
            using (var file = File.Create(GetContextPath()))
            {

                var ds = new DataContractSerializer(typeof(SettingObjectContext));
                ds.WriteObject(file, context);
                file.Close();
            }
        }

        /// <summary>
        /// Every read and write goes through this single path.
        /// </summary>
        private static String GetContextPath()
        {
            return Path.Combine(IsolatedStorage.BRABETRO_ISOLATED_ROOT_DIRECTORY, SETTINGS_FILE_NAME);
        }

        /// <summary>
        /// A missing file, or one whose content can't be read back, yields a fresh context with
        /// null models. A file that can't be opened, such as one that another save holds, yields
        /// null, so a save then fails instead of writing back an empty context. The Get* methods
        /// fill in defaults.
        /// </summary>
        private SettingObjectContext GetContext()
        {
            try
            {
                SettingObjectContext context = null;
                if (!File.Exists(GetContextPath()))
                {
                    return new SettingObjectContext();
                }

                using (FileStream stream = File.OpenRead(GetContextPath()))
                {
                    DataContractSerializer ds = new DataContractSerializer(typeof(SettingObjectContext));
                    context = (SettingObjectContext)ds.ReadObject(stream);
                    stream.Close();
                }
                return context;
            }
            catch (Exception e)
            {
                Log.SetException(99619, "CORE_GET_SETTING_CONTEXT_EXCEPTION_CODE", WhoisLog.Support, CategoryLog.Exceptions, e.Message, e.StackTrace);
                return e is IOException ? null : new SettingObjectContext();
            }
        }

        /// <summary>
        /// A default User made for a missing model is returned but not saved. Each call builds a
        /// new one until SaveUser stores one.
        /// </summary>
        public User GetUser()
        {
            try
            {
                var context = GetContext();
                if (context == null)
                {
                    context = new SettingObjectContext();
                    context.UserModel = new User();
                    context.SettingModel = new Setting();
                }
                if (context.UserModel == null)
                {
                    context.UserModel = new User();
                }
                return context.UserModel;
            }
            catch (Exception e)
            {
                Log.SetException(99010, "APPLICATION_HELPER_GET_USER_EXCEPTION_CODE", WhoisLog.Support, CategoryLog.Exceptions, e.Message, e.StackTrace);
                return null;
            }
        }

        /// <summary>
        /// Like GetUser, but for SettingModel: the default is returned and not written back.
        /// </summary>
        public Setting GetSetting()
        {
            try
            {
                var context = GetContext();
                if (context == null)
                {
                    context = new SettingObjectContext();
                    context.UserModel = new User();
                    context.SettingModel = new Setting();
                }
                if (context.SettingModel == null)
                {
                    context.SettingModel = new Setting();
                }
                return context.SettingModel;
            }
            catch (Exception e)
            {
                Log.SetException(99008, "APPLICATION_HELPER_GET_SETTINGS_EXCEPTION_CODE", WhoisLog.Support, CategoryLog.Exceptions, e.Message, e.StackTrace);
                return null;
            }
        }

        /// <summary>
        /// Only UserModel is replaced, so the Setting and DalmevelUserEntity already in the file
        /// are written back unchanged. If GetContext returns null, the assignment throws and the
        /// exception is logged without writing anything.
        /// </summary>
        public void SaveUser(User user)
        {
            try
            {
                var context = GetContext();
                context.UserModel = user;
                SaveChanges(context);
            }
            catch (Exception e)
            {
                Log.SetException(99011, "APPLICATION_HELPER_SAVE_USER_EXCEPTION_CODE", WhoisLog.Support, CategoryLog.Exceptions, e.Message, e.StackTrace);
            }
        }

        /// <summary>
        /// Same read-modify-write as SaveUser, replacing only SettingModel.
        /// </summary>
        public void SaveSetting(Setting entity)
        {
            try
            {
                var context = GetContext();
                context.SettingModel = entity;
                SaveChanges(context);
            }
            catch (Exception e)
            {
                Log.SetException(99007, "APPLICATION_HELPER_SAVE_SETTINGS_EXCEPTION_CODE", WhoisLog.Support, CategoryLog.Exceptions, e.Message, e.StackTrace);
            }
        }

        /// <summary>
        /// Files written by CreateDataBase hold no DalmevelUserEntity. The first call after such a
        /// file is created therefore returns a new default, which is not saved.
        /// </summary>
        public DalmevelUserEntity GetDalmevelUser()
        {
            try
            {
                var context = GetContext();
                if (context == null)
                {
                    context = new SettingObjectContext();
                    context.UserModel = new User();
                    context.SettingModel = new Setting();
                    context.DalmevelUserEntity = new DalmevelUserEntity();
                }
                if (context.DalmevelUserEntity == null)
                {
                    context.DalmevelUserEntity = new DalmevelUserEntity();
                }
                return context.DalmevelUserEntity;
            }
            catch (Exception e)
            {
                Log.SetException(99014, "APPLICATION_HELPER_GET_DALMEVEL_USER_SETTING_EXCEPTION_CODE", WhoisLog.Support, CategoryLog.Exceptions, e.Message, e.StackTrace);
                return null;
            }
        }

        /// <summary>
        /// Same read-modify-write as SaveUser, replacing only DalmevelUserEntity. Passing null
        /// stores a context without one, and the getter then returns a new default.
        /// </summary>
        public void SaveDalmevelUserEntity(DalmevelUserEntity dalmevelUserEntity)
        {
            try
            {
                var context = GetContext();
                context.DalmevelUserEntity = dalmevelUserEntity;
                SaveChanges(context);
            }
            catch (Exception e)
            {
                Log.SetException(99015, "APPLICATION_HELPER_SAVE_DALMEVEL_USER_SETTING_EXCEPTION_CODE", WhoisLog.Support, CategoryLog.Exceptions, e.Message, e.StackTrace);
            }
        }
    }
}
