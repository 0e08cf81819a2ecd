/*
 * Declares the lifecycle the host drives on each controller: run, pause, resume and destroy, plus
 * access to the owning host.
 */
using Minolor.Core.Host;

namespace Minolor.Core.Controller
{
    public interface IController
    {
        #region Properties

        IHost Host { get; }
        #endregion
        #region Methods

        void Run();
        void Pause();
        void Resume();
        void Destroy();


        #endregion
    }
}
