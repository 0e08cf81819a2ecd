/*
 * Stand-in for the native video client EvdaFenDll.dll (the vendor SDK is not available here).
 * Built with gcc as libEvdaFenDll.so; Mono loads it for "EvdaFenDll.dll" through the dllmap in
 * EvdaFen.Net.dll.config. It exports the functions of EvdaFen.Net's ExternMethods that are called, keeps
 * the client's state (sign-in, conference, participants, mute flags, volumes, configuration,
 * shares, layout) and answers in-events with out-events through the callback, from a worker
 * thread as the real client does. Requests are answered at once from that state.
 * Sign-in asks the portal at the given URI (HTTP basic credentials on the portal's user service,
 * see portal_login). What only a far end can cause is raised with EvdaFenStubFarEnd.
 * What it does, in and out, is logged to <pathToLogDir>/<logBaseFileName>stub.log.
 */
#include <errno.h>
#include <poll.h>
#include <pthread.h>
#include <stdarg.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>
#include <unistd.h>
#include <netdb.h>
#include <sys/resource.h>
#include <sys/socket.h>
#include <sys/time.h>
#include "evdafen_events.h"
#include "evdafen_structs.h"

#define EXPORT __attribute__((visibility("default")))
#define MAX_SHARES 8
#define PORTAL_USER_SERVICE "/services/v1_1/DalmevelPortalUserService"

typedef void (*OutEventCallback)(int32_t actionType, void *param, uint32_t paramSize, void *data);

typedef struct { char name[128]; char displayName[128]; char uri[URI_LEN]; } Participant;

/* One queued out-event, or the sign-in that the worker carries out (event < 0). */
typedef struct Item { int32_t event; uint32_t size; struct Item *next; unsigned char param[]; } Item;
#define ITEM_LOGIN (-1)

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static pthread_cond_t queued = PTHREAD_COND_INITIALIZER;
static pthread_t worker;
static Item *head, *tail;
static int running;

static struct {
    OutEventCallback callback;
    void *data;
    int initialized, started;
    EvdaFenLogParams log;
    EvdaFenProfileParams profile;
    void *window;
    DalmevelRect windowRect;
    /* sign-in */
    int signedIn, signingIn, eidActive, offline;
    char portalUri[URI_LEN], userName[128], userPass[URI_LEN], eid[MAX_EID_SIZE], pid[MAX_EID_SIZE];
    /* call and conference */
    int callState;
    time_t conferenceStart;
    char conference[129], callee[129], caller[128], callerUri[URI_LEN];
    Participant participants[MAX_PARTICIPANTS_NUM];
    int numParticipants;
    /* media */
    int micMuted, speakerMuted, cameraMuted, freezeImage;
    uint32_t micVolume, speakerVolume;
    int32_t maxSendKbps, maxReceiveKbps, participantsLimit, previewMode;
    uint32_t numPreferred;
    DalmevelRect layoutRect;
    char label[MAX_LABEL_STRING_SIZE], fontFile[MAX_FONT_PATH_SIZE];
    int statistics;
    EvdaFenRequestConfiguration config;
    /* shares: the names of those open in the conference; local is ours (-1 none) */
    char shares[MAX_SHARES][URI_LEN];
    int numShares, currentShare, localShare;
} s;

static void slog(const char *fmt, ...)
{
    char path[2 * URI_LEN + 16];
    FILE *f;
    va_list ap;
    if (!s.log.pathToLogDir[0]) return;
    snprintf(path, sizeof path, "%s/%sstub.log", s.log.pathToLogDir, s.log.logBaseFileName);
    if (!(f = fopen(path, "a"))) return;
    va_start(ap, fmt);
    vfprintf(f, fmt, ap);
    va_end(ap);
    fputc('\n', f);
    fclose(f);
}

static void copy(char *dst, size_t size, const char *src)
{
    snprintf(dst, size, "%s", src ? src : "");
}

/* Queues an out-event with a copy of its structure; the worker hands it to the callback. */
static void emit(int32_t event, const void *param, uint32_t size)
{
    Item *item = calloc(1, sizeof(Item) + size);
    item->event = event;
    item->size = size;
    if (param) memcpy(item->param, param, size);
    if (tail) tail->next = item; else head = item;
    tail = item;
    pthread_cond_signal(&queued);
}

static void emit_call_state(int state)
{
    EvdaFenOutEventCallState e = { state };
    emit(EVDAFEN_OUT_EVENT_CALL_STATE, &e, sizeof e);
}

static void emit_user_message(int type, const char *text)
{
    EvdaFenOutEventUserMessage e;
    memset(&e, 0, sizeof e);
    e.messageType = type;
    copy(e.messageString, sizeof e.messageString, text);
    emit(EVDAFEN_OUT_EVENT_USER_MESSAGE, &e, sizeof e);
}

static void emit_participants(void)
{
    EvdaFenOutEventParticipantsChanged e = { (uint32_t) s.numParticipants };
    emit(EVDAFEN_OUT_EVENT_PARTICIPANTS_CHANGED, &e, sizeof e);
}

static void emit_share(int32_t event, const char *uri)
{
    EvdaFenOutEventShare e;
    memset(&e, 0, sizeof e);
    copy(e.URI, sizeof e.URI, uri);
    emit(event, &e, sizeof e);
}

/* Splits a portal address http://host[:port][/path] into its parts. */
static const char *portal_host(const char *portalUri, char *host, size_t size, char *port, size_t portSize, const char **path)
{
    const char *p = strstr(portalUri, "://"), *end;
    p = p ? p + 3 : portalUri;
    end = p + strcspn(p, ":/");
    snprintf(host, size, "%.*s", (int) (end - p), p);
    if (*end == ':') {
        snprintf(port, portSize, "%.*s", (int) strcspn(end + 1, "/"), end + 1);
        end += 1 + strcspn(end + 1, "/");
    } else {
        copy(port, portSize, "80");
    }
    *path = end;
    return host;
}

static void add_participant(const char *name, const char *uri)
{
    Participant *p;
    if (s.numParticipants == MAX_PARTICIPANTS_NUM) return;
    p = &s.participants[s.numParticipants++];
    copy(p->name, sizeof p->name, name);
    copy(p->displayName, sizeof p->displayName, name);
    copy(p->uri, sizeof p->uri, uri);
}

static int find_participant(const char *uri)
{
    int i;
    for (i = 0; i < s.numParticipants; i++)
        if (!strcmp(s.participants[i].uri, uri)) return i;
    return -1;
}

static void own_uri(char *uri, size_t size)
{
    char host[URI_LEN], port[16];
    const char *path;
    portal_host(s.portalUri, host, sizeof host, port, sizeof port, &path);
    snprintf(uri, size, "%s@%s", s.userName, host);
}

/* Enters the conference: with ourselves and, in a call, the other side. */
static void enter_conference(const char *caption, const char *otherName, const char *otherUri)
{
    char uri[URI_LEN];
    s.numParticipants = 0;
    own_uri(uri, sizeof uri);
    add_participant(s.userName, uri);
    if (otherName) add_participant(otherName, otherUri);
    s.callState = CALL_IN_CONFERENCE;
    s.conferenceStart = time(NULL);
    s.micMuted = s.config.enableMuteMicrophoneOnJoin != 0;
    s.speakerMuted = s.config.enableMuteSpeakerOnJoin != 0;
    s.cameraMuted = s.config.enableHideCameraOnJoin != 0;
    emit(EVDAFEN_OUT_EVENT_START_CONFERENCE_PROGRESS, NULL, 0);
    emit(EVDAFEN_OUT_EVENT_CONFERENCE_ACTIVE, NULL, 0);
    emit_participants();
    slog("conference %s entered with %d participants", caption, s.numParticipants);
}

