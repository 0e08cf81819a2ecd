/*
 * Logger contract: a synchronous Handle plus the inherited HandleTaskAsync.
 */
using System;


namespace Minolor.Core.Exception
{
    public interface IExceptionHandler : IExceptionHandlerAsync
    {
        void Handle(ExceptionData data);
    }
}
