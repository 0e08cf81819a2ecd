/*
 * Declares a fire-and-forget way and an awaitable way to hand an exception and its source name to
 * handling.
 */
using System;
using System.Threading.Tasks;

namespace Minolor.Core.Exception
{
    public interface IExceptionManager
    {
        void HandleException(String source, ExceptionBase exception);

        Task HandleExceptionAsync(String source, ExceptionBase exception);
    }
}