static void leave_conference(void)
{
    int i;
    if (s.callState != CALL_IN_CONFERENCE) return;
    for (i = 0; i < s.numShares; i++) emit_share(EVDAFEN_OUT_EVENT_CONTENT_SHARE_REMOVED, s.shares[i]);
    s.numShares = 0;
    s.currentShare = 0;
    s.localShare = -1;
    s.numParticipants = 0;
    s.conference[0] = 0;
    s.callState = CALL_IDLE;
    emit(EVDAFEN_OUT_EVENT_CONFERENCE_IN_ACTIVE, NULL, 0);
    emit(EVDAFEN_OUT_EVENT_END_CONFERENCE, NULL, 0);
    emit_call_state(CALL_IDLE);
    slog("conference left");
}

static void end_call(void)
{
    s.callState = CALL_IDLE;
    s.callee[0] = s.caller[0] = 0;
    emit(EVDAFEN_OUT_EVENT_END_CONFERENCE, NULL, 0);
    emit_call_state(CALL_IDLE);
}

/* Leaves any conference or call and forgets the signed-in user. */
static void sign_out(void)
{
    leave_conference();
    if (s.callState != CALL_IDLE) end_call();
    s.signedIn = 0;
    s.config.userID[0] = 0;
}

/* ---- sign-in: the portal's user service answers 2xx for its user, 401 otherwise ---- */

static void base64(const char *in, char *out)
{
    static const char t[] = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789+/";
    size_t n = strlen(in), i;
    const unsigned char *u = (const unsigned char *) in;
    for (i = 0; i + 2 < n; i += 3, u += 3) {
        *out++ = t[u[0] >> 2]; *out++ = t[((u[0] & 3) << 4) | (u[1] >> 4)];
        *out++ = t[((u[1] & 15) << 2) | (u[2] >> 6)]; *out++ = t[u[2] & 63];
    }
    if (n - i == 1) {
        *out++ = t[u[0] >> 2]; *out++ = t[(u[0] & 3) << 4]; *out++ = '='; *out++ = '=';
    } else if (n - i == 2) {
        *out++ = t[u[0] >> 2]; *out++ = t[((u[0] & 3) << 4) | (u[1] >> 4)]; *out++ = t[(u[1] & 15) << 2]; *out++ = '=';
    }
    *out = 0;
}

/*
 * The worker also runs the runtime's callbacks, so the runtime's signals (its garbage collector
 * stopping threads) reach it; a socket call with a timeout is then interrupted (EINTR) and is
 * tried again. An interrupted connect goes on by itself and is waited for, up to the socket's
 * own timeout.
 */
static int connect_uninterrupted(int fd, const struct sockaddr *addr, socklen_t length, const struct timeval *timeout)
{
    struct pollfd wait = { fd, POLLOUT, 0 };
    int error = 0, ready;
    socklen_t size = sizeof error;
    if (connect(fd, addr, length) == 0) return 0;
    if (errno != EINTR) return -1;
    while ((ready = poll(&wait, 1, (int) (timeout->tv_sec * 1000))) < 0 && errno == EINTR);
    return ready == 1 && getsockopt(fd, SOL_SOCKET, SO_ERROR, &error, &size) == 0 && error == 0 ? 0 : -1;
}

static ssize_t write_uninterrupted(int fd, const char *data, size_t size)
{
    ssize_t n;
    while ((n = write(fd, data, size)) < 0 && errno == EINTR);
    return n;
}

static ssize_t read_uninterrupted(int fd, char *data, size_t size)
{
    ssize_t n;
    while ((n = read(fd, data, size)) < 0 && errno == EINTR);
    return n;
}

/* Returns the HTTP status of the portal's answer, or 408 when the portal cannot be reached. */
static int portal_login(const char *portalUri, const char *user, const char *pass)
{
    static const char body[] =
        "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\">"
        "<soap:Body><LogInRequest xmlns=\"http://portal.dalmevel.com/user/v1_1\"/></soap:Body></soap:Envelope>";
    char host[URI_LEN], port[16], credentials[2 * URI_LEN], auth[4 * URI_LEN], request[8 * URI_LEN], answer[64];
    const char *path;
    struct addrinfo hints, *addr = NULL;
    struct timeval timeout = { 10, 0 };
    int fd = -1, status = 408, n;
    size_t pathLength;
    portal_host(portalUri, host, sizeof host, port, sizeof port, &path);
    for (pathLength = strcspn(path, "?"); pathLength && path[pathLength - 1] == '/'; pathLength--);
    snprintf(credentials, sizeof credentials, "%s:%s", user, pass);
    base64(credentials, auth);
    snprintf(request, sizeof request,
             "POST %.*s%s HTTP/1.0\r\nHost: %s:%s\r\nAuthorization: Basic %s\r\nContent-Type: text/xml; charset=utf-8\r\n"
             "SOAPAction: \"logIn\"\r\nContent-Length: %zu\r\n\r\n%s",
             (int) pathLength, path, PORTAL_USER_SERVICE, host, port, auth, strlen(body), body);
    memset(&hints, 0, sizeof hints);
    hints.ai_socktype = SOCK_STREAM;
    if (getaddrinfo(host, port, &hints, &addr) == 0 && (fd = socket(addr->ai_family, SOCK_STREAM, 0)) >= 0) {
        setsockopt(fd, SOL_SOCKET, SO_RCVTIMEO, &timeout, sizeof timeout);
        setsockopt(fd, SOL_SOCKET, SO_SNDTIMEO, &timeout, sizeof timeout);
        if (connect_uninterrupted(fd, addr->ai_addr, addr->ai_addrlen, &timeout) == 0 && write_uninterrupted(fd, request, strlen(request)) > 0
            && (n = (int) read_uninterrupted(fd, answer, sizeof answer - 1)) > 12) {
            answer[n] = 0;
            if (!strncmp(answer, "HTTP/", 5)) status = atoi(strchr(answer, ' ') + 1);
        }
    }
    if (fd >= 0) close(fd);
    if (addr) freeaddrinfo(addr);
    return status;
}

/* Runs on the worker: the network round trip happens without the lock. */
static void do_login(void)
{
    char uri[URI_LEN], user[128], pass[URI_LEN];
    int status;
    pthread_mutex_lock(&lock);
    copy(uri, sizeof uri, s.portalUri); copy(user, sizeof user, s.userName); copy(pass, sizeof pass, s.userPass);
    pthread_mutex_unlock(&lock);

    status = portal_login(uri, user, pass);

    pthread_mutex_lock(&lock);
    slog("sign-in of %s at %s: portal answered %d", user, uri, status);
    if (!s.signingIn) {
        /* cancelled meanwhile */
    } else if (status >= 200 && status < 300) {
        EvdaFenOutEventSignIn signIn;
        memset(&signIn, 0, sizeof signIn);
        signIn.activeEid = (uint32_t) s.eidActive;
        s.signedIn = 1;
        copy(s.config.userID, sizeof s.config.userID, user);
        copy(s.config.portalAddress, sizeof s.config.portalAddress, uri);
        emit(EVDAFEN_OUT_EVENT_SUBSCRIBING, NULL, 0);
        emit(EVDAFEN_OUT_EVENT_SIGNED_IN, &signIn, sizeof signIn);
        emit(EVDAFEN_OUT_EVENT_LOGGED_IN, NULL, 0);
    } else {
        EvdaFenOutEventLogIn failed;
        memset(&failed, 0, sizeof failed);
        failed.error = (uint32_t) status;
        copy(failed.portalUri, sizeof failed.portalUri, uri);
        copy(failed.userName, sizeof failed.userName, user);
        emit(EVDAFEN_OUT_EVENT_LOGGED_IN_FAILED, &failed, sizeof failed);
    }
    s.signingIn = 0;
    pthread_mutex_unlock(&lock);
}

