using System.Runtime.InteropServices;
using Minolor.Common.Pluggin;
using Minolor.Modules.Meeting.Controllers;

// HostBase.CalculateAssembly takes a minolor.module* assembly as a plug-in when it carries both:
// the image and caption resource keys (resources/language/<culture>/string.xaml of this assembly)
// and the controller the main window starts for it.
[assembly: PlugginIdentifier("ImgMeetingModule", "MeetingModuleCaption", typeof(MeetingModuleController))]
[assembly: Guid("b5453814-c13b-401f-8164-a69ad3c5142e")]
