/* Part of the EvdaFen stand-in (evdafen.c).
   The structures that cross the boundary, laid out as EvdaFen.Net marshals them
   (EvdaFen.Net/Structures): sequential, natural alignment, DalmevelBool one byte,
   enums four bytes, ByValTStr/ByValArray fields inline. */
#ifndef EVDAFEN_STRUCTS_H
#define EVDAFEN_STRUCTS_H

#include <stdint.h>

typedef uint8_t DalmevelBool;
#define DALMEVEL_FALSE 0
#define DALMEVEL_TRUE 1

#define URI_LEN 257
#define USERID_SIZE 128
#define FIELD_SIZE 64
#define SERVERPORT_SIZE 6
#define DEVICE_NAME_SIZE 128
#define MAX_DEVICE_NUMBER 30
#define MAX_PARTICIPANTS_NUM 24
#define MAX_GET_PARTICIPANT_NAME 128
#define MAX_GET_PARTICIPANT_STATISTICS 128
#define MAX_REMOTE_SHARE_APP 40
#define MAX_NUM_APP_WINDOWS 128
#define MAX_SHARE_DISPLAY_DEVICE 16
#define MAX_CHAT_MESSAGE_LEN 1025
#define MAX_USER_MESSAGE_STRING_SIZE 257
#define DISPLAY_CONFERENCE_SIZE 382
#define MAX_EID_SIZE 129
#define MAX_FONT_PATH_SIZE 256
#define MAX_LABEL_STRING_SIZE 33
#define PIN_SIZE 17

/* EvdaFenCallState */
enum { CALL_IDLE = 0, CALL_RINGING = 1, CALL_CALLING = 2, CALL_JOINING = 3, CALL_IN_CONFERENCE = 4,
       CALL_DISCONNECTING = 5, CALL_CLICK2CALL = 6 };
/* EvdaFenPortalServiceTypeRequest, EvdaFenPortalServiceEntityType */
enum { PORTAL_SERVICE_DIRECT_CALL = 1, PORTAL_SERVICE_ADD_TO_SCHEDULE_AND_JOIN = 2 };
enum { ENTITY_TYPE_ENTITY = 0, ENTITY_TYPE_GATEWAY = 1 };
/* EvdaFenContentsShareType */
enum { SHARE_APPLICATION_WINDOW = 1, SHARE_DESKTOP_WINDOW = 2, SHARE_REGULAR = 3, SHARE_DESKTOP_AUDIO = 4 };
/* EvdaFenWindowShareRequestType, the three the wrapper sends */
enum { SHARE_REQ_REGISTER = 6, SHARE_REQ_STOP = 7, SHARE_REQ_FOREGROUND_NEXT = 8 };
/* EvdaFenDeviceType */
enum { DEVICE_AUDIO_OUT = 1, DEVICE_AUDIO_IN = 2, DEVICE_VIDEO = 3, DEVICE_RING_TONE = 4,
       DEVICE_INPUT_EXCLUDE_VIRTUAL = 5, DEVICE_OUTPUT_EXCLUDE_VIRTUAL = 6, DEVICE_CAMERA_EXCLUDE_VIRTUAL = 7 };
/* EvdaFenEndpointStatus, EvdaFenSessionDisplayContext, EvdaFenResizingMethod */
enum { ENDPOINT_INACTIVE = 0, ENDPOINT_REGISTERED = 1, ENDPOINT_ACTIVE = 2 };
enum { SESSION_CONF = 0, SESSION_OUT_CALL = 1, SESSION_IN_CALL = 2, SESSION_IDLE = 3 };
enum { RESIZE_HORIZONTAL = 0, RESIZE_VERTICAL = 1, RESIZE_DIAGONAL = 2 };
/* EvdaFenUserMessageType, the ones the stand-in reports */
enum { USER_MESSAGE_USERINCONF_ERROR = 24, USER_MESSAGE_CALLEE_DECLINED = 47, USER_MESSAGE_NOT_LOGGED_IN_ERROR = 49 };