static void *work(void *unused)
{
    (void) unused;
    pthread_mutex_lock(&lock);
    while (running) {
        Item *item = head;
        if (!item) {
            pthread_cond_wait(&queued, &lock);
            continue;
        }
        head = item->next;
        if (!head) tail = NULL;
        {
            OutEventCallback callback = s.callback;
            void *data = s.data;
            pthread_mutex_unlock(&lock);
            if (item->event == ITEM_LOGIN) {
                do_login();
            } else if (callback) {
                callback(item->event, item->size ? item->param : NULL, item->size, data);
            }
            free(item);
            pthread_mutex_lock(&lock);
        }
    }
    pthread_mutex_unlock(&lock);
    return NULL;
}

/* ---- the stand-in devices: one of each, and the render window as the one shareable window ---- */

static void default_configuration(void)
{
    EvdaFenRequestConfiguration *c = &s.config;
    memset(c, 0, sizeof *c);
    copy(c->microphones, DEVICE_NAME_SIZE, "Stand-in Microphone");
    copy(c->microphonePhyDeviceName, DEVICE_NAME_SIZE, "stand-in-mic");
    c->numberMicrophones = 1;
    copy(c->speakers, DEVICE_NAME_SIZE, "Stand-in Speaker");
    copy(c->speakerPhyDeviceName, DEVICE_NAME_SIZE, "stand-in-speaker");
    c->numberSpeakers = 1;
    copy(c->cameras, DEVICE_NAME_SIZE, "Stand-in Camera");
    c->numberCameras = 1;
    copy(c->ringtoneDeviceName, sizeof c->ringtoneDeviceName, "Stand-in Speaker");
    c->mediaLowPort = 50000;
    c->mediaHighPort = 65535;
    c->enableEchoCancellation = c->enableEchoDetection = c->enableAudioAGC = 1;
    c->enableRendering = c->enableShowConfParticipantName = c->enableEulaAgreed = 1;
}

static uint32_t device_count(int32_t type)
{
    switch (type) {
    case DEVICE_AUDIO_IN: case DEVICE_INPUT_EXCLUDE_VIRTUAL: return s.config.numberMicrophones;
    case DEVICE_AUDIO_OUT: case DEVICE_OUTPUT_EXCLUDE_VIRTUAL: case DEVICE_RING_TONE: return (uint32_t) s.config.numberSpeakers;
    case DEVICE_VIDEO: case DEVICE_CAMERA_EXCLUDE_VIRTUAL: return (uint32_t) s.config.numberCameras;
    }
    return 0;
}

static const char *share_name(const EvdaFenInEventShare *share)
{
    int desktop = share->shareType == SHARE_DESKTOP_WINDOW || share->shareType == SHARE_DESKTOP_AUDIO;
    if (desktop) return strcmp(share->desktopId, "0") ? NULL : "Desktop 1";
    return share->window == s.window ? s.profile.PRODUCT_NAME : NULL;
}

/* ---- exports ---- */

EXPORT DalmevelBool EvdaFenInitialize(OutEventCallback callback, void *data, const EvdaFenLogParams *logParams)
{
    pthread_mutex_lock(&lock);
    s.callback = callback;
    s.data = data;
    if (logParams) s.log = *logParams;
    if (!s.initialized) {
        default_configuration();
        s.micVolume = s.speakerVolume = 50;
        s.maxSendKbps = s.maxReceiveKbps = 1024;
        s.participantsLimit = 8;
        s.localShare = -1;
        snprintf(s.eid, sizeof s.eid, "%08lx%08lx", (unsigned long) getpid(), (unsigned long) time(NULL));
        running = 1;
        pthread_create(&worker, NULL, work, NULL);
        s.initialized = 1;
    }
    slog("initialized");
    pthread_mutex_unlock(&lock);
    return DALMEVEL_TRUE;
}

EXPORT DalmevelBool EvdaFenStart(OutEventCallback callback, void *data, const EvdaFenLogParams *logParams, void *window,
                                 const DalmevelRect *videoRect, void *appStrings, const EvdaFenProfileParams *profile,
                                 DalmevelBool reserved)
{
    (void) appStrings; (void) reserved;
    pthread_mutex_lock(&lock);
    if (!s.initialized) {
        pthread_mutex_unlock(&lock);
        return DALMEVEL_FALSE;
    }
    s.callback = callback;
    s.data = data;
    if (logParams) s.log = *logParams;
    if (profile) s.profile = *profile;
    if (videoRect) s.windowRect = s.layoutRect = *videoRect;
    s.window = window;
    s.started = 1;
    slog("started for %s, port %d", s.profile.PRODUCT_NAME, s.profile.portNumber);
    emit(EVDAFEN_OUT_EVENT_INITIALIZED, NULL, 0);
    pthread_mutex_unlock(&lock);
    return DALMEVEL_TRUE;
}

EXPORT DalmevelBool EvdaFenStop(void)
{
    DalmevelBool was;
    pthread_mutex_lock(&lock);
    was = s.started ? DALMEVEL_TRUE : DALMEVEL_FALSE;
    if (s.started) {
        leave_conference();
        s.signedIn = 0;
        s.started = 0;
        emit(EVDAFEN_OUT_EVENT_APP_SHUTDOWN, NULL, 0);
        slog("stopped");
    }
    pthread_mutex_unlock(&lock);
    return was;
}

/* Stops the worker once what is queued has been handed over. */
EXPORT void EvdaFenUninitialize(void)
{
    pthread_mutex_lock(&lock);
    if (!s.initialized) {
        pthread_mutex_unlock(&lock);
        return;
    }
    while (head && !pthread_equal(pthread_self(), worker)) {
        pthread_mutex_unlock(&lock);
        usleep(1000);
        pthread_mutex_lock(&lock);
    }
    running = 0;
    s.initialized = 0;
    pthread_cond_signal(&queued);
    pthread_mutex_unlock(&lock);
    if (!pthread_equal(pthread_self(), worker)) pthread_join(worker, NULL);
    pthread_mutex_lock(&lock);
    s.callback = NULL;
    pthread_mutex_unlock(&lock);
}

