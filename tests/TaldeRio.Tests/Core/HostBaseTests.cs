/*
 * Checks two things about HostBase. The first runs Deploy in a separate AppDomain whose base
 * directory holds copies of the test files minus the WPF and plug-in assemblies, and reads its
 * registrations back as one joined string. The second runs a controller by its interface type and
 * checks that its close command clears the view. The nested runner, host, controller and view
 * types are the fixtures for these two tests.
 */
using System;
using System.IO;
using Minolor.Common.Network;
using Minolor.Common.ServiceLocators;
using Minolor.Core.Controller;
using Minolor.Core.Host;
using Minolor.Core.View;
using Minolor.Core.ViewModel;
using Xunit;

namespace TaldeRio.Tests.Core
{
    public class HostBaseTests
    {
        /// <summary>
        /// Deploy scans the Minolor*.dll files of the base directory. Mono has no WPF, so the WPF
        /// assemblies among them (Minolor.UI.WPF.*, the Minolor.Module* plug-ins) cannot list their
        /// types here: the host runs in a domain of its own whose base directory holds the test's
        /// files without them.
        /// </summary>
        [Fact]
        public void DeployRegistersTheDependencyTypesOfTheMinolorAssemblies()
        {
            // A fresh random directory under the temp path keeps runs from sharing or overwriting
            // each other's copies.
            var dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            foreach (var file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory))
            {
                var name = Path.GetFileName(file);
                // Matching is case-insensitive, so both "Minolor.UI.WPF.x.dll" and
                // "minolor.module.y.dll" are left out.
                if (!name.StartsWith("Minolor.UI.WPF", StringComparison.OrdinalIgnoreCase)
                    && !name.StartsWith("Minolor.Module", StringComparison.OrdinalIgnoreCase))
                    File.Copy(file, Path.Combine(dir, name));
            }
            // The new domain reuses this domain's configuration file, so Deploy sees the same
            // settings with the reduced set of assemblies.
            var domain = AppDomain.CreateDomain("deploy", null, new AppDomainSetup
            {
                ApplicationBase = dir,
                ConfigurationFile = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile
            });
            try
            {
                // DeployRunner derives from MarshalByRefObject, so this returns a proxy and Deploy
                // runs inside the new domain against that domain's own static IocContainer.
                var runner = (DeployRunner)domain.CreateInstanceAndUnwrap(typeof(DeployRunner).Assembly.FullName, typeof(DeployRunner).FullName);
                // Each field of the string is checked in turn: Deploy returned true, IHost
                // resolves to the deploying host, INetworkChecker's implementation is named
                // NetConnectionChecker, two INetworkChecker resolves give different objects, and
                // NetworkStatusEvent resolves to one shared instance.
                Assert.Equal("True|True|NetConnectionChecker|True|True", runner.Deploy());
            }
            finally
            {
                // The domain is unloaded before its base directory is deleted, because it loaded
                // assemblies from there.
                AppDomain.Unload(domain);
                Directory.Delete(dir, true);
            }
        }

        /// <summary>
        /// The settings controller is run under its interface but closes itself by its own type:
        /// the host still finds and destroys it.
        /// </summary>
        [Fact]
        public void ControllerRunUnderItsInterfaceIsDestroyedByItsCloseCommand()
        {
            var controller = new ClosingController(new PlainView(), new UIViewModel(), new TestHost());
            // The host looks controllers up in the container, so the instance must be registered
            // under the interface that RunController is given.
            IocContainer.Instance.RegisterInstance<IClosingController>(controller);

            controller.Host.RunController(typeof(IClosingController));
            controller.ViewModelCore.CloseCommand.Execute(null);

            // A null ViewCore is how the test sees that the host destroyed the controller.
            Assert.Null(controller.ViewCore);
        }

        public class DeployRunner : MarshalByRefObject
        {
            public string Deploy()
            {
                var host = new TestHost();
                var deployed = host.RunDeploy();
                var container = IocContainer.Instance;
                var checker = container.Resolve<INetworkChecker>();
                // The values are booleans and a name joined by "|", so a mismatch shows which
                // check failed.
                return string.Join("|", deployed,
                    container.Resolve<IHost>() == host,
                    checker.GetType().Name,
                    checker != container.Resolve<INetworkChecker>(),
                    container.Resolve<NetworkStatusEvent>() == container.Resolve<NetworkStatusEvent>());
            }
        }

        private class TestHost : HostBase
        {
            /// <summary>
            /// Exposes HostBase.Deploy so the runner can call it and get its boolean result.
            /// </summary>
            public bool RunDeploy()
            {
                return Deploy();
            }
        }

        public interface IClosingController : IUIController
        {
        }

        private class ClosingController : UIController, IClosingController
        {
            public ClosingController(IView view, IUIViewModel viewModel, IHost host) : base(view, viewModel, host)
            {
            }
        }

        /// <summary>
        /// Its Show, Close and ShowDialog do nothing, so controllers can run without any window.
        /// </summary>
        private class PlainView : IView
        {
            public IViewModel DataContext { get; set; }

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
