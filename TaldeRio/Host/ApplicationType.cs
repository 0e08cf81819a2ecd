namespace TaldeRio.Host
{
    /// <summary>
    /// The kind of application sent to VBS with an installation (the apptId of CheckApp and CheckSession).
    /// </summary>
    public enum ApplicationType
    {
        Client = 1
    }
}
