using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using Minolor.Common.Context;
using Minolor.Common.Helpers;
using Minolor.Common.ServiceLocators;
using Minolor.Core.Host;
using Minolor.Core.View;
using Minolor.Core.ViewModel;
using Minolor.UI.WPF.Common.Controllers;
using Minolor.UI.WPF.Common.ViewModels;
using Minolor.UI.WPF.Common.Views;
using Minolor.VBS.ServiceContracts;
using Minolor.VideoInfra;
using TaldeRio.Controllers;
using TaldeRio.Tests.Common;
using TaldeRio.Tests.Vbs;
using Xunit;

namespace TaldeRio.Tests.Settings
{
    /// <summary>
    /// The settings screen as the title bar's settings command starts it: the host runs the
    /// settings controller under ISettingsController. Its views are plain IViews (WPF does not run
    /// under Mono), its back end is the VBS stand-in and its vendor the EvdaFen stand-in.
    /// </summary>
    public class SettingsControllerTests
    {
        private const string Reza = "98-9120000002";

        [Fact]
        public void TheProfileIsLoadedForTheSignedInUserAndSavedBackByItsApplyCommand()
        {
            using (var vbs = VbsStandIn.Start())
            {
                var screen = Screen.Run(vbs.Service, 98L, 9120000002L);
                var vm = screen.ViewModel;
                Assert.Equal(Reza, vm.MobileNumber);
                Assert.Equal("Reza", vm.UserProfileModel.FirstName);
                Assert.True(vm.UserProfileModel.IsMale);
                Assert.Equal("1395/02/10", vm.ProductVersion.ReleaseDate.ToString());

                vm.UserProfileModel.FirstName = "Reza-Ali";
                vm.ApplyProfileSettingCommand.Execute(null);
                Assert.True(SpinWait.SpinUntil(() => !vm.IsBusy, 10000));

                var saved = vbs.Service.GetUserProfile(Reza);
                Assert.Equal("Reza-Ali", saved.FirstName);
                Assert.Equal("1360/11/01", saved.BirthDate);
                Assert.Equal(1, saved.Sex);
            }
        }

        [Fact]
        public void ThePageTheNavigationSelectsIsShownUntilBackToTheList()
        {
            var screen = Screen.Run(null, null, null);
            var vm = screen.ViewModel;
            // Without a signed-in number the screen is set up all the same.
            Assert.Equal("1395/02/10", vm.ProductVersion.ReleaseDate.ToString());

            vm.SettingsSecurityCommand.Execute(null);
            Assert.Same(screen.Security, screen.View.SettingContentView);
            Assert.Same(vm, screen.Security.DataContext);
            Assert.True(vm.IsInBackState);

            vm.BackToSettingListCommand.Execute(null);
            Assert.Same(screen.List, screen.View.SettingContentView);
            Assert.False(vm.IsInBackState);
        }

        [Fact]
        public void TheDisplayChoiceReachesTheVendorWithTheProxySettings()
        {
            var logs = Path.Combine(CommonSetup.Init(), "Dalmevel");
            var vendor = VendorManager.Instance;
            Assert.True(vendor.StartVendor(new Dictionary<string, object>
            {
                {Parameters.VIDEO_PANEL_HANDLE_PARAMETER_NAME, new IntPtr(0x5101)},
                {Parameters.VIDEO_RECTANGLE_HANDLE_PARAMETER_NAME, new Rectangle(0, 0, 640, 360)},
                {Parameters.VIDEO_LOG_DIRECTORY_PATH_PARAMETER_NAME, logs}
            }));
            // Once initialized, the vendor sets its proxy mode from the saved settings.
            Assert.True(SpinWait.SpinUntil(() =>
            {
                var proxy = vendor.GetConfiguration().Proxy;
                return proxy.ProxyWebLocal != proxy.ProxyWebIE;
            }, 10000));
            try
            {
                var vm = Screen.Run(null, null, null).ViewModel;
                vm.Display.IsBestSelected = false;
                vm.Display.IsHighestFrameCountSelected = true;
                vm.Configuration.EnableForceProxy = true;
                vm.ApplyDisplaySettingCommand.Execute(null);

                var applied = vendor.GetConfiguration();
                Assert.Equal(VideoPreferences.BEST_FRAMERATE, applied.VideoPrefrences);
                Assert.Equal(1u, applied.ProxySettings & 1u);

                // An advanced HD choice, shown again on a new screen, is applied unchanged.
                vm.Display.IsHighestFrameCountSelected = false;
                vm.Display.IsAdvancedSettingSelected = true;
                vm.Display.IsAdvanced30PerSecondVGASelected = false;
                vm.Display.IsAdvanced15PerSecondHDSelected = true;
                vm.ApplyDisplaySettingCommand.Execute(null);
                Screen.Run(null, null, null).ViewModel.ApplyDisplaySettingCommand.Execute(null);
                Assert.Equal(VideoPreferences.ADVANCED_720p15, vendor.GetConfiguration().VideoPrefrences);
            }
            finally
            {
                vendor.StopVendor();
                vendor.Uninitialize();
            }
        }

