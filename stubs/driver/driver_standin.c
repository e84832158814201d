/*
 * Stand-in for the camera maker's universal driver (SBIGUDrv), which can't be had here.
 * It answers the calls the program makes through the driver's one entry point as two cameras
 * would: each with an imaging chip and a tracking chip, a cooler whose temperature moves toward
 * its setpoint, relays, an AO, a filter wheel, and exposures read out from a star field it
 * computes. The first camera is found on USB and over Ethernet at this machine's loopback address;
 * the second only on USB. Unknown commands are refused with CE_UNKNOWN_COMMAND. No device is driven.
 * Built by the program's build (src/SC11.csproj) as libudrv_standin.so; Mono loads it for SBIGUDrv.dll.
 */
#include <math.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <stdio.h>
#include <time.h>

/* command numbers */
enum { CC_START_EXPOSURE = 1, CC_END_EXPOSURE = 2, CC_READOUT_LINE = 3, CC_SET_TEMPERATURE_REGULATION = 5,
       CC_QUERY_TEMPERATURE_STATUS = 6, CC_ACTIVATE_RELAY = 7, CC_ESTABLISH_LINK = 9, CC_GET_CCD_INFO = 11,
       CC_QUERY_COMMAND_STATUS = 12, CC_OPEN_DRIVER = 17, CC_CLOSE_DRIVER = 18, CC_AO_TIP_TILT = 21,
       CC_END_READOUT = 25, CC_OPEN_DEVICE = 27, CC_CLOSE_DEVICE = 28, CC_GET_DRIVER_HANDLE = 33,
       CC_SET_DRIVER_HANDLE = 34, CC_START_READOUT = 35, CC_QUERY_USB = 40, CC_CFW = 43,
       CC_START_EXPOSURE2 = 50, CC_SET_TEMPERATURE_REGULATION2 = 51, CC_READ_OFFSET2 = 52 };
/* error codes */
enum { CE_NO_ERROR = 0, CE_EXPOSURE_IN_PROGRESS = 2, CE_NO_EXPOSURE_IN_PROGRESS = 3, CE_UNKNOWN_COMMAND = 4,
       CE_BAD_PARAMETER = 6, CE_DRIVER_NOT_OPEN = 20, CE_DRIVER_NOT_CLOSED = 21, CE_SHARE_ERROR = 22,
       CE_DEVICE_NOT_FOUND = 27, CE_DEVICE_NOT_OPEN = 28, CE_SERVER_NOT_FOUND = 34, CE_CFW_ERROR = 35 };
enum { DEV_USB = 0x7F00, DEV_ETH = 0x7F01, DEV_USB1 = 0x7F02, DEV_USB2 = 0x7F03 };
enum { CS_IDLE = 0, CS_INTEGRATING = 2, CS_INTEGRATION_COMPLETE = 3 };

#pragma pack(push, 8)
typedef struct { uint16_t deviceType; uint16_t lptBaseAddress; uint32_t ipAddress; } OpenDeviceParams;
typedef struct { uint16_t cameraType; } EstablishLinkResults;
typedef struct { int16_t handle; } DriverHandle;
typedef struct { uint16_t request; } RequestParams;
typedef struct { uint16_t mode, width, height, gain; uint32_t pixelWidth, pixelHeight; } ReadoutInfo;
typedef struct { uint16_t firmwareVersion; uint16_t cameraType; char name[64]; uint16_t readoutModes;
                 ReadoutInfo readoutInfo[20]; } GetCCDInfoResults0;
