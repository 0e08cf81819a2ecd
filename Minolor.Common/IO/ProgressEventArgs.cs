/*
 * Carries a percentage with an event; no range is enforced on it.
 */
using System;

namespace Minolor.Common.IO
{
    public class ProgressEventArgs : EventArgs
    {
        public ProgressEventArgs(int percent)
        {
            Percentage = percent;
        }
        public int Percentage { get; private set; }
    }
}
