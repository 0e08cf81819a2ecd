/*
 * Describes one loadable module for display through three bindable properties: its Type, a name
 * and an image. Each setter skips the call when the value is unchanged and otherwise notifies
 * through RaisedPropertyChanged with a string literal name.
 */
using System;
using System.Windows.Media.Imaging;
using Minolor.Common.Data.Model;

namespace TaldeRio.Models
{
    public class PlugginModel : ModelBase<Guid>
    {
        #region Private Members

        private string _moduleName;
        private Type _moduleType;
        private BitmapImage _imageSource;
        #endregion

        #region Public Properties
        public Type ModuleType
        {
            get { return _moduleType; }
            set
            {
                // Type's == compares the two Type objects, so assigning the same runtime type
                // again returns without a notification.
                if (_moduleType == value)
                    return;

                _moduleType = value;
                RaisedPropertyChanged("ModuleType");
            }
        }

        public string ModuleName
        {
            get { return _moduleName; }
            set
            {
                if (_moduleName == value)
                    return;

                _moduleName = value;
                RaisedPropertyChanged("ModuleName");
            }
        }

        public BitmapImage ImageSource
        {
            get { return _imageSource; }
            set
            {
                // BitmapImage has no == overload, so this is a reference test. A new image with
                // the same content still counts as a change.
                if (_imageSource == value)
                    return;

                _imageSource = value;
                RaisedPropertyChanged("ImageSource");
            }
        }
        #endregion
    }
}