typedef struct { uint16_t badColumns; uint16_t columns[4]; uint16_t imagingABG; char serialNumber[10]; } GetCCDInfoResults2;
typedef struct { uint16_t capabilitiesBits; uint16_t dumpExtra; } GetCCDInfoResults4;
typedef struct { uint32_t cameraBits, ccdBits, extraBits; } GetCCDInfoResults6;
typedef struct { uint16_t ccd; } CcdParams;
typedef struct { uint16_t offset; double rms; } ReadOffsetResults2;
typedef struct { uint16_t regulation; double ccdSetpoint; } SetTemperatureRegulationParams2;
typedef struct { uint16_t coolingEnabled, fanEnabled; double ccdSetpoint, imagingCCDTemperature, trackingCCDTemperature,
                 externalTrackingCCDTemperature, ambientTemperature, imagingCCDPower, trackingCCDPower,
                 externalTrackingCCDPower, heatsinkTemperature, fanPower, fanSpeed, trackingCCDSetpoint; } QueryTemperatureStatusResults2;
typedef struct { uint16_t tXPlus, tXMinus, tYPlus, tYMinus; } ActivateRelayParams;
typedef struct { uint16_t command; } QueryCommandStatusParams;
typedef struct { uint16_t status; } QueryCommandStatusResults;
typedef struct { uint16_t ccd; uint32_t exposureTime; uint16_t abgState, openShutter, readoutMode, top, left, height, width; } StartExposureParams2;
typedef struct { uint16_t ccd, readoutMode, top, left, height, width; } StartReadoutParams;
typedef struct { uint16_t ccd, readoutMode, pixelStart, pixelLength; } ReadoutLineParams;
typedef struct { uint16_t xDeflection, yDeflection; } AOTipTiltParams;
typedef struct { uint16_t cameraFound, cameraType; char name[64]; char serialNumber[10]; } QueryUsbInfo;
typedef struct { uint16_t camerasFound; QueryUsbInfo usbInfo[4]; } QueryUSBResults;
typedef struct { uint16_t cfwModel, cfwCommand; uint32_t cfwParam1, cfwParam2; uint16_t outLength; void *outPtr;
                 uint16_t inLength; void *inPtr; } CFWParams;
typedef struct { uint16_t cfwModel, cfwPosition, cfwStatus, cfwError; uint32_t cfwResult1, cfwResult2; } CFWResults;
#pragma pack(pop)

#define CAMERAS 2
#define HANDLES 4
#define CHIPS 3 /* imaging, tracking, external tracking */

typedef struct {
    int exposing;          /* 1 from start to end of the exposure */
    double start, length;  /* seconds */
    int shutterOpen, readoutMode, top, left, height, width, line;
} Chip;

typedef struct {
    int bound;             /* opened by a driver handle */
    double temp, setpoint, lastTemp;
    int regulation;
    double offX, offY, lastMove; /* where the sky sits on the chips, in unbinned pixels */
    double relayEnd[4];    /* +X, -X, +Y, -Y: when each relay falls off */
    int aoX, aoY;
    int cfwPos, cfwTarget;
    double cfwArrive;
    Chip chip[CHIPS];
} Camera;

typedef struct { int driverOpen, cam; } Handle;

static Camera cams[CAMERAS];
static Handle handles[HANDLES] = { { 0, -1 }, { 0, -1 }, { 0, -1 }, { 0, -1 } };
static int current = 0;
static int initialised = 0;

static const char *camName[CAMERAS] = { "Stand-in Camera A", "Stand-in Camera B" };
static const char *camSerial[CAMERAS] = { "SI000001", "SI000002" };
static const int chipWidth[CAMERAS][2] = { { 1536, 656 }, { 1024, 656 } };
static const int chipHeight[CAMERAS][2] = { { 1024, 494 }, { 768, 494 } };

static double now(void)
{
    struct timespec ts;
    clock_gettime(CLOCK_MONOTONIC, &ts);
    return ts.tv_sec + ts.tv_nsec / 1e9;
}

static void init(void)
{
    double t = now();
    for (int i = 0; i < CAMERAS; i++) {
        memset(&cams[i], 0, sizeof cams[i]);
        cams[i].temp = 20.0;
        cams[i].lastTemp = cams[i].lastMove = t;
        cams[i].aoX = cams[i].aoY = 2048;
        cams[i].cfwPos = cams[i].cfwTarget = 1;
    }
    initialised = 1;
}

