/*
 * Starts the feedback controller the way the host starts it. The controller and view model are
 * registered from their own Dependency attributes, and no-op views stand in for the form. The
 * controller is run, closed, and run again after the form's model has been cleared. The test then
 * checks that the second run fills the model again from the session values set at the start.
 */
using System;
using Minolor.Common.Context;
using Minolor.Common.ServiceLocators;
using Minolor.Core.Host;
using Minolor.Core.View;
using Minolor.Core.ViewModel;
using Minolor.UI.WPF.Common.Controllers;
using Minolor.UI.WPF.Common.ViewModels;
using Minolor.UI.WPF.Common.Views;
using Minolor.UI.WPF.Common.Views.Feedback;
using TaldeRio.Controllers;
using TaldeRio.Tests.Common;
using TaldeRio.ViewModels.Feedback;
using Xunit;

namespace TaldeRio.Tests.Settings
{
    /// <summary>
    /// The report form as the title bar's report command starts it: the host runs
    /// ISendFeedbackController, registered as the program registers it, on plain views.
    /// </summary>
    public class SendFeedbackControllerTests
    {
        [Fact]
        public void TheReportFormIsFilledFromTheSessionEachTimeItIsOpenedAgain()
        {
            CommonSetup.Init();
            var session = ClientContext.Current.Session;
            session[SessionKeys.DISPLAY_NAME_SESSION_KEY] = "Reza Karimi";
            // The mobile number is stored as a long, and the form shows it as the text
            // "9120000002".
            session[SessionKeys.MOBILE_NUMBER_SESSION_KEY] = 9120000002L;
            session[SessionKeys.USER_EMAIL_ADDRESS_SESSION_KEY] = "reza@example.com";
            // A Singletone dependency is registered as one shared instance and the others by type,
            // the same two choices the attribute offers.
            foreach (var type in new[] {typeof(SendFeedbackController), typeof(SendFeedbackViewModel)})
                foreach (DependencyAttribute dependency in type.GetCustomAttributes(typeof(DependencyAttribute), false))
                    if (dependency.Singletone)
                        IocContainer.Instance.RegisterInstance(dependency.ServiceType, dependency.ImplementationType);
                    else
                        IocContainer.Instance.Register(dependency.ServiceType, dependency.ImplementationType);
            IocContainer.Instance.RegisterInstance<ISendFeedbackView>(new PlainView());
            IocContainer.Instance.RegisterInstance<IFeedbackHeaderView>(new PlainView());
            var host = new TestHost();
            IocContainer.Instance.RegisterInstance<IHost>(host);
            // This view model is only the one the controller fills if its registration is a single
            // instance.
            var form = IocContainer.Instance.Resolve<ISendFeedbackViewModel>();

            host.RunController(typeof(ISendFeedbackController));
            form.CloseCommand.Execute(null);
            // Clearing the model means the assertions below can only pass if the second run builds
            // it again.
            form.FeedbackModel = null;
            host.RunController(typeof(ISendFeedbackController));

            Assert.Equal("Reza Karimi", form.FeedbackModel.Name);
            Assert.Equal("9120000002", form.FeedbackModel.PhoneNumber);
            form.FeedbackModel.Description = "no sound";
            // A description is added because CanExecute is checked against a model that already
            // has its name and phone number filled in.
            Assert.True(form.SendFeedbackCommand.CanExecute(form.FeedbackModel));
        }

        private sealed class TestHost : HostBase
        {
        }

        /// <summary>
        /// One no-op class serves as both the form view and the header view, so nothing is drawn.
        /// </summary>
        private sealed class PlainView : ISendFeedbackView, IFeedbackHeaderView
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
