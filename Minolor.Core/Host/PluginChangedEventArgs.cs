/*
 * Event data carrying a plugin's Guid identifier, set through the constructor and still publicly
 * writable.
 */
using System;

namespace Minolor.Core.Host
{
    public class PluginChangedEventArgs:EventArgs
    {
       
       
        public Guid Identifier { get; set; }

        #region gharari

        public PluginChangedEventArgs(Guid identifier)
        {
            Identifier = identifier;
            
        }
        #endregion
    }
}