static DalmevelBool send_event(int32_t e, const void *param, int32_t size)
{
    const char *text;
    char uri[URI_LEN];
    (void) size;
    switch (e) {
    case EVDAFEN_IN_EVENT_LOGIN: {
        const EvdaFenInEventLogin *login = param;
        if (s.signingIn) return DALMEVEL_FALSE;
        if (s.signedIn) {
            /* signed in already (a call that ended before its conference): signs in afresh with the account given */
            sign_out();
            slog("IN LOGIN while signed in as %s", s.userName);
        }
        copy(s.portalUri, sizeof s.portalUri, login->portalUri);
        copy(s.userName, sizeof s.userName, login->userName);
        copy(s.userPass, sizeof s.userPass, login->userPass);
        s.signingIn = 1;
        slog("IN LOGIN %s at %s", s.userName, s.portalUri);
        emit(ITEM_LOGIN, NULL, 0);
        return DALMEVEL_TRUE;
    }
    case EVDAFEN_IN_EVENT_CANCEL_LOGIN:
        if (!s.signingIn) return DALMEVEL_FALSE;
        s.signingIn = 0;
        emit(EVDAFEN_OUT_EVENT_LOGGED_OUT, NULL, 0);
        return DALMEVEL_TRUE;
    case EVDAFEN_IN_EVENT_LOGOUT:
        sign_out();
        slog("IN LOGOUT %s", s.userName);
        emit(EVDAFEN_OUT_EVENT_LOGGED_OUT, NULL, 0);
        return DALMEVEL_TRUE;
    case EVDAFEN_IN_EVENT_ACTIVATE_EID:
        s.eidActive = 1;
        return DALMEVEL_TRUE;
    case EVDAFEN_IN_EVENT_PORTAL_SERVICE: {
        const EvdaFenPortalServiceMandatory *service = param;
        if (!s.signedIn) {
            emit_user_message(USER_MESSAGE_NOT_LOGGED_IN_ERROR, "not signed in");
            return DALMEVEL_FALSE;
        }
        if (s.callState != CALL_IDLE) {
            emit_user_message(USER_MESSAGE_USERINCONF_ERROR, "already in a call or conference");
            return DALMEVEL_FALSE;
        }
        if (service->typeRequest == PORTAL_SERVICE_ADD_TO_SCHEDULE_AND_JOIN) {
            const EvdaFenPortalServiceJoinConferenceRequest *join = param;
            copy(s.conference, sizeof s.conference, join->entityID);
            slog("IN JOIN %s pin %s", join->entityID, join->roomPIN);
            s.callState = CALL_JOINING;
            emit(EVDAFEN_OUT_EVENT_JOIN_CONFERENCE_PROGRESS, NULL, 0);
            enter_conference(join->entityID, NULL, NULL);
            return DALMEVEL_TRUE;
        }
        if (service->typeRequest == PORTAL_SERVICE_DIRECT_CALL) {
            const EvdaFenPortalServiceDirectCall *call = param;
            EvdaFenOutEventStartProgress progress;
            memset(&progress, 0, sizeof progress);
            copy(progress.caption, sizeof progress.caption, call->entityID);
            copy(s.callee, sizeof s.callee, call->entityID);
            slog("IN DIRECT CALL %s (%s)", call->entityID, call->entityType == ENTITY_TYPE_GATEWAY ? "gateway" : "entity");
            s.callState = CALL_CALLING;
            emit_call_state(CALL_CLICK2CALL);
            /* our outgoing call rings at the callee's */
            emit(EVDAFEN_OUT_EVENT_CALL_ESTABLISHED, &progress, sizeof progress);
            return DALMEVEL_TRUE;
        }
        return DALMEVEL_FALSE;
    }
    case EVDAFEN_IN_EVENT_ANSWER_INCOMING_CALL:
        if (s.callState != CALL_RINGING) return DALMEVEL_FALSE;
        slog("IN ANSWER call of %s", s.caller);
        copy(s.conference, sizeof s.conference, s.callerUri);
        enter_conference(s.caller, s.caller, s.callerUri);
        return DALMEVEL_TRUE;
    case EVDAFEN_IN_EVENT_CANCEL_INCOMING_CALL:
        if (s.callState != CALL_RINGING) return DALMEVEL_FALSE;
        slog("IN DECLINE call of %s", s.caller);
        end_call();
        return DALMEVEL_TRUE;
    case EVDAFEN_IN_EVENT_CANCEL_ENTER:
        if (s.callState != CALL_CALLING && s.callState != CALL_JOINING) return DALMEVEL_FALSE;
        end_call();
        return DALMEVEL_TRUE;
    case EVDAFEN_IN_EVENT_LEAVE_CONFERENCE:
        if (s.callState != CALL_IN_CONFERENCE) return DALMEVEL_FALSE;
        leave_conference();
        return DALMEVEL_TRUE;
    case EVDAFEN_IN_EVENT_MUTE_INPUT_DEVICE:
        s.micMuted = ((const EvdaFenInEventFlag *) param)->flag;
        if (s.micMuted) emit(EVDAFEN_OUT_EVENT_AUDIO_MUTED_AND_MUTED_BY_LOCAL, NULL, 0);
        return DALMEVEL_TRUE;
    case EVDAFEN_IN_EVENT_MUTE_OUTPUT_DEVICE:
        s.speakerMuted = ((const EvdaFenInEventFlag *) param)->flag;
        if (s.speakerMuted) emit(EVDAFEN_OUT_EVENT_AUDIO_UNMUTED_AND_MUTED_BY_LOCAL, NULL, 0);
        return DALMEVEL_TRUE;
    case EVDAFEN_IN_EVENT_MUTE_LOCAL_CAMERA:
        s.cameraMuted = ((const EvdaFenInEventFlag *) param)->flag;
        if (s.cameraMuted) emit(EVDAFEN_OUT_EVENT_VIDEO_MUTED_AND_MUTED_BY_LOCAL, NULL, 0);
        return DALMEVEL_TRUE;
    case EVDAFEN_IN_EVENT_SET_FREEZE_IMAGE:
        s.freezeImage = ((const EvdaFenInEventFlag *) param)->flag;
        return DALMEVEL_TRUE;
    case EVDAFEN_IN_EVENT_SET_AUDIO_ECHO_CANCEL:
        s.config.enableEchoCancellation = ((const EvdaFenInEventFlag *) param)->flag;
        return DALMEVEL_TRUE;
    case EVDAFEN_IN_EVENT_SET_AUDIO_ECHO_DETECT:
        s.config.enableEchoDetection = ((const EvdaFenInEventFlag *) param)->flag;
        return DALMEVEL_TRUE;
    case EVDAFEN_IN_EVENT_SET_AUDIO_AUTO_GAIN_CONTROL:
        s.config.enableAudioAGC = ((const EvdaFenInEventFlag *) param)->flag;
        return DALMEVEL_TRUE;
    case EVDAFEN_IN_EVENT_SET_OFFLINE:
        s.offline = ((const EvdaFenInEventFlag *) param)->flag;
        return DALMEVEL_TRUE;
    case EVDAFEN_IN_EVENT_PARTICIPANTS_LIMIT:
        s.participantsLimit = ((const EvdaFenInEventInt *) param)->value;
        return DALMEVEL_TRUE;
    case EVDAFEN_IN_EVENT_SET_LAYOUT:
        s.numPreferred = ((const EvdaFenInEventLayout *) param)->numPreferred;
        return DALMEVEL_TRUE;
    case EVDAFEN_IN_EVENT_PREVIEW:
        s.previewMode = ((const EvdaFenInEventPreview *) param)->PreviewMode;
        return DALMEVEL_TRUE;
    case EVDAFEN_IN_EVENT_RESIZE: {
        const EvdaFenInEventResize *r = param;
        DalmevelRect rect = { r->x, r->y, r->width, r->height };
        s.windowRect = rect;
        return DALMEVEL_TRUE;
    }
    case EVDAFEN_IN_EVENT_SET_SEND_BANDWIDTH:
        s.maxSendKbps = ((const EvdaFenInEventSetSendBandwidth *) param)->sendBandwidth;
        return DALMEVEL_TRUE;
    case EVDAFEN_IN_EVENT_SET_FONT_FILE:
        copy(s.fontFile, sizeof s.fontFile, ((const EvdaFenInEventSetFontFile *) param)->fontFileName);
        return DALMEVEL_TRUE;
    case EVDAFEN_IN_EVENT_SET_DISPLAY_NAME: {
        const EvdaFenInEventSetDisplayName *name = param;
        int i = find_participant(name->uri);
        if (i < 0) return DALMEVEL_FALSE;
        copy(s.participants[i].displayName, sizeof s.participants[i].displayName, name->displayName);
        return DALMEVEL_TRUE;
    }
    case EVDAFEN_IN_EVENT_RESET_DISPLAY_NAME: {
        int i = find_participant(((const EvdaFenInEventResetDisplayName *) param)->uri);
        if (i < 0) return DALMEVEL_FALSE;
        memcpy(s.participants[i].displayName, s.participants[i].name, sizeof s.participants[i].name);
        return DALMEVEL_TRUE;
    }
    case EVDAFEN_IN_EVENT_SET_PARTICIPANT_VIDEO_MODE:
        slog("IN VIDEO MODE %d for %s", ((const EvdaFenInEventSetParticipantVideoMode *) param)->videoMode,
             ((const EvdaFenInEventSetParticipantVideoMode *) param)->uri);
        return find_participant(((const EvdaFenInEventSetParticipantVideoMode *) param)->uri) < 0 ? DALMEVEL_FALSE : DALMEVEL_TRUE;
    case EVDAFEN_IN_EVENT_CONTROL_CAMERA:
        slog("IN CONTROL CAMERA %s command %d", ((const EvdaFenInEventControlCamera *) param)->uri,
             ((const EvdaFenInEventControlCamera *) param)->cameraCommand);
        return find_participant(((const EvdaFenInEventControlCamera *) param)->uri) < 0 ? DALMEVEL_FALSE : DALMEVEL_TRUE;
    case EVDAFEN_IN_EVENT_RENDERER_SHOW_ICON:
        slog("IN RENDERER ICON %d visible %d", ((const EvdaFenInEventRendererShowIcon *) param)->rendererIcon,
             ((const EvdaFenInEventRendererShowIcon *) param)->setVisible);
        return DALMEVEL_TRUE;
    case EVDAFEN_IN_EVENT_PLAY_SOUND:
    case EVDAFEN_IN_EVENT_PLAY_RINGTONE:
        slog("IN PLAY %s (no sound device here)", param ? ((const EvdaFenInEventPlaySound *) param)->soundData : "");
        return DALMEVEL_TRUE;
    case EVDAFEN_IN_EVENT_PLAY_DIAL_TONE:
    case EVDAFEN_IN_EVENT_START_PLAYING_CONTINUOUS_DIAL_TONE:
    case EVDAFEN_IN_EVENT_STOP_PLAYING_CONTINUOUS_DIAL_TONE:
        slog("IN DIAL TONE %c (no sound device here)", param ? ((const EvdaFenInEventPlayDialTone *) param)->tone : ' ');
        return DALMEVEL_TRUE;
    case EVDAFEN_IN_EVENT_GROUP_CHAT:
        if (s.callState != CALL_IN_CONFERENCE) return DALMEVEL_FALSE;
        slog("OUT GROUP CHAT from %s: %s", s.userName, ((const EvdaFenInEventGroupChat *) param)->message);
        return DALMEVEL_TRUE;
    case EVDAFEN_IN_EVENT_PRIVATE_CHAT: {
        const EvdaFenInEventPrivateChat *chat = param;
        if (s.callState != CALL_IN_CONFERENCE || find_participant(chat->uri) < 0) return DALMEVEL_FALSE;
        slog("OUT PRIVATE CHAT from %s to %s: %s", s.userName, chat->uri, chat->message);
        return DALMEVEL_TRUE;
    }
    case EVDAFEN_IN_EVENT_SHARE: {
        const EvdaFenInEventShare *share = param;
        if (s.callState != CALL_IN_CONFERENCE || !(text = share_name(share)) || s.numShares == MAX_SHARES) return DALMEVEL_FALSE;
        if (s.localShare >= 0) send_event(EVDAFEN_IN_EVENT_STOP_SHARE, NULL, 0);
        own_uri(uri, sizeof uri);
        snprintf(s.shares[s.numShares], URI_LEN, "%s/%s", uri, text);
        s.localShare = s.numShares++;
        slog("IN SHARE %s", s.shares[s.localShare]);
        emit_share(EVDAFEN_OUT_EVENT_CONTENT_SHARE_ADDED, s.shares[s.localShare]);
        return DALMEVEL_TRUE;
    }
    case EVDAFEN_IN_EVENT_STOP_SHARE:
        if (s.localShare < 0) return DALMEVEL_FALSE;
        copy(uri, sizeof uri, s.shares[s.localShare]);
        memmove(s.shares[s.localShare], s.shares[s.localShare + 1], (size_t) (s.numShares - s.localShare - 1) * URI_LEN);
        s.numShares--;
        if (s.currentShare > s.numShares) s.currentShare = 0;
        s.localShare = -1;
        slog("IN STOP SHARE %s", uri);
        emit_share(EVDAFEN_OUT_EVENT_CONTENT_SHARE_REMOVED, uri);
        if (!s.numShares) emit(EVDAFEN_OUT_EVENT_ALL_CONTENT_SHARES_CLOSED, NULL, 0);
        return DALMEVEL_TRUE;
    }
    return DALMEVEL_FALSE;
}

