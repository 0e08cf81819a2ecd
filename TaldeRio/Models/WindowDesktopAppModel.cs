/*
 * Pairs one application window with the system desktop it sits on. For each it keeps a handle, a
 * name and a WindowRectangleModel, plus the window's application name. Every setter returns early
 * on an equal value; otherwise it stores the value and passes a lambda naming the property to
 * RaisedPropertyChanged. Nothing in this class reads these values from the system; it only stores
 * and announces them.
 */
using System;
using Minolor.Common.Data.Model;
using Minolor.VideoInfra.Models;

namespace TaldeRio.Models
{
    public class WindowDesktopAppModel : ModelBase<int>
    {

        #region Private Members
        /// <summary>
        /// IntPtr fields default to IntPtr.Zero, which is what the getters return before a handle
        /// is assigned.
        /// </summary>
        private IntPtr _appWindowId;
        private IntPtr _sysDesktopId;
        private string _appWindowName;
        private string _sysDesktopName;
        private string _appWindowAppName;
        private WindowRectangleModel _appWindowRect;
        private WindowRectangleModel _sysDesktopRect;
        #endregion
        #region Public Properties

        public IntPtr AppWindowId
        {
            get { return _appWindowId; }
            set
            {
                // IntPtr == compares the numeric handle values, so the same handle from a second
                // lookup is treated as unchanged.
                if (_appWindowId == value) return;
                _appWindowId = value;
                RaisedPropertyChanged(() => AppWindowId);
            }
        }

        public IntPtr SysDesktopId
        {
            get { return _sysDesktopId; }
            set
            {
                if (_sysDesktopId == value) return;
                _sysDesktopId = value;
                RaisedPropertyChanged(() => SysDesktopId);
            }
        }

        public string AppWindowName
        {
            get { return _appWindowName; }
            set
            {
                if (_appWindowName == value) return;
                _appWindowName = value;
                RaisedPropertyChanged(() => AppWindowName);
            }
        }

        public string SysDesktopName
        {
            get { return _sysDesktopName; }
            set
            {
                if (_sysDesktopName == value) return;
                _sysDesktopName = value;
                RaisedPropertyChanged(() => SysDesktopName);
            }
        }

        public string AppWindowAppName
        {
            get { return _appWindowAppName; }
            set
            {
                if (_appWindowAppName == value) return;
                _appWindowAppName = value;
                RaisedPropertyChanged(() => AppWindowAppName);
            }
        }

        public WindowRectangleModel AppWindowRect
        {
            get { return _appWindowRect; }
            set
            {
                // For WindowRectangleModel, == is a reference test unless that type overloads it.
                // With a reference test, a new rectangle with the same bounds still notifies.
                // Editing the stored rectangle in place never passes through this setter.
                if (_appWindowRect == value) return;
                _appWindowRect = value;
                RaisedPropertyChanged(() => AppWindowRect);
            }
        }

        public WindowRectangleModel SysDesktopRect
        {
            get { return _sysDesktopRect; }
            set
            {
                if (_sysDesktopRect == value) return;
                _sysDesktopRect = value;
                RaisedPropertyChanged(() => SysDesktopRect);
            }
        }

        #endregion
    }
}