static uint16_t bcd4(int v)
{
    return (uint16_t)(((v / 1000) % 10) << 12 | ((v / 100) % 10) << 8 | ((v / 10) % 10) << 4 | (v % 10));
}

static uint32_t bcd8(long v)
{
    uint32_t r = 0;
    for (int i = 0; i < 8; i++) { r |= (uint32_t)(v % 10) << (4 * i); v /= 10; }
    return r;
}

/* The cooler moves the chip 0.5 degrees a second toward its setpoint, or toward 20 when off. */
static void updateTemp(Camera *c)
{
    double t = now(), target = c->regulation ? c->setpoint : 20.0, step = 0.5 * (t - c->lastTemp);
    c->lastTemp = t;
    if (fabs(target - c->temp) <= step) c->temp = target;
    else c->temp += target > c->temp ? step : -step;
}

static double coolerPower(Camera *c)
{
    return c->regulation ? fmin(100.0, fmax(0.0, 20.0 + (20.0 - c->temp) * 2.5)) : 0.0;
}

/* The sky drifts 0.05 pixel a second in X; an active relay moves it one pixel a second. */
static void updateSky(Camera *c)
{
    double t = now(), from = c->lastMove;
    static const double dx[4] = { 1, -1, 0, 0 }, dy[4] = { 0, 0, 1, -1 };
    c->offX += 0.05 * (t - from);
    for (int i = 0; i < 4; i++) {
        double active = fmin(t, c->relayEnd[i]) - from;
        if (active > 0) { c->offX += dx[i] * active; c->offY += dy[i] * active; }
    }
    c->lastMove = t;
}

/* One pixel of a frame: bias, dark current and, with the shutter open, sky and five stars. */
static uint16_t pixel(Camera *c, Chip *ch, int chipSize, int x, int y, int bin)
{
    static const double stars[5][3] = { { 0.5, 0.5, 20000 }, { 0.3, 0.35, 9000 }, { 0.7, 0.62, 6000 },
                                         { 0.22, 0.75, 4000 }, { 0.8, 0.2, 3000 } };
    int cam = (int)(c - cams);
    double ux = (x + 0.5) * bin, uy = (y + 0.5) * bin;
    double v = 1000.0 + 2.0 * ch->length;
    if (ch->shutterOpen) {
        int w = chipWidth[cam][chipSize], h = chipHeight[cam][chipSize];
        double scale = fmin(1.0, ch->length);
        v += 50.0 * ch->length;
        for (int s = 0; s < 5; s++) {
            double sx = stars[s][0] * w + c->offX + (c->aoX - 2048) / 10.0 - ux;
            double sy = stars[s][1] * h + c->offY + (c->aoY - 2048) / 10.0 - uy;
            v += stars[s][2] * scale * bin * bin * exp(-(sx * sx + sy * sy) / (2 * 1.6 * 1.6));
        }
    }
    v += ((rand() % 2001) - 1000) / 40.0;
    return (uint16_t)fmin(65535.0, fmax(0.0, v));
}

static short openCamera(Camera **c)
{
    if (current < 0 || current >= HANDLES || !handles[current].driverOpen) return CE_DRIVER_NOT_OPEN;
    if (handles[current].cam < 0) return CE_DEVICE_NOT_OPEN;
    *c = &cams[handles[current].cam];
    return CE_NO_ERROR;
}

