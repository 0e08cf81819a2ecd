using System;
using System.Net;
using System.Net.Sockets;
using Minolor.Common.Data.Model;
using Minolor.Common.Date;
using Minolor.Common.Event;
using Minolor.Common.Events;
using Minolor.Common.Helpers;
using Minolor.Common.Network;
using Minolor.Common.ServiceLocators;
using Xunit;

namespace TaldeRio.Tests.Common
{
    public class ServicesTests
    {
        public ServicesTests()
        {
            CommonSetup.Init();
        }

        [Fact]
        public void SavedSettingAndUserAreLoadedByAnotherHelper()
        {
            var saver = IocContainer.Instance.Resolve<IApplicationSettingsHelper>();
            var setting = saver.GetSetting();
            setting.Language = "fa-IR";
            setting.RecordFramePerSecond = 24;
            saver.SaveSetting(setting);
            saver.SaveUser(new User { MobileNumber = "09120000001", AreaCode = "98" });

            var loader = IocContainer.Instance.Resolve<IApplicationSettingsHelper>();
            Assert.Equal("09120000001", loader.GetUser().MobileNumber);
            Assert.Equal("98", loader.GetUser().AreaCode);
            Assert.Equal("fa-IR", loader.GetSetting().Language);
            Assert.Equal(24, loader.GetSetting().RecordFramePerSecond);
        }

        [Fact]
        public void PublishedEventsReachSubscribersUntilTheyUnsubscribe()
        {
            var received = 0;
            Action<bool> handler = signedOut => received += signedOut ? 1 : 0;
            EventAggregatorManager.Current.GetEvent<UserSignedOutEvent>().Subscribe(handler);
            EventAggregatorManager.Current.GetEvent<UserSignedOutEvent>().Publish(true);
            EventAggregatorManager.Current.GetEvent<UserSignedOutEvent>().UnSubscribe(handler);
            EventAggregatorManager.Current.GetEvent<UserSignedOutEvent>().Publish(true);

            Assert.Equal(1, received);
        }

        [Fact]
        public void PersianDatesConvertBothWaysAndParse()
        {
            var date = new PersianDate(new DateTime(2016, 1, 21, 18, 30, 0));

            Assert.Equal("1394/11/01", date.ToString());
            Assert.Equal("پنجشنبه 1 بهمن 1394", date.ToLongDateString());
            Assert.Equal(new DateTime(2016, 1, 21), PersianDate.Parse("1394/11/1").ToDateTime());
            Assert.True(PersianDate.Parse("1394/11/01") == date);
            Assert.Throws<FormatException>(() => PersianDate.Parse("1394-11-01"));
        }

        [Fact]
        public void TcpPortCheckSeesAnOpenAndAClosedLoopbackPort()
        {
            var checker = IocContainer.Instance.Resolve<INetworkChecker>();
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;

            Assert.True(checker.CheckUrlTcpPort("127.0.0.1", port));
            listener.Stop();
            Assert.False(checker.CheckUrlTcpPort("127.0.0.1", port));
        }
    }
}
