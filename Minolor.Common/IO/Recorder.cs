/*
 * Screen recording runs an external ffmpeg process that writes a desktop region to a temporary
 * video. Meanwhile NAudio captures the default speaker loopback and an optional microphone into
 * temporary WAV files. When that process exits, ffmpegProcess_Exited stops the audio, runs a
 * second ffmpeg that merges the temporary files into the destination while reporting progress,
 * then deletes them and raises RecordStopped. The same shared instance also loops a WAV file to a
 * chosen output device, records a microphone test file while raising a peak level per buffer, and
 * streams camera frames. Each activity has its own flag; restarting one that is running stops it
 * first, except the camera, which refuses.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using AForge.Video;
using AForge.Video.DirectShow;
using NAudio.CoreAudioApi;
using NAudio.Wave;
using Minolor.Common.Context;
using Minolor.Common.Loggers;


namespace Minolor.Common.IO
{
    using Log = Minolor.Common.Loggers.Log;

    public sealed class Recorder
    {
        private WaveOut waveOut;
        private string _fileName;
        private int recordDuration;
        private LoopStream loopStream;
        private Process _ffmpegProcess;
        private WaveInEvent waveInEvent;
        private StreamWriter _logWriter;
        private WaveFileReader waveReader;
        private static Recorder _instance;
        private readonly string _ffmpegPath;
        private WasapiLoopbackCapture loopback;
        private readonly string _dataDirectory;
        private WaveFileWriter loopbackWriter;
        private WaveFileWriter waveInWriter;
        private WaveIn voiceWaveIn;
        private WaveFileWriter voiceWaveInWriter;
        private bool _isInCaptureVideo;
        private bool _isInRecordingVoice;
        private bool _isInRecordingVideo;
        private bool _isInRecordingSpeaker;
        private VideoCaptureDevice captureVideoDevice;

        static Recorder()
        {
            // The static constructor runs on first use of Recorder, so the session must already
            // hold both directory keys. A null recorder directory makes Path.Combine throw, and
            // the type then fails to initialise.
            var dataDirectory = ClientContext.Current.Session["datadirectorykey"] as string;
            _instance = new Recorder(ClientContext.Current.Session["recorderDirectory"] as string, dataDirectory);
        }

        public static Recorder GetInstance()
        {
            return _instance;
        }


        /// <summary>
        /// Read only when StartVideoRecording builds ffmpeg's arguments, so a change applies to the
        /// next recording, not the running one.
        /// </summary>
        public byte FramePerSecond { get; set; }
        /// <summary>
        /// Checked when a recording starts and again in the Exited handler, before the microphone
        /// capture is stopped and added to the merge.
        /// </summary>
        public bool CanRecordMicrophone { get; set; }
        /// <summary>
        /// Read on every microphone buffer, so muting or unmuting takes effect in the middle of a
        /// recording.
        /// </summary>
        public bool MutedMicrophone { get; set; }

        public bool IsAvailable
        {
            get
            {
                return File.Exists(_ffmpegPath);
            }
        }
        
        public bool IsRecording
        {
            get
            {
                // Both the capture process and the later merge process are stored in
                // _ffmpegProcess, so this stays true while the merge runs.
                return _ffmpegProcess != null && !_ffmpegProcess.HasExited;
            }
        }

        private Recorder(string recorderDirectory, string dataDirectory)
        {
            FramePerSecond = 15;
            MutedMicrophone = false;
            CanRecordMicrophone = true;
            _dataDirectory = dataDirectory;
            _ffmpegPath = Path.Combine(recorderDirectory, "ffmpeg.exe");
        }



        public int GetMicrophoneDeviceNumber(string microphone)
        {
            // Matches when the given name contains the device's product name; for example
            // "Microphone (Headset)" matches a product named "Headset". The first match wins, and
            // no match returns 0, the same index as the first device.
            for (int i = 0; i < WaveIn.DeviceCount; i++)
            {
                var capabilities = WaveIn.GetCapabilities(i);
                if (microphone.Contains(capabilities.ProductName))
                {
                    return i;
                }
            }
            return 0;
        }
        public int GetSpeakerDeviceNumber(string speakerName)
        {
            // Unlike the microphone lookup, the device's product name must contain the argument.
            // An unmatched name also falls back to device 0.
            for (int i = 0; i < WaveOut.DeviceCount; i++)
            {
                if (WaveOut.GetCapabilities(i).ProductName.Contains(speakerName))
                {
                    return i;
                }
            }
            return 0;
        }
        

        public void StopVideoRecording()
        {
            try
            {
                _isInRecordingVideo = false;
                var captureRunning = IsRecording;
                // Writing "q" to standard input makes ffmpeg finish the file and exit, which
                // raises Exited and starts the merge.
                if(captureRunning)
                    _ffmpegProcess.StandardInput.WriteLine("q");

                // The Exited handler merges the temporary files and deletes them after the merge,
                // so they are deleted here only when no capture is running to need them.
                if (captureRunning)
                    return;
                var waveIn = Path.Combine(_dataDirectory, "tempWaveIn.wav");
                var capture = Path.Combine(_dataDirectory, "tempCapture.flv");
                var loopBack = Path.Combine(_dataDirectory, "tempLoopback.wav");

                if (File.Exists(waveIn))
                    File.Delete(waveIn);
                if (File.Exists(capture))
                    File.Delete(capture);
                if(File.Exists(loopBack))
                    File.Delete(loopBack);
            }
            catch (Exception ex)
            {
                Log.SetException(96007, "RECORDER_STOP_EXCEPTION_CODE", WhoisLog.Support, CategoryLog.Exceptions, ex.Message, ex.StackTrace);
            }
        }
        public void StartVideoRecording(string destinationFilePath, int x, int y, int width, int height, string microphone, string speaker)
        {
            try
            {
                // Starting while a capture runs stops the current one first.
                if (_isInRecordingVideo)
                {
                    StopVideoRecording();
                }
                _isInRecordingVideo = true;

                var hasMicrophone = !string.IsNullOrEmpty(microphone);
                var hasSpeaker = !String.IsNullOrEmpty(speaker);

                // The Exited handler later reads this as the merge output path.
                _fileName = destinationFilePath;

                // This ffmpeg grabs video only: a width×height desktop rectangle at (x, y),
                // without the cursor, at FramePerSecond, into tempCapture.flv. -y overwrites a
                // leftover temporary file. For example x=100, y=50, width=1280, height=720 gives
                // "-video_size 1280x720 -offset_x 100 -offset_y 50".
                var startInfo = new ProcessStartInfo
                {
                    CreateNoWindow = true,
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                    RedirectStandardError = true,
                    RedirectStandardInput = true,
                    FileName = _ffmpegPath,
                    Arguments = "-y "
                        + "-f gdigrab "
                        + "-draw_mouse 0 "
                        + "-framerate " + FramePerSecond + " "
                        + "-video_size " + width + "x" + height + " "
                        + "-offset_x " + x + " "
                        + "-offset_y " + y + " "
                        + "-i desktop "
                        + "-pix_fmt yuv420p "
                        + "-vcodec libx264 "
                        + "-crf 0 " //mp4 : 18 , flv : 0
                        + "-preset ultrafast "
                        + "-acodec pcm_s16le " 
                        + " \"" + Path.Combine(_dataDirectory, "tempCapture.flv") + "\"",
                };
                // The log is overwritten on each recording. It receives the output of both the
                // capture and merge processes and is closed by the Exited handler.
                _logWriter = new StreamWriter(Path.Combine(_dataDirectory, "ffmpegLog.log"), false);
                _ffmpegProcess = new Process { StartInfo = startInfo };
                // Without this the process never raises Exited, and no merge would happen.
                _ffmpegProcess.EnableRaisingEvents = true;
                _ffmpegProcess.ErrorDataReceived += ffmpegProcess_OutputDataReceived;
                _ffmpegProcess.OutputDataReceived += ffmpegProcess_OutputDataReceived;
                _ffmpegProcess.Exited += ffmpegProcess_Exited;
                _ffmpegProcess.Start();
                // Asynchronous reading sends each output line to the handler and keeps the
                // redirected pipes drained, so ffmpeg does not stall writing to them.
                _ffmpegProcess.BeginOutputReadLine();
                _ffmpegProcess.BeginErrorReadLine();

                if (hasSpeaker)
                {
                    var tempLoopback = Path.Combine(_dataDirectory, "tempLoopback.wav");
                    // The speaker name only decides whether loopback is captured; the default
                    // render device is used whatever name is given.
                    var speakerDefaultDevice = WasapiLoopbackCapture.GetDefaultLoopbackCaptureDevice();
                    loopback = new WasapiLoopbackCapture(speakerDefaultDevice);
                    loopback.DataAvailable += (s, e) =>
                    {
                        //sometimes an exception is thrown because the recorder file has been closed but the record method try to write for next data.So we must use try-catch block here for closing the record write stream
                        try
                        {
                            loopbackWriter.Write(e.Buffer, 0, e.BytesRecorded);
                            loopbackWriter.Flush();
                        }
                        catch (Exception)
                        {
                        }
                    };
                    // The writer exists before loopback.StartRecording runs further down, so the
                    // handler has somewhere to write from the first buffer.
                    loopbackWriter = new WaveFileWriter(tempLoopback, loopback.WaveFormat);
                }
                if (CanRecordMicrophone && hasMicrophone)
                {
                    var tempWaveIn = Path.Combine(_dataDirectory, "tempWaveIn.wav");
                    int microphoneNumber = GetMicrophoneDeviceNumber(microphone);
                    waveInEvent = new WaveInEvent();
                    waveInEvent.DeviceNumber = microphoneNumber;
                    // NAudio's two-argument WaveFormat is 16-bit PCM, here 44.1 kHz mono.
                    waveInEvent.WaveFormat = new WaveFormat(44100, 1);
                    waveInEvent.DataAvailable += (s, e) =>
                        {
                            try
                            {
                                if (MutedMicrophone)
                                {
                                    // Muting zeroes the samples instead of dropping the buffer, so
                                    // the WAV keeps growing in step with time, as silence.
                                    Array.Clear(e.Buffer, 0, e.BytesRecorded);
                                }
                                waveInWriter.Write(e.Buffer, 0, e.BytesRecorded);
                                waveInWriter.Flush();
                            }
                            catch (Exception exception)
                            {
                                Log.SetException(96004, "RECORDER_WAVE_IN_DATA_AVAILABLE_ERROR_EXCEPTION_CODE", WhoisLog.Support, CategoryLog.Exceptions, exception.Message, exception.StackTrace);
                            }
                        };
                    waveInWriter = new WaveFileWriter(tempWaveIn, waveInEvent.WaveFormat);
                    try
                    {
                        waveInEvent.StartRecording();
                    }
                    catch (Exception ex)
                    {
                        Log.SetException(96001, "RECORDER_UNABLE_TO_START_EXCEPTION_CODE", WhoisLog.Support, CategoryLog.Exceptions, ex.Message, ex.StackTrace);
                        // If the microphone cannot start, the screen capture is stopped and its
                        // Exited handler then runs the merge.
                        StopVideoRecording();
                    }
                }
                if (hasSpeaker)
                {
                    // Loopback starts last, after the microphone, just before RecordStarted is
                    // raised.
                    loopback.StartRecording();
                }
                OnRecordStarted();
            }
            catch (Exception ex)
            {
                Log.SetException(96001, "RECORDER_UNABLE_TO_START_EXCEPTION_CODE", WhoisLog.Support, CategoryLog.Exceptions, ex.Message, ex.StackTrace);
            }
        }

        public bool StartPlaySoundLoop(string filePath, string speaker)
        {
            try
            {
                // Returns false without touching any device when the file is missing or no speaker
                // is named.
                if (!File.Exists(filePath) || String.IsNullOrEmpty(speaker))
                {
                    return false;
                }

                if(_isInRecordingSpeaker)
                {
                    StopPlaySoundLoop();
                }
                _isInRecordingSpeaker = true;

                waveReader = new WaveFileReader(filePath);
                loopStream = new LoopStream(waveReader);

                waveOut = new WaveOut();
                // An unmatched speaker name plays to device 0.
                var speakerDevice = GetSpeakerDeviceNumber(speaker);
                waveOut.DeviceNumber = speakerDevice;
                waveOut.Init(loopStream);
                // The handler only logs a playback error; it does not clear _isInRecordingSpeaker.
                waveOut.PlaybackStopped += WaveOut_PlaybackStopped;
                waveOut.Play();
                return true;
            }
            catch (Exception )
            {
                _isInRecordingSpeaker = false;
                return false;
            }

        }

        private void WaveOut_PlaybackStopped(object sender, StoppedEventArgs e)
        {
            if (e.Exception != null)
            {
                    Log.SetException(95001, "WAVEOUT_PLAYBACKSTOPPED_EXCEPTION_CODE", WhoisLog.Support, CategoryLog.Exceptions, e.Exception.Message, e.Exception.StackTrace);
            }
        }
        public bool StopPlaySoundLoop()
        {
            try
            {
                _isInRecordingSpeaker = false;
                // Nothing playing counts as success. Otherwise the output is stopped before the
                // reader is closed, so playback no longer reads from it.
                if (waveOut == null)
                {
                    return true;
                }
                waveOut.Stop();
                waveReader.Close();
                waveReader.Dispose();
                waveOut.Dispose();
                waveReader = null;
                waveOut = null;
                return true;
            }
            catch (Exception )
            {
                return false;
            }
        }
        


        public bool StartVoiceRecording(string testWaveFilePath , string currentMicrophone)
        {
            try
            {
                if (String.IsNullOrEmpty(currentMicrophone))
                     return false;

                if (_isInRecordingVoice)
                {
                    StopVoiceRecording();
                }
                _isInRecordingVoice = true;

                // GetInstance returns this same shared object, so the lookup is the one used by
                // video recording.
                int microphoneNumber = GetInstance().GetMicrophoneDeviceNumber(currentMicrophone);
                voiceWaveIn = new WaveIn();
                voiceWaveIn.DeviceNumber = microphoneNumber;
                voiceWaveIn.WaveFormat = new WaveFormat(44100, 1);

                // The test file is created before recording starts and is extended on every
                // buffer.
                voiceWaveInWriter = new WaveFileWriter(testWaveFilePath, voiceWaveIn.WaveFormat);

                voiceWaveIn.DataAvailable += (s, e) =>
                    {
                        voiceWaveInWriter.Write(e.Buffer, 0, e.BytesRecorded);
                        voiceWaveInWriter.Flush();

                        float max = float.MinValue;
                        float min = float.MaxValue;
                        // Each sample is two little-endian bytes. Casting to short restores the
                        // sign, and dividing by 32768 scales it to -1..1; bytes 0x00, 0x40 give
                        // 16384, which is 0.5.
                        for (int index = 0; index < e.BytesRecorded; index += 2)
                        {
                            var newVal = (short)((e.Buffer[index + 1] << 8) | e.Buffer[index + 0]) / 32768f;
                            if (newVal > max)
                            {
                                max = newVal;
                            }
                            if (newVal < min)
                            {
                                min = newVal;
                            }
                        }
                        // The peak is the larger of the highest sample and the magnitude of the
                        // lowest. Samples reaching 0.5 and -0.75 give 75, and -32768 gives 100.
                        var level = (int)(Math.Max(max, Math.Abs(min)) * 100);
                        OnVoiceLevelChanged(new VoiceLevelEventArgs(level));
                    };
                voiceWaveIn.StartRecording();
                return true;
            }
            catch (Exception ex)
            {
                Log.SetException(96008, "RECORDER_START_VOICE_RECORDING_EXCEPTION_CODE", WhoisLog.Support, CategoryLog.Exceptions, ex.Message, ex.StackTrace);
                _isInRecordingVoice = false;
                return false;
            }

        }
        public bool StopVoiceRecording()
        {
            try
            {
                _isInRecordingVoice = false;

                // Returns true even when nothing was recording.
                if (voiceWaveIn != null)
                {
                    voiceWaveIn.StopRecording();
                    voiceWaveInWriter.Close();
                    voiceWaveInWriter.Dispose();
                    voiceWaveIn.Dispose();
                    voiceWaveInWriter = null;
                    voiceWaveIn = null;
                }
                return true;
            }
            catch (Exception ex)
            {
                Log.SetException(96009, "RECORDER_STOP_VOICE_RECORDING_EXCEPTION_CODE", WhoisLog.Support, CategoryLog.Exceptions, ex.Message, ex.StackTrace);
                return false;
            }
        }

       



        public IEnumerable<FilterInfo> GetInputCamreas()
        {
            // Lists DirectShow video input devices; StartCaptureCamera looks cameras up by name
            // from this list.
            return new FilterInfoCollection(FilterCategory.VideoInputDevice).OfType<FilterInfo>();
        }
        public bool StartCaptureCamera(string camera)
        {
            try
            {
                if (string.IsNullOrEmpty(camera))
                    return false;

                if (_isInCaptureVideo)
                {
                    return false;
                }

                // The name match ignores case. If two devices share a name, SingleOrDefault
                // throws, and the catch returns false.
                var device = GetInputCamreas().SingleOrDefault(s => s.Name.ToLower().Equals(camera.ToLower()));
                if (device == null)
                {
                    return false;
                }
                _isInCaptureVideo = true;
                captureVideoDevice = new VideoCaptureDevice(device.MonikerString);
                /* Resolutions : index>   least=0  :::: 2  :::: 4=max   */
                captureVideoDevice.VideoResolution = captureVideoDevice.VideoCapabilities[Math.Min(2, captureVideoDevice.VideoCapabilities.Length - 1)];
                captureVideoDevice.NewFrame += (s, e) =>
                    {
                        OnVideoFrameCaptured(new CaptureFrameEventArgs(e.Frame));
                    };
                captureVideoDevice.Start();

                return true;
            }
            catch (Exception ex)
            {
                Log.SetException(96010, "RECORDER_START_CAPTURE_VIDEO_EXCEPTION_CODE", WhoisLog.Support, CategoryLog.Exceptions, ex.Message, ex.StackTrace);
                captureVideoDevice = null;
                _isInCaptureVideo = false;
                return false;
            }
        }
        public bool StopCaptureCamera()
        {
            try
            {
                // Returns false when no capture is running, so callers can tell nothing was
                // stopped.
                if (!_isInCaptureVideo)
                {
                    return false;
                }
                captureVideoDevice.Stop();
                captureVideoDevice = null;
                _isInCaptureVideo = false;
                return true;
            }
            catch (Exception ex)
            {
                _isInCaptureVideo = false;
                Log.SetException(96011, "RECORDER_STOP_CAPTURE_VIDEO_EXCEPTION_CODE", WhoisLog.Support, CategoryLog.Exceptions, ex.Message, ex.StackTrace);
                return false;
            }
        }

        public IEnumerable<string> GetSpeakers()
        {
            if (WaveOut.DeviceCount == 0)
            {
                return Enumerable.Empty<string>();
            }
            // Names are stored in device order, so position i is the device number
            // GetSpeakerDeviceNumber would return for it.
            var speakerNames = new string[WaveOut.DeviceCount];
            for (int i = 0; i < WaveOut.DeviceCount; i++)
            {
                var capability = WaveOut.GetCapabilities(i);
                speakerNames[i] = capability.ProductName;
            }
            return speakerNames;
        }

        public event EventHandler<CaptureFrameEventArgs> VideoFrameCaptured;

        private void OnVideoFrameCaptured(CaptureFrameEventArgs e)
        {
            if (VideoFrameCaptured != null)
            {
                VideoFrameCaptured(this, e);
            }
        }

        public event EventHandler<VoiceLevelEventArgs> VoiceLevelChanged;

        private void OnVoiceLevelChanged(VoiceLevelEventArgs e)
        {
            if (VoiceLevelChanged != null)
            {
                VoiceLevelChanged(this, e);
            }
        }

        public event EventHandler<ProgressEventArgs> Progress;

        private void OnProgress(ProgressEventArgs e)
        {
            if (Progress != null)
            {
                Progress(this, e);
            }
        }

        public event EventHandler RecordStopped;

        private void OnRecordStopped()
        {
            if (RecordStopped != null)
            {
                RecordStopped(this, new EventArgs());
            }
        }
        public event EventHandler RecordStarted;

        private void OnRecordStarted()
        {
            if (RecordStarted != null)
            {
                RecordStarted(this, new EventArgs());
            }
        }

        
        private void ffmpegProcess_OutputDataReceived(object sender, DataReceivedEventArgs e)
        {
            try
            {
                // Lines from the capture process go to the log unparsed.
                _logWriter.WriteLine(e.Data);
            }
            catch (Exception ex)
            {
                Log.SetException(96003, "RECORDER_DATA_RECEIVED_ERROR_EXCEPTION_CODE", WhoisLog.Support, CategoryLog.Exceptions, ex.Message, ex.StackTrace);
            }
        }
        private void ffmpegProcess2_OutputDataReceived(object sender, DataReceivedEventArgs e)
        {
            try
            {
                // e.Data is null when the stream ends, and lines may arrive after the log has been
                // closed, so both cases are skipped.
                if (_logWriter == null || String.IsNullOrEmpty(e.Data)) return;
                _logWriter.WriteLine(e.Data);
                
                // A line such as "  Duration: 00:01:30.50, start: ..." yields "00:01:30.50", or 90
                // seconds. Each Duration line overwrites the previous one, so the last input
                // reported sets recordDuration.
                if (e.Data.StartsWith("  Duration: "))
                {
                    int startIndexOfDuration = "  Duration: ".Length;
                    int indexOfDurationEnd = e.Data.IndexOf(',', startIndexOfDuration);
                    var durationString = e.Data.Substring(startIndexOfDuration, indexOfDurationEnd - startIndexOfDuration);
                    var durationTime = TimeSpan.Parse(durationString);
                    recordDuration = (int)durationTime.TotalSeconds;
                }
                else if (e.Data.StartsWith("frame="))
                {
                    int startIndexOfSize = e.Data.IndexOf("time=") + "time=".Length;
                    int indexOfTimeEnd = e.Data.IndexOf(' ', startIndexOfSize);
                    var timeString = e.Data.Substring(startIndexOfSize, indexOfTimeEnd - startIndexOfSize);
                    var durationTime = TimeSpan.Parse(timeString);
                    // The int cast applies to TotalSeconds before multiplying, so the math is
                    // integer: time=00:00:45.00 against a 90-second duration gives 45*100/90 = 50.
                    var percentage = (int)durationTime.TotalSeconds * 100 / recordDuration;
                    OnProgress(new ProgressEventArgs(percentage));
                    
                }
            }
            catch (Exception ex)
            {
                Log.SetException(96006, "RECORDER_OUTPUT_DATA_RECEIVED_ERROR_EXCEPTION_CODE", WhoisLog.Support, CategoryLog.Exceptions, ex.Message, ex.StackTrace);
            }
        }
        /// <summary>
        /// The merge runs inside this handler. The audio writers are stopped and disposed first, so
        /// their WAV headers are complete before the second ffmpeg reads them.
        /// </summary>
        private void ffmpegProcess_Exited(object sender, EventArgs e)
        {
            try
            {
                if(loopback!=null)
                    loopback.StopRecording();
                string comment = "";
                if (CanRecordMicrophone && waveInEvent != null)
                {
                    waveInEvent.StopRecording();
                    comment = "waveIn size is " + (waveInWriter.Length / 1024f / 1024f) + " MBs";
                    waveInWriter.Close();
                    waveInWriter.Dispose();
                    waveInEvent.Dispose();
                }

                if(loopback!=null)
                {
                    comment += "\nloopback size is " + (loopbackWriter.Length / 1024f / 1024f) + " MBs";
                    loopbackWriter.Close();
                    loopbackWriter.Dispose();
                    loopback.Dispose();
                }


                // Inputs are listed as loopback, then microphone, then screen video. The amix
                // filter is added only when both the microphone and loopback WAV inputs are present;
                // duration=first ends the mix with the first input.
                var parameters = "-y ";
                // Captured before loopback is set to null below, because the amix decision for the
                // microphone input still needs it.
                var hasLoopback = loopback != null;

                if(loopback!=null)
                {
                    parameters += "-i \"" + Path.Combine(_dataDirectory, "tempLoopback.wav") + "\" ";
                    loopback = null;
                }
                if (CanRecordMicrophone && waveInEvent!=null)
                {
                    parameters += "-i \"" + Path.Combine(_dataDirectory, "tempWaveIn.wav") + "\" ";
                    if (hasLoopback)
                        parameters += "-filter_complex amix=inputs=2:duration=first ";
                    // Clearing loopback and waveInEvent means the next recording starts without
                    // stale captures.
                    waveInEvent = null;
                }

                parameters += "-i \"" + Path.Combine(_dataDirectory, "tempCapture.flv") + "\" ";

                parameters += " \"" + _fileName + "\"";

                var mergingStartInfo = new ProcessStartInfo
                {
                    CreateNoWindow = true,
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                    RedirectStandardError = true,
                    RedirectStandardInput = true,
                    FileName = _ffmpegPath,
                    Arguments = parameters,
                };
                // The merge process has no Exited handler, so this method does not run again when
                // the merge ends.
                _ffmpegProcess = new Process { StartInfo = mergingStartInfo };
                _ffmpegProcess.EnableRaisingEvents = true;
                _ffmpegProcess.ErrorDataReceived += ffmpegProcess2_OutputDataReceived;
                _ffmpegProcess.OutputDataReceived += ffmpegProcess2_OutputDataReceived;
                _ffmpegProcess.Start();
                _ffmpegProcess.BeginOutputReadLine();
                _ffmpegProcess.BeginErrorReadLine();

                // Blocks until the merge ends, so the temporary files are not deleted while ffmpeg
                // still reads them.
                _ffmpegProcess.WaitForExit();
                _logWriter.Close();
                _logWriter = null;
                // File.Delete ignores files that do not exist, so a missing microphone or loopback
                // file is harmless here.
                File.Delete(Path.Combine(_dataDirectory, "tempCapture.flv")); //ScreenCapture
                File.Delete(Path.Combine(_dataDirectory, "tempLoopback.wav"));
                File.Delete(Path.Combine(_dataDirectory, "tempWaveIn.wav"));
                OnRecordStopped();
            }
            catch (Exception ex)
            {
                Log.SetException(96002, "RECORDER_EXIT_WITH_ERROR_EXCEPTION_CODE", WhoisLog.Support, CategoryLog.Exceptions, ex.Message, ex.StackTrace);
            }
            finally
            {
                // Closes the log when an exception skipped the normal close above.
                if (_logWriter != null)
                {
                    _logWriter.Close();
                    _logWriter = null;
                }
            }

        }

    }

    public class VoiceLevelEventArgs : EventArgs
    {
        /// <summary>
        /// Level is the per-buffer peak from StartVoiceRecording, on a 0–100 scale.
        /// </summary>
        public VoiceLevelEventArgs(int level)
        {
            Level = level;
        }

        public int Level { get; private set; }
    }
}
