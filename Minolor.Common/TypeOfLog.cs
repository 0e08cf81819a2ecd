/*
 * Implicit values Warning 0, Info 1, Exception 2; the order differs from LogType, so number casts
 * between them mismatch names.
 */
using System;

namespace Minolor.Common
{
    public enum TypeOfLog
    {
        Warning,
        Info,
        Exception
    }
}
