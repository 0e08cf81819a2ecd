/*
 * Prepares the conference window for a Selvotia session. The toolbar is hidden both in the view
 * and through the controller, and the header is hidden. The window is then moved and sized from
 * position values kept in the client session.
 */
using System.Windows.Forms;
using Minolor.Common.Context;
using Minolor.Common.Patterns;
using Minolor.UI.WPF.Common.Controllers;

namespace Minolor.Module.CallCenter.Integration.Behaviors
{
    /// <summary>
    /// Before showing a Selvotia conference, hides the toolbar and header and places the window.
    /// </summary>
    public class SelvotiaBeforeShowConferenceStrategy : IStrategy
    {
        private IConferenceController _conferenceController;
        public SelvotiaBeforeShowConferenceStrategy(IConferenceController conferenceController)
        {
            _conferenceController = conferenceController;
        }

        #region Implementation of IStrategy

        public void Do()
        {
            _conferenceController.ViewCore.HideToolbar();
            _conferenceController.SetToolBarVisibility(false);
            var screen = Screen.PrimaryScreen;
            #region  Window Size and postion related code
            // Each of the four session keys is seeded from the primary screen's working area only
            // when it is missing, so a value stored earlier in the session takes priority; e.g. a
            // 1920x1080 screen with a 40-pixel taskbar at the bottom gives top 0, left 0, width
            // 1920 and height 1040 for an empty session.
            if (ClientContext.Current.Session["conferencetop"] == null)
                ClientContext.Current.Session["conferencetop"] = screen.WorkingArea.Top;
            if (ClientContext.Current.Session["conferenceleft"] == null)
                ClientContext.Current.Session["conferenceleft"] = screen.WorkingArea.Left;
            if (ClientContext.Current.Session["conferencewidth"] == null)
                ClientContext.Current.Session["conferencewidth"] = screen.WorkingArea.Width;
            if (ClientContext.Current.Session["conferenceheight"] == null)
                ClientContext.Current.Session["conferenceheight"] = screen.WorkingArea.Height;

            // Values are read back through ToString and int.Parse, so whatever is stored under
            // each key must print as an integer; a non-numeric entry throws FormatException.
            int top = int.Parse(ClientContext.Current.Session["conferencetop"].ToString());
            int left = int.Parse(ClientContext.Current.Session["conferenceleft"].ToString());
            int width = int.Parse(ClientContext.Current.Session["conferencewidth"].ToString());
            int height = int.Parse(ClientContext.Current.Session["conferenceheight"].ToString());

            _conferenceController.ViewCore.ShowHeader = false;
            _conferenceController.MoveWindow(left, top);
            _conferenceController.SetSize(width, height);
            #endregion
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
