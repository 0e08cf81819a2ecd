/*
 * Tracks which controllers are alive and which one is current, and loads and registers the
 * application's assemblies and module plugins. RunController creates a controller through the IoC
 * container on the first request for a type, pauses the previous current one and stores the new
 * one keyed by the requested type; later requests resume it or, if already current, refresh it.
 * DestroyController removes one controller and Down destroys all. Deploy registers dependencies,
 * the host and subclass registrations, then turns module assemblies with plugin and GUID
 * attributes into Plugin entries. Subclasses join in through empty before and after hooks.
 */
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using Minolor.Common;
using Minolor.Common.Collections;
using Minolor.Common.Loggers;
using Minolor.Common.Pluggin;
using Minolor.Common.Resource;
using Minolor.Common.ServiceLocators;
using Minolor.Configuration;
using Minolor.Core.Controller;
using ConfigurationManager = Minolor.Configuration.ConfigurationManager;
using Directory = Minolor.Configuration.Directory;
using System;
using System.IO;
using Minolor.Core.Exception;
using System.Windows;
using System.Windows.Controls;

namespace Minolor.Core.Host
{
    public abstract class HostBase:IHost
    {
        /// <summary>
        /// Application directories read by Deploy; replaced by an empty sequence when configuration
        /// returns null.
        /// </summary>
        private IEnumerable<Directory> _directories;
        /// <summary>
        /// Emptied by ClearControllers together with the other controller state.
        /// </summary>
        private readonly Stack<IController> _controllerStack;
        /// <summary>
        /// Live controllers keyed by the type passed to RunController, which may be an interface or
        /// base type rather than the controller's own type; at most one instance per key.
        /// </summary>
        private readonly Dictionary<Type, IController> _activeControllers;

        #region Fields

        #region Ctors

        public HostBase()
        {
            CurrentPluggins = new ObservableCollection<Plugin>();
            _controllerStack = new Stack<IController>();
            _activeControllers = new Dictionary<Type, IController>();
            // Error data keyed by error code; HandleError keeps the first entry for each code.
            Exceptions=new ConcurrentDictionary<int, HostErrorData>();
        }
        #endregion
        #endregion
        #region Properties
        /// <summary>
        /// The controller last run or resumed; null at start, after the current one is destroyed
        /// and after ClearControllers.
        /// </summary>
        protected IController CurrentController{get;private set;}
        protected ObservableCollection<Plugin> CurrentPluggins { get; private set; }
        protected ConcurrentDictionary<int, HostErrorData> Exceptions { get; private set; }
        #endregion
        #region Methods
        #region Run Or Destroy Controller Methods

