using System.Runtime.InteropServices;
using Minolor.Common.Pluggin;
using Minolor.Module.OranizatinalMeeting.Controllers;

// HostBase.Deploy offers this assembly as a plug-in: its start controller, the caption and image
// resource keys (resources/language/<culture>/string.xaml) and its id.
[assembly: PlugginIdentifier("ImgOrganizationalMeetingModule", "OrganizationalMeetingModuleCaption", typeof(OrganizationalMeetingModuleController))]
[assembly: Guid("6b0e2f5c-3d1a-4c8e-9f27-52a4d8c1e9b3")]