EXPORT DalmevelBool EvdaFenSendEvent(int32_t e, const void *param, int32_t size)
{
    DalmevelBool result;
    pthread_mutex_lock(&lock);
    result = s.started ? send_event(e, param, size) : DALMEVEL_FALSE;
    pthread_mutex_unlock(&lock);
    return result;
}

/* Packs strings into slots of size bytes; the C# side splits on the NULs. */
static void put_slot(char *slots, int index, size_t size, const char *text)
{
    copy(slots + (size_t) index * size, size, text);
}

/* Appends text as NUL-ended UTF-16 at *at, within end. */
static void put_utf16(uint16_t **at, uint16_t *end, const char *text)
{
    const unsigned char *u = (const unsigned char *) text;
    while (*u && *at < end - 1) {
        uint32_t c = *u++;
        if (c >= 0xE0 && u[0] && u[1]) { c = ((c & 15) << 12) | ((u[0] & 63u) << 6) | (u[1] & 63u); u += 2; }
        else if (c >= 0xC0 && u[0]) { c = ((c & 31) << 6) | (u[0] & 63u); u += 1; }
        *(*at)++ = (uint16_t) c;
    }
    if (*at < end) *(*at)++ = 0;
}

static uint32_t remote_count(void)
{
    return s.numParticipants > 1 ? (uint32_t) s.numParticipants - 1 : 0;
}

/* Media figures of the stand-in engine: what is sent and received follows the limits and mutes. */
static void fill_statistics(EvdaFenParticipantStatistics *st, const Participant *p)
{
    uint32_t remotes = remote_count() ? remote_count() : 1;
    memset(st, 0, sizeof *st);
    copy(st->uri, sizeof st->uri, p->uri);
    copy(st->name, sizeof st->name, p->displayName);
    st->videoResolution.width = 640;
    st->videoResolution.height = 360;
    st->audioKBitsPerSecRecv = s.speakerMuted ? 0 : 64;
    st->videoKBitsPerSecRecv = (uint32_t) s.maxReceiveKbps / remotes - st->audioKBitsPerSecRecv;
    st->videoFrameRate = st->videoDecodedFrameRate = st->videoDisplayedFrameRate = 30;
}