        /// <summary>
        /// Example: RunController(A) creates and runs A; RunController(B) pauses A and creates B;
        /// RunController(A) pauses B and resumes A without running it again; a further
        /// RunController(A) only calls RefreshCurrentController.
        /// </summary>
        public virtual void RunController(Type controllerType)
        {
            try
            {
                if (!_activeControllers.ContainsKey(controllerType))
                {
                    // A controller is created only on the first request for this key; Resolve gets
                    // the requested type, not a concrete one.
                    var controller = (IController)IocContainer.Instance.Resolve(controllerType);

                    if (CurrentController != null)
                        CurrentController.Pause();

                    // CurrentController is switched before Run, so BeforeRunController already
                    // sees the new controller.
                    CurrentController = controller;

                    try
                    {
                        BeforeRunController();
                    }
                    catch (System.Exception ex)
                    {
                        // Hook failures are wrapped in a plain Exception with a code string as
                        // message. If this hook throws, CurrentController already points at the
                        // new controller, which is neither run nor stored.
                        throw new System.Exception("HOST_BEFORE_RUN_CONTROLLER_EXCEPTION_CODE", ex);
                    }

                    CurrentController.Run();
                    // Stored only after Run returns; ControllerBase.Run logs initialization errors
                    // itself, so a controller whose Initialized failed is still stored and made
                    // current.
                    _activeControllers.Add(controllerType, controller);

                    try
                    {
                        AfterRunController();
                    }
                    catch (System.Exception ex)
                    {
                        throw new System.Exception("HOST_AFTER_RUN_CONTROLLER_EXCEPTION_CODE", ex);
                    }
                }
                else if (CurrentController != _activeControllers[controllerType])
                {
                    // Switching to a live controller pauses the current one and resumes the stored
                    // one; Run and BeforeRunController are not called on this path.
                    if (CurrentController != null)
                        CurrentController.Pause();

                    CurrentController = _activeControllers[controllerType];
                    CurrentController.Resume();
                    try
                    {
                        AfterRunController();
                    }
                    catch (System.Exception ex)
                    {
                        throw new System.Exception("HOST_AFTER_RUN_CONTROLLER_EXCEPTION_CODE", ex);
                    }
                }
                else
                {
                    // The requested controller is already current, so only the refresh hook runs.
                    RefreshCurrentController();

                }
            }
            catch (ExceptionBase ex)
            {
                // Errors derived from ExceptionBase go to the exception manager; all others,
                // including the wrapped hook failures, are logged as 99604 and not rethrown to the
                // caller.
                ExceptionManager.HandleException("core", ex);
            }
            catch (System.Exception ex)
            {
                Log.SetException(99604, "HOST_RUN_CONTROLLER_UNHANDLED_EXCEPTION_CODE", WhoisLog.Developer, CategoryLog.Core, ex.Message, ex.StackTrace);
            }
        }
            
            
        public virtual void DestroyController(Type controllerType)
        {
            try
            {
                // A controller that closes itself passes its own type, while it may have been run
                // under an interface: the key is then the one whose controller has that type.
                if (!_activeControllers.ContainsKey(controllerType))
                    controllerType = _activeControllers.Keys.FirstOrDefault(key => _activeControllers[key].GetType() == controllerType) ?? controllerType;
                // When no key matches even after the type search, nothing happens and no hooks are
                // called.
                if (_activeControllers.ContainsKey(controllerType))
                {
                    var controller = _activeControllers[controllerType];
                    try
                    {
                        BeforDestroyController();
                    }
                    catch (System.Exception ex)
                    {
                        throw new System.Exception("HOST_BEFORE_DESTROY_CONTROLLER_EXCEPTION_CODE", ex);

                    }
                    try
                    {
                        // CurrentController is cleared only when the destroyed controller is
                        // current; no other controller becomes current here.
                        if (CurrentController == controller)
                        {
                            CurrentController.Destroy();
                            CurrentController = null;
                        }
                        else
                        {
                            controller.Destroy();
                            // This only clears the local variable.
                            controller = null;
                        }
                    }
                    catch (System.Exception ex)
                    {
                        throw new System.Exception("HOST_DESTROY_CONTROLLER_EXCEPTION_CODE", ex);
                    }
                    // The entry is removed only after Destroy returns; if Destroy or the before
                    // hook throws, it stays in the dictionary.
                    _activeControllers.Remove(controllerType);
                    try
                    {
                        AfterDestroyController();
                    }
                    catch (System.Exception ex)
                    {
                        throw new System.Exception("HOST_AFTER_DESTROY_CONTROLLER_EXCEPTION_CODE", ex);
                    }
                }
            }
            catch (ExceptionBase ex)
            {

                // As in RunController, ExceptionBase errors go to the exception manager and every
                // other exception is logged as 99608.
                ExceptionManager.HandleException("core", ex);
            }
            catch (System.Exception ex)
            {
                Log.SetException(99608, "HOST_DESTROY_UNHANDLED_CONTROLLER_EXCEPTION_CODE", WhoisLog.Developer, CategoryLog.Core, ex.Message, ex.StackTrace);
            }
        }
        #endregion

