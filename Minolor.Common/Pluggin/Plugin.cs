/*
 * Model deriving from ModelBase<Guid> that holds an image resource key, a caption resource key and
 * a starter controller type as change-notifying properties. Each setter returns early when the new
 * value equals the stored one, so RaisedPropertyChanged fires only on a real change.
 */
using System;
using Minolor.Common.Data.Model;

namespace Minolor.Common.Pluggin
{
    public class Plugin : ModelBase<Guid>
    {
        private string _imageResourceKey;
        public string ImageResourceKey
        {
            get
            {
                return this._imageResourceKey;
            }
            set
            {
                // String == compares contents, so assigning an equal string from another source
                // raises no notification.
                if (this._imageResourceKey == value)
                {
                    return;
                }

                this._imageResourceKey = value;
                RaisedPropertyChanged(() => ImageResourceKey);
            }
        }

        private string _captionResourceKey;
        public string CaptionResourceKey
        {
            get
            {
                return this._captionResourceKey;
            }
            set
            {
                if (this._captionResourceKey == value)
                {
                    return;
                }

                this._captionResourceKey = value;
                RaisedPropertyChanged(() => CaptionResourceKey);
            }
        }

        private Type _starterControllerType;
        public Type StarterControllerType
        {
            get
            {
                return this._starterControllerType;
            }
            set
            {
                // Assigning the same Type again is treated as no change and raises no
                // notification.
                if (this._starterControllerType == value)
                {
                    return;
                }

                this._starterControllerType = value;
                RaisedPropertyChanged(() => StarterControllerType);
            }
        }
    }
}
