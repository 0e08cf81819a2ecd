/*
 * Sets the same three conference view-model properties as the before-show step, with opposite
 * values: chat and other sharing come back on, and the end button caption is looked up under
 * "AcCaption".
 */
using Minolor.Common.Patterns;
using Minolor.Core.Resource;
using Minolor.UI.WPF.Common.Controllers;

namespace Minolor.Module.CallCenter.Integration.Behaviors
{
    /// <summary>
    /// Restores conference features after a BriveNo conference is hidden.
    /// </summary>
    public class BriveNoAfterHideConferenceStrategy : IStrategy
    {
        private IConferenceController _conferenceController;

        public BriveNoAfterHideConferenceStrategy(IConferenceController conferenceController)
        {
            _conferenceController = conferenceController;
        }
        #region Implementation of IStrategy

        public void Do()
        {
            // ViewModelCore is read through the controller on each call, so the current conference
            // view model is the one changed.
            _conferenceController.ViewModelCore.IsAvailableChat = true;
            _conferenceController.ViewModelCore.IsOtherShareAvailable = true;
            _conferenceController.ViewModelCore.EndConferenceCaption = ResourceManager.Instance.FindStringResource("AcCaption");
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
