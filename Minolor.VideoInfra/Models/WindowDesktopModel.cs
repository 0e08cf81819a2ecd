/*
 * Describes system desktops and application windows as two groups of sequences: rectangles, names
 * and ids for desktops, and rectangles, app names, window names and ids for windows. Each group
 * also has a count. Every property uses the same early-return setter and RaisedPropertyChanged
 * call. No constructor is defined, so the sequences start null and the counts start 0. Nothing
 * here ties a count to the lengths of its sequences or keeps the sequences aligned with one
 * another.
 */
using Minolor.Common.Data.Model;
using System;
using System.Collections.Generic;

namespace Minolor.VideoInfra.Models
{
    #region WindowDesktopModel

    public class WindowDesktopModel : ModelBase<Int32>
    {
        #region Member Variables & Properties

        /// <summary>
        /// Backs SystemDesktopsCount, which is declared at the end of the class apart from the
        /// other properties.
        /// </summary>
        private UInt32 _systemDesktopsCount;

        private IEnumerable<WindowRectangleModel> _sysDesktopRects;
        /// <summary>
        /// Stores the sequence reference as given, without copying or enumerating it. A lazy query
        /// is therefore re-run on every enumeration, and later edits to an underlying list show
        /// through.
        /// </summary>
        public IEnumerable<WindowRectangleModel> SysDesktopRects
        {
            get { return _sysDesktopRects; }
            set
            {
                // Compares references, so reassigning the same list after editing it returns early
                // and raises nothing; assign a new sequence to notify.
                if (_sysDesktopRects == value)
                {
                    return;
                }

                _sysDesktopRects = value;
                RaisedPropertyChanged(() => this.SysDesktopRects);
            }
        }

        private IEnumerable<WindowRectangleModel> _appWindowRects;
        public IEnumerable<WindowRectangleModel> AppWindowRects
        {
            get { return _appWindowRects; }
            set
            {
                if (_appWindowRects == value)
                {
                    return;
                }

                _appWindowRects = value;
                RaisedPropertyChanged(() => this.AppWindowRects);
            }
        }

        private IEnumerable<String> _appWindowAppNames;
        public IEnumerable<String> AppWindowAppNames
        {
            get { return _appWindowAppNames; }
            set
            {
                if (_appWindowAppNames == value)
                {
                    return;
                }

                _appWindowAppNames = value;
                RaisedPropertyChanged(() => this.AppWindowAppNames);
            }
        }

        private IEnumerable<String> _sysDesktopNames;
        public IEnumerable<String> SysDesktopNames
        {
            get { return _sysDesktopNames; }
            set
            {
                if (_sysDesktopNames == value)
                {
                    return;
                }

                _sysDesktopNames = value;
                RaisedPropertyChanged(() => this.SysDesktopNames);
            }
        }

        private IEnumerable<String> _appWindowNames;
        public IEnumerable<String> AppWindowNames
        {
            get { return _appWindowNames; }
            set
            {
                if (_appWindowNames == value)
                {
                    return;
                }

                _appWindowNames = value;
                RaisedPropertyChanged(() => this.AppWindowNames);
            }
        }


        /// <summary>
        /// Desktop ids are typed as object while window ids are IntPtr, so code handling both
        /// groups needs casts to treat their ids alike.
        /// </summary>
        private IEnumerable<object> _sysDesktopIds;
        public IEnumerable<object> SysDesktopIds
        {
            get { return _sysDesktopIds; }
            set
            {
                if (_sysDesktopIds == value)
                {
                    return;
                }

                _sysDesktopIds = value;
                RaisedPropertyChanged(() => this.SysDesktopIds);
            }
        }

        private IEnumerable<IntPtr> _appWindowIds;
        public IEnumerable<IntPtr> AppWindowIds
        {
            get { return _appWindowIds; }
            set
            {
                if (_appWindowIds == value)
                {
                    return;
                }

                _appWindowIds = value;
                RaisedPropertyChanged(() => this.AppWindowIds);
            }
        }

        private UInt32 _applicationWindowsCount;
        /// <summary>
        /// Never computed from AppWindowRects or the other sequences; callers set it to match them.
        /// </summary>
        public UInt32 ApplicationWindowsCount
        {
            get { return _applicationWindowsCount; }
            set
            {
                if (_applicationWindowsCount == value)
                {
                    return;
                }

                _applicationWindowsCount = value;
                RaisedPropertyChanged(() => this.ApplicationWindowsCount);
            }
        }

        /// <summary>
        /// Like ApplicationWindowsCount, it is never derived here and starts at 0.
        /// </summary>
        public UInt32 SystemDesktopsCount
        {
            get { return _systemDesktopsCount; }
            set
            {
                if (_systemDesktopsCount == value)
                {
                    return;
                }

                _systemDesktopsCount = value;
                RaisedPropertyChanged(() => this.SystemDesktopsCount);
            }
        }

        #endregion //Member Variables & Properties
    }

    #endregion //WindowDesktopModel
}