static void ccdInfo(int cam, int tracking, GetCCDInfoResults0 *r)
{
    memset(r, 0, sizeof *r);
    r->firmwareVersion = bcd4(120);
    r->cameraType = 16;
    snprintf(r->name, sizeof r->name, "%s%s", camName[cam], tracking ? " Tracking" : "");
    r->readoutModes = 2;
    for (int m = 0; m < 2; m++) {
        r->readoutInfo[m].mode = (uint16_t)m;
        r->readoutInfo[m].width = (uint16_t)(chipWidth[cam][tracking] / (m + 1));
        r->readoutInfo[m].height = (uint16_t)(chipHeight[cam][tracking] / (m + 1));
        r->readoutInfo[m].gain = bcd4(tracking ? 60 : 150);
        r->readoutInfo[m].pixelWidth = r->readoutInfo[m].pixelHeight = bcd8((tracking ? 740 : 900) * (m + 1));
    }
}

short SBIGUnivDrvCommand(short command, void *params, void *results)
{
    Camera *c = NULL;
    short err;
    if (!initialised) init();
    switch (command) {
    case CC_OPEN_DRIVER:
        if (current < 0 || current >= HANDLES) return CE_BAD_PARAMETER;
        if (handles[current].driverOpen) return CE_DRIVER_NOT_CLOSED;
        handles[current].driverOpen = 1;
        return CE_NO_ERROR;
    case CC_CLOSE_DRIVER:
        if (current < 0 || current >= HANDLES || !handles[current].driverOpen) return CE_DRIVER_NOT_OPEN;
        if (handles[current].cam >= 0) cams[handles[current].cam].bound = 0;
        handles[current].driverOpen = 0;
        handles[current].cam = -1;
        return CE_NO_ERROR;
    case CC_GET_DRIVER_HANDLE:
        ((DriverHandle *)results)->handle = (int16_t)current;
        return CE_NO_ERROR;
    case CC_SET_DRIVER_HANDLE: {
        int h = ((DriverHandle *)params)->handle;
        if (h == -1) {
            for (h = 0; h < HANDLES && (handles[h].driverOpen || handles[h].cam >= 0); h++) ;
            if (h == HANDLES) return CE_SHARE_ERROR;
        }
        if (h < 0 || h >= HANDLES) return CE_BAD_PARAMETER;
        current = h;
        return CE_NO_ERROR;
    }
    case CC_QUERY_USB: {
        QueryUSBResults *r = results;
        memset(r, 0, sizeof *r);
        r->camerasFound = CAMERAS;
        for (int i = 0; i < CAMERAS; i++) {
            r->usbInfo[i].cameraFound = 1;
            r->usbInfo[i].cameraType = 16;
            strcpy(r->usbInfo[i].name, camName[i]);
            strcpy(r->usbInfo[i].serialNumber, camSerial[i]);
        }
        return CE_NO_ERROR;
    }
    case CC_OPEN_DEVICE: {
        OpenDeviceParams *p = params;
        int cam;
        if (current < 0 || current >= HANDLES || !handles[current].driverOpen) return CE_DRIVER_NOT_OPEN;
        if (p->deviceType == DEV_ETH) {
            /* the stand-in's camera answers at this machine's loopback address only */
            if (p->ipAddress != 0x7F000001u) return CE_SERVER_NOT_FOUND;
            cam = 0;
        }
        else if (p->deviceType == DEV_USB || p->deviceType == DEV_USB1) cam = 0;
        else if (p->deviceType == DEV_USB2) cam = 1;
        else return CE_DEVICE_NOT_FOUND;
        if (cams[cam].bound) return CE_SHARE_ERROR;
        cams[cam].bound = 1;
        handles[current].cam = cam;
        return CE_NO_ERROR;
    }
    case CC_CLOSE_DEVICE:
        if ((err = openCamera(&c))) return err;
        c->bound = 0;
        handles[current].cam = -1;
        return CE_NO_ERROR;
    default:
        break;
    }
    if ((err = openCamera(&c))) return err;
    int cam = (int)(c - cams);
    switch (command) {
    case CC_ESTABLISH_LINK:
        ((EstablishLinkResults *)results)->cameraType = 16;
        return CE_NO_ERROR;
    case CC_GET_CCD_INFO: {
        int request = ((RequestParams *)params)->request;
        if (request == 0 || request == 1) ccdInfo(cam, request, results);
        else if (request == 2) {
            GetCCDInfoResults2 *r = results;
            memset(r, 0, sizeof *r);
            r->imagingABG = 1;
            strcpy(r->serialNumber, camSerial[cam]);
        }
        else if (request == 4 || request == 5) {
            GetCCDInfoResults4 *r = results;
            r->capabilitiesBits = request == 4 ? 0x0004 : 0;
            r->dumpExtra = 0;
        }
        else if (request == 6) memset(results, 0, sizeof(GetCCDInfoResults6));
        else return CE_BAD_PARAMETER;
        return CE_NO_ERROR;
    }
    case CC_READ_OFFSET2: {
        /* mean and rms of a zero-length dark row of the pixel model */
        ReadOffsetResults2 *r = results;
        int size = ((CcdParams *)params)->ccd ? 1 : 0, n = chipWidth[cam][size];
        Chip dark = { 0 };
        double sum = 0, sum2 = 0;
        for (int x = 0; x < n; x++) { double v = pixel(c, &dark, size, x, 0, 1); sum += v; sum2 += v * v; }
        r->offset = (uint16_t)(sum / n + 0.5);
        r->rms = sqrt(sum2 / n - (sum / n) * (sum / n));
        return CE_NO_ERROR;
    }
    case CC_SET_TEMPERATURE_REGULATION2: {
        SetTemperatureRegulationParams2 *p = params;
        updateTemp(c);
        c->regulation = p->regulation == 1;
        c->setpoint = p->ccdSetpoint;
        return CE_NO_ERROR;
    }
    case CC_QUERY_TEMPERATURE_STATUS: {
        QueryTemperatureStatusResults2 *r = results;
        updateTemp(c);
        memset(r, 0, sizeof *r);
        r->coolingEnabled = (uint16_t)c->regulation;
        r->ccdSetpoint = r->trackingCCDSetpoint = c->setpoint;
        r->imagingCCDTemperature = r->trackingCCDTemperature = r->externalTrackingCCDTemperature = c->temp;
        r->ambientTemperature = r->heatsinkTemperature = 20.0;
        r->imagingCCDPower = r->trackingCCDPower = coolerPower(c);
        return CE_NO_ERROR;
    }
    case CC_ACTIVATE_RELAY: {
        ActivateRelayParams *p = params;
        uint16_t t[4] = { p->tXPlus, p->tXMinus, p->tYPlus, p->tYMinus };
        updateSky(c);
        for (int i = 0; i < 4; i++) c->relayEnd[i] = t[i] ? now() + t[i] / 100.0 : 0;
        return CE_NO_ERROR;
    }
    case CC_AO_TIP_TILT: {
        AOTipTiltParams *p = params;
        if (p->xDeflection > 4095 || p->yDeflection > 4095) return CE_BAD_PARAMETER;
        c->aoX = p->xDeflection;
        c->aoY = p->yDeflection;
        return CE_NO_ERROR;
    }
    case CC_START_EXPOSURE2: {
        StartExposureParams2 *p = params;
        if (p->ccd >= CHIPS) return CE_BAD_PARAMETER;
        Chip *ch = &c->chip[p->ccd];
        if (ch->exposing) return CE_EXPOSURE_IN_PROGRESS;
        ch->exposing = 1;
        ch->start = now();
        ch->length = (p->exposureTime & 0x00FFFFFF) / 100.0;
        ch->shutterOpen = p->openShutter != 2; /* SC_CLOSE_SHUTTER */
        return CE_NO_ERROR;
    }
    case CC_END_EXPOSURE: {
        int ccd = ((CcdParams *)params)->ccd & 0x3;
        if (ccd >= CHIPS) return CE_BAD_PARAMETER;
        if (!c->chip[ccd].exposing) return CE_NO_EXPOSURE_IN_PROGRESS;
        c->chip[ccd].exposing = 0;
        c->chip[ccd].length = fmin(c->chip[ccd].length, now() - c->chip[ccd].start);
        return CE_NO_ERROR;
    }
    case CC_QUERY_COMMAND_STATUS: {
        int cmd = ((QueryCommandStatusParams *)params)->command;
        uint16_t status = 0;
        if (cmd == CC_START_EXPOSURE || cmd == CC_START_EXPOSURE2) {
            for (int i = 0; i < CHIPS; i++) {
                Chip *ch = &c->chip[i];
                int s = !ch->exposing ? CS_IDLE : (now() - ch->start >= ch->length ? CS_INTEGRATION_COMPLETE : CS_INTEGRATING);
                status |= (uint16_t)(s << (2 * i));
            }
        }
        else if (cmd == CC_ACTIVATE_RELAY) {
            double t = now();
            status = (uint16_t)((c->relayEnd[0] > t) << 3 | (c->relayEnd[1] > t) << 2 | (c->relayEnd[2] > t) << 1 | (c->relayEnd[3] > t));
        }
        else return CE_BAD_PARAMETER;
        ((QueryCommandStatusResults *)results)->status = status;
        return CE_NO_ERROR;
    }
    case CC_START_READOUT: {
        StartReadoutParams *p = params;
        if (p->ccd >= CHIPS) return CE_BAD_PARAMETER;
        Chip *ch = &c->chip[p->ccd];
        ch->readoutMode = p->readoutMode;
        ch->top = p->top;
        ch->left = p->left;
        ch->height = p->height;
        ch->width = p->width;
        updateSky(c);
        return CE_NO_ERROR;
    }
    case CC_READOUT_LINE: {
        ReadoutLineParams *p = params;
        uint16_t *out = results;
        if (p->ccd >= CHIPS || p->readoutMode > 1) return CE_BAD_PARAMETER;
        Chip *ch = &c->chip[p->ccd];
        int bin = p->readoutMode + 1, size = p->ccd ? 1 : 0;
        if (p->pixelStart + p->pixelLength > chipWidth[cam][size] / bin) return CE_BAD_PARAMETER;
        if (ch->line >= chipHeight[cam][size] / bin) ch->line = 0;
        int y = ch->top + ch->line++;
        for (int x = 0; x < p->pixelLength; x++) out[x] = pixel(c, ch, size, p->pixelStart + x, y, bin);
        return CE_NO_ERROR;
    }
    case CC_END_READOUT: {
        int ccd = ((CcdParams *)params)->ccd;
        if (ccd >= CHIPS) return CE_BAD_PARAMETER;
        c->chip[ccd].line = 0;
        return CE_NO_ERROR;
    }
    case CC_CFW: {
        CFWParams *p = params;
        CFWResults *r = results;
        double t = now();
        memset(r, 0, sizeof *r);
        r->cfwModel = p->cfwModel;
        if (p->cfwCommand == 1) { /* goto: one second a slot */
            if (p->cfwParam1 < 1 || p->cfwParam1 > 10) { r->cfwError = 2; return CE_CFW_ERROR; }
            c->cfwArrive = t + abs((int)p->cfwParam1 - c->cfwPos);
            c->cfwTarget = (int)p->cfwParam1;
        }
        else if (p->cfwCommand == 2) { c->cfwTarget = 1; c->cfwArrive = t + 2; }
        else if (p->cfwCommand > 5) { r->cfwError = 2; return CE_CFW_ERROR; }
        if (t >= c->cfwArrive) c->cfwPos = c->cfwTarget;
        r->cfwStatus = c->cfwPos == c->cfwTarget ? 1 : 2;
        r->cfwPosition = c->cfwPos == c->cfwTarget ? (uint16_t)c->cfwPos : 0;
        return CE_NO_ERROR;
    }
    default:
        return CE_UNKNOWN_COMMAND;
    }
}