typedef struct { uint32_t xPos, yPos, width, height; } DalmevelRect;

typedef struct {
    uint32_t logSize;
    char pathToLogDir[URI_LEN];
    char logBaseFileName[URI_LEN];
    char pathToDumpDir[URI_LEN];
} EvdaFenLogParams;

typedef struct {
    char PROGFILES_DIR[URI_LEN];
    char CONFIG_KEY_PATH[URI_LEN];
    char PRODUCT_NAME[URI_LEN];
    char MYDOCS_DIR[URI_LEN];
    char DALMEVEL_DIR[URI_LEN];
    char INSTALLED_APP_DIR[URI_LEN];
    int32_t portNumber;
} EvdaFenProfileParams;

/* in-events */
typedef struct { char portalUri[URI_LEN]; char userName[128]; char userPass[URI_LEN]; int32_t clientType; } EvdaFenInEventLogin;
typedef struct { DalmevelBool flag; } EvdaFenInEventFlag; /* Mute, SetFlag, SetOffline */
typedef struct { int32_t value; } EvdaFenInEventInt;      /* ParticipantsLimit */
typedef struct { uint32_t numPreferred; } EvdaFenInEventLayout;
typedef struct { uint8_t tone; int32_t duration; } EvdaFenInEventPlayDialTone;
typedef struct { const char *soundData; } EvdaFenInEventPlaySound;
typedef struct { int32_t typeRequest; int32_t requestId; } EvdaFenPortalServiceMandatory;
typedef struct {
    int32_t typeRequest; int32_t requestId; int32_t entityType;
    char entityID[129]; char legacyID[129];
    DalmevelBool muteCamera, muteMicrophone, muteSpeaker;
} EvdaFenPortalServiceDirectCall;
typedef struct {
    int32_t typeRequest; int32_t requestId;
    char entityID[129]; char extension[64]; char roomPIN[PIN_SIZE]; char referenceNumber[64];
    DalmevelBool muteCamera, muteMicrophone, muteSpeaker;
} EvdaFenPortalServiceJoinConferenceRequest;
typedef struct { int32_t PreviewMode; DalmevelBool primaryDisplay; } EvdaFenInEventPreview;
typedef struct { char message[MAX_CHAT_MESSAGE_LEN]; } EvdaFenInEventGroupChat;
typedef struct { char uri[URI_LEN]; char message[MAX_CHAT_MESSAGE_LEN]; } EvdaFenInEventPrivateChat;
typedef struct { int32_t rendererIcon; DalmevelBool setVisible; } EvdaFenInEventRendererShowIcon;
typedef struct { char uri[URI_LEN]; } EvdaFenInEventResetDisplayName;
typedef struct { char uri[URI_LEN]; char displayName[128]; } EvdaFenInEventSetDisplayName;
typedef struct { uint32_t x, y, width, height; } EvdaFenInEventResize;
typedef struct { char fontFileName[MAX_FONT_PATH_SIZE]; } EvdaFenInEventSetFontFile;
typedef struct { int32_t actionType; char uri[URI_LEN]; int32_t videoMode; } EvdaFenInEventSetParticipantVideoMode;
typedef struct { int32_t sendBandwidth; uint32_t sLayers; } EvdaFenInEventSetSendBandwidth;
typedef struct { int32_t shareType; void *window; char desktopId[128]; DalmevelRect windowSize; } EvdaFenInEventShare;
typedef struct { char uri[URI_LEN]; int32_t cameraCommand; char commandId[128]; char commandData[128]; uint8_t preset; } EvdaFenInEventControlCamera;

/* requests */
typedef struct { uint32_t value; } EvdaFenRequestUint; /* Volume, DalmevelUint, NumParticipants, Layout */
typedef struct { int32_t value; } EvdaFenRequestInt;   /* DalmevelInt, CallState, Language, EndpointStatus */
typedef struct { DalmevelBool value; } EvdaFenRequestBool; /* GetMuted, WebProxySettingValid */
typedef struct { char id[129]; } EvdaFenRequestId;      /* GetEID, GetLid, GetPid, ActivateEid */
typedef struct { char routerAddress[128]; } EvdaFenRequestSessionDalmevelRouter;

