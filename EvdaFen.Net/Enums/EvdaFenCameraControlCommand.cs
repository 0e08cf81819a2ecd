namespace EvdaFen.Net.Enums
{
    /// <summary>
    /// The commands to control the camera that the application passes to the EvdaFen when a remote user is controlling the camera used by the local user. 
    /// </summary>
    public enum EvdaFenCameraControlCommand
    {
        /// <summary>
        /// Values 0 to 5 each move by one step; 7 and 8 also need a data buffer and its size in
        /// bytes.
        /// </summary>
        EVDAFEN_CAMERA_CONTROL_PANRIGHT = 0,/* pan camera to right by 1 click */
        EVDAFEN_CAMERA_CONTROL_PANLEFT = 1,/* pan camera to left by 1 click */
        EVDAFEN_CAMERA_CONTROL_TILTUP = 2,/* tilt camera up by 1 click */
        EVDAFEN_CAMERA_CONTROL_TILTDOWN = 3,/* tilt camera down by 1 click */
        EVDAFEN_CAMERA_CONTROL_ZOOMIN = 4,/* zoom in camera by 1 click */
        EVDAFEN_CAMERA_CONTROL_ZOOMOUT = 5,/* zoom out camera by 1 click */
        EVDAFEN_CAMERA_CONTROL_POSITION = 6,/* move camera to the presetedn position */
        EVDAFEN_CAMERA_CONTROL_VISCACOMMAND = 7, /* VISCA Control Command/Parameters.  Need *data point to VISCA command, data size is command size in bytes */
        EVDAFEN_CAMERA_CONTROL_VISCARESPONSE = 8, /* VISCA Control Response/Parameters. Need *data point to a buffer the VISCA response will be copied to, data size is size of buffer */
        EVDAFEN_CAMERA_CONTROL_PREPOSITION_GOTO = 9,
    }
}
