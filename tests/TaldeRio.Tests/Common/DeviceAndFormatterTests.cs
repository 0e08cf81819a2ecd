using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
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
                recorder.StopCaptureCamera();
            }
        }

        /// <summary>
        /// A response built for the integration peer reads back through the Selvotia formatter,
        /// which lower-cases the whole text and drops the @@@@ and $$$$ markers.
        /// </summary>
        [Fact]
        public void SelvotiaMessagesGoToJsonTextAndBackToJsonObjects()
        {
            var text = TransmissionManager.ParseSelvotiaMessageToJson("7", new Dictionary<string, Dictionary<string, string>>
            {
                { "GetState", new Dictionary<string, string> { { "State", "Ready" }, { "MonitorId", "1" }, { "Path", "C:\\a \"b\"" } } },
                { "Kill", null }
            });

            Assert.StartsWith("@@@@{\"ID\":\"7\",", text);
            Assert.EndsWith("$$$$", text);
            JObject json = new ChannelMessage(text, "peer", "client").Convert(new SelvotiaJsonMessageFormatter());
            Assert.Equal("7", (string)json["id"]);
            Assert.Equal("ready", (string)json["commandresponselist"][0]["parameters"]["state"]);
            Assert.Equal("c:\\a \"b\"", (string)json["commandresponselist"][0]["parameters"]["path"]);
            Assert.Equal("kill", (string)json["commandresponselist"][1]["title"]);
            Assert.Equal(string.Empty, TransmissionManager.ParseSelvotiaMessageToJson("7"));
        }
    }
}