typedef struct {
    char microphones[DEVICE_NAME_SIZE * MAX_DEVICE_NUMBER];
    char microphonePhyDeviceName[DEVICE_NAME_SIZE * MAX_DEVICE_NUMBER];
    uint8_t microphoneVoiceProcessingSupport[MAX_DEVICE_NUMBER];
    uint32_t numberMicrophones, currentMicrophone;
    char speakers[DEVICE_NAME_SIZE * MAX_DEVICE_NUMBER];
    char speakerPhyDeviceName[DEVICE_NAME_SIZE * MAX_DEVICE_NUMBER];
    int32_t numberSpeakers, currentSpeaker;
    char cameras[DEVICE_NAME_SIZE * MAX_DEVICE_NUMBER];
    int32_t numberCameras, currentCamera;
    uint32_t enableFeccEndpoint, enableFeccController;
    char dalmevelProxies[(128 + 8 + 1) * 8];
    int32_t numberDalmevelProxies, currentDalmevelProxy;
    char userID[FIELD_SIZE]; char password[FIELD_SIZE];
    char serverAddress[URI_LEN]; char serverPort[SERVERPORT_SIZE];
    char dalmevelProxyAddress[URI_LEN]; char dalmevelProxyPort[SERVERPORT_SIZE];
    char webProxyAddress[URI_LEN]; char webProxyPort[SERVERPORT_SIZE];
    char webProxyUsername[FIELD_SIZE]; char webProxyPassword[FIELD_SIZE];
    char webProxyIeAddress[URI_LEN]; char webProxyIePort[SERVERPORT_SIZE];
    char portalAddress[FIELD_SIZE]; char ringtoneDeviceName[FIELD_SIZE];
    char verifyCertPortalAcct[USERID_SIZE * 3 + 1];
    char webProxyScriptUrl[URI_LEN]; char webProxyIeScriptUrl[URI_LEN];
    uint32_t mediaLowPort, mediaHighPort, proxySettings;
    int32_t videoPreferences;
    uint32_t enableLogging, enableAutoAnswer, enableForceProxy, enableLogWindow, enableEntryTone,
        enableEchoDetection, enableEchoCancellation, enableFullScreenVideo, showToolbarInFullScreenVideo,
        enableAudioAGC, enableAutoStart, enableAutoLogIn, enableShowConfParticipantName,
        enableMuteMicrophoneOnJoin, enableHideCameraOnJoin, enableMuteSpeakerOnJoin, enableEulaAgreed,
        enableRendering, enableBackgrounding, enablePersonalRoomForSchedulingMeeting, enableFullDisplaySharing,
        selfViewLoopbackPolicy, enableLowBackgroundTimeout, allowLetterBoxVideoScaling;
} EvdaFenRequestConfiguration;

typedef struct {
    uint16_t Name[768];
    uint16_t URI[3084];
    uint32_t numberParticipants;
    DalmevelBool haveDockedContentsShare, haveFloatingContentsShare;
} EvdaFenRequestParticipants;

typedef struct {
    uint32_t feccParticipantIndex, numberParticipants;
    char names[MAX_GET_PARTICIPANT_NAME * MAX_PARTICIPANTS_NUM];
    char uris[URI_LEN * MAX_PARTICIPANTS_NUM];
    DalmevelBool privacyModes[MAX_PARTICIPANTS_NUM];
} EvdaFenRequestFeccList;

typedef struct {
    int32_t shareReqType;
    uint32_t numApp, currApp;
    int32_t newApp;
    char remoteAppName[URI_LEN * MAX_REMOTE_SHARE_APP];
} EvdaFenRequestWindowShares;