        /// <summary>
        /// Null is ignored. Only the first data for each error code is stored and later ones with
        /// the same code are dropped, yet OnExceptionRaised runs for every non-null call.
        /// </summary>
        public void HandleError(HostErrorData data)
        {
            if (data == null)
                return;
            if (!Exceptions.ContainsKey(data.ErrorCode))
                Exceptions.TryAdd(data.ErrorCode,data);
            OnExceptionRaised();
        }

        /// <summary>
        /// Empty hook called after each non-null error report.
        /// </summary>
        protected virtual void OnExceptionRaised()
        {

        }

        protected virtual void AfterRunController()
        {
        }

        protected virtual void BeforeRunController()
        {
        }

        protected virtual void AfterDestroyController()
        {
        }

        protected virtual void BeforDestroyController()
        {
        }

        protected virtual void RefreshCurrentController()
        {
        }

        /// <summary>
        /// Calls Destroy on each controller directly, so the before and after destroy hooks do not
        /// run; ToList copies the values before iterating, and ClearControllers then empties all
        /// controller state.
        /// </summary>
        protected virtual void Down()
        {
            _activeControllers.Values.ToList().ForEach(controller =>
            {
                controller.Destroy();
            });
            ClearControllers();
        }
        #region Some Private And Proected OverridableMethods

        protected void ClearControllers()
        {
            CurrentController = null;
            _controllerStack.Clear();
            _activeControllers.Clear();
        }

        /// <summary>
        /// The order matters here. Dependencies from every Minolor assembly are registered first,
        /// then the host instance, then the subclass registrations, and only after that are module
        /// plugins discovered. Returns false and logs code 99609 on any failure.
        /// </summary>
        protected virtual bool Deploy()
        {
            try
            {
                // The names are compared in lower case, so "Minolor" matches whatever its casing.
                // An assembly that is already loaded and also found on disk appears twice in the
                // list and gets registered twice.
                var loadedAssemblies = AppDomain.CurrentDomain.GetAssemblies().Where(
                    assembly => (assembly.GetName().Name.ToLower().StartsWith("minolor"))).ToList();
                // Every Minolor*.dll under the base directory and all its subdirectories is loaded
                // by assembly name and added to the list.
                global::System.IO.Directory.EnumerateFiles(AppDomain.CurrentDomain.BaseDirectory, "Minolor*.dll",
                                                 SearchOption.AllDirectories).ToList().ForEach(path =>
                                                 {
                                                     loadedAssemblies.Add(AppDomain.CurrentDomain.Load(AssemblyName.GetAssemblyName(path)));
                                                 });
                foreach (var loadedAssembly in loadedAssemblies)
                {
                    RegisterAssemblyDependencies(loadedAssembly);
                }
                // Stored for later use; a null result from configuration becomes an empty
                // sequence.
                _directories = ConfigurationManager.GetAppDirectories();
                if (_directories == null)
                    _directories = Enumerable.Empty<Directory>();
                // The host is registered as IHost before RegisterDependencies, so it is in place
                // when subclass registrations run.
                IocContainer.Instance.RegisterInstance<IHost>(this);
                RegisterDependencies();
                // Of those assemblies, only the ones named minolor.module* are checked as
                // plugins.
                foreach (var assembly in loadedAssemblies.Where(assembly => (assembly.GetName().Name.ToLower().StartsWith("minolor.module"))))
                {
                    CalculateAssembly(assembly);
                }
                return true;
            }
            catch (System.Exception ex)
            {
                // Any failure, including type load errors and a malformed plugin GUID, ends the
                // whole deployment here.
                Log.SetException(99609, "HOST_DEPLOY_LOAD_AND_REGISTER_ASSEMBLIES_EXCEPTION_CODE", WhoisLog.Developer, CategoryLog.Core, ex.Message, ex.StackTrace);
                return false;
            }
        }

