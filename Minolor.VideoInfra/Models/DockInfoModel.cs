/*
 * Plain counts and visibility flags; the counts are int and are not checked for negatives.
 */
namespace Minolor.VideoInfra.Models
{
    public class DockInfoModel
    {
        public int DockedParticipantsCount { get; set; }
        public int DockedApplicationsCount { get; set; }
        public bool IsApplicationdockVisible { get; set; }
        public bool IsParticipantdockVisible { get; set; }
    }
}
