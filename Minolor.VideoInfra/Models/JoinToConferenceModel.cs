/*
 * Four independent strings, set and read directly, with no validation or change notification.
 */
namespace Minolor.VideoInfra.Models
{
    public class JoinToConferenceModel
    {
        public string PIN { get; set; }
        public string Part { get; set; }
        public string Domain { get; set; }
        public string EntityID { get; set; }
    }
}
