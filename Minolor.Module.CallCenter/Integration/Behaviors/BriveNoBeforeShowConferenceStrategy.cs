/*
 * Disables chat and other sharing on the conference view model and gives the end-conference button
 * its own caption. The after-hide step sets the same three properties back.
 */
using Minolor.Common.Patterns;
using Minolor.Core.Resource;
using Minolor.UI.WPF.Common.Controllers;

namespace Minolor.Module.CallCenter.Integration.Behaviors
{
    /// <summary>
    /// Turns conference features off before a BriveNo conference is shown.
    /// </summary>
    public class BriveNoBeforeShowConferenceStrategy : IStrategy
    {
        private IConferenceController _conferenceController;

        /// <summary>
        /// The controller is kept for the strategy's lifetime; each Do call changes whatever view
        /// model it exposes at that moment.
        /// </summary>
        public BriveNoBeforeShowConferenceStrategy(IConferenceController conferenceController)
        {
            _conferenceController = conferenceController;
        }

        #region Implementation of IStrategy

        public void Do()
        {
            _conferenceController.ViewModelCore.IsAvailableChat = false;
            _conferenceController.ViewModelCore.IsOtherShareAvailable = false;
            // Caption comes from the "BriveNoEndConferenceCaption" resource string.
            _conferenceController.ViewModelCore.EndConferenceCaption = ResourceManager.Instance.FindStringResource("BriveNoEndConferenceCaption");
        }

        /// <summary>
        /// Unconditional, so any check against CanDo always lets Do run.
        /// </summary>
        public bool CanDo()
        {
            return true;
        }

        #endregion
    }
}