typedef struct {
    char names[MAX_GET_PARTICIPANT_NAME * MAX_PARTICIPANTS_NUM];
    char uris[URI_LEN * MAX_PARTICIPANTS_NUM];
    int32_t bytesRcvd[MAX_PARTICIPANTS_NUM], numFirsSent[MAX_PARTICIPANTS_NUM], numNacksSent[MAX_PARTICIPANTS_NUM],
        numDistinctNacksSent[MAX_PARTICIPANTS_NUM], receivedFrameRate[MAX_PARTICIPANTS_NUM],
        decodedFrameRate[MAX_PARTICIPANTS_NUM], displayedFrameRate[MAX_PARTICIPANTS_NUM],
        receivedPacketRate[MAX_PARTICIPANTS_NUM], receivedBpsVideo[MAX_PARTICIPANTS_NUM],
        receivedBpsAudio[MAX_PARTICIPANTS_NUM], receivedWidth[MAX_PARTICIPANTS_NUM],
        receivedHeight[MAX_PARTICIPANTS_NUM], receivedBytesVideo[MAX_PARTICIPANTS_NUM],
        receivedBytesAudio[MAX_PARTICIPANTS_NUM];
} EvdaFenRequestParticipantInfo;

typedef struct { uint32_t index; DalmevelBool result; char name[128]; } EvdaFenRequestGetParticipantNameAt;
typedef struct {
    uint32_t startIndex, numParticipants;
    char names[MAX_GET_PARTICIPANT_NAME * MAX_PARTICIPANTS_NUM];
} EvdaFenRequestGetParticipantNameList;

typedef struct {
    char uri[257]; char name[128];
    DalmevelRect videoResolution;
    uint32_t videoKBitsPerSecRecv, audioKBitsPerSecRecv, firs, nacks, videoFrameRate,
        videoDecodedFrameRate, videoDisplayedFrameRate;
} EvdaFenParticipantStatistics;
typedef struct { uint32_t index; DalmevelBool result; EvdaFenParticipantStatistics statistics; } EvdaFenRequestParticipantStatisticsAt;
typedef struct {
    uint32_t startIndex, numParticipants;
    EvdaFenParticipantStatistics statistics[MAX_GET_PARTICIPANT_STATISTICS];
} EvdaFenRequestParticipantStatisticsList;

typedef struct { int32_t sessionDisplayContext; char sessionDisplayText[DISPLAY_CONFERENCE_SIZE]; } EvdaFenRequestSessionDisplayInfo;
typedef struct { DalmevelBool recording, webcast; } EvdaFenRequestConferenceInfo;
typedef struct { uint32_t numIFrames, numFirs, numNacks, mediaRTT; } EvdaFenRequestMediaInfo;
typedef struct {
    uint32_t DelayVideoPriorytyNormal, NumPacketsVideoPriorytyNormal, NumFramesVideoPriorytyNormal,
        NumDroppedVideoPriorytyNormal, DelayVideoPriorutyRetransmit, NumPacketsVideoPriorutyRetransmit,
        NumFramesVideoPriorutyRetransmit, NumDroppedVideoPriorutyRetransmit, DelayAppPriorityNormal,
        NumPacketsAppPriorityNormal, NumFramesAppPriorityNormal, NumDroppedAppPriorityNormal,
        DelayAppPriorityRetransmit, NumPacketsAppPriorityRetransmit, NumFramesAppPriorityRetransmit,
        NumDroppedAppPriorityRetransmit;
} EvdaFenRequestRateShaperInfo;
typedef struct {
    uint32_t AvailSendBwVideo, AvailSendBwAudio, AvailSendBwApplication, AvailSendBwMax,
        ActualSendBwVideo, ActualSendBwAudio, ActualSendBwApplication, ActualSendBwMax,
        AvailRecvBwVideo, AvailRecvBwAudio, AvailRecvBwApplication, AvailRecvBwMax,
        ActualRecvBwVideo, ActualRecvBwAudio, ActualRecvBwApplication, ActualRecvBwMax;
} EvdaFenRequestBandwidthInfo;

