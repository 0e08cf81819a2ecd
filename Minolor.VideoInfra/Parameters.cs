/*
 * Three parameter-name constants. As const fields, their values are compiled into callers, so
 * changing one requires recompiling those callers.
 */
using System;

namespace Minolor.VideoInfra
{
    public static class Parameters
    {
        public const String VIDEO_PANEL_HANDLE_PARAMETER_NAME = "panelHandle";
        public const String VIDEO_RECTANGLE_HANDLE_PARAMETER_NAME = "rectHandle";
        public const String VIDEO_LOG_DIRECTORY_PATH_PARAMETER_NAME = "logFilePath";
    }
}
