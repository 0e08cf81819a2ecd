/*
 * Tests of Minolor.Common's recorder and of the Selvotia message formatter, each run after
 * CommonSetup.Init has registered the dependencies and named a temporary data and recorder
 * directory. The camera test collects frame widths from VideoFrameCaptured, the recording test
 * stands in a shell script for ffmpeg and waits for RecordStopped, and the formatter test builds a
 * Selvotia text and reads it back as JSON. The recorder tests detach their handlers in finally, so
 * a failing assert leaves no handler behind.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Minolor.Common.Formatters;
using Minolor.Common.Formatters.Json;
using Minolor.Common.IO;
using Minolor.Common.Messaging;
using Minolor.Common.Network;
using Newtonsoft.Json.Linq;
using Xunit;

namespace TaldeRio.Tests.Common
{
    public class DeviceAndFormatterTests
    {
        /// <summary>
        /// xUnit makes a new instance for each test, but Init returns its first directory on later
        /// calls, so every test here uses the same directory.
        /// </summary>
        public DeviceAndFormatterTests()
        {
            CommonSetup.Init();
        }

        /// <summary>The cameras are the AForge stand-in's (stubs/AForge).</summary>
        [Fact]
        public void RecorderCapturesFramesFromACameraChosenByName()
        {
            var recorder = Recorder.GetInstance();
            var camera = recorder.GetInputCamreas().First().Name;
            var frameWidths = new BlockingCollection<int>();
            EventHandler<CaptureFrameEventArgs> handler = (s, e) => frameWidths.Add(e.Frame.Width);
            recorder.VideoFrameCaptured += handler;
            try
            {
                // An unknown name is refused, an upper-cased name is still matched, and a second
                // start while that camera runs is refused.
                Assert.False(recorder.StartCaptureCamera("no such camera"));
                Assert.True(recorder.StartCaptureCamera(camera.ToUpper()));
                Assert.False(recorder.StartCaptureCamera(camera));
                int width;
                Assert.True(frameWidths.TryTake(out width, 5000));
                Assert.Equal(640, width);
                Assert.True(recorder.StopCaptureCamera());
            }
            finally
            {
                recorder.VideoFrameCaptured -= handler;
                // Stopping again here keeps the camera from running on when an assert above has
                // failed.
                recorder.StopCaptureCamera();
            }
        }

        /// <summary>
        /// A stopped screen recording is merged from its temporary capture into the file asked for.
        /// ffmpeg is played by a script in the recorder directory: the capture writes its file and
        /// waits for the "q" line, the merge copies its input to its output.
        /// </summary>
        [Fact]
        public void AStoppedScreenRecordingIsMergedIntoTheFileAskedFor()
        {
            var directory = CommonSetup.Init();
            var ffmpeg = Path.Combine(directory, "ffmpeg.exe");
            // The loop leaves $last at the final argument. A call whose second argument is -f
            // writes "frames" there and blocks on a line from stdin; any other call copies its
            // third argument to $last.
            File.WriteAllText(ffmpeg, "#!/bin/sh\nfor last; do :; done\n"
                                      + "if [ \"$2\" = -f ]; then echo frames > \"$last\"; read q; else cp \"$3\" \"$last\"; fi\n");
            // The script has to be executable to be started under the name ffmpeg.exe.
            Process.Start("chmod", "+x \"" + ffmpeg + "\"").WaitForExit();
            var recorder = Recorder.GetInstance();
            var stopped = new ManualResetEventSlim();
            EventHandler onStopped = (s, e) => stopped.Set();
            recorder.RecordStopped += onStopped;
            try
            {
                var target = Path.Combine(directory, "recording.flv");
                var capture = Path.Combine(directory, "tempCapture.flv");
                recorder.StartVideoRecording(target, 0, 0, 640, 360, "", "");
                // Stopping only after the capture file exists makes sure the capture process is
                // running and waiting for its "q" line.
                Assert.True(SpinWait.SpinUntil(() => File.Exists(capture), 5000));

                recorder.StopVideoRecording();

                Assert.True(stopped.Wait(10000));
                Assert.Equal("frames\n", File.ReadAllText(target));
                Assert.False(File.Exists(capture));
            }
            finally
            {
                recorder.RecordStopped -= onStopped;
                File.Delete(ffmpeg);
            }
        }

        /// <summary>
        /// A response built for the integration peer reads back through the Selvotia formatter,
        /// which lower-cases the whole text and drops the @@@@ and $$$$ markers.
        /// </summary>
        [Fact]
        public void SelvotiaMessagesGoToJsonTextAndBackToJsonObjects()
        {
            // Each key is a command title with its parameters; "Kill" has none, and the Path value
            // checks that backslashes and quotes survive.
            var text = TransmissionManager.ParseSelvotiaMessageToJson("7", new Dictionary<string, Dictionary<string, string>>
            {
                { "GetState", new Dictionary<string, string> { { "State", "Ready" }, { "MonitorId", "1" }, { "Path", "C:\\a \"b\"" } } },
                { "Kill", null }
            });

            Assert.StartsWith("@@@@{\"ID\":\"7\",", text);
            Assert.EndsWith("$$$$", text);
            JObject json = new ChannelMessage(text, "peer", "client").Convert(new SelvotiaJsonMessageFormatter());
            Assert.Equal("7", (string)json["id"]);
            // "Ready" comes back as "ready", because the formatter lower-cases the whole text.
            Assert.Equal("ready", (string)json["commandresponselist"][0]["parameters"]["state"]);
            Assert.Equal("c:\\a \"b\"", (string)json["commandresponselist"][0]["parameters"]["path"]);
            Assert.Equal("kill", (string)json["commandresponselist"][1]["title"]);
            // With no commands, the result is an empty string.
            Assert.Equal(string.Empty, TransmissionManager.ParseSelvotiaMessageToJson("7"));
        }
    }
}