static uint32_t send_request(int32_t request, void *param, int32_t size)
{
    int i;
    uint32_t n;
    (void) size;
    switch (request) {
    case EVDAFEN_REQUEST_GET_CONFIGURATION:
        *(EvdaFenRequestConfiguration *) param = s.config;
        return 0;
    case EVDAFEN_REQUEST_SET_CONFIGURATION:
        s.config = *(const EvdaFenRequestConfiguration *) param;
        return 0;
    case EVDAFEN_REQUEST_INPUT_VOLUME:
        s.micVolume = ((EvdaFenRequestUint *) param)->value;
        return 0;
    case EVDAFEN_REQUEST_OUTPUT_VOLUME:
        s.speakerVolume = ((EvdaFenRequestUint *) param)->value;
        return 0;
    case EVDAFEN_REQUEST_GET_VOLUME_AUDIO_IN:
        ((EvdaFenRequestUint *) param)->value = s.micVolume;
        return 0;
    case EVDAFEN_REQUEST_GET_VOLUME_AUDIO_OUT:
        ((EvdaFenRequestUint *) param)->value = s.speakerVolume;
        return 0;
    case EVDAFEN_REQUEST_GET_MUTED_AUDIO_IN:
        ((EvdaFenRequestBool *) param)->value = (DalmevelBool) s.micMuted;
        return 0;
    case EVDAFEN_REQUEST_GET_MUTED_AUDIO_OUT:
        ((EvdaFenRequestBool *) param)->value = (DalmevelBool) s.speakerMuted;
        return 0;
    case EVDAFEN_REQUEST_GET_MUTED_VIDEO:
        ((EvdaFenRequestBool *) param)->value = (DalmevelBool) s.cameraMuted;
        return 0;
    case EVDAFEN_REQUEST_GET_MUTED_SERVER_AUDIO_IN:
    case EVDAFEN_REQUEST_GET_MUTED_SERVER_VIDEO:
        /* the conference server here mutes no one on its own */
        ((EvdaFenRequestBool *) param)->value = DALMEVEL_FALSE;
        return 0;
    case EVDAFEN_REQUEST_SET_MAX_SEND_KBPS:
        s.maxSendKbps = ((EvdaFenRequestInt *) param)->value;
        return 0;
    case EVDAFEN_REQUEST_SET_MAX_RECEIVE_KBPS:
        s.maxReceiveKbps = ((EvdaFenRequestInt *) param)->value;
        return 0;
    case EVDAFEN_REQUEST_GET_MAX_SEND_KBPS:
        ((EvdaFenRequestInt *) param)->value = s.maxSendKbps;
        return 0;
    case EVDAFEN_REQUEST_GET_MAX_RECEIVE_KBPS:
        ((EvdaFenRequestInt *) param)->value = s.maxReceiveKbps;
        return 0;
    case EVDAFEN_REQUEST_GET_CALL_STATE:
        ((EvdaFenRequestInt *) param)->value = s.callState;
        return 0;
    case EVDAFEN_GET_ENDPOINT_STATUS:
        ((EvdaFenRequestInt *) param)->value = s.callState == CALL_IN_CONFERENCE ? ENDPOINT_ACTIVE
            : s.signedIn ? ENDPOINT_REGISTERED : ENDPOINT_INACTIVE;
        return 0;
    case EVDAFEN_REQUEST_GET_LANGUAGE:
        ((EvdaFenRequestInt *) param)->value = 0;
        return 0;
    case EVDAFEN_REQUEST_GET_EID:
        copy(((EvdaFenRequestId *) param)->id, MAX_EID_SIZE, s.eid);
        return 0;
    case EVDAFEN_REQUEST_GET_LID:
        copy(((EvdaFenRequestId *) param)->id, MAX_EID_SIZE, s.signedIn ? s.portalUri : "");
        return 0;
    case EVDAFEN_REQUEST_GET_PID:
        if (s.callState == CALL_IN_CONFERENCE) own_uri(((EvdaFenRequestId *) param)->id, MAX_EID_SIZE);
        else ((EvdaFenRequestId *) param)->id[0] = 0;
        return 0;
    case EVDAFEN_REQUEST_ACTIVATE_EID:
        s.eidActive = 1;
        return 0;
    case EVDAFEN_REQUEST_GET_NUM_PARTICIPANTS:
        ((EvdaFenRequestUint *) param)->value = (uint32_t) s.numParticipants;
        return 0;
    case EVDAFEN_REQUEST_GET_PARTICIPANTS: {
        EvdaFenRequestParticipants *r = param;
        uint16_t *name = r->Name, *uri = r->URI;
        memset(r, 0, sizeof *r);
        for (i = 0; i < s.numParticipants; i++) {
            put_utf16(&name, r->Name + 768, s.participants[i].displayName);
            put_utf16(&uri, r->URI + 3084, s.participants[i].uri);
        }
        r->numberParticipants = (uint32_t) s.numParticipants;
        r->haveDockedContentsShare = s.numShares > 0;
        return 0;
    }
    case EVDAFEN_REQUEST_GET_PARTICIPANT_NAME_AT: {
        EvdaFenRequestGetParticipantNameAt *r = param;
        r->result = r->index < (uint32_t) s.numParticipants;
        if (r->result) copy(r->name, sizeof r->name, s.participants[r->index].displayName);
        return 0;
    }
    case EVDAFEN_REQUEST_GET_PARTICIPANT_NAME_LIST: {
        EvdaFenRequestGetParticipantNameList *r = param;
        memset(r->names, 0, sizeof r->names);
        for (n = 0, i = (int) r->startIndex; i < s.numParticipants; i++, n++)
            put_slot(r->names, (int) n, MAX_GET_PARTICIPANT_NAME, s.participants[i].displayName);
        r->numParticipants = n;
        return 0;
    }
    case EVDAFEN_REQUEST_GET_PARTICIPANT_INFO: {
        EvdaFenRequestParticipantInfo *r = param;
        EvdaFenParticipantStatistics st;
        memset(r, 0, sizeof *r);
        for (i = 1; i < s.numParticipants; i++) {
            fill_statistics(&st, &s.participants[i]);
            put_slot(r->names, i - 1, MAX_GET_PARTICIPANT_NAME, st.name);
            put_slot(r->uris, i - 1, URI_LEN, st.uri);
            r->receivedBpsVideo[i - 1] = (int32_t) st.videoKBitsPerSecRecv * 1000;
            r->receivedBpsAudio[i - 1] = (int32_t) st.audioKBitsPerSecRecv * 1000;
            r->receivedFrameRate[i - 1] = r->decodedFrameRate[i - 1] = r->displayedFrameRate[i - 1] = 30;
            r->receivedWidth[i - 1] = 640;
            r->receivedHeight[i - 1] = 360;
        }
        return 0;
    }
    case EVDAFEN_REQUEST_GET_PARTICIPANT_STATS_AT: {
        EvdaFenRequestParticipantStatisticsAt *r = param;
        r->result = r->index + 1 < (uint32_t) s.numParticipants;
        if (r->result) fill_statistics(&r->statistics, &s.participants[r->index + 1]);
        return 0;
    }
    case EVDAFEN_REQUEST_GET_PARTICIPANT_STATISTICS_LIST: {
        EvdaFenRequestParticipantStatisticsList *r = param;
        memset(r->statistics, 0, sizeof r->statistics);
        for (n = 0, i = (int) r->startIndex + 1; i < s.numParticipants; i++)
            fill_statistics(&r->statistics[n++], &s.participants[i]);
        r->numParticipants = n;
        return 0;
    }
    case EVDAFEN_REQUEST_GET_FECC_LIST: {
        EvdaFenRequestFeccList *r = param;
        memset(r, 0, sizeof *r);
        for (i = 1; i < s.numParticipants; i++) {
            put_slot(r->names, i - 1, MAX_GET_PARTICIPANT_NAME, s.participants[i].displayName);
            put_slot(r->uris, i - 1, URI_LEN, s.participants[i].uri);
        }
        r->numberParticipants = remote_count();
        return 0;
    }
    case EVDAFEN_GET_PARTICIPANTS_LIMIT: {
        EvdaFenRequestParticipantsLimit *r = param;
        r->ManualLimit = (uint32_t) s.participantsLimit;
        r->BandwidthLimit = (uint32_t) s.maxReceiveKbps / 128;
        r->CpuLimit = (uint32_t) sysconf(_SC_NPROCESSORS_ONLN) * 4;
        return 0;
    }
    case EVDAFEN_REQUEST_GET_DOCK_COUNTS: {
        EvdaFenRequestGetDockCounts *r = param;
        r->numParticipantsDocked = remote_count() > (uint32_t) s.participantsLimit ? remote_count() - (uint32_t) s.participantsLimit : 0;
        r->isParticipantDockVisible = r->numParticipantsDocked > 0;
        r->numApplicationsDocked = s.numShares > 1 ? (uint32_t) s.numShares - 1 : 0;
        r->isApplicationDockVisible = r->numApplicationsDocked > 0;
        return 0;
    }
    case EVDAFEN_REQUEST_GET_BANDWIDTH_INFO: {
        EvdaFenRequestBandwidthInfo *r = param;
        int inConference = s.callState == CALL_IN_CONFERENCE;
        memset(r, 0, sizeof *r);
        r->AvailSendBwMax = (uint32_t) s.maxSendKbps;
        r->AvailRecvBwMax = (uint32_t) s.maxReceiveKbps;
        r->AvailSendBwAudio = r->AvailRecvBwAudio = 64;
        r->AvailSendBwVideo = r->AvailSendBwMax - 64;
        r->AvailRecvBwVideo = r->AvailRecvBwMax - 64;
        if (inConference) {
            r->ActualSendBwAudio = s.micMuted ? 0 : 64;
            r->ActualSendBwVideo = s.cameraMuted ? 0 : r->AvailSendBwVideo;
            r->ActualSendBwApplication = s.localShare >= 0 ? 256 : 0;
            r->ActualSendBwMax = r->ActualSendBwAudio + r->ActualSendBwVideo + r->ActualSendBwApplication;
            r->ActualRecvBwAudio = remote_count() && !s.speakerMuted ? 64 : 0;
            r->ActualRecvBwVideo = remote_count() ? r->AvailRecvBwVideo : 0;
            r->ActualRecvBwMax = r->ActualRecvBwAudio + r->ActualRecvBwVideo;
        }
        return 0;
    }
    case EVDAFEN_REQUEST_GET_RATE_SHAPER_INFO: {
        EvdaFenRequestRateShaperInfo *r = param;
        uint32_t seconds = s.callState == CALL_IN_CONFERENCE ? (uint32_t) (time(NULL) - s.conferenceStart) + 1 : 0;
        memset(r, 0, sizeof *r);
        if (!s.cameraMuted) {
            r->NumFramesVideoPriorytyNormal = seconds * 30;
            r->NumPacketsVideoPriorytyNormal = seconds * 30 * 3;
        }
        if (s.localShare >= 0) {
            r->NumFramesAppPriorityNormal = seconds * 5;
            r->NumPacketsAppPriorityNormal = seconds * 5 * 4;
        }
        return 0;
    }
    case EVDAFEN_REQUEST_GET_MEDIA_INFO: {
        EvdaFenRequestMediaInfo *r = param;
        memset(r, 0, sizeof *r);
        r->mediaRTT = s.callState == CALL_IN_CONFERENCE ? 1 : 0;
        return 0;
    }
    case EVDAFEN_REQUEST_GET_FRAME_RATE_INFO: {
        EvdaFenRequestFrameRateInfo *r = param;
        r->captureFrameRate = s.cameraMuted || s.freezeImage ? 0 : 30;
        r->encodeFrameRate = r->sendFrameRate = s.callState == CALL_IN_CONFERENCE ? r->captureFrameRate : 0;
        return 0;
    }
    case EVDAFEN_REQUEST_GET_ENCODE_RESOLUTION: {
        DalmevelRect *r = param;
        r->xPos = r->yPos = 0;
        r->width = s.cameraMuted ? 0 : 640;
        r->height = s.cameraMuted ? 0 : 360;
        return 0;
    }
    case EVDAFEN_REQUEST_GET_CONFERENCE_INFO:
        memset(param, 0, sizeof(EvdaFenRequestConferenceInfo));
        return 0;
    case EVDAFEN_REQUEST_GET_SESSION_DISPLAY_INFO: {
        EvdaFenRequestSessionDisplayInfo *r = param;
        memset(r, 0, sizeof *r);
        r->sessionDisplayContext = s.callState == CALL_IN_CONFERENCE ? SESSION_CONF : s.callState == CALL_CALLING ? SESSION_OUT_CALL
            : s.callState == CALL_RINGING ? SESSION_IN_CALL : SESSION_IDLE;
        copy(r->sessionDisplayText, sizeof r->sessionDisplayText,
             s.callState == CALL_IN_CONFERENCE ? s.conference : s.callState == CALL_CALLING ? s.callee : s.caller);
        return 0;
    }
    case EVDAFEN_REQUEST_GET_CURRENT_SESSION_DALMEVEL_ROUTER: {
        char host[URI_LEN], port[16];
        const char *path;
        EvdaFenRequestSessionDalmevelRouter *r = param;
        memset(r, 0, sizeof *r);
        if (s.callState == CALL_IN_CONFERENCE) copy(r->routerAddress, sizeof r->routerAddress, portal_host(s.portalUri, host, sizeof host, port, sizeof port, &path));
        return 0;
    }
    case EVDAFEN_REQUEST_GET_CONNECTIVITY_INFO: {
        char host[URI_LEN], port[16];
        const char *path;
        EvdaFenRequestConnectivityInfo *r = param;
        memset(r, 0, sizeof *r);
        if (s.signedIn) {
            copy(r->serverAddress, sizeof r->serverAddress, portal_host(s.portalUri, host, sizeof host, port, sizeof port, &path));
            copy(r->serverPort, sizeof r->serverPort, port);
            copy(r->userName, sizeof r->userName, s.userName);
            copy(r->portalAddress, sizeof r->portalAddress, s.portalUri);
        }
        return 0;
    }
    case EVDAFEN_REQUEST_GET_CURRENT_USER: {
        EvdaFenRequestCurrentUser *r = param;
        memset(r, 0, sizeof *r);
        if (s.signedIn) {
            copy(r->currentUserID, sizeof r->currentUserID, s.userName);
            copy(r->currentUserDisplay, sizeof r->currentUserDisplay, s.userName);
            copy(r->entityId, sizeof r->entityId, s.eid);
        }
        return 0;
    }
    case EVDAFEN_REQUEST_GET_WINDOWS_AND_DESKTOPS: {
        EvdaFenRequestGetWindowsAndDesktops *r = param;
        memset(r, 0, sizeof *r);
        r->numApplicationWindows = 1;
        put_slot(r->appWindowAppName, 0, URI_LEN, s.profile.PRODUCT_NAME);
        r->appWindowId[0] = s.window;
        r->numSystemDesktops = 1;
        put_slot(r->sysDesktopName, 0, URI_LEN, "Desktop 1");
        put_slot(r->sysDesktopId, 0, URI_LEN, "0");
        r->sysDesktopRect[0].width = 1920;
        r->sysDesktopRect[0].height = 1080;
        return 0;
    }
    case EVDAFEN_REQUEST_GET_WINDOW_SHARES: {
        EvdaFenRequestWindowShares *r = param;
        memset(r->remoteAppName, 0, sizeof r->remoteAppName);
        for (i = 0; i < s.numShares; i++) put_slot(r->remoteAppName, i, URI_LEN, s.shares[i]);
        r->numApp = (uint32_t) s.numShares;
        r->currApp = (uint32_t) s.currentShare;
        return 0;
    }
    case EVDAFEN_REQUEST_SET_WINDOW_SHARE: {
        EvdaFenRequestWindowShares *r = param;
        if (r->shareReqType == SHARE_REQ_REGISTER && r->newApp >= 0 && r->newApp <= s.numShares) s.currentShare = r->newApp;
        else if (r->shareReqType == SHARE_REQ_FOREGROUND_NEXT && s.numShares) s.currentShare = s.currentShare % s.numShares + 1;
        else if (r->shareReqType == SHARE_REQ_STOP) s.currentShare = 0;
        else return 2;
        return 0;
    }
    case EVDAFEN_REQUEST_SET_LABEL:
        copy(s.label, sizeof s.label, ((EvdaFenRequestSetLabel *) param)->labelText);
        return 0;
    case EVDAFEN_REQUEST_SET_LAYOUT_RECT:
        s.layoutRect = *(DalmevelRect *) param;
        return 0;
    case EVDAFEN_REQUEST_GET_PREVIEW_MODE:
        ((EvdaFenInEventPreview *) param)->PreviewMode = s.previewMode;
        return 0;
    case EVDAFEN_REQUEST_SNAP_RESIZE: {
        /* fits the window to the 16:9 video along the side being dragged */
        EvdaFenRequestSnapResize *r = param;
        if (r->sizingmethod == RESIZE_VERTICAL) r->width = r->height * 16 / 9;
        else r->height = r->width * 9 / 16;
        if (r->maxWidth && r->width > r->maxWidth) { r->width = r->maxWidth; r->height = r->width * 9 / 16; }
        if (r->width < r->minWidth) { r->width = r->minWidth; r->height = r->width * 9 / 16; }
        s.windowRect.width = r->width;
        s.windowRect.height = r->height;
        return 0;
    }
    case EVDAFEN_REQUEST_WEB_PROXY_USERNAME_PASSWORD: {
        EvdaFenRequestWebProxySetUsernamePassword *r = param;
        copy(s.config.webProxyUsername, sizeof s.config.webProxyUsername, r->webProxyUsername);
        copy(s.config.webProxyPassword, sizeof s.config.webProxyPassword, r->webProxyPassword);
        return 0;
    }
    case EVDAFEN_REQUEST_CHECK_WEB_PROXY_IS_CONFIGURED:
        return s.config.webProxyAddress[0] || s.config.webProxyIeAddress[0] ? 1 : 0;
    case EVDAFEN_REQUEST_CHECK_WEB_PROXY_SETTINGS_VALID:
        /* bit 8 of proxySettings: a manual web proxy, which needs an address */
        ((EvdaFenRequestBool *) param)->value = !((s.config.proxySettings >> 8) & 1) || s.config.webProxyAddress[0];
        return 0;
    case EVDAFEN_REQUEST_GET_ECHO_RECOMMENDATION: {
        EvdaFenRequestEchoRecommendation *r = param;
        r->echoDisabled = !s.config.enableEchoCancellation || r->micIndex >= s.config.numberMicrophones
            || r->speakerIndex >= (uint32_t) s.config.numberSpeakers;
        return 0;
    }
    case EVDAFEN_REQUEST_CHECK_RECOMMENDED_DEVICE: {
        EvdaFenRequestCheckRecommended *r = param;
        r->isRecommended = r->deviceIndex < device_count(r->deviceType);
        return 0;
    }
    case EVDAFEN_REQUEST_GET_CPU_UTILIZATION: {
        /* this process's share of one CPU since it started */
        struct rusage use;
        struct timespec now;
        static struct timespec first;
        double cpu, wall;
        getrusage(RUSAGE_SELF, &use);
        clock_gettime(CLOCK_MONOTONIC, &now);
        if (!first.tv_sec) first = now;
        cpu = use.ru_utime.tv_sec + use.ru_stime.tv_sec + (use.ru_utime.tv_usec + use.ru_stime.tv_usec) / 1e6;
        wall = (double) (now.tv_sec - first.tv_sec) + (now.tv_nsec - first.tv_nsec) / 1e9 + 1;
        ((EvdaFenRequestUint *) param)->value = (uint32_t) (cpu * 100 / wall / (double) sysconf(_SC_NPROCESSORS_ONLN));
        return 0;
    }
    case EVDAFEN_REQUEST_GET_SYSTEM_USAGE_STATS_DATA:
        s.statistics = 1;
        return 0;
    case EVDAFEN_REQUEST_GET_SYSTEM_USAGE_STATS_RESET:
        s.statistics = 0;
        return 0;
    case EVDAFEN_REQUEST_INIT_CAMERA_USING_SETTINGS:
    case EVDAFEN_REQUEST_SECURE_CONNECTION_STATE:
        return 0;
    }
    return 2;
}

