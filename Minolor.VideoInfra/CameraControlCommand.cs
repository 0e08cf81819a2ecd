/*
 * Camera control commands, valued 0 through 9 in declaration order, so reordering members changes
 * their values.
 */
namespace Minolor.VideoInfra
{
    public enum CameraControlCommand
    {
        PANRIGHT,
        PANLEFT,
        TILTUP,
        TILTDOWN,
        ZOOMIN,
        ZOOMOUT,
        POSITION,
        VISCACOMMAND,
        VISCARESPONSE,
        PREPOSITION_GOTO
    }
}
