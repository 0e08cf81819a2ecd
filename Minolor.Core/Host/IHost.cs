/*
 * Lets controllers and other code ask the host to run or destroy a controller by type and to
 * report errors.
 */
using System;
using Minolor.Core.Controller;

namespace Minolor.Core.Host
{
    public interface IHost
    {
        #region Methods
        void RunController(Type controller);
        void DestroyController(Type controller);
        void HandleError(HostErrorData data);
        #endregion
    }
}
