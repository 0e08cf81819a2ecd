/*
 * Describes a window or desktop entry as a bindable model keyed by an int: its icon, a desktop
 * flag, an opaque pointer object, a window name, an application name and its rectangle. Each
 * setter stores its value and raises a change notification only when the value differs from the
 * current one.
 */
using Minolor.Common.Data.Model;
using Minolor.VideoInfra.Models;
using System.Windows.Media.Imaging;

namespace Minolor.UI.WPF.Common.Models
{
    public class WindowDesktopAppModel : ModelBase<int>
    {
        private BitmapSource _icon;
        private bool _isDesktop;
        /// <summary>
        /// Pointer is held as object, so this model never interprets it; whoever creates the entry
        /// decides what it holds and must cast it back.
        /// </summary>
        private object _pointer;
        private string _name;
        private string _appName;
        private WindowRectangleModel _rect;


        public BitmapSource Icon
        {
            get { return _icon; }
            set
            {
                if (_icon == value)
                {
                    return;
                }
                _icon = value;
                RaisedPropertyChanged(() => this.Icon);
            }
        }
        public bool IsDesktop
        {
            get { return _isDesktop; }
            set
            {
                if (_isDesktop == value)
                {
                    return;
                }
                _isDesktop = value;
                RaisedPropertyChanged(() => this.IsDesktop);
            }
        }
        public object Pointer
        {
            get { return _pointer; }
            set
            {
                // For an object-typed property, == is reference equality. A boxed value with the
                // same content but in a new box therefore counts as a change and notifies.
                if (_pointer == value)
                {
                    return;
                }
                _pointer = value;
                RaisedPropertyChanged(() => this.Pointer);
            }
        }
        public string Name
        {
            get { return _name; }
            set
            {
                if (_name == value)
                {
                    return;
                }
                _name = value;
                RaisedPropertyChanged(() => this.Name);
            }
        }
        public string AppName
        {
            get { return _appName; }
            set
            {
                if (_appName == value)
                {
                    return;
                }
                _appName = value;
                RaisedPropertyChanged(() => this.AppName);
            }
        }

        public WindowRectangleModel Rect
        {
            get { return _rect; }
            set
            {
                // Rect is replaced as a whole. Changing fields inside the existing
                // WindowRectangleModel instance does not raise Rect's notification here.
                if (_rect == value)
                {
                    return;
                }
                _rect = value;
                RaisedPropertyChanged(() => this.Rect);
            }
        }




    }
}
