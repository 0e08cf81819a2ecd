namespace Minolor.VideoInfra.Models
{
    /// <summary>
    /// Recording and webcast flags for the current conference; these raise no change notices.
    /// </summary>
    public class ConferenceInfoModel
    {
        public bool IsRecording { get; set; }
        public bool IsWebCast { get; set; }
    }
}
