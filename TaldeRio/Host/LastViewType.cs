namespace TaldeRio.Host
{
    /// <summary>
    /// The last page the user-name login showed in the main window (IMainViewModel.LastView).
    /// </summary>
    public enum LastViewType
    {
        SendCodeUserControl,
        CustomInformationUserControl
    }
}
