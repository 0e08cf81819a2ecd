using System.Runtime.InteropServices;
using Minolor.Common.Pluggin;
using Minolor.Module.CallCenter.Controllers;

// The host lists this assembly as a plug-in: its caption and image come from the resource keys
// below (resources/language/{culture}/string.xaml), and the call-center controller starts it.
[assembly: PlugginIdentifier("CallCenterModuleImage", "CallCenterModuleCaption", typeof(CallCenterController))]
[assembly: ComVisible(false)]
[assembly: Guid("5b0e6f7c-2d0a-4a57-9c3e-6f1d2b8a4c11")]
