/*
 * Exception type that carries a string code, which is also passed to the base class as the
 * message, plus an optional inner exception.
 */
using System;

namespace Minolor.Core.Exception
{
    [Serializable]
    public class ExceptionBase : ApplicationException
    {
        public ExceptionBase(String exceptionCode)
            : this(exceptionCode, null)
        { }

        public ExceptionBase(String exceptionCode, System.Exception innerException)
            : base(exceptionCode.ToString(), innerException)
        {
            this.Code = exceptionCode;
        }

        public String Code { get; internal set; }
    }
}
