/*
 * Tracks device selection as change-notifying properties: camera, speaker and microphone lists,
 * the current camera, speaker and microphone values, and two Fecc flags. Each setter returns early
 * when the new value equals the stored one. Otherwise it writes the field and calls
 * RaisedPropertyChanged for that property. Current values and lists are set separately, and
 * nothing here ties one to the other.
 */
using Minolor.Common.Collections;
using Minolor.Common.Data.Model;

namespace Minolor.VideoInfra.Models
{
    public class DeviceSettingModel: ModelBase<int>
    {
        /// <summary>
        /// Leaves every field at its default, so the three collections are null and the current
        /// values 0 until assigned.
        /// </summary>
        public DeviceSettingModel()
        {
        }
           
        /// <summary>
        /// The microphone value is uint while the camera and speaker values are int, so only the
        /// latter two can hold negatives such as -1.
        /// </summary>
        uint _currentMic=0;
        int _currentCamera;
        int _currentSpeaker;
        bool _feccEndpointEnabled;
        bool _feccControllerEnabled;
        ObservableCollection<string> _cameras;
        ObservableCollection<string> _speakers;
        ObservableCollection<string> _microphones;


        /// <summary>
        /// Not checked against Cameras: 5 is stored even when the list holds two entries or is
        /// null.
        /// </summary>
        public int CurrentCamera 
        {
            get { return _currentCamera; }

            set
            {
                if (_currentCamera == value)
                    return;

                _currentCamera = value;
                RaisedPropertyChanged(() => CurrentCamera);
            }
        }

        public int CurrentSpeaker
        {
            get { return _currentSpeaker; }

            set
            {
                if (_currentSpeaker == value)
                    return;

                _currentSpeaker = value;
                RaisedPropertyChanged(() => CurrentSpeaker);
            }
        }

        public uint CurrentMicrophone
        {
            get { return _currentMic; }

            set
            {
                if (_currentMic == value)
                    return;

                _currentMic = value;
                RaisedPropertyChanged(() => CurrentMicrophone);
            }
        }

        /// <summary>
        /// The two Fecc flags are independent; setting one never changes the other.
        /// </summary>
        public bool FeccEndpointEnabled
        {
            get { return _feccEndpointEnabled; }

            set
            {
                if (_feccEndpointEnabled == value)
                    return;

                _feccEndpointEnabled = value;
                RaisedPropertyChanged(() => FeccEndpointEnabled);
            }
        }

        public bool FeccControllerEnabled
        {
            get { return _feccControllerEnabled; }

            set
            {
                if (_feccControllerEnabled == value)
                    return;

                _feccControllerEnabled = value;
                RaisedPropertyChanged(() => FeccControllerEnabled);
            }
        }

        /// <summary>
        /// Replacing the list goes through this setter. Adding to or removing from the existing
        /// collection does not, so no Cameras change is raised here for that.
        /// </summary>
        public ObservableCollection<string> Cameras
        {
            get { return _cameras; }

            set
            {
                // The == test decides whether an assignment notifies; reassigning the same
                // instance returns early.
                if (_cameras == value)
                    return;

                _cameras = value;
                RaisedPropertyChanged(() => Cameras);
            }
        }

        public ObservableCollection<string> Speakers
        {
            get { return _speakers; }

            set
            {
                if (_speakers == value)
                    return;

                _speakers = value;
                RaisedPropertyChanged(() => Speakers);
            }
        }

        public ObservableCollection<string> Microphones
        {
            get { return _microphones; }

            set
            {
                if (_microphones == value)
                    return;

                _microphones = value;
                RaisedPropertyChanged(() => Microphones);
            }
        }
    }
}