EXPORT uint32_t EvdaFenSendRequest(int32_t request, void *param, int32_t size)
{
    uint32_t result;
    pthread_mutex_lock(&lock);
    result = s.initialized ? send_request(request, param, size) : 3;
    pthread_mutex_unlock(&lock);
    return result;
}

/*
 * What a far end causes, for tests: returns 1 when it happened, 0 when the state does not allow it.
 *   "incoming-call" name uri      someone calls us
 *   "call-answered" / "call-declined"   the callee of our direct call answers or declines
 *   "participant-joined" name uri / "participant-left" uri
 *   "group-chat" uri text / "private-chat" uri text   a participant writes to all, or to us
 */
EXPORT int EvdaFenStubFarEnd(const char *what, const char *arg1, const char *arg2)
{
    int done = 0, i;
    pthread_mutex_lock(&lock);
    if (!s.started || !s.signedIn) {
        /* nobody reaches a client that is not signed in */
    } else if (!strcmp(what, "incoming-call")) {
        if (s.callState == CALL_IDLE) {
            EvdaFenOutEventIncomingCall call;
            memset(&call, 0, sizeof call);
            copy(s.caller, sizeof s.caller, arg1);
            copy(s.callerUri, sizeof s.callerUri, arg2);
            copy(call.invitingUser, sizeof call.invitingUser, arg1);
            s.callState = CALL_RINGING;
            emit(EVDAFEN_OUT_EVENT_INCOMING_CALL, &call, sizeof call);
            done = 1;
        }
    } else if (!strcmp(what, "call-answered")) {
        if (s.callState == CALL_CALLING) {
            char callee[129];
            copy(callee, sizeof callee, s.callee);
            copy(s.conference, sizeof s.conference, callee);
            enter_conference(callee, callee, callee);
            done = 1;
        }
    } else if (!strcmp(what, "call-declined")) {
        if (s.callState == CALL_CALLING) {
            emit_user_message(USER_MESSAGE_CALLEE_DECLINED, s.callee);
            end_call();
            done = 1;
        }
    } else if (s.callState != CALL_IN_CONFERENCE) {
        /* the rest happens in a conference */
    } else if (!strcmp(what, "participant-joined")) {
        if (find_participant(arg2) < 0 && s.numParticipants < MAX_PARTICIPANTS_NUM) {
            add_participant(arg1, arg2);
            emit_participants();
            done = 1;
        }
    } else if (!strcmp(what, "participant-left")) {
        if ((i = find_participant(arg1)) > 0) {
            memmove(&s.participants[i], &s.participants[i + 1], (size_t) (s.numParticipants - i - 1) * sizeof(Participant));
            s.numParticipants--;
            emit_participants();
            done = 1;
        }
    } else if (!strcmp(what, "group-chat") || !strcmp(what, "private-chat")) {
        if ((i = find_participant(arg1)) > 0) {
            EvdaFenOutEventChat chat;
            memset(&chat, 0, sizeof chat);
            copy(chat.uri, sizeof chat.uri, arg1);
            copy(chat.displayName, sizeof chat.displayName, s.participants[i].displayName);
            copy(chat.message, sizeof chat.message, arg2);
            emit(!strcmp(what, "group-chat") ? EVDAFEN_OUT_EVENT_GROUP_CHAT : EVDAFEN_OUT_EVENT_PRIVATE_CHAT, &chat, sizeof chat);
            done = 1;
        }
    }
    slog("FAR END %s %s %s: %s", what, arg1 ? arg1 : "", arg2 ? arg2 : "", done ? "done" : "refused");
    pthread_mutex_unlock(&lock);
    return done;
}
