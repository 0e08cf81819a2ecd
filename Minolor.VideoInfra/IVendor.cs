/*
 * Adds a vendor lifecycle to the request and configuration contracts: Start takes a named
 * parameter dictionary, Stop ends it, and both return success as a Boolean.
 */
using System;
using System.Collections.Generic;

using Minolor.VideoInfra.Interfaces;

namespace Minolor.VideoInfra
{
    public interface IVendor : IRequest, IVendorConfiguration
    {
        #region Instance Methods


        Boolean Stop();

        Boolean Start(Dictionary<String, Object> parameters);

        void Uninitialize();

        #endregion //Instance Methods
    }
}
