// Stand-in for AForge.Video / AForge.Video.DirectShow (AForge.NET camera capture through DirectShow),
// which is not served here. It offers one virtual video input device, "Virtual Camera", whose capture
// device delivers System.Drawing.Bitmap frames on a timer at the chosen resolution. Only the members
// that Minolor.Common.IO.Recorder calls are present.
using System;
using System.Collections;
using System.Drawing;
using System.Threading;

namespace AForge.Video
{
    public class NewFrameEventArgs : EventArgs
    {
        public NewFrameEventArgs(Bitmap frame)
        {
            Frame = frame;
        }

        public Bitmap Frame { get; private set; }
    }

    public delegate void NewFrameEventHandler(object sender, NewFrameEventArgs eventArgs);
}

namespace AForge.Video.DirectShow
{
    public static class FilterCategory
    {
        public static readonly Guid VideoInputDevice = new Guid("860BB310-5D01-11D0-BD3B-00A0C911CE86");
    }

    public class FilterInfo
    {
        public FilterInfo(string name, string monikerString)
        {
            Name = name;
            MonikerString = monikerString;
        }

        public string Name { get; private set; }
        public string MonikerString { get; private set; }
    }

    public class FilterInfoCollection : CollectionBase
    {
        public FilterInfoCollection(Guid category)
        {
            // Only the video input category yields a device, one fixed virtual camera; AForge
            // lists the DirectShow devices installed in the category.
            if (category == FilterCategory.VideoInputDevice)
                InnerList.Add(new FilterInfo("Virtual Camera", VideoCaptureDevice.VirtualMoniker));
        }
    }

    public class VideoCapabilities
    {
        internal VideoCapabilities(int width, int height, int frameRate)
        {
            FrameSize = new Size(width, height);
            AverageFrameRate = frameRate;
        }

        public Size FrameSize { get; private set; }
        public int AverageFrameRate { get; private set; }
    }

    public class VideoCaptureDevice
    {
        internal const string VirtualMoniker = "@device:sw:virtual-camera";
        private Timer _timer;
        private int _frameNumber;

        public VideoCaptureDevice(string deviceMoniker)
        {
            if (deviceMoniker != VirtualMoniker)
                throw new ArgumentException("No video device with moniker " + deviceMoniker);
            // Fixed capabilities, each at 15 frames per second; AForge reports the device's own.
            VideoCapabilities = new[]
            {
                new VideoCapabilities(160, 120, 15), new VideoCapabilities(320, 240, 15), new VideoCapabilities(640, 480, 15),
                new VideoCapabilities(800, 600, 15), new VideoCapabilities(1280, 720, 15)
            };
            // Starts at 160 by 120; in AForge it starts null, meaning the camera's default.
            VideoResolution = VideoCapabilities[0];
        }

        public VideoCapabilities[] VideoCapabilities { get; private set; }
        public VideoCapabilities VideoResolution { get; set; }

        public event NewFrameEventHandler NewFrame;

        public void Start()
        {
            if (_timer != null)
                return;
            _timer = new Timer(DeliverFrame, null, 0, 1000 / VideoResolution.AverageFrameRate);
        }

        public void Stop()
        {
            var timer = _timer;
            _timer = null;
            if (timer != null)
                timer.Dispose();
        }

        private void DeliverFrame(object state)
        {
            var handler = NewFrame;
            if (handler == null || _timer == null)
                return;
            var size = VideoResolution.FrameSize;
            using (var frame = new Bitmap(size.Width, size.Height))
            {
                using (var g = Graphics.FromImage(frame))
                {
                    // a moving bar, so that consecutive frames differ
                    g.Clear(Color.Black);
                    g.FillRectangle(Brushes.White, (_frameNumber++ * 8) % size.Width, 0, 8, size.Height);
                }
                handler(this, new NewFrameEventArgs(frame));
            }
        }
    }
}
