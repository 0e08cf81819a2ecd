/*
 * Supplies the shared lifecycle state for controllers: the host given at construction, plus
 * initialized, paused and destroyed flags that Run, Pause, Resume and Destroy update. Run calls
 * the subclass's Initialized hook only while IsInitialized is false, and logs any exception from
 * it under code 99601 instead of rethrowing. Run does not set IsInitialized itself.
 */
using System;
using Minolor.Common;
using Minolor.Common.Loggers;
using Minolor.Core.Host;

namespace Minolor.Core.Controller
{
    public abstract class ControllerBase:IController
    {
        #region Properties

        /// <summary>
        /// Set once in the constructor; UIController's close command calls DestroyController on it.
        /// </summary>
        public IHost Host { get; private set; }

       protected bool IsDestroyed { get; set; }

        protected bool IsInitialized { get; set; }

        /// <summary>
        /// Only Pause and Resume change this flag; Destroy leaves it as it was.
        /// </summary>
        protected bool IsPaused { get; private set; }
        #endregion
        #region Ctors

        public ControllerBase(IHost host)
        {
            Host = host;
        }
        #endregion

        #region Methods
        public virtual void Run()
        {
            try
            {
                if (!IsInitialized)
                    Initialized();
            }
            catch (System.Exception ex)
            {
                Log.SetException(99601, "CONTROLLER_INITIALIZE_EXCEPTION_CODE", WhoisLog.Developer, CategoryLog.Core, ex.Message, ex.StackTrace);
            }
        }

        protected abstract void Initialized();

        public virtual void Destroy()
        {
            IsDestroyed = true;
            // Clearing the flag means a later Run on the same instance calls Initialized again.
            IsInitialized = false;
        }

        public virtual void Pause()
        {
            IsPaused = true;
        }

        public virtual void Resume()
        {
            IsPaused = false;
        }
        
        #endregion
    }
}
