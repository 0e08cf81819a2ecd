/*
 * Registers AutoMapper conversions from vendor enum values to internal ones and back, once, when
 * the class is first used. Most maps match members by name, adding or stripping a vendor prefix,
 * so paired enums must keep matching names.
 */
using System;
using AutoMapper;
using EvdaFen.Net.Enums;
using EvdaFen.Net.Structures;
using Minolor.VideoInfra.Models;
using Minolor.VideoInfra;

namespace Minolor.DalmevelWrapper
{
    static partial class AutoMapperConfig
    {
        static AutoMapperConfig()
        {
            // Enum.Parse throws ArgumentException when the prefixed name has no vendor member.
            Mapper.CreateMap<VendorCofiguration, EvdaFenVideoPreferences>()
           .ConvertUsing(src =>(EvdaFenVideoPreferences)Enum.Parse(typeof(EvdaFenVideoPreferences), string.Format(@"EVDAFEN_VIDEO_PREFERENCES_{0}", src.VideoPrefrences.ToString())));
            Mapper.CreateMap<EvdaFenRequestConfiguration, VideoPreferences>()
                .ConvertUsing(src => (Minolor.VideoInfra.VideoPreferences)Enum.Parse(typeof(Minolor.VideoInfra.VideoPreferences), src.videoPreferences.ToString().Replace("EVDAFEN_VIDEO_PREFERENCES_","")));
            
            Mapper.CreateMap<EvdaFenRequestSessionDisplayInfo, SessionDisplayContext>()
                .ConvertUsing(src => (Minolor.VideoInfra.SessionDisplayContext)Enum.Parse(typeof(Minolor.VideoInfra.SessionDisplayContext), src.sessionDisplayContext.ToString().Replace("EVDAFEN_SESSION_DISPLAY_CONTEXT_", "")));
            
            // Casts by numeric value, not by name, so both enums must share underlying values.
            Mapper.CreateMap<EvdaFenRequestConnectivityInfo, ProxyType>()
            .ConvertUsing(src => (Minolor.VideoInfra.ProxyType)src.proxyType);
            // Each SizingMode name needs an EVDAFEN_RESIZING_METHOD_ counterpart, or parsing
            // throws.
            Mapper.CreateMap<SnapResizeModel, EvdaFenResizingMethod>()
            .ConvertUsing(src => (EvdaFenResizingMethod)Enum.Parse(typeof(EvdaFenResizingMethod), string.Format("EVDAFEN_RESIZING_METHOD_{0}", src.SizingMode.ToString())));
        }
    }
}