        private void LoadResourceAssemblies(IEnumerable<Directory> resourceDirectories)
        {
            if (resourceDirectories == null || !resourceDirectories.Any())
                return;

            foreach (Directory directory in resourceDirectories)
            {
                IEnumerable<string> assembliesForLoad;

                if (TryGetAssemblyFiles(directory, out assembliesForLoad))
                {
                    foreach (string assemblyPath in assembliesForLoad)
                    {
                        Assembly assembly;

                        if (TryLoadAssembly(assemblyPath, out assembly))
                        {
                            var resourceAttribuite = this.FindAttribute<ApplicationResourceAttribute>(assembly, typeof(ApplicationResourceAttribute), false);
                            if (resourceAttribuite == null)
                                continue;
                            var path = resourceAttribuite.ResourcePath;
                            if (string.IsNullOrEmpty(path))
                            {
                                continue;
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Runs Deploy through Task.Factory.StartNew; the task's result is Deploy's true or false,
        /// and Deploy already catches its own exceptions.
        /// </summary>
        protected virtual Task<bool> DeployAsync()
        {
            return Task.Factory.StartNew(() =>
                                             {
                                                 return Deploy();
                                             });
        }

        /// <summary>
        /// Maps the service type to the implementation type of each DependencyAttribute declared
        /// directly on each type of the assembly; Singletone picks RegisterInstance, otherwise
        /// Register. GetTypes throws if any type of the assembly cannot be loaded.
        /// </summary>
        protected static void RegisterAssemblyDependencies(Assembly assembly)
        {
            foreach (var type in assembly.GetTypes())
            {
                foreach (DependencyAttribute typeDependency in type.GetCustomAttributes(typeof(DependencyAttribute), false).ToList())
                {
                    if (typeDependency != null)
                    {
                        if (typeDependency.Singletone)
                        {
                            IocContainer.Instance.RegisterInstance(typeDependency.ServiceType,
                                                      typeDependency.ImplementationType);
                        }
                        else
                        {
                            IocContainer.Instance.Register(typeDependency.ServiceType,
                                            typeDependency.ImplementationType);
                        }
                    }
                }
            }
        }



        /// <summary>
        /// Empty hook that Deploy calls after registering the host and before plugin discovery.
        /// </summary>
        protected virtual void RegisterDependencies()
        {
        }


        protected virtual void LoadAssemblies(IEnumerable<Directory> directories)
        {
            if (directories == null || !directories.Any())
                return;
            foreach (Directory directory in directories)
            {
                IEnumerable<string> assembliesForLoad;

                TryGetAssemblyFiles(directory, out assembliesForLoad);
            }
        }
        /// <summary>
        /// Returns false when the folder is missing or holds no .dll files, leaving an empty
        /// sequence in the out parameter.
        /// </summary>
        private bool TryGetAssemblyFiles(Directory directory, out IEnumerable<string> assemblies)
        {
            assemblies = Enumerable.Empty<string>();

            // An empty path or a single backslash means the base directory itself; any other path
            // is appended to BaseDirectory as written, with no separator added.
            string path = string.IsNullOrEmpty(directory.Path) || directory.Path.Equals("\\")
                              ? AppDomain.CurrentDomain.BaseDirectory
                              : AppDomain.CurrentDomain.BaseDirectory + directory.Path;

            if (!global::System.IO.Directory.Exists(path))
                return false;

            // Only .dll files directly in that folder are listed, not in subfolders.
            assemblies = global::System.IO.Directory.EnumerateFiles(path, "*.dll");

            if (assemblies == null || !assemblies.Any())
                return false;

            return true;
        }

        /// <summary>
        /// An assembly becomes a plugin only if it carries a PlugginIdentifierAttribute whose
        /// start-up type implements IController and a GuidAttribute with a non-empty GUID;
        /// Guid.Parse throws on a malformed value.
        /// </summary>
        private void CalculateAssembly(Assembly assembly)
        {
            var guidAttribuite = this.FindAttribute<GuidAttribute>(assembly, typeof(GuidAttribute), false);
            var plugginAttribuite = this.FindAttribute<PlugginIdentifierAttribute>(assembly, typeof(PlugginIdentifierAttribute), false);
            if (plugginAttribuite == null
                    || plugginAttribuite.StartUpControllerType == null
                    || !(typeof(IController).IsAssignableFrom(plugginAttribuite.StartUpControllerType)))
                return;

            if (guidAttribuite == null || Guid.Parse(guidAttribuite.Value).Equals(Guid.Empty))
                return;

            var plugin = new Plugin
                             {
                                 Id = Guid.Parse(guidAttribuite.Value),
                                 ImageResourceKey = plugginAttribuite.ImageResourceKey,
                                 CaptionResourceKey = plugginAttribuite.CaptionResourceKey,
                                 StarterControllerType =plugginAttribuite.StartUpControllerType
                             };

            // A plugin already in the list is neither registered nor added again.
            if (CurrentPluggins.Contains(plugin))
                return;
            // Module assemblies were already registered in Deploy's first pass, so their
            // dependencies are registered here a second time.
            RegisterAssemblyDependencies(assembly);
            CurrentPluggins.Add(plugin);
            // Sorting is tried only at the moment the third plugin is added, not for later
            // additions.
            if (CurrentPluggins.Count == 3)
                SortPluggins(CurrentPluggins);


        }

        /// <summary>
        /// Reorders to organizational meeting, meeting, call center by caption key, only when all
        /// three keys are present. Example: copy [CallCenter, Meeting, OrganizationalMeeting]; pass
        /// one adds OrganizationalMeeting, pass two adds Meeting, pass three adds CallCenter and
        /// breaks, giving that order after three passes. Clearing and re-adding raises the
        /// collection's change notifications.
        /// </summary>
        private void SortPluggins(ObservableCollection<Plugin> plugins)
        {
            var captionKeys = new[] { "OrganizationalMeetingModuleCaption", "MeetingModuleCaption", "CallCenterModuleCaption" };
            if (!captionKeys.All(key => plugins.Any(plugin => plugin.CaptionResourceKey == key)))
                return;

            ObservableCollection<Plugin> pluginsCopy = new ObservableCollection<Plugin>();
            foreach (Plugin plugin in plugins)
            {
                pluginsCopy.Add(plugin);
            }
            plugins.Clear();

            do
            {
                foreach (Plugin plugin in pluginsCopy)
                {
                    if (plugins.Count == 0)
                    {
                        if (plugin.CaptionResourceKey == "OrganizationalMeetingModuleCaption")
                            plugins.Add(plugin);
                    }
                    else if (plugins.Count == 1)
                    {
                        if (plugin.CaptionResourceKey == "MeetingModuleCaption")
                            plugins.Add(plugin);
                    }
                    else if (plugins.Count == 2)
                    {
                        if (plugin.CaptionResourceKey == "CallCenterModuleCaption")
                            plugins.Add(plugin);
                    }
                    if (plugins.Count == 3)
                        break;

                }
            }
            while (plugins.Count != 3);
        }

        private TAttribute FindAttribute<TAttribute>(Assembly assembly, Type attributeType, bool inherited)
        {
            // Yields null for a reference type when the assembly has no such attribute; the type
            // parameter only casts the first match.
            return (TAttribute)assembly.GetCustomAttributes(attributeType, inherited).FirstOrDefault();
        }

        private bool TryLoadAssembly(string assemblyPath, out Assembly assembly)
        {
            // LoadFile is used only to read the assembly name; the assembly is then loaded into
            // the current domain by that name, and false is returned only when Load gives null.
            var loadedAssembly = Assembly.LoadFile(assemblyPath);
            assembly = AppDomain.CurrentDomain.Load(loadedAssembly.GetName());
            if (assembly == null)
                return false;
            return true;
        }
        #endregion
        #endregion
    }
}