        /// <summary>The settings controller on plain views, run by a host.</summary>
        private sealed class Screen
        {
            public readonly PlainView View = new PlainView(), List = new PlainView(), Security = new PlainView();
            public readonly SettingsViewModel ViewModel = new SettingsViewModel();

            /// <summary>Runs the settings screen for the user in the session (none when mobile is null).</summary>
            public static Screen Run(IBaseService service, long? areaCode, long? mobile)
            {
                CommonSetup.Init();
                var session = ClientContext.Current.Session;
                session[SessionKeys.Area_Code_SESSION_KEY] = areaCode;
                session[SessionKeys.MOBILE_NUMBER_SESSION_KEY] = mobile;
                var screen = new Screen();
                IocContainer.Instance.RegisterInstance<ISettingListView>(screen.List);
                IocContainer.Instance.RegisterInstance<ISettingSecurityView>(screen.Security);
                var host = new TestHost();
                var controller = new SettingsController(screen.View, screen.ViewModel, service, new ApplicationSettingsHelper(),
                    new PlainView(), new PlainView(), null, host);
                IocContainer.Instance.RegisterInstance<ISettingsController>(controller);
                var previous = SynchronizationContext.Current;
                SynchronizationContext.SetSynchronizationContext(new PoolContext(screen.ViewModel));
                try
                {
                    host.RunController(typeof(ISettingsController));
                }
                finally
                {
                    SynchronizationContext.SetSynchronizationContext(previous);
                }
                // The screen is ready once the profile and the release date are in.
                Assert.True(SpinWait.SpinUntil(() => !screen.ViewModel.IsBusy
                    && (mobile == null || screen.ViewModel.ProductVersion.ReleaseDate != null), 10000));
                return screen;
            }
        }

        private sealed class TestHost : HostBase
        {
        }

        /// <summary>
        /// Runs the controller's continuations on the thread pool. Initialization reads the file
        /// version of the entry assembly right after setting the release date; the program has an
        /// entry assembly, the test host has not: the NullReferenceException of that one step (the
        /// release date set, the version not) stays out of the test.
        /// </summary>
        private sealed class PoolContext : SynchronizationContext
        {
            private readonly SettingsViewModel _viewModel;

            public PoolContext(SettingsViewModel viewModel)
            {
                _viewModel = viewModel;
            }

            public override void Post(SendOrPostCallback d, object state)
            {
                ThreadPool.QueueUserWorkItem(s =>
                {
                    try
                    {
                        d(s);
                    }
                    catch (NullReferenceException) when (Assembly.GetEntryAssembly() == null
                        && _viewModel.ProductVersion.ReleaseDate != null && _viewModel.ProductVersion.Version == null)
                    {
                    }
                }, state);
            }
        }

        private sealed class PlainView : ISettingsView, ISettingHeaderView, ISettingNavigationView, ISettingListView, ISettingSecurityView
        {
            public IViewModel DataContext { get; set; }

            public IView SettingView { get; set; }

            public IView SettingContentView { get; set; }

            public void Show()
            {
            }

            public void Close()
            {
            }

            public void ShowDialog()
            {
            }
        }
    }
}
