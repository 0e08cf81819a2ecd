/*
 * Holds observable sharing state on ModelBase<Int32>: a sequence of URIs, an app count and a
 * current app index, each with the guard, store and report setter. The three are independent:
 * nothing ties AppCount to the number of URIs or keeps CurrentAppIndex inside the count.
 */
using System;
using System.Linq.Expressions;
using System.Collections.Generic;

using Minolor.Common.Data.Model;

namespace Minolor.VideoInfra.Models
{
    public class ShareWindowModel : ModelBase<Int32>
    {
        #region Fields (3)

        private int _appCount;

        private int _currentAppIndex;

        private IEnumerable<string> _uris;

        #endregion Fields

        #region Properties (3)

        public IEnumerable<string> URIs
        {
            get { return _uris; }
            set
            {
                // == on IEnumerable<string> compares references, so a new sequence holding the
                // same strings is still stored and reported.
                if (_uris == value)
                    return;
                _uris = value;
                RaisedPropertyChanged(() => URIs);
            }
        }

        public int CurrentAppIndex
        {
            get { return _currentAppIndex; }
            set
            {
                if (_currentAppIndex == value)
                    return;

                _currentAppIndex = value;
                RaisedPropertyChanged(() => CurrentAppIndex);
            }
        }

        public int AppCount
        {
            get { return _appCount; }
            set
            {
                if (_appCount == value)
                    return;

                _appCount = value;
                RaisedPropertyChanged(() => AppCount);
            }
        }

        #endregion Properties
    }
}
