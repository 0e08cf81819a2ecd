/*
 * Async logging contract; HandleExceptionAsync awaits it on every configured logger.
 */
using System;
using System.Threading.Tasks;


namespace Minolor.Core.Exception
{
    public interface IExceptionHandlerAsync
    {
        Task HandleTaskAsync(ExceptionData data);
    }
}
