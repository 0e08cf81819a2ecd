/*
 * Supplies a chat participant's URI from the call-center view model: the result is the mobile
 * number of the view model's current participant, and the participant passed in is never read.
 */
using Minolor.Configuration;
using Minolor.Module.CallCenter.ViewModels;
using Minolor.UI.WPF.Common.Resolvers;
using Minolor.VideoInfra.Models;
using Minolor.Common.Log;

namespace Minolor.Module.CallCenter.Common
{
    public class CallCenterParticipantResolver : IChatParticipantResolver
    {
        #region  Member

        private ICallCenterViewModel _callCenterViewModel;
        #endregion

        #region Constructor
        public CallCenterParticipantResolver(ICallCenterViewModel viewModel)
        {
            _callCenterViewModel = viewModel;
        }

        #endregion

        #region Implementation of IChatParticipantResolver

        public string ResolveURI(Participant p)
        {
            // Any exception thrown while reading the number is swallowed and yields an empty
            // string, the same result as when no participant is current.
            try
            {
                if (_callCenterViewModel.CurrentParticipant == null)
                    return string.Empty;
                else
                    return _callCenterViewModel.CurrentParticipant.MobileNumber.ToString();
            }
            catch
            {
                return string.Empty;
            }
        }
        #endregion
    }
}