typedef struct {
    uint32_t numApplicationWindows;
    char appWindowAppName[URI_LEN * MAX_NUM_APP_WINDOWS];
    void *appWindowId[MAX_NUM_APP_WINDOWS];
    uint32_t numSystemDesktops;
    char sysDesktopName[URI_LEN * MAX_SHARE_DISPLAY_DEVICE];
    char sysDesktopId[URI_LEN * MAX_SHARE_DISPLAY_DEVICE];
    DalmevelRect sysDesktopRect[MAX_SHARE_DISPLAY_DEVICE];
} EvdaFenRequestGetWindowsAndDesktops;

typedef struct { DalmevelBool isSaved; char webProxyUsername[64]; char webProxyPassword[64]; } EvdaFenRequestWebProxySetUsernamePassword;

typedef struct {
    char serverAddress[192]; char serverPort[8]; DalmevelBool serverSecured; char vmIdentity[64];
    char userName[190]; char portalAddress[128]; char portalVersion[256]; char locationTag[40];
    char dalmevelProxyAddress[128]; char dalmevelProxyPort[8]; DalmevelBool guestLogin;
    char clientExternalIPAddress[48]; int32_t proxyType;
    char reverseProxyAddress[128]; char reverseProxyPort[8];
} EvdaFenRequestConnectivityInfo;

typedef struct {
    char currentUserID[USERID_SIZE]; char currentUserDisplay[USERID_SIZE]; char entityId[MAX_EID_SIZE];
    char extension[64]; char emailAddress[128]; char roomUrl[URI_LEN];
    DalmevelBool hasPin; char roomPin[PIN_SIZE]; DalmevelBool hasModeratorPin; char moderatorPin[PIN_SIZE];
} EvdaFenRequestCurrentUser;

typedef struct { int32_t labelID; char labelText[MAX_LABEL_STRING_SIZE]; } EvdaFenRequestSetLabel;
typedef struct {
    uint32_t width, height, curWidth, curHeight, minWidth, minHeight, maxWidth, maxHeight;
    int32_t sizingmethod;
} EvdaFenRequestSnapResize;
typedef struct { uint32_t BandwidthLimit, CpuLimit, ManualLimit; } EvdaFenRequestParticipantsLimit;
typedef struct { uint32_t captureFrameRate, encodeFrameRate, sendFrameRate; } EvdaFenRequestFrameRateInfo;
typedef struct { uint32_t numApplicationsDocked; DalmevelBool isApplicationDockVisible;
                 uint32_t numParticipantsDocked; DalmevelBool isParticipantDockVisible; } EvdaFenRequestGetDockCounts;
typedef struct { uint32_t speakerIndex, micIndex; DalmevelBool echoDisabled; } EvdaFenRequestEchoRecommendation;
typedef struct { int32_t deviceType; uint32_t deviceIndex; DalmevelBool isRecommended; } EvdaFenRequestCheckRecommended;

/* out-events */
typedef struct { int32_t messageType; char messageString[MAX_USER_MESSAGE_STRING_SIZE]; } EvdaFenOutEventUserMessage;
typedef struct { uint32_t activeEid; DalmevelBool guestLogin, showDialpad, showStartmeeting; int32_t signinType; DalmevelBool signinSecured; } EvdaFenOutEventSignIn;
typedef struct { uint32_t error; char portalUri[URI_LEN]; char userName[128]; } EvdaFenOutEventLogIn;
typedef struct { char caption[DISPLAY_CONFERENCE_SIZE]; } EvdaFenOutEventStartProgress;
typedef struct { uint32_t participantCount; } EvdaFenOutEventParticipantsChanged;
typedef struct { char invitingUser[USERID_SIZE]; } EvdaFenOutEventIncomingCall;
typedef struct { char URI[URI_LEN]; } EvdaFenOutEventShare; /* AddShare, RemoveShare */
typedef struct { int32_t callState; } EvdaFenOutEventCallState;
typedef struct { char uri[URI_LEN]; char displayName[USERID_SIZE]; char message[MAX_CHAT_MESSAGE_LEN]; } EvdaFenOutEventChat;

#endif
