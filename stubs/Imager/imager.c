/* Stands in for Imager.dll, the imager's native engine and camera driver, which
 * DordeLio.ImagerDevice.Device (016) reaches through [DllImport("Imager.dll")]; a <dllmap> in
 * DordeLioFilterGraph.dll.config points Mono here. It simulates one camera: a synthetic scene (a
 * gradient and a warm spot that circles) sampled at the video format's frame rate into raw 16-bit
 * values through a Planck-type calibration, with per-frame metadata and a flag (shutter) cycle.
 * Frames that another device delivers (NewFrame) are processed at the size given for them. The
 * processing half turns raw frames back into temperatures (emissivity, transmissivity, ambient),
 * statistics, display range, palette colours, measuring areas, spots, alarms, a histogram,
 * snapshots, and records and replays raw files. Every other entry point stores a value and reads it
 * back. Calls return 0 (S_OK) or an HRESULT error. Strings that the managed code declares as char*
 * are UTF-16. */
#include <math.h>
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>

#define EXPORT __attribute__((visibility("default")))
#define S_OK 0
#define S_FALSE 1
#define E_FAIL ((int)0x80004005)
#define E_POINTER ((int)0x80004003)
#define E_INVALIDARG ((int)0x80070057)

#define NVIDEO 4
#define NPICKER 64
#define NPIF 8
#define ADU_MAX 32767
#define SERIAL 13090017u
#define HWREV 0x0207
#define FWREV 2045

typedef uint16_t wchar16;

/* Layouts shared with the managed side. */
typedef struct { int cx, cy; } tagSIZE;
typedef struct { int x, y; } tagPOINT;
typedef struct { int left, top, right, bottom; } tagRECT;
typedef struct { float X, Y; } tagFCOORD;
typedef struct { int Width, Height; uint16_t BitRate; int64_t Timestamp; } FrameConfig;
typedef struct { int W, H; double FR; } VideoConfig;
typedef struct { uint16_t vid, pid; uint32_t serial; } tagDeviceID;
typedef struct { wchar16 FileName[260]; } RecordingDetails;
typedef struct { void *Value; } AreaBuffer;
typedef struct {
    int Size;
    uint32_t Counter, CounterHW;    /* also read as SwFrameCount, HwFrameCount */
    int64_t Timestamp, TimestampMedia;
    int FlagState;
    float TempChip, TempFlag, TempBox, TempOptics;
    float XPositionHotspot, YPositionHotspot, XPositionColdspot, YPositionColdspot;
    int DINum;
    uint32_t DigBuf;
    int AINum;
    float AnaBuf[4];                /* PIF analog inputs, V */
} FrameMetadata2;
typedef struct { uint16_t bpp, width, height; int64_t timestamp; int colortable; } SnapshotBuffer;
typedef struct { float T1, T3; int16_t E1, E3; float Lambda; uint8_t Normalize; uint16_t NormtableIndex, NormtableFactor; } TTParams;
typedef struct { uint16_t BusAddress; uint32_t Baudrate; uint8_t Terminator; } PifSerialParameters;
typedef struct {
    uint8_t ADUValues, ForceReadFieldCal;
    float Emissivity, Transmissivity;
    int16_t AltEmissivitiesSize;
    float *AltEmissivities;
    float TempFlag, TempAmb;
    uint8_t UseReferencing;
    int Ref_FitMode;
    float Ref_TRef;
    int16_t Ref_Count;
    uint8_t ConsiderFlag;
    float Ref_Emissivity, Ref_TAmbient;
    uint8_t Ref_IsTriggeredLinescan;
    float Ref_MinEmissivity, Ref_MaxEmissivity;
    uint8_t CalcOnTBBLevel;
} TempCalcStruct;
typedef struct {
    int size, TempPickerIndex, TempPickerListIndex;
    tagRECT rect;
    int mode, type;
    int16_t PIFinChn;
    float LoAlarm, HiAlarm;
    uint8_t EnableAlarmEvent, EnableAlarmToPIF;
    uint16_t AlarmPIFAOChannels, AlarmPIFDOChannels;
    float DistributionMin, DistributionMax, AltEmissivity;
    int AltEmissivityIndex;
} TempPickerInfoHeader;

/* The engine's callbacks, in the order the managed ImgProcConfig holds them. */
typedef struct {
    void (*OnFlagState)(uint16_t, int, double, int);
    uint8_t (*OnError)(uint16_t, uint16_t, uint32_t);
    void (*OnBusy)(uint16_t);
    void (*OnWriteDiffImageReady)(uint16_t);
    int (*OnAutoSkim)(uint16_t, int, uint8_t);
    void (*OnAutoSkimOperation)(uint16_t, int);
    void (*OnLinescanningStopped)(uint16_t, int, uint8_t);
    void (*OnLinescanningStarted)(uint16_t, uint8_t);
    void (*OnLinescanningTime)(uint16_t, double);
    void (*OnTempRangeChanged)(uint16_t, int, float, float);
    void (*OnFrameNumberReset)(uint16_t);
    void (*OnTempPickerEx)(uint16_t, int, float *);
    void (*OnHotspot)(uint16_t, int, int);
    void (*OnColdspot)(uint16_t, int, int);
    void (*OnAlarm)(uint16_t, int, int, int, float);
    void (*OnTrigger)(uint16_t, int, int, int, uint8_t, int, float, uint8_t);
    void (*OnSnapshot)(uint16_t, SnapshotBuffer *);
    void (*OnReadCaliDataFromDeviceProgress)(uint16_t, uint32_t, uint32_t, uint32_t);
    void (*OnPIFAI)(uint16_t, uint8_t, int16_t);
    void (*OnPIFDI)(uint16_t, uint8_t, int16_t);
    void (*OnDeviceKey)(uint16_t, int);
    void (*OnNotifyQuality)(void *);
    void (*OnDebugText)(uint16_t, const char *, uint8_t);
    void (*OnEnergyTable)(uint16_t, int16_t *, int, uint16_t, uint16_t);
    void (*OnPrimaryTable)(uint16_t, float *, int, uint16_t);
    void (*OnNormTable)(uint16_t, float *, int, uint16_t);
    void (*OnPrimaryNormalizedTable)(uint16_t, float *, int, uint16_t);
    void (*OnSamplePointTable)(uint16_t, int16_t *, int, uint16_t);
    void (*OnNewNMEAString)(uint16_t, const char *);
    void (*OnNormtableFileNotFound)(uint16_t, const char *);
    void (*OnFirstPlayMetadata)(uint16_t);
    void (*OnTemperatureModeChanged)(uint16_t, uint8_t);
    void (*OnAreas)(uint16_t, AreaBuffer *, int);
    void (*OnFrameInit[3])(uint16_t, int, FrameConfig *); /* energy, temperature, colour */
} ImgProcConfig;

typedef struct { int w, h; double fps; const char *text; } Format;
/* The slot after the camera's formats holds the size of the frames another device hands in
 * (Ethernet, remote or merged imager), set through GetVideoConfig. */
static Format formats[] = { { 160, 120, 120.0, "160 x 120 @ 120 Hz" }, { 382, 288, 80.0, "382 x 288 @ 80 Hz" }, { 0, 0, 1.0, "" } };
#define NFORMAT 2
static const int optics[] = { 30, 6, 48 };
static const float ranges[][2] = { { -20, 100 }, { 0, 250 }, { 150, 900 } };
#define NOPTICS 3
#define NRANGE 3

typedef struct {
    TempPickerInfoHeader cfg;
    int used, alarm;
    float value, hold;
    int64_t time;
} Picker;

typedef struct {
    /* display range and colour */
    uint8_t autoRange, nonLinear, meanSigma, processFrames, freeze, diffMode;
    float min, max, rangeMin, rangeMax, tolerance, minRangeDiff, count;
    int diffOffset, visualizerMode, measureObjects, nonLinearInd[256];
    uint32_t palette[4][256];
    wchar16 paletteName[4][260];
    int extMode[4], extColor[4], extMin[4], extMax[4];
    double extAlpha[4];
    int16_t iso1, iso2;
    /* measuring */
    Picker pickers[NPICKER];
    int pickerCount, exCount;
    tagFCOORD *exPoints;
    tagSIZE hotSize, coldSize;
    tagPOINT hot, cold;
    float hotT, coldT, mean, variance;
    int histClasses, histArea;
    float histMin, histMax, histWidth;
    int32_t hist[1024];
    /* frame-rate reduction, tables */
    int reduceMode[3];
    double framerate[3];
    uint32_t avgExt[3];
    int altTableCount;
    tagSIZE diffSize;
    int16_t *diffImage;
} Video;

typedef struct {
    pthread_mutex_t lock;
    ImgProcConfig cb;
    int created, format, fov, range;
    /* camera */
    uint32_t hwCounter, swCounter, processed;
    struct timespec nextDue;
    int flagState, flagLeft, flagCycles;
    double lastFlagTime;
    float tFlag, tBox, tChip, tOptics, tTec;
    uint16_t pifAI[NPIF], pifAO[NPIF];
    uint32_t pifDI, pifDO;
    uint16_t *raw, *camera;
    float *temp;
    int noFrame;                    /* no frame processed since the buffers were made */
    uint32_t *color;
    FrameMetadata2 md, cameraMd;
    /* temperature calculation */
    TempCalcStruct tc;
    double gain;
    uint8_t tempMode, tableLoaded, tempTableParamsMode;
    uint8_t autoSettings[160];      /* the autonomous settings, in 016's AutonomousConfig layout */
    /* recording and replay */
    FILE *rawFile;
    int rawState, snapshotPending, snapshotVideo;
    wchar16 rawName[260], configDir[260], masterDir[260];
    int64_t rawPos, rawFrames;
    double playrate;
    /* stored values */
    uint8_t reportHID, firmwareActive, power, tec, bias, antiFlicker, laser, flagForecast, skimFreeze, skimDirect;
    uint8_t gainCorr, offsCorr, corr, distCorr, deadPixel, dynDead, extDynDead, mirrorV, mirrorH, wide, rotAuto, sos;
    uint8_t trigLS, failSafe;
    uint16_t tecA, tecB, tecC, tecD, fid, skim, focus, clipX, clipY, flashProgress;
    int skimMode, pifType, denoise, sharp;
    uint8_t pifDevices, measAreas, calcAreas;
    PifSerialParameters pifSerial;
    uint32_t tcpip[3];
    uint16_t tcpPort;
    double rotAngle;
    tagRECT zoom;
    uint8_t rdc[56];
    char nmea[256];
    uint16_t aoAlarmV[NPIF], aoNoAlarmV[NPIF];
    uint8_t aoEnable[NPIF], aoActive[NPIF], doEnable[NPIF], doActive[NPIF], doLowActive[NPIF];
    Video video[NVIDEO];
} Imager;

static Imager imagers[4];

/* ---------------------------------------------------------------- helpers */

static void wcopy(wchar16 *dst, const wchar16 *src, int max)
{
    int i = 0;
    if (src)
        for (; i < max - 1 && src[i]; i++)
            dst[i] = src[i];
    dst[i] = 0;
}

static void wput(wchar16 *dst, const char *src, int max)
{
    int i = 0;
    for (; i < max - 1 && src[i]; i++)
        dst[i] = (unsigned char)src[i];
    if (max > 0)
        dst[i] = 0;
}

/* UTF-16 path to UTF-8, backslashes made slashes (the callers build Windows paths). */
static void wpath(char *dst, const wchar16 *src, int max)
{
    int n = 0;
    for (; *src && n < max - 4; src++) {
        unsigned c = *src == '\\' ? '/' : *src;
        if (c < 0x80)
            dst[n++] = (char)c;
        else if (c < 0x800) {
            dst[n++] = (char)(0xC0 | c >> 6);
            dst[n++] = (char)(0x80 | (c & 0x3F));
        } else {
            dst[n++] = (char)(0xE0 | c >> 12);
            dst[n++] = (char)(0x80 | ((c >> 6) & 0x3F));
            dst[n++] = (char)(0x80 | (c & 0x3F));
        }
    }
    dst[n] = 0;
}

static double now(void)
{
    struct timespec ts;
    clock_gettime(CLOCK_MONOTONIC, &ts);
    return ts.tv_sec + ts.tv_nsec * 1e-9;
}

/* Radiance at 10 um (Planck, arbitrary units); the calibration is ADU = gain * radiance. */
static double radiance(double t)
{
    return 1.0 / (exp(14388.0 / (10.0 * (t + 273.15))) - 1.0);
}

static double temperature(double r)
{
    if (r <= 1e-12)
        return -273.15;
    return 14388.0 / (10.0 * log(1.0 / r + 1.0)) - 273.15;
}

static uint32_t palette_color(int kind, int i)
{
    double x = i / 255.0;
    int r, g, b;
    if (kind == 1) { /* grey */
        r = g = b = i;
    } else if (kind == 2) { /* rainbow: blue, cyan, green, yellow, red */
        double h = (1.0 - x) * 4.0;
        int k = (int)h;
        double f = h - k;
        double c[5][3] = { { 1, 0, 0 }, { 1, 1, 0 }, { 0, 1, 0 }, { 0, 1, 1 }, { 0, 0, 1 } };
        if (k > 3) { k = 3; f = 1; }
        r = (int)(255 * (c[k][0] + (c[k + 1][0] - c[k][0]) * f));
        g = (int)(255 * (c[k][1] + (c[k + 1][1] - c[k][1]) * f));
        b = (int)(255 * (c[k][2] + (c[k + 1][2] - c[k][2]) * f));
    } else { /* iron: black, blue-violet, red, orange, yellow, white */
        r = (int)(255 * fmin(1.0, x * 1.8));
        g = (int)(255 * fmax(0.0, fmin(1.0, (x - 0.35) * 1.7)));
        b = (int)(255 * (x < 0.3 ? x / 0.3 * 0.6 : x < 0.55 ? 0.6 * (0.55 - x) / 0.25 : fmax(0.0, (x - 0.8) * 5)));
    }
    return (uint32_t)(r << 16 | g << 8 | b);
}

static Imager *img(uint16_t i)
{
    Imager *im;
    if (i >= 4)
        return NULL;
    im = &imagers[i];
    if (!im->created) {
        pthread_mutexattr_t a;
        int v, k;
        memset(im, 0, sizeof *im);
        pthread_mutexattr_init(&a);
        pthread_mutexattr_settype(&a, PTHREAD_MUTEX_RECURSIVE);
        pthread_mutex_init(&im->lock, &a);
        im->created = 1;
        im->tFlag = 28.5f; im->tBox = 27.0f; im->tChip = 31.0f; im->tOptics = 26.0f; im->tTec = 30.0f;
        im->tc.Emissivity = 1.0f; im->tc.Transmissivity = 1.0f; im->tc.TempAmb = 20.0f;
        im->playrate = 1.0;
        im->pifType = 2; im->pifDevices = 1;
        im->pifSerial.Baudrate = 9600;
        /* device 127.0.0.101 (whose port from the address, 50000 + 101, is the one stubs/EthernetImager
           sends to), sending to 127.0.0.1, mask 255.0.0.0, with the address bytes in network order as 016 passes them */
        im->tcpip[0] = 0x6500007Fu; im->tcpip[1] = 0x0100007Fu; im->tcpip[2] = 0x000000FFu; im->tcpPort = 50101;
        im->focus = 500;
        /* emissivity and transmissivity 1, ambient 20 °C fixed, slopes 1 */
        for (v = 0; v < 4; v++) {
            double fixed = v == 2 ? 20.0 : v < 2 ? 1.0 : 0.0;
            float one = 1.0f;
            memcpy(im->autoSettings + 32 * v + 8, &fixed, sizeof fixed);
            memcpy(im->autoSettings + 32 * v + 16, &one, sizeof one);
        }
        for (v = 0; v < NVIDEO; v++) {
            Video *vd = &im->video[v];
            vd->autoRange = 2; vd->processFrames = 1;
            vd->min = 20; vd->max = 40; vd->rangeMin = -100; vd->rangeMax = 2000; vd->minRangeDiff = 1;
            vd->hotSize.cx = vd->hotSize.cy = vd->coldSize.cx = vd->coldSize.cy = 1;
            vd->histClasses = 16; vd->histMin = -20; vd->histMax = 100; vd->histWidth = 7.5f; vd->histArea = -1;
            for (k = 0; k < 256; k++) {
                vd->palette[0][k] = vd->palette[1][k] = vd->palette[2][k] = vd->palette[3][k] = palette_color(0, k);
                vd->nonLinearInd[k] = k;
            }
        }
    }
    return im;
}

#define IMG(i) Imager *im = img(i); if (!im) return E_INVALIDARG
#define VID(v) if ((unsigned)(v) >= NVIDEO) return E_INVALIDARG; Video *vd = &im->video[v]
#define PTR(p) if (!(p)) return E_POINTER
#define PAIR(name, type, field) \
    EXPORT int Set##name(uint16_t i, type v) { IMG(i); im->field = v; return S_OK; } \
    EXPORT int Get##name(uint16_t i, type *p) { IMG(i); PTR(p); *p = im->field; return S_OK; }
#define GETTER(name, type, expr) \
    EXPORT int Get##name(uint16_t i, type *p) { IMG(i); PTR(p); *p = (expr); return S_OK; }
#define SETTER(name, type, field) \
    EXPORT int Set##name(uint16_t i, type v) { IMG(i); im->field = v; return S_OK; }
#define VPAIR(name, type, field) \
    EXPORT int Set##name(uint16_t i, int v, type val) { IMG(i); VID(v); vd->field = val; return S_OK; } \
    EXPORT int Get##name(uint16_t i, int v, type *p) { IMG(i); VID(v); PTR(p); *p = vd->field; return S_OK; }

static const Format *fmt(Imager *im) { return &formats[im->format]; }
static int npix(Imager *im) { return fmt(im)->w * fmt(im)->h; }

/* ADU of 65535 on the top of the range's radiance keeps the range in the 16-bit scale. */
static void calibrate(Imager *im)
{
    im->gain = 30000.0 / radiance(ranges[im->range][1]);
}

static int to_adu(Imager *im, double t)
{
    double a = im->gain * radiance(t);
    return a < 0 ? 0 : a > ADU_MAX ? ADU_MAX : (int)(a + 0.5);
}

/* Object temperature from a raw value: the detector sees tau * (eps * S(Tobj) + (1 - eps) * S(Tamb))
 * + (1 - tau) * S(Tamb). */
static float to_temp(Imager *im, double adu, float eps, float tau)
{
    double amb, r;
    if (im->tc.ADUValues)
        return (float)adu;
    if (eps <= 0) eps = 1;
    if (tau <= 0) tau = 1;
    amb = radiance(im->tc.TempAmb);
    r = (adu / im->gain - (1.0 - eps * tau) * amb) / (eps * tau);
    return (float)temperature(r);
}

static void alloc_buffers(Imager *im)
{
    int n = npix(im);
    free(im->raw); free(im->camera); free(im->temp); free(im->color);
    im->raw = calloc(n, 2);
    im->camera = calloc(n, 2);
    im->temp = calloc(n, sizeof(float));
    im->color = calloc(n, 4);
    im->noFrame = 1;
}

/* ---------------------------------------------------------------- the camera */

/* True scene temperature at (x, y) at time t (s): a gradient over the range's lower third and a
 * warm spot that circles the centre once every 8 seconds. */
static double scene(Imager *im, int x, int y, double t)
{
    const Format *f = fmt(im);
    double lo = ranges[im->range][0], span = ranges[im->range][1] - lo;
    double u = (x + 0.5) / f->w, v = (y + 0.5) / f->h;
    double cx = 0.5 + 0.25 * cos(2 * M_PI * t / 8), cy = 0.5 + 0.25 * sin(2 * M_PI * t / 8);
    double dx = u - cx, dy = (v - cy) * f->h / f->w;
    double bg = lo + span * (0.30 + 0.10 * u + 0.05 * v);
    uint32_t hsh = (uint32_t)(x * 73856093u ^ y * 19349663u ^ im->hwCounter * 83492791u);
    return bg + span * 0.45 * exp(-(dx * dx + dy * dy) / (0.08 * 0.08)) + ((hsh >> 8 & 0xFF) - 127.5) / 127.5 * 0.05;
}

/* Flag cycle on StartFlag: closing, closed, opening, open again (states 3, 1, 2, 0), in frames. */
static void flag_step(Imager *im)
{
    int f = (int)(fmt(im)->fps / 10) + 1;
    if (im->flagLeft > 0 && --im->flagLeft == 0) {
        if (im->flagState == 3) { im->flagState = 1; im->flagLeft = 2 * f; }
        else if (im->flagState == 1) { im->flagState = 2; im->flagLeft = f; }
        else if (im->flagState == 2) { im->flagState = 0; }
    }
}

/* One camera frame into im->camera with its metadata. */
static void camera_frame(Imager *im)
{
    const Format *f = fmt(im);
    double t = im->hwCounter / f->fps;
    int x, y, k;
    flag_step(im);
    im->hwCounter++;
    /* The camera reads its rows and columns out in mirrored order when told to. */
    for (y = 0; y < f->h; y++)
        for (x = 0; x < f->w; x++)
            im->camera[y * f->w + x] = (uint16_t)to_adu(im, im->flagState == 1 ? im->tFlag + 0.01 * ((x ^ y) & 3)
                : scene(im, im->mirrorH ? f->w - 1 - x : x, im->mirrorV ? f->h - 1 - y : y, t));
    memset(&im->cameraMd, 0, sizeof im->cameraMd);
    im->cameraMd.Size = sizeof im->cameraMd;
    im->cameraMd.Counter = ++im->swCounter;
    im->cameraMd.CounterHW = im->hwCounter;
    im->cameraMd.FlagState = im->flagState;
    im->cameraMd.DINum = 1;
    im->cameraMd.DigBuf = im->pifDI;
    im->cameraMd.AINum = 2;
    for (k = 0; k < 4; k++)
        im->cameraMd.AnaBuf[k] = im->pifAI[k] / 1000.0f;
    im->tChip = 31.0f + 0.2f * (float)sin(2 * M_PI * t / 30);
}

/* Replay: the next frame of the raw file, or the end of the replay. */
static int replay_frame(Imager *im)
{
    int64_t ts;
    if (fread(&ts, 8, 1, im->rawFile) != 1 || fread(&im->cameraMd, sizeof im->cameraMd, 1, im->rawFile) != 1
        || fread(im->camera, 2, npix(im), im->rawFile) != (size_t)npix(im)) {
        fclose(im->rawFile);
        im->rawFile = NULL;
        im->rawState = 0;
        return S_FALSE;
    }
    im->rawPos++;
    return S_OK;
}

static void wait_due(Imager *im, double fps)
{
    struct timespec ts;
    long period = (long)(1e9 / fps);
    clock_gettime(CLOCK_MONOTONIC, &ts);
    if (im->nextDue.tv_sec == 0 || ts.tv_sec > im->nextDue.tv_sec + 1)
        im->nextDue = ts;
    clock_nanosleep(CLOCK_MONOTONIC, TIMER_ABSTIME, &im->nextDue, NULL);
    im->nextDue.tv_nsec += period;
    while (im->nextDue.tv_nsec >= 1000000000L) {
        im->nextDue.tv_nsec -= 1000000000L;
        im->nextDue.tv_sec++;
    }
}

/* ---------------------------------------------------------------- processing */

/* The time of the last processed frame in 100 ns. */
static int64_t frame_time100ns(Imager *im)
{
    return (int64_t)(im->processed * 1e7 / fmt(im)->fps);
}

static float picker_value(Imager *im, Picker *p, int *px, int *py)
{
    const Format *f = fmt(im);
    tagRECT r = p->cfg.rect;
    int x, y, n = 0, in = 0;
    double sum = 0;
    float mn = 1e30f, mx = -1e30f;
    if (r.right <= r.left) r.right = r.left + 1;
    if (r.bottom <= r.top) r.bottom = r.top + 1;
    if (r.left < 0) r.left = 0;
    if (r.top < 0) r.top = 0;
    if (r.right > f->w) r.right = f->w;
    if (r.bottom > f->h) r.bottom = f->h;
    for (y = r.top; y < r.bottom; y++)
        for (x = r.left; x < r.right; x++) {
            float t = im->temp[y * f->w + x];
            if (p->cfg.AltEmissivity > 0 && p->cfg.AltEmissivity != im->tc.Emissivity)
                t = to_temp(im, im->raw[y * f->w + x], p->cfg.AltEmissivity, im->tc.Transmissivity);
            sum += t;
            n++;
            if (t < mn) mn = t;
            if (t > mx) { mx = t; if (px) { *px = x; *py = y; } }
            if (t >= p->cfg.DistributionMin && t <= p->cfg.DistributionMax)
                in++;
        }
    if (n == 0)
        return 0;
    switch (p->cfg.mode) {
    case 0: return mn;
    case 1: return mx;
    case 3: return 100.0f * in / n;
    case 6: return im->pifAI[p->cfg.PIFinChn & 7] / 1000.0f;
    default: return (float)(sum / n);
    }
}

static void set_pif_outputs(Imager *im, int alarm)
{
    int c;
    for (c = 0; c < NPIF; c++) {
        if (im->aoEnable[c])
            im->pifAO[c] = (alarm && im->aoActive[c]) ? im->aoAlarmV[c] : im->aoNoAlarmV[c];
        if (im->doEnable[c]) {
            int on = alarm && im->doActive[c];
            if (im->doLowActive[c]) on = !on;
            im->pifDO = on ? im->pifDO | 1u << c : im->pifDO & ~(1u << c);
        }
    }
}

/* Range of the display per auto range mode (1 manual, 2 min/max, 3 mean +- sigma, 4 mean +- 3 sigma). */
static int auto_range(Video *vd, float lo, float hi)
{
    float sigma = sqrtf(vd->variance);
    float mn = vd->min, mx = vd->max;
    if (vd->autoRange == 2) { mn = lo; mx = hi; }
    else if (vd->autoRange == 3) { mn = vd->mean - sigma; mx = vd->mean + sigma; }
    else if (vd->autoRange == 4) { mn = vd->mean - 3 * sigma; mx = vd->mean + 3 * sigma; }
    else return 0;
    if (mn < vd->rangeMin) mn = vd->rangeMin;
    if (mx > vd->rangeMax) mx = vd->rangeMax;
    if (mx - mn < vd->minRangeDiff) {
        float c = (mn + mx) / 2;
        mn = c - vd->minRangeDiff / 2;
        mx = c + vd->minRangeDiff / 2;
    }
    if (fabsf(mn - vd->min) <= vd->tolerance && fabsf(mx - vd->max) <= vd->tolerance)
        return 0;
    vd->min = mn;
    vd->max = mx;
    return 1;
}

static void colorize(Imager *im, Video *vd)
{
    int i, n = npix(im);
    float span = vd->max - vd->min;
    if (span <= 0) span = 1e-3f;
    for (i = 0; i < n; i++) {
        int k = (int)((im->temp[i] - vd->min) / span * 255.0f);
        k = k < 0 ? 0 : k > 255 ? 255 : k;
        if (vd->nonLinear)
            k = vd->nonLinearInd[k];
        if (vd->iso2 > vd->iso1 && k >= vd->iso1 && k <= vd->iso2)
            im->color[i] = 0xFFFFFF;
        else
            im->color[i] = vd->palette[0][k];
    }
}

static void histogram(Imager *im, Video *vd)
{
    const Format *f = fmt(im);
    int i, x0 = 0, y0 = 0, x1 = f->w, y1 = f->h, x, y;
    memset(vd->hist, 0, sizeof vd->hist);
    if (vd->histArea >= 0 && vd->histArea < NPICKER && vd->pickers[vd->histArea].used) {
        tagRECT r = vd->pickers[vd->histArea].cfg.rect;
        x0 = r.left > 0 ? r.left : 0; y0 = r.top > 0 ? r.top : 0;
        x1 = r.right < f->w ? r.right : f->w; y1 = r.bottom < f->h ? r.bottom : f->h;
    }
    for (y = y0; y < y1; y++)
        for (x = x0; x < x1; x++) {
            i = (int)floorf((im->temp[y * f->w + x] - vd->histMin) / vd->histWidth);
            if (i >= 0 && i < vd->histClasses)
                vd->hist[i]++;
        }
}

typedef struct { int idx, state; float t; } AlarmEvent;

/* The frame in im->raw with metadata md: temperatures, statistics, range, colours, measuring
 * areas, spots and alarms, recording, snapshot; the callbacks are raised after the lock is left. */
static int process(Imager *im, uint16_t idx, const uint16_t *raw, const FrameMetadata2 *md)
{
    Video *vd = &im->video[0];
    const Format *f = fmt(im);
    int n = npix(im), i, rangeChanged, flagChanged, oldFlag, hotMoved, coldMoved, nalarm = 0, anyAlarm = 0, nex = 0, nareas = 0;
    float lo = 1e30f, hi = -1e30f, *ex = NULL, *areas = NULL;
    double sum = 0, sq = 0, lastFlag = 0;
    AlarmEvent alarms[NPICKER];
    SnapshotBuffer *snap = NULL;
    ImgProcConfig cb;
    tagPOINT hot = { 0, 0 }, cold = { 0, 0 };

    pthread_mutex_lock(&im->lock);
    if (!vd->freeze)
        memcpy(im->raw, raw, n * 2);
    oldFlag = im->md.FlagState;
    im->md = *md;
    im->processed++;
    im->noFrame = 0;
    for (i = 0; i < n; i++) {
        float t = to_temp(im, im->raw[i], im->tc.Emissivity, im->tc.Transmissivity);
        /* The difference mode gives the difference to the stored image: of the temperatures,
         * with the offset in tenths over 1000, or of the raw values plus the offset. */
        if (vd->diffMode && vd->diffImage && vd->diffSize.cx * vd->diffSize.cy == n)
            t = im->tc.ADUValues ? (float)(im->raw[i] - vd->diffImage[i] + vd->diffOffset)
                : t - to_temp(im, vd->diffImage[i], im->tc.Emissivity, im->tc.Transmissivity) + (vd->diffOffset - 1000) / 10.0f;
        im->temp[i] = t;
        sum += t;
        sq += (double)t * t;
        if (t < lo) { lo = t; cold.x = i % f->w; cold.y = i / f->w; }
        if (t > hi) { hi = t; hot.x = i % f->w; hot.y = i / f->w; }
    }
    vd->mean = (float)(sum / n);
    vd->variance = (float)(sq / n - (sum / n) * (sum / n));
    if (vd->variance < 0) vd->variance = 0;
    hotMoved = hot.x != vd->hot.x || hot.y != vd->hot.y;
    coldMoved = cold.x != vd->cold.x || cold.y != vd->cold.y;
    vd->hot = hot; vd->cold = cold; vd->hotT = hi; vd->coldT = lo;
    rangeChanged = auto_range(vd, lo, hi);
    colorize(im, vd);
    histogram(im, vd);
    for (i = 0; i < vd->pickerCount && i < NPICKER; i++) {
        Picker *p = &vd->pickers[i];
        int state;
        if (!p->used) continue;
        p->value = picker_value(im, p, NULL, NULL);
        p->hold = p->cfg.mode == 0 ? fminf(p->hold, p->value) : fmaxf(p->hold, p->value);
        p->time = frame_time100ns(im);
        state = (p->cfg.HiAlarm > p->cfg.LoAlarm) ? (p->value > p->cfg.HiAlarm ? 2 : p->value < p->cfg.LoAlarm ? 1 : 0) : 0;
        if (state && p->cfg.EnableAlarmToPIF) anyAlarm = 1;
        if (state != p->alarm && p->cfg.EnableAlarmEvent) {
            alarms[nalarm].idx = i; alarms[nalarm].state = state; alarms[nalarm].t = p->value;
            nalarm++;
        }
        p->alarm = state;
    }
    set_pif_outputs(im, anyAlarm);
    /* The areas in picker order; a picker outside the area list (list index < 0, such as the
     * one at the cursor) is left out. */
    if (vd->pickerCount > 0) {
        areas = malloc(sizeof(float) * vd->pickerCount);
        for (i = 0; i < vd->pickerCount && i < NPICKER; i++)
            if (!vd->pickers[i].used || vd->pickers[i].cfg.TempPickerListIndex >= 0)
                areas[nareas++] = vd->pickers[i].used ? vd->pickers[i].value : 0;
    }
    if (vd->exCount > 0) {
        nex = vd->exCount;
        ex = malloc(sizeof(float) * nex);
        for (i = 0; i < nex; i++) {
            int x = (int)vd->exPoints[i].X, y = (int)vd->exPoints[i].Y;
            x = x < 0 ? 0 : x >= f->w ? f->w - 1 : x;
            y = y < 0 ? 0 : y >= f->h ? f->h - 1 : y;
            ex[i] = im->temp[y * f->w + x];
        }
    }
    if (im->rawState == 1 && im->rawFile) {
        int64_t ts = (int64_t)(im->processed * 1e7 / f->fps);
        fwrite(&ts, 8, 1, im->rawFile);
        fwrite(md, sizeof *md, 1, im->rawFile);
        fwrite(im->raw, 2, n, im->rawFile);
        im->rawFrames++;
    }
    if (im->snapshotPending) {
        im->snapshotPending = 0;
        snap = malloc(sizeof *snap + (size_t)n * 4);
        snap->bpp = 32; snap->width = (uint16_t)f->w; snap->height = (uint16_t)f->h;
        snap->timestamp = (int64_t)(im->processed * 1e7 / f->fps) + 1;
        snap->colortable = im->snapshotVideo;
        memcpy(snap + 1, im->color, (size_t)n * 4);
    }
    flagChanged = md->FlagState != oldFlag;
    if (flagChanged && md->FlagState == 1) {
        lastFlag = now() - im->lastFlagTime;
        im->lastFlagTime = now();
        im->flagCycles++;
    }
    cb = im->cb;
    pthread_mutex_unlock(&im->lock);

    if (flagChanged && cb.OnFlagState) cb.OnFlagState(idx, md->FlagState, lastFlag, im->flagCycles);
    if (rangeChanged && cb.OnTempRangeChanged) cb.OnTempRangeChanged(idx, 0, vd->min, vd->max);
    if (hotMoved && cb.OnHotspot) cb.OnHotspot(idx, hot.x, hot.y);
    if (coldMoved && cb.OnColdspot) cb.OnColdspot(idx, cold.x, cold.y);
    if (ex && cb.OnTempPickerEx) cb.OnTempPickerEx(idx, nex, ex);
    if (areas && cb.OnAreas) {
        AreaBuffer ab = { areas };
        cb.OnAreas(idx, &ab, nareas);
    }
    for (i = 0; i < nalarm; i++)
        if (cb.OnAlarm) cb.OnAlarm(idx, 0, alarms[i].idx, alarms[i].state, alarms[i].t);
    if (snap && cb.OnSnapshot) cb.OnSnapshot(idx, snap);
    free(ex); free(areas); free(snap);
    return S_OK;
}

/* ---------------------------------------------------------------- image processing set-up */

EXPORT int CreateImagers(uint16_t Count)
{
    int k;
    for (k = 0; k < Count && k < 4; k++)
        img((uint16_t)k);
    return Count <= 4 ? S_OK : E_INVALIDARG;
}

EXPORT int ReleaseImagers(void)
{
    int k;
    for (k = 0; k < 4; k++)
        if (imagers[k].created) {
            Imager *im = &imagers[k];
            if (im->rawFile) fclose(im->rawFile);
            free(im->raw); free(im->camera); free(im->temp); free(im->color);
            free(im->video[0].exPoints);
            im->created = 0;
        }
    return S_OK;
}

/* Registers the callbacks and reports the IR frame; *buffer receives the colour image (32 bpp). */
EXPORT int ConfigImageProcessing(uint16_t i, ImgProcConfig *cfg, FrameConfig *fc, void **buffer)
{
    IMG(i);
    pthread_mutex_lock(&im->lock);
    if (cfg) im->cb = *cfg;
    if (!im->raw) alloc_buffers(im);
    if (!im->gain) calibrate(im);
    pthread_mutex_unlock(&im->lock);
    if (fc) { fc->Width = fmt(im)->w; fc->Height = fmt(im)->h; fc->BitRate = 16; fc->Timestamp = 0; }
    if (buffer) *buffer = im->color;
    return S_OK;
}

EXPORT int ConfigImageProcessingEx(uint16_t i, ImgProcConfig *cfg, FrameConfig *fc, void **buffer, int settings)
{
    (void)settings;
    return ConfigImageProcessing(i, cfg, fc, buffer);
}

/* Starts a new stream: counters from zero, new buffers and the image not frozen (a freeze held the
 * old stream's image); a flag cycle under way goes on (the shutter is the camera's). */
EXPORT int InitImageProcessing(uint16_t i)
{
    int k;
    IMG(i);
    pthread_mutex_lock(&im->lock);
    alloc_buffers(im);
    im->video[0].freeze = 0;
    calibrate(im);
    im->hwCounter = im->swCounter = im->processed = 0;
    im->nextDue.tv_sec = 0;
    memset(&im->md, 0, sizeof im->md);
    im->lastFlagTime = now();
    pthread_mutex_unlock(&im->lock);
    if (im->cb.OnFrameNumberReset) im->cb.OnFrameNumberReset(i);
    for (k = 0; k < 3; k++)
        if (im->cb.OnFrameInit[k]) {
            FrameConfig fc = { fmt(im)->w, fmt(im)->h, (uint16_t)(k ? 32 : 16), 0 };
            im->cb.OnFrameInit[k](i, 0, &fc);
        }
    return S_OK;
}

EXPORT int GetConfig(uint16_t i, int datatype, FrameConfig *c)
{
    IMG(i); PTR(c);
    c->Width = fmt(im)->w;
    c->Height = fmt(im)->h;
    c->BitRate = (uint16_t)(datatype == 7 ? 32 : datatype == 3 ? 32 : 16);
    c->Timestamp = (int64_t)(im->processed * 1e7 / fmt(im)->fps);
    return S_OK;
}

/* ipdtData (0): waits for the camera's next frame (or the replay's) and copies its raw values;
 * ipdtEnergy (1) the last processed raw values, ipdtTemperature (3) its temperatures (float),
 * ipdtColor (7) its colours (32 bpp). */
EXPORT int GetCurrentBuffer(uint16_t i, int datatype, int size, void *buffer)
{
    int n, hr = S_OK;
    IMG(i); PTR(buffer);
    n = npix(im);
    if (!im->raw) alloc_buffers(im);
    if (!im->gain) calibrate(im);
    switch (datatype) {
    case 0:
        if (size < n * 2) return E_INVALIDARG;
        wait_due(im, fmt(im)->fps * (im->rawState == 3 ? im->playrate : 1.0));
        pthread_mutex_lock(&im->lock);
        if (im->rawState == 4)
            hr = S_FALSE;
        else if (im->rawState == 3)
            hr = replay_frame(im);
        else
            camera_frame(im);
        if (hr == S_OK)
            memcpy(buffer, im->camera, n * 2);
        pthread_mutex_unlock(&im->lock);
        return hr;
    case 1: if (size < n * 2) return E_INVALIDARG; memcpy(buffer, im->raw, n * 2); return S_OK;
    case 3: if (size < n * 4) return E_INVALIDARG; memcpy(buffer, im->temp, n * 4); return S_OK;
    case 7: if (size < n * 4) return E_INVALIDARG; memcpy(buffer, im->color, n * 4); return S_OK;
    }
    return E_INVALIDARG;
}

/* A raw frame for processing; its metadata is the camera's (or the replay's) last frame. */
EXPORT int NewFrame(uint16_t i, void *buffer)
{
    IMG(i); PTR(buffer);
    if (!im->raw) alloc_buffers(im);
    if (!im->gain) calibrate(im);
    return process(im, i, buffer, &im->cameraMd);
}

EXPORT int NewFrameEx(uint16_t i, void *buffer, FrameMetadata2 *md)
{
    IMG(i); PTR(buffer);
    if (!im->raw) alloc_buffers(im);
    if (!im->gain) calibrate(im);
    /* A frame handed in without metadata (Ethernet) takes the state of the engine's flag cycle, which goes on. */
    if (!md) {
        pthread_mutex_lock(&im->lock);
        flag_step(im);
        im->cameraMd.FlagState = im->flagState;
        pthread_mutex_unlock(&im->lock);
    }
    return process(im, i, buffer, md ? md : &im->cameraMd);
}

EXPORT int RepeatFrame(uint16_t i)
{
    IMG(i);
    if (!im->raw) return E_FAIL;
    return process(im, i, im->raw, &im->md);
}

/* The last frame's metadata in the snapshot header layout (temperatures as T * 10 + 1000). */
EXPORT int GetMetadata(uint16_t i, void *p)
{
    uint8_t *m = p;
    int k;
    IMG(i); PTR(p);
#define W16(o, v) (*(uint16_t *)(m + (o)) = (uint16_t)(v))
#define T10(t) ((int)lrintf((t) * 10.0f) + 1000)
    memset(m, 0, 124 + 2 * 2);
    W16(0, 128); W16(2, 1);
    *(uint32_t *)(m + 4) = SERIAL;
    W16(8, fmt(im)->w); W16(10, fmt(im)->h);
    W16(12, T10(im->video[0].min)); W16(14, T10(im->video[0].max));
    W16(16, T10(im->tFlag)); W16(18, T10(im->tChip)); W16(20, T10(im->tBox)); W16(22, T10(im->tChip)); W16(24, T10(im->tOptics));
    W16(26, 1);
    W16(28, lrintf(im->tc.Emissivity * 1000)); W16(30, T10(im->tc.TempAmb));
    W16(32, optics[im->fov]); W16(34, T10(ranges[im->range][0])); W16(36, T10(ranges[im->range][1]));
    m[38] = (uint8_t)im->fov; m[39] = (uint8_t)im->range;
    W16(68, lrintf(im->tc.Transmissivity * 1000));
    *(uint32_t *)(m + 72) = im->md.CounterHW;
    m[76] = (uint8_t)im->md.FlagState;
    W16(90, HWREV); W16(92, FWREV);
    W16(104, lrint(fmt(im)->fps));
    *(uint32_t *)(m + 116) = im->md.DigBuf;
    W16(120, 1); W16(122, 2);
    for (k = 0; k < 2; k++)
        W16(124 + 2 * k, lrintf(im->md.AnaBuf[k] * 1000));
    return S_OK;
}

EXPORT int GetMetadataPointer(uint16_t i, void **p)
{
    IMG(i); PTR(p);
    *p = &im->md;
    return S_OK;
}

/* ---------------------------------------------------------------- device identity and formats */

/* With a zero serial the first (only) device is found and its ID filled in. */
EXPORT int ConfigHID(uint16_t i, tagDeviceID *id, uint8_t force, uint16_t *hw, uint16_t *fw, uint32_t *pifSerial, int16_t *pifType, uint8_t *pifCount, uint8_t *limitFramerate)
{
    IMG(i);
    (void)force;
    if (id) {
        if (id->serial != 0 && id->serial != SERIAL) return E_FAIL;
        id->vid = 0x0403; id->pid = 0xDE37; id->serial = SERIAL;
    }
    if (hw) *hw = HWREV;
    if (fw) *fw = FWREV;
    if (pifSerial) *pifSerial = SERIAL + 1;
    if (pifType) *pifType = (int16_t)im->pifType;
    if (pifCount) *pifCount = im->pifDevices;
    if (limitFramerate) *limitFramerate = 0;
    return S_OK;
}

EXPORT int CloseHID(uint16_t i) { IMG(i); (void)im; return S_OK; }

EXPORT int GetHWRev(uint16_t i, uint16_t vid, uint16_t pid, uint32_t serial, uint16_t *rev)
{
    IMG(i); PTR(rev);
    (void)im; (void)vid; (void)pid;
    if (serial != SERIAL) return E_FAIL;
    *rev = HWREV;
    return S_OK;
}

EXPORT int IsDeviceUsed(uint16_t i, uint16_t vid, uint16_t pid, uint32_t serial, uint8_t *used)
{
    IMG(i); PTR(used);
    (void)im; (void)vid; (void)pid; (void)serial;
    *used = 0;
    return S_OK;
}

GETTER(DeviceType, int, 4)
GETTER(DLLVersion, int64_t, 0x0004000200000001LL)
GETTER(MACAddress, int64_t, 0x12A95001F2E0LL)
/* The simulated imager is a PI450 (4); the revisions of stubs/EthernetImager (1000, 2000) are an XI320 (10). */
EXPORT int GetDeviceTypeByHWFW(uint16_t hw, uint16_t fw) { return hw == HWREV && fw == FWREV ? 4 : (hw == 1000 && fw == 2000 ? 10 : 255); }

/* The device's formats into pVC_out (up to Channels); *pRead their number. */
EXPORT int GetVideoConfig(uint16_t i, VideoConfig *in, VideoConfig *out, int channels, int *read)
{
    int k, n = 0;
    IMG(i);
    (void)in;
    for (k = 0; k < NFORMAT && k < channels; k++, n++)
        if (out) { out[k].W = formats[k].w; out[k].H = formats[k].h; out[k].FR = formats[k].fps; }
    if (read) *read = n;
    /* A given format selects it; another size is taken as that of frames handed in. */
    if (in && in->W > 0 && in->H > 0) {
        for (k = 0; k < NFORMAT && !(formats[k].w == in->W && formats[k].h == in->H); k++)
            ;
        if (k != im->format || k == NFORMAT) {
            pthread_mutex_lock(&im->lock);
            if (k == NFORMAT) {
                formats[k].w = in->W;
                formats[k].h = in->H;
                formats[k].fps = in->FR > 0 ? in->FR : 1.0;
            }
            im->format = k;
            alloc_buffers(im);
            pthread_mutex_unlock(&im->lock);
        }
    }
    return S_OK;
}

EXPORT int GetClippedVideoConfig(uint16_t i, VideoConfig *in, VideoConfig *out)
{
    IMG(i); PTR(out);
    *out = in ? *in : (VideoConfig){ fmt(im)->w, fmt(im)->h, fmt(im)->fps };
    return S_OK;
}

EXPORT int GetClippedFormatMaxPosition(uint16_t i, VideoConfig *in, uint16_t *x, uint16_t *y)
{
    IMG(i); PTR(x); PTR(y);
    (void)im; (void)in;
    *x = *y = 0;
    return S_OK;
}

EXPORT int HasClippedFormat(uint16_t i, uint8_t *p) { IMG(i); PTR(p); (void)im; *p = 0; return S_OK; }
EXPORT int SetClippedFormatPosition(uint16_t i, uint16_t x, uint16_t y) { IMG(i); im->clipX = x; im->clipY = y; return S_OK; }
EXPORT int GetClippedFormatPosition(uint16_t i, uint16_t *x, uint16_t *y) { IMG(i); PTR(x); PTR(y); *x = im->clipX; *y = im->clipY; return S_OK; }

static int get_size(Imager *im, tagSIZE *p)
{
    if (!p) return E_POINTER;
    p->cx = fmt(im)->w;
    p->cy = fmt(im)->h;
    return S_OK;
}

EXPORT int GetResolutionIR(uint16_t i, tagSIZE *p) { IMG(i); return get_size(im, p); }
EXPORT int GetResolutionVis(uint16_t i, int v, tagSIZE *p) { IMG(i); (void)v; PTR(p); p->cx = p->cy = 0; return S_OK; }
EXPORT int GetResolution(uint16_t i, int v, tagSIZE *p) { IMG(i); (void)v; return get_size(im, p); }
EXPORT int GetResolutionRadialDistortionCorr(uint16_t i, tagSIZE *p) { IMG(i); return get_size(im, p); }
EXPORT int GetResolutionRotate(uint16_t i, tagSIZE *p) { IMG(i); return get_size(im, p); }
EXPORT int GetResolutionZoom(uint16_t i, tagSIZE *p) { IMG(i); return get_size(im, p); }
EXPORT int GetResolutionUserDefArranging(uint16_t i, tagSIZE *p) { IMG(i); return get_size(im, p); }
GETTER(FramerateIR, double, fmt(im)->fps)
GETTER(FramerateVis, double, 0)

EXPORT int GetVideoFormatText(uint16_t i, wchar16 *text, int max)
{
    IMG(i); PTR(text);
    wput(text, fmt(im)->text, max);
    return S_OK;
}

EXPORT int GetSourceFrameCount(uint16_t i, int source, uint32_t *p) { IMG(i); PTR(p); (void)source; *p = im->hwCounter; return S_OK; }

EXPORT int GetFrameCount(uint16_t i, int fr, int v, uint32_t *in, uint32_t *out)
{
    IMG(i);
    (void)fr; (void)v;
    if (in) *in = im->hwCounter;
    if (out) *out = im->processed;
    return S_OK;
}

/* ---------------------------------------------------------------- optics, ranges, calibration */

GETTER(CaliOpticsCount, int, NOPTICS)
EXPORT int GetCaliOpticsFOV(uint16_t i, int index, int *p) { IMG(i); PTR(p); (void)im; if (index < 0 || index >= NOPTICS) return E_INVALIDARG; *p = optics[index]; return S_OK; }
EXPORT int GetCaliTempRangeCount(uint16_t i, int fov, int *p) { IMG(i); PTR(p); (void)im; (void)fov; *p = NRANGE; return S_OK; }
EXPORT int GetCaliTempRangeMin(uint16_t i, int fov, int index, float *p) { IMG(i); PTR(p); (void)im; (void)fov; if (index < 0 || index >= NRANGE) return E_INVALIDARG; *p = ranges[index][0]; return S_OK; }
EXPORT int GetCaliTempRangeMax(uint16_t i, int fov, int index, float *p) { IMG(i); PTR(p); (void)im; (void)fov; if (index < 0 || index >= NRANGE) return E_INVALIDARG; *p = ranges[index][1]; return S_OK; }

EXPORT int GetCaliOpticsIndex(uint16_t i, int fov, int *p)
{
    int k;
    IMG(i); PTR(p);
    (void)im;
    for (k = 0; k < NOPTICS; k++)
        if (optics[k] == fov) { *p = k; return S_OK; }
    return E_INVALIDARG;
}

EXPORT int GetCaliTempRangeIndex(uint16_t i, int fov, float mn, float mx, int *p)
{
    int k;
    IMG(i); PTR(p);
    (void)im; (void)fov;
    for (k = 0; k < NRANGE; k++)
        if (ranges[k][0] == mn && ranges[k][1] == mx) { *p = k; return S_OK; }
    return E_INVALIDARG;
}

EXPORT int SetOpticsAndTemprange(uint16_t i, int fov, float mn, float mx)
{
    int o, r;
    IMG(i);
    if (GetCaliOpticsIndex(i, fov, &o) < 0 || GetCaliTempRangeIndex(i, fov, mn, mx, &r) < 0)
        return E_INVALIDARG;
    pthread_mutex_lock(&im->lock);
    im->fov = o;
    im->range = r;
    calibrate(im);
    pthread_mutex_unlock(&im->lock);
    return S_OK;
}

EXPORT int SetOpticsTemprangeAndFramerate(uint16_t i, int fov, wchar16 *text, float mn, float mx, uint16_t fr, wchar16 *frText)
{
    (void)text; (void)fr; (void)frText;
    return SetOpticsAndTemprange(i, fov, mn, mx);
}

EXPORT int CheckCaliFiles(wchar16 *dir, int serial, wchar16 *list, int *maxlen)
{
    (void)dir;
    if (list && maxlen && *maxlen > 0) list[0] = 0;
    return serial == (int)SERIAL || serial == 0 ? S_OK : E_FAIL;
}

EXPORT int GetMissingCaliFilename(uint16_t i, wchar16 *p, int len) { IMG(i); (void)im; if (p && len > 0) p[0] = 0; return S_OK; }
EXPORT int LoadCaliFields(uint16_t i) { IMG(i); calibrate(im); return S_OK; }

/* The energy table: the temperature of every raw value, T * 10 + 1000. */
EXPORT int LoadTemperatureTable(uint16_t i)
{
    int16_t *tab;
    int k;
    IMG(i);
    calibrate(im);
    im->tableLoaded = 1;
    if (im->cb.OnEnergyTable) {
        tab = malloc(sizeof(int16_t) * (ADU_MAX + 1));
        for (k = 0; k <= ADU_MAX; k++) {
            double t = temperature(k / im->gain) * 10 + 1000;
            tab[k] = (int16_t)(t < -32768 ? -32768 : t > 32767 ? 32767 : t);
        }
        im->cb.OnEnergyTable(i, tab, ADU_MAX + 1, 0, 1);
        free(tab);
    }
    return S_OK;
}

EXPORT int LoadTemperatureTable_Deprecated(uint16_t i, int serial, int fov, float mn, float mx)
{
    (void)serial;
    SetOpticsAndTemprange(i, fov, mn, mx);
    return LoadTemperatureTable(i);
}

EXPORT int CreateTemperatureTable(uint16_t i, double T1, double T3, int16_t E1, int16_t E3, double lambda, uint16_t ni, uint16_t nf, float mn, float mx, uint16_t dec, uint8_t options)
{
    IMG(i);
    (void)T1; (void)T3; (void)E1; (void)E3; (void)lambda; (void)ni; (void)nf; (void)mn; (void)mx; (void)dec; (void)options;
    calibrate(im);
    im->tableLoaded = 1;
    return S_OK;
}

/* Emissivity, transmissivity and ambient temperature for every later frame. */
EXPORT int SetTemperatureTable(uint16_t i, TempCalcStruct *tc)
{
    IMG(i); PTR(tc);
    pthread_mutex_lock(&im->lock);
    im->tc = *tc;
    im->tc.AltEmissivities = NULL;
    im->tc.AltEmissivitiesSize = 0;
    if (im->tc.Emissivity <= 0 || im->tc.Emissivity > 1) im->tc.Emissivity = 1;
    if (im->tc.Transmissivity <= 0 || im->tc.Transmissivity > 1) im->tc.Transmissivity = 1;
    im->tableLoaded = 1;
    pthread_mutex_unlock(&im->lock);
    return S_OK;
}

GETTER(TemperatureTableLoaded, uint8_t, im->tableLoaded)

EXPORT int GetTemperatureTableParams(uint16_t i, TTParams *p)
{
    IMG(i); PTR(p);
    p->T1 = ranges[im->range][0];
    p->T3 = ranges[im->range][1];
    p->E1 = (int16_t)to_adu(im, p->T1);
    p->E3 = (int16_t)to_adu(im, p->T3);
    p->Lambda = 10.0f;
    p->Normalize = 0;
    p->NormtableIndex = 0;
    p->NormtableFactor = 1;
    return S_OK;
}

EXPORT int SetTemperatureTableParams(uint16_t i, TTParams *p) { IMG(i); PTR(p); (void)im; return S_OK; }

EXPORT int TempToEnergy(uint16_t i, float t, int16_t *p)
{
    IMG(i); PTR(p);
    if (!im->gain) calibrate(im);
    *p = (int16_t)to_adu(im, t);
    return S_OK;
}

EXPORT int EnergyToTemp(uint16_t i, int16_t e, float *p)
{
    IMG(i); PTR(p);
    if (!im->gain) calibrate(im);
    *p = (float)temperature(e / im->gain);
    return S_OK;
}

EXPORT int RawTempToTemp(uint16_t i, float raw, float *p)
{
    IMG(i); PTR(p);
    if (!im->gain) calibrate(im);
    *p = to_temp(im, im->gain * radiance(raw), im->tc.Emissivity, im->tc.Transmissivity);
    return S_OK;
}

EXPORT int GetTemprangeDecimal(uint16_t i, int16_t *p, uint8_t eff) { IMG(i); PTR(p); (void)im; (void)eff; *p = 1; return S_OK; }
EXPORT int GetEnergyTableSize(uint16_t i, int v, int *p) { IMG(i); PTR(p); (void)im; (void)v; *p = ADU_MAX + 1; return S_OK; }
VPAIR(AltEnergyTableCount, int, altTableCount)
EXPORT int SetAltEnergyTable_IndexMatrix(uint16_t i, int v, int16_t *m, int w, int h) { IMG(i); VID(v); (void)vd; (void)m; (void)w; (void)h; return S_OK; }
EXPORT int SetCalibrationFeatures(uint16_t i, uint8_t isCali, int16_t mn, int16_t mx) { IMG(i); (void)im; (void)isCali; (void)mn; (void)mx; return S_OK; }
EXPORT int SetRelativeTemps(uint16_t i, int v, float mn, float mx, uint16_t use) { IMG(i); VID(v); (void)vd; (void)mn; (void)mx; (void)use; return S_OK; }
PAIR(TempTableParamsMode, int8_t, tempTableParamsMode)
EXPORT int GetSamplePointTempTableAtPos(uint16_t i, int x, int y, uint16_t *a, uint16_t *b) { IMG(i); (void)im; (void)x; (void)y; (void)a; (void)b; return E_FAIL; }

EXPORT int SetTemperatureMode(uint16_t i, uint8_t v)
{
    IMG(i);
    im->tempMode = v;
    if (im->cb.OnTemperatureModeChanged) im->cb.OnTemperatureModeChanged(i, v);
    return S_OK;
}
GETTER(TemperatureMode, uint8_t, im->tempMode)

EXPORT int ReadCaliDataFromDevice(uint16_t i)
{
    uint32_t a;
    IMG(i);
    if (im->cb.OnBusy) im->cb.OnBusy(i);
    for (a = 0; a <= 0x10000; a += 0x4000)
        if (im->cb.OnReadCaliDataFromDeviceProgress) im->cb.OnReadCaliDataFromDeviceProgress(i, a, 0, 0x10000);
    return S_OK;
}

EXPORT int SetMasterConfigDirectory(uint16_t i, wchar16 *dir) { IMG(i); PTR(dir); wcopy(im->masterDir, dir, 260); return S_OK; }
EXPORT int SetConfigDirectory(uint16_t i, int v, wchar16 *dir) { IMG(i); PTR(dir); if (v == 0) wcopy(im->configDir, dir, 260); return S_OK; }

/* ---------------------------------------------------------------- camera controls */

EXPORT int SetFlag(uint16_t i, int v)
{
    IMG(i);
    pthread_mutex_lock(&im->lock);
    im->flagState = v;
    im->flagLeft = 0;
    pthread_mutex_unlock(&im->lock);
    return S_OK;
}
GETTER(Flag, int, im->flagState)

EXPORT int StartFlag(uint16_t i)
{
    IMG(i);
    pthread_mutex_lock(&im->lock);
    if (im->flagLeft == 0) {
        im->flagState = 3;
        im->flagLeft = (int)(fmt(im)->fps / 10) + 1;
    }
    pthread_mutex_unlock(&im->lock);
    return S_OK;
}

EXPORT int SafeStartFlag(uint16_t i) { return StartFlag(i); }
EXPORT int ResetFlag(uint16_t i) { return SetFlag(i, 0); }
EXPORT int ToggleExternalFlag(uint16_t i) { IMG(i); return SetFlag(i, im->flagState == 1 ? 0 : 1); }

PAIR(PowerEnable, uint8_t, power)
PAIR(TecEnable, uint8_t, tec)
PAIR(BiasEnable, uint8_t, bias)
PAIR(TempTec, float, tTec)
PAIR(TecA, uint16_t, tecA)
PAIR(TecB, uint16_t, tecB)
PAIR(TecC, uint16_t, tecC)
PAIR(TecD, uint16_t, tecD)
PAIR(Fid, uint16_t, fid)
PAIR(Skim, uint16_t, skim)
PAIR(AntiFlicker, uint8_t, antiFlicker)
PAIR(LaserEnable, uint8_t, laser)
PAIR(FocusmotorPos, uint16_t, focus)
PAIR(FlagForecast, uint8_t, flagForecast)
PAIR(AutoSkimMode, int, skimMode)
PAIR(AutoSkimFreeze, uint8_t, skimFreeze)
PAIR(AutoSkimDirect, uint8_t, skimDirect)
GETTER(AutoSkimEnable, uint8_t, im->skimMode != 0)
GETTER(DirectAutoSkim, uint8_t, im->skimDirect)
PAIR(GainCorrection, uint8_t, gainCorr)
PAIR(OffsCorrection, uint8_t, offsCorr)
PAIR(Correction, uint8_t, corr)
PAIR(DistanceCorrection, uint8_t, distCorr)
PAIR(DeadPixel, uint8_t, deadPixel)
PAIR(DynDeadPixel, uint8_t, dynDead)
PAIR(ExtDynDeadPixel, uint8_t, extDynDead)
PAIR(MirrorVert, uint8_t, mirrorV)
PAIR(MirrorHorz, uint8_t, mirrorH)
PAIR(RadialDistortionWideMode, uint8_t, wide)
PAIR(RotateAutoResize, uint8_t, rotAuto)
PAIR(RotateAngle, double, rotAngle)
PAIR(SoSCorrectionEnable, uint8_t, sos)
PAIR(DenoiseMode, int, denoise)
PAIR(SharpMode, int, sharp)
PAIR(ReportHID, uint8_t, reportHID)
PAIR(TempFlag, float, tFlag)
PAIR(TempBox, float, tBox)
PAIR(TempChip, float, tChip)
PAIR(TempOptics, float, tOptics)
PAIR(FrameCounter, uint32_t, hwCounter)
PAIR(EnableTriggeredLinescanning, uint8_t, trigLS)
SETTER(FirmwareUpdateActive, uint8_t, firmwareActive)
GETTER(TempChipRef, float, 30.0f)
GETTER(DistanceCorrectionFactor, float, im->distCorr ? 1.02f : 1.0f)
GETTER(FlashingProgress, uint16_t, im->flashProgress)

EXPORT int GetFocusmotorRange(uint16_t i, uint16_t *mn, uint16_t *mx) { IMG(i); PTR(mn); PTR(mx); (void)im; *mn = 0; *mx = 1000; return S_OK; }
EXPORT int SetTestData(uint16_t i, uint32_t v, uint16_t index) { IMG(i); if (index < NPIF) im->pifAI[index] = (uint16_t)v; return S_OK; }
EXPORT int WriteFlashNow(uint16_t i) { IMG(i); im->flashProgress = 100; return S_OK; }
EXPORT int WriteDeadPixelList(uint16_t i) { IMG(i); (void)im; return S_OK; }
EXPORT int SetHIDBuffer(uint16_t i, uint8_t *b, int len) { IMG(i); (void)im; (void)b; (void)len; return S_OK; }
EXPORT int ControlJTAGPort(uint16_t i, uint8_t *d1, uint8_t *d2, uint8_t rw, uint16_t bits, uint8_t sel) { IMG(i); (void)im; (void)d1; (void)rw; (void)bits; (void)sel; if (d2) memset(d2, 0, (bits + 7) / 8); return S_OK; }
/* The IIC firmware image written by a firmware update; FirmwareRead gives it back for the check. */
static uint8_t iicImage[65535];
static uint16_t iicLen;
EXPORT int FirmwareWrite(uint16_t i, uint8_t *d, uint16_t n) { IMG(i); (void)im; PTR(d); memcpy(iicImage, d, n); iicLen = n; return S_OK; }
EXPORT int FirmwareRead(uint16_t i, uint8_t *d, uint16_t n) { IMG(i); (void)im; if (d) memset(d, 0xFF, n); if (d) memcpy(d, iicImage, n < iicLen ? n : iicLen); return S_OK; }
EXPORT int MCSFirmwareWrite(uint16_t i, uint8_t *d, int n) { IMG(i); (void)d; (void)n; im->flashProgress = 100; return S_OK; }
EXPORT int MCSFirmwareCheck(uint16_t i, uint8_t *d, int n) { IMG(i); (void)im; (void)d; (void)n; return S_OK; }
EXPORT int DFUFirmwareWrite(uint16_t i, uint8_t *d, int n) { IMG(i); (void)d; (void)n; im->flashProgress = 100; return S_OK; }
EXPORT int ConfigTestPattern(uint16_t i, void *cfg) { IMG(i); (void)im; (void)cfg; return S_OK; }
EXPORT int GetRadialDistortionCorrection(uint16_t i, void *p) { IMG(i); PTR(p); memcpy(p, im->rdc, 56); return S_OK; }
EXPORT int SetRadialDistortionCorrection(uint16_t i, void *p) { IMG(i); PTR(p); memcpy(im->rdc, p, 56); return S_OK; }
EXPORT int SetRadialDistortionCorrectionClipped(uint16_t i, void *p, int x, int y) { (void)x; (void)y; return SetRadialDistortionCorrection(i, p); }
EXPORT int SetZoomRect(uint16_t i, tagRECT r) { IMG(i); im->zoom = r; return S_OK; }
EXPORT int GetZoomRect(uint16_t i, tagRECT *p) { IMG(i); PTR(p); *p = im->zoom; return S_OK; }
EXPORT int SetExtendedCorrectionGainMatrix(uint16_t i, uint16_t *m, uint16_t shift, int w, int h) { IMG(i); (void)im; (void)m; (void)shift; (void)w; (void)h; return S_OK; }

EXPORT int SetTCPIPConfig(uint16_t i, uint32_t dev, uint32_t to, uint32_t mask, uint16_t port)
{
    IMG(i);
    im->tcpip[0] = dev; im->tcpip[1] = to; im->tcpip[2] = mask; im->tcpPort = port;
    return S_OK;
}

EXPORT int GetTCPIPConfig(uint16_t i, uint32_t *dev, uint32_t *to, uint32_t *mask, uint16_t *port)
{
    IMG(i); PTR(dev); PTR(to); PTR(mask); PTR(port);
    *dev = im->tcpip[0]; *to = im->tcpip[1]; *mask = im->tcpip[2]; *port = im->tcpPort;
    return S_OK;
}

/* ---------------------------------------------------------------- process interface */

EXPORT int SetPifType(uint16_t i, uint16_t type, uint8_t count) { IMG(i); im->pifType = type; im->pifDevices = count; return S_OK; }
EXPORT int GetPifType(uint16_t i, uint16_t *p, uint8_t autonomous) { IMG(i); PTR(p); (void)autonomous; *p = (uint16_t)im->pifType; return S_OK; }
EXPORT int SetDigitalPifSIParams(uint16_t i, PifSerialParameters *p) { IMG(i); PTR(p); im->pifSerial = *p; return S_OK; }
EXPORT int GetDigitalPifSIParams(uint16_t i, PifSerialParameters *p, uint8_t autonomous) { IMG(i); PTR(p); (void)autonomous; *p = im->pifSerial; return S_OK; }
GETTER(PifAICount, uint16_t, 2)
GETTER(PifDICount, uint16_t, 1)
GETTER(PifAOCount, uint16_t, 2)
GETTER(PifDOCount, uint16_t, 2)
GETTER(PifFSCount, uint16_t, 1)
EXPORT int GetPifMaxAutonomousAreaCount(uint16_t i, uint16_t *m, uint16_t *c) { IMG(i); PTR(m); PTR(c); (void)im; *m = 4; *c = 2; return S_OK; }
EXPORT int SetAutonomousAreaCount(uint16_t i, uint8_t m, uint8_t c) { IMG(i); im->measAreas = m; im->calcAreas = c; return S_OK; }
EXPORT int GetAutonomousAreaCount(uint16_t i, uint8_t *m, uint8_t *c) { IMG(i); PTR(m); PTR(c); *m = im->measAreas; *c = im->calcAreas; return S_OK; }
EXPORT int SetAutonomousSettings(uint16_t i, void *p) { IMG(i); PTR(p); memcpy(im->autoSettings, p, sizeof im->autoSettings); return S_OK; }
EXPORT int GetAutonomousSettings(uint16_t i, void *p) { IMG(i); PTR(p); memcpy(p, im->autoSettings, sizeof im->autoSettings); return S_OK; }
EXPORT int GetPifDeviceCount(uint16_t i, uint8_t *p, uint8_t actual, uint8_t autonomous) { IMG(i); PTR(p); (void)actual; (void)autonomous; *p = im->pifDevices; return S_OK; }
EXPORT int GetPifSerialnumber(uint16_t i, uint8_t pif, uint32_t *p) { IMG(i); PTR(p); (void)im; *p = pif < 1 ? SERIAL + 1 : 0; return S_OK; }
EXPORT int GetPifFWRev(uint16_t i, uint8_t pif, uint16_t *p) { IMG(i); PTR(p); (void)im; *p = pif < 1 ? 112 : 0; return S_OK; }

EXPORT int GetPifPortInfo(uint16_t i, int type, uint8_t chn, uint8_t *pif, uint8_t *pin)
{
    IMG(i); PTR(pif); PTR(pin);
    (void)im; (void)type;
    *pif = 0;
    *pin = chn;
    return S_OK;
}

EXPORT int SetPifAO(uint16_t i, uint16_t volt, uint8_t chn) { IMG(i); if (chn >= NPIF) return E_INVALIDARG; im->pifAO[chn] = volt; return S_OK; }

EXPORT int SetPifDO(uint16_t i, uint8_t v, uint8_t chn)
{
    IMG(i);
    if (chn >= NPIF) return E_INVALIDARG;
    im->pifDO = v ? im->pifDO | 1u << chn : im->pifDO & ~(1u << chn);
    return S_OK;
}

/* Inputs of the simulated process interface; a change is reported like a device's. */
EXPORT int SetPifAI(uint16_t i, uint16_t v, uint8_t chn)
{
    IMG(i);
    if (chn >= NPIF) return E_INVALIDARG;
    if (im->pifAI[chn] != v && im->cb.OnPIFAI) im->cb.OnPIFAI(i, v > 0, chn);
    im->pifAI[chn] = v;
    return S_OK;
}

EXPORT int GetPifAI(uint16_t i, uint16_t *p, uint8_t chn) { IMG(i); PTR(p); if (chn >= NPIF) return E_INVALIDARG; *p = im->pifAI[chn]; return S_OK; }

EXPORT int SetPifDI(uint16_t i, uint32_t v)
{
    int c;
    IMG(i);
    for (c = 0; c < NPIF; c++)
        if (((im->pifDI ^ v) >> c & 1) && im->cb.OnPIFDI) im->cb.OnPIFDI(i, v >> c & 1, (int16_t)c);
    im->pifDI = v;
    return S_OK;
}

GETTER(PifDI, uint32_t, im->pifDI)
EXPORT int FailSafe(uint16_t i, uint8_t v) { IMG(i); im->failSafe = v; return S_OK; }

#define PIFCH(name, type, field) \
    EXPORT int name(uint16_t i, type v, uint8_t chn) { IMG(i); if (chn >= NPIF) return E_INVALIDARG; im->field[chn] = v; return S_OK; }
PIFCH(SetAlarmToPIFAO_AlarmVoltage, uint16_t, aoAlarmV)
PIFCH(SetAlarmToPIFAO_NoAlarmVoltage, uint16_t, aoNoAlarmV)
PIFCH(SetAlarmToPIFAO_Enable, uint8_t, aoEnable)
PIFCH(SetAlarmToPIFAO_Active, uint8_t, aoActive)
PIFCH(SetAlarmToPIFDO_Enable, uint8_t, doEnable)
PIFCH(SetAlarmToPIFDO_Active, uint8_t, doActive)
PIFCH(SetAlarmToPIFDO_LowActive, uint8_t, doLowActive)

/* ---------------------------------------------------------------- display range and palette */

VPAIR(DiffOffset, int, diffOffset)
VPAIR(MinRangeDiff, float, minRangeDiff)
VPAIR(TempRangeTolerance, float, tolerance)
VPAIR(AutoRangeMode, uint8_t, autoRange)
VPAIR(UseNonLinearColorTable, uint8_t, nonLinear)
VPAIR(EnableMeanAndSigma, uint8_t, meanSigma)
VPAIR(ProcessFrames, uint8_t, processFrames)
VPAIR(DifferenceMode, uint8_t, diffMode)
VPAIR(Count, float, count)
EXPORT int GetMean(uint16_t i, int v, float *p) { IMG(i); VID(v); PTR(p); *p = vd->mean; return S_OK; }
EXPORT int GetVariance(uint16_t i, int v, float *p) { IMG(i); VID(v); PTR(p); *p = vd->variance; return S_OK; }
EXPORT int GetMin(uint16_t i, int v, float *p) { IMG(i); VID(v); PTR(p); *p = vd->coldT; return S_OK; }
EXPORT int GetMax(uint16_t i, int v, float *p) { IMG(i); VID(v); PTR(p); *p = vd->hotT; return S_OK; }
EXPORT int SetVisualizerMode(uint16_t i, int v, int mode) { IMG(i); VID(v); vd->visualizerMode = mode; return S_OK; }
EXPORT int SetFreezeImage(uint16_t i, int v, uint8_t val) { IMG(i); VID(v); vd->freeze = val; return S_OK; }
EXPORT int IsFreezeImage(uint16_t i, int v, uint8_t *p) { IMG(i); VID(v); PTR(p); *p = vd->freeze; return S_OK; }

EXPORT int SetMinMax(uint16_t i, int v, float mn, float mx)
{
    IMG(i); VID(v);
    if (mx <= mn) return E_INVALIDARG;
    vd->min = mn;
    vd->max = mx;
    return S_OK;
}

EXPORT int GetMinMax(uint16_t i, int v, float *mn, float *mx) { IMG(i); VID(v); PTR(mn); PTR(mx); *mn = vd->min; *mx = vd->max; return S_OK; }
EXPORT int SetRangeLimits(uint16_t i, int v, float mn, float mx) { IMG(i); VID(v); vd->rangeMin = mn; vd->rangeMax = mx; return S_OK; }
EXPORT int GetRangeLimits(uint16_t i, int v, float *mn, float *mx) { IMG(i); VID(v); PTR(mn); PTR(mx); *mn = vd->rangeMin; *mx = vd->rangeMax; return S_OK; }

/* Histogram equalisation of the last frame: colour index per linear index; none before a frame of
 * the current size. */
EXPORT int RecalcNonLinearColorTable(uint16_t i, int v)
{
    int32_t h[256] = { 0 };
    int k, n, acc = 0;
    float span;
    IMG(i); VID(v);
    if (!im->temp || im->noFrame) return E_FAIL;
    n = npix(im);
    span = vd->max > vd->min ? vd->max - vd->min : 1e-3f;
    for (k = 0; k < n; k++) {
        int c = (int)((im->temp[k] - vd->min) / span * 255.0f);
        h[c < 0 ? 0 : c > 255 ? 255 : c]++;
    }
    for (k = 0; k < 256; k++) {
        acc += h[k];
        vd->nonLinearInd[k] = (int)((int64_t)acc * 255 / n);
    }
    return S_OK;
}

EXPORT int GetNonLinearColorTable(uint16_t i, int v, int32_t **ind, int32_t *cnt)
{
    IMG(i); VID(v); PTR(ind); PTR(cnt);
    *ind = vd->nonLinearInd;
    *cnt = 256;
    return S_OK;
}

EXPORT int SetNonLinearColorTableIndices(uint16_t i, int v, int32_t *ind, int cnt)
{
    IMG(i); VID(v); PTR(ind);
    memcpy(vd->nonLinearInd, ind, sizeof(int32_t) * (cnt < 256 ? cnt : 256));
    return S_OK;
}

/* A palette file is 256 lines "r g b" (or 768 bytes RGB); the name picks a built-in one
 * otherwise (grey, rainbow, iron). */
EXPORT int SetPaletteFilename(uint16_t i, int v, int16_t pal, wchar16 *name)
{
    char path[1024], line[128];
    FILE *f;
    int k = 0, kind = 0, r, g, b;
    unsigned char rgb[768];
    IMG(i); VID(v); PTR(name);
    if (pal < 0 || pal > 3) return E_INVALIDARG;
    wcopy(vd->paletteName[pal], name, 260);
    wpath(path, name, sizeof path);
    f = fopen(path, "rb");
    if (f) {
        if (fread(rgb, 1, 768, f) == 768 && fgetc(f) == EOF) {
            for (k = 0; k < 256; k++)
                vd->palette[pal][k] = (uint32_t)(rgb[3 * k] << 16 | rgb[3 * k + 1] << 8 | rgb[3 * k + 2]);
        } else {
            rewind(f);
            for (k = 0; k < 256 && fgets(line, sizeof line, f);)
                if (sscanf(line, "%d %d %d", &r, &g, &b) == 3)
                    vd->palette[pal][k++] = (uint32_t)((r & 255) << 16 | (g & 255) << 8 | (b & 255));
        }
        fclose(f);
        if (k == 256) return S_OK;
    }
    for (k = 0; path[k]; k++)
        if (path[k] >= 'A' && path[k] <= 'Z') path[k] += 32;
    if (strstr(path, "grey") || strstr(path, "gray")) kind = 1;
    else if (strstr(path, "rainbow")) kind = 2;
    for (k = 0; k < 256; k++)
        vd->palette[pal][k] = palette_color(kind, k);
    return S_OK;
}

EXPORT int GetPaletteFilename(uint16_t i, int v, int16_t pal, wchar16 *p) { IMG(i); VID(v); PTR(p); if (pal < 0 || pal > 3) return E_INVALIDARG; wcopy(p, vd->paletteName[pal], 260); return S_OK; }
EXPORT int GetPaletteCount(uint16_t i, int v, int16_t pal, int32_t *p) { IMG(i); VID(v); PTR(p); (void)vd; (void)pal; *p = 256; return S_OK; }

EXPORT int GetPaletteRGBColor(uint16_t i, int v, int16_t pal, int index, int32_t *p)
{
    IMG(i); VID(v); PTR(p);
    if (pal < 0 || pal > 3 || index < 0 || index > 255) return E_INVALIDARG;
    *p = (int32_t)vd->palette[pal][index];
    return S_OK;
}

#define EXTPAIR(name, type, field) \
    EXPORT int Set##name(uint16_t i, int v, int16_t pal, type val) { IMG(i); VID(v); if (pal < 0 || pal > 3) return E_INVALIDARG; vd->field[pal] = val; return S_OK; } \
    EXPORT int Get##name(uint16_t i, int v, int16_t pal, type *p) { IMG(i); VID(v); PTR(p); if (pal < 0 || pal > 3) return E_INVALIDARG; *p = vd->field[pal]; return S_OK; }
EXTPAIR(ExtendedColorsMode, int, extMode)
EXTPAIR(ExtendedPaletteAlpha, double, extAlpha)
EXTPAIR(ExtendedColor, int32_t, extColor)
EXTPAIR(ExtendedPaletteRangeMin, int32_t, extMin)
EXTPAIR(ExtendedPaletteRangeMax, int32_t, extMax)

EXPORT int SetIsothermClasses(uint16_t i, int v, int16_t c1, int16_t c2) { IMG(i); VID(v); vd->iso1 = c1; vd->iso2 = c2; return S_OK; }
EXPORT int GetIsothermClasses(uint16_t i, int v, int16_t *c1, int16_t *c2) { IMG(i); VID(v); PTR(c1); PTR(c2); *c1 = vd->iso1; *c2 = vd->iso2; return S_OK; }

/* ---------------------------------------------------------------- measuring areas, spots, alarms */

EXPORT int SetTempPickerCount(uint16_t i, int v, int n)
{
    IMG(i); VID(v);
    if (n < 0 || n > NPICKER) return E_INVALIDARG;
    pthread_mutex_lock(&im->lock);
    vd->pickerCount = n;
    pthread_mutex_unlock(&im->lock);
    return S_OK;
}

EXPORT int GetTempPickerCount(uint16_t i, int v, int *p) { IMG(i); VID(v); PTR(p); *p = vd->pickerCount; return S_OK; }

EXPORT int ConfigTempPicker(uint16_t i, int v, TempPickerInfoHeader *h)
{
    Picker *p;
    IMG(i); VID(v); PTR(h);
    if (h->TempPickerIndex < 0 || h->TempPickerIndex >= NPICKER) return E_INVALIDARG;
    pthread_mutex_lock(&im->lock);
    p = &vd->pickers[h->TempPickerIndex];
    p->cfg = *h;
    p->used = 1;
    p->alarm = 0;
    p->hold = h->mode == 0 ? 1e30f : -1e30f;
    if (h->TempPickerIndex >= vd->pickerCount) vd->pickerCount = h->TempPickerIndex + 1;
    pthread_mutex_unlock(&im->lock);
    return S_OK;
}

/* Measures one area on the last frame now. */
EXPORT int QueryTempPicker(uint16_t i, int v, int index)
{
    IMG(i); VID(v);
    if (index < 0 || index >= NPICKER || !vd->pickers[index].used || !im->temp) return E_INVALIDARG;
    pthread_mutex_lock(&im->lock);
    vd->pickers[index].value = picker_value(im, &vd->pickers[index], NULL, NULL);
    vd->pickers[index].time = frame_time100ns(im);
    pthread_mutex_unlock(&im->lock);
    return S_OK;
}

EXPORT int GetTempPicker(uint16_t i, int v, int index, int64_t *time, float *temp, float *hold)
{
    Picker *p;
    IMG(i); VID(v);
    if (index < 0 || index >= NPICKER || !vd->pickers[index].used) return E_INVALIDARG;
    p = &vd->pickers[index];
    if (time) *time = p->time;
    if (temp) *temp = p->value;
    if (hold) *hold = p->hold;
    return S_OK;
}

EXPORT int ClearTempPicker(uint16_t i, int v, int index)
{
    IMG(i); VID(v);
    if (index < 0 || index >= NPICKER) return E_INVALIDARG;
    pthread_mutex_lock(&im->lock);
    vd->pickers[index].used = 0;
    pthread_mutex_unlock(&im->lock);
    return S_OK;
}

/* Clears the pickers' values and hold values; their set-up stays. */
EXPORT int ClearTempPickers(uint16_t i, int v)
{
    int k;
    IMG(i); VID(v);
    pthread_mutex_lock(&im->lock);
    for (k = 0; k < NPICKER; k++) {
        Picker *p = &vd->pickers[k];
        p->value = 0;
        p->time = 0;
        p->alarm = 0;
        p->hold = p->cfg.mode == 0 ? 1e30f : -1e30f;
    }
    pthread_mutex_unlock(&im->lock);
    return S_OK;
}

/* Points (pixel coordinates of the IR image) whose temperatures OnTempPickerEx reports. */
EXPORT int ConfigTempPickerEx(uint16_t i, int v, int n, tagFCOORD *pts, uint8_t dontCare)
{
    IMG(i); VID(v);
    (void)dontCare;
    if (n < 0 || (n > 0 && !pts)) return E_INVALIDARG;
    pthread_mutex_lock(&im->lock);
    free(vd->exPoints);
    vd->exPoints = n ? malloc(sizeof(tagFCOORD) * n) : NULL;
    if (n) memcpy(vd->exPoints, pts, sizeof(tagFCOORD) * n);
    vd->exCount = n;
    pthread_mutex_unlock(&im->lock);
    return S_OK;
}

EXPORT int QueryTempPickerEx(uint16_t i, int v)
{
    float *t;
    int k, n, w;
    IMG(i); VID(v);
    if (!im->temp || vd->exCount == 0) return E_FAIL;
    pthread_mutex_lock(&im->lock);
    n = vd->exCount;
    w = fmt(im)->w;
    t = malloc(sizeof(float) * n);
    for (k = 0; k < n; k++) {
        int x = (int)vd->exPoints[k].X, y = (int)vd->exPoints[k].Y;
        x = x < 0 ? 0 : x >= w ? w - 1 : x;
        y = y < 0 ? 0 : y >= fmt(im)->h ? fmt(im)->h - 1 : y;
        t[k] = im->temp[y * w + x];
    }
    pthread_mutex_unlock(&im->lock);
    if (im->cb.OnTempPickerEx) im->cb.OnTempPickerEx(i, n, t);
    free(t);
    return S_OK;
}

/* Reports every alarm-enabled area's current state. */
EXPORT int CheckAlarmAppl(uint16_t i, int v)
{
    int k;
    IMG(i); VID(v);
    for (k = 0; k < vd->pickerCount && k < NPICKER; k++)
        if (vd->pickers[k].used && vd->pickers[k].cfg.EnableAlarmEvent && im->cb.OnAlarm)
            im->cb.OnAlarm(i, v, k, vd->pickers[k].alarm, vd->pickers[k].value);
    return S_OK;
}

VPAIR(HotSpotPickerSize, tagSIZE, hotSize)
VPAIR(ColdSpotPickerSize, tagSIZE, coldSize)
EXPORT int GetHotSpot(uint16_t i, int v, tagPOINT *p) { IMG(i); VID(v); PTR(p); *p = vd->hot; return S_OK; }
EXPORT int GetColdSpot(uint16_t i, int v, tagPOINT *p) { IMG(i); VID(v); PTR(p); *p = vd->cold; return S_OK; }
EXPORT int SetSpotExcludeAreas(uint16_t i, int v, int n, tagRECT *r) { IMG(i); VID(v); (void)vd; (void)n; (void)r; return S_OK; }
EXPORT int SetSpotExcludeMatrices(uint16_t i, int v, TempPickerInfoHeader *h) { IMG(i); VID(v); (void)vd; (void)h; return S_OK; }
EXPORT int SetSpotExcludeMatrices_Visualizer(uint16_t i, int v, TempPickerInfoHeader *h) { IMG(i); VID(v); (void)vd; (void)h; return S_OK; }
EXPORT int SetMeasureObjectsCount(uint16_t i, int v, int n) { IMG(i); VID(v); vd->measureObjects = n; return S_OK; }

/* Histogram classes of classSize tenths of a degree over the range (or the whole scale range). */
static int config_hist(Imager *im, Video *vd, float mn, float mx, uint16_t classSize, uint16_t *count, int16_t area)
{
    float w = classSize / 10.0f;
    int n;
    if (w <= 0 || mx <= mn) return E_INVALIDARG;
    n = (int)ceilf((mx - mn) / w);
    if (n > 1024) return E_INVALIDARG;
    pthread_mutex_lock(&im->lock);
    vd->histMin = mn; vd->histMax = mx; vd->histWidth = w; vd->histClasses = n; vd->histArea = area;
    pthread_mutex_unlock(&im->lock);
    if (count) *count = (uint16_t)n;
    return S_OK;
}

EXPORT int ConfigHistogramClasses(uint16_t i, int v, uint16_t classSize, uint16_t *count, int16_t area)
{
    IMG(i); VID(v);
    return config_hist(im, vd, ranges[im->range][0], ranges[im->range][1], classSize, count, area);
}

EXPORT int ConfigHistogramClassesEx(uint16_t i, int v, float mn, float mx, uint16_t classSize, uint16_t *count, int16_t area)
{
    IMG(i); VID(v);
    return config_hist(im, vd, mn, mx, classSize, count, area);
}

EXPORT int GetHistogramClasses(uint16_t i, int v, float *minX, float *maxX, int *minY, int *maxY, int32_t *data)
{
    int k, lo = 0x7FFFFFFF, hi = 0;
    IMG(i); VID(v);
    pthread_mutex_lock(&im->lock);
    for (k = 0; k < vd->histClasses; k++) {
        if (vd->hist[k] < lo) lo = vd->hist[k];
        if (vd->hist[k] > hi) hi = vd->hist[k];
        if (data) data[k] = vd->hist[k];
    }
    pthread_mutex_unlock(&im->lock);
    if (minX) *minX = vd->histMin;
    if (maxX) *maxX = vd->histMin + vd->histClasses * vd->histWidth;
    if (minY) *minY = lo;
    if (maxY) *maxY = hi;
    return S_OK;
}

static void hist_moments(Video *vd, double *mean, double *var)
{
    double n = 0, s = 0, q = 0;
    int k;
    for (k = 0; k < vd->histClasses; k++) {
        double c = vd->histMin + (k + 0.5) * vd->histWidth;
        n += vd->hist[k]; s += vd->hist[k] * c; q += vd->hist[k] * c * c;
    }
    *mean = n ? s / n : 0;
    *var = n ? q / n - *mean * *mean : 0;
}

EXPORT int GetMeanHistogram(uint16_t i, int v, float *p) { double m, q; IMG(i); VID(v); PTR(p); hist_moments(vd, &m, &q); *p = (float)m; return S_OK; }
EXPORT int GetVarianceHistogram(uint16_t i, int v, float *p) { double m, q; IMG(i); VID(v); PTR(p); hist_moments(vd, &m, &q); *p = (float)q; return S_OK; }

EXPORT int Temp2Class(uint16_t i, int v, float t, int16_t *p)
{
    IMG(i); VID(v); PTR(p);
    *p = (int16_t)floorf((t - vd->histMin) / vd->histWidth);
    return *p >= 0 && *p < vd->histClasses ? S_OK : S_FALSE;
}

/* ---------------------------------------------------------------- difference image, reduction */

EXPORT int SetDifferenceImage(uint16_t i, int v, int16_t *b, uint16_t w, uint16_t h)
{
    IMG(i); VID(v); PTR(b);
    pthread_mutex_lock(&im->lock);
    free(vd->diffImage);
    vd->diffImage = malloc((size_t)w * h * 2);
    memcpy(vd->diffImage, b, (size_t)w * h * 2);
    vd->diffSize.cx = w; vd->diffSize.cy = h;
    pthread_mutex_unlock(&im->lock);
    return S_OK;
}

EXPORT int GetDifferenceImage(uint16_t i, int v, int16_t *b, int len)
{
    IMG(i); VID(v); PTR(b);
    if (!vd->diffImage || len < vd->diffSize.cx * vd->diffSize.cy) return E_FAIL;
    memcpy(b, vd->diffImage, (size_t)vd->diffSize.cx * vd->diffSize.cy * 2);
    return S_OK;
}

EXPORT int GetDifferenceImageSize(uint16_t i, int v, uint16_t *w, uint16_t *h)
{
    IMG(i); VID(v); PTR(w); PTR(h);
    *w = (uint16_t)vd->diffSize.cx;
    *h = (uint16_t)vd->diffSize.cy;
    return S_OK;
}

/* The last raw frame becomes the difference image. */
EXPORT int StoreDifferenceImage(uint16_t i, int v)
{
    IMG(i);
    if (!im->raw) return E_FAIL;
    SetDifferenceImage(i, v, (int16_t *)im->raw, (uint16_t)fmt(im)->w, (uint16_t)fmt(im)->h);
    if (im->cb.OnWriteDiffImageReady) im->cb.OnWriteDiffImageReady(i);
    return S_OK;
}

EXPORT int LoadDifferenceImage(uint16_t i, int v) { IMG(i); VID(v); return vd->diffImage ? S_OK : E_FAIL; }

#define FRIDX(fr) if ((unsigned)(fr) >= 3) return E_INVALIDARG
EXPORT int SetReduceMode(uint16_t i, int fr, int v, int val) { IMG(i); VID(v); FRIDX(fr); vd->reduceMode[fr] = val; return S_OK; }
EXPORT int GetReduceMode(uint16_t i, int fr, int v, int *p) { IMG(i); VID(v); PTR(p); FRIDX(fr); *p = vd->reduceMode[fr]; return S_OK; }
EXPORT int SetFramerate(uint16_t i, int fr, int v, double val) { IMG(i); VID(v); FRIDX(fr); vd->framerate[fr] = val; return S_OK; }
EXPORT int GetFramerate(uint16_t i, int fr, int v, double *p) { IMG(i); VID(v); PTR(p); FRIDX(fr); *p = vd->framerate[fr] > 0 ? vd->framerate[fr] : fmt(im)->fps; return S_OK; }
EXPORT int SetFrameIntervalAvgExt(uint16_t i, int fr, int v, uint32_t val) { IMG(i); VID(v); FRIDX(fr); vd->avgExt[fr] = val; return S_OK; }
EXPORT int GetFrameIntervalAvgExt(uint16_t i, int fr, int v, uint32_t *p) { IMG(i); VID(v); PTR(p); FRIDX(fr); *p = vd->avgExt[fr]; return S_OK; }

EXPORT int GetTimeWeSkip(uint16_t i, int fr, int v, uint32_t *p)
{
    IMG(i); VID(v); PTR(p); FRIDX(fr);
    *p = vd->reduceMode[fr] && vd->framerate[fr] > 0 ? (uint32_t)(1000.0 / vd->framerate[fr]) : 0;
    return S_OK;
}

/* ---------------------------------------------------------------- snapshot, raw recording and replay */

EXPORT int ObtainSnapshot(uint16_t i) { IMG(i); im->snapshotPending = 1; return S_OK; }
PAIR(SnapshotVideoIndex, uint16_t, snapshotVideo)

EXPORT int SetRecordingDetails(uint16_t i, RecordingDetails *p) { IMG(i); PTR(p); wcopy(im->rawName, p->FileName, 260); return S_OK; }
EXPORT int GetRecordingDetails(uint16_t i, RecordingDetails *p) { IMG(i); PTR(p); wcopy(p->FileName, im->rawName, 260); return S_OK; }

/* The raw file: the recording details' name, else Imager.raw in the configuration directory (the
 * master one, else the temporary directory). */
static void raw_path(Imager *im, char *path, int max)
{
    const wchar16 *dir = im->configDir[0] ? im->configDir : im->masterDir;
    if (im->rawName[0]) {
        wpath(path, im->rawName, max);
        return;
    }
    if (dir[0])
        wpath(path, dir, max - 16);
    else
        snprintf(path, max - 16, "%s", getenv("TMPDIR") ? getenv("TMPDIR") : "/tmp");
    strcat(path, "/Imager.raw");
}

/* File: "IMGRAW1\0", width, height (uint16), frame rate (double), range index (int32); then per
 * frame a timestamp (int64, 100 ns), FrameMetadata2 and the raw values. */
typedef struct { char magic[8]; uint16_t w, h; double fps; int32_t range; } RawHeader;

EXPORT int RawFileRecord(uint16_t i)
{
    char path[1024];
    RawHeader h;
    IMG(i);
    if (im->rawState == 2) { im->rawState = 1; return S_OK; }
    if (im->rawState != 0) return E_FAIL;
    raw_path(im, path, sizeof path);
    if (!(im->rawFile = fopen(path, "wb"))) return E_FAIL;
    memset(&h, 0, sizeof h);
    memcpy(h.magic, "IMGRAW1", 8);
    h.w = (uint16_t)fmt(im)->w; h.h = (uint16_t)fmt(im)->h; h.fps = fmt(im)->fps; h.range = im->range;
    fwrite(&h, sizeof h, 1, im->rawFile);
    im->rawFrames = 0;
    im->rawState = 1;
    return S_OK;
}

EXPORT int RawFileReplay(uint16_t i)
{
    char path[1024];
    RawHeader h;
    int k;
    IMG(i);
    if (im->rawState == 4) { im->rawState = 3; return S_OK; }
    if (im->rawState != 0) return E_FAIL;
    raw_path(im, path, sizeof path);
    if (!(im->rawFile = fopen(path, "rb"))) return E_FAIL;
    if (fread(&h, sizeof h, 1, im->rawFile) != 1 || memcmp(h.magic, "IMGRAW1", 8) != 0) {
        fclose(im->rawFile);
        im->rawFile = NULL;
        return E_FAIL;
    }
    pthread_mutex_lock(&im->lock);
    for (k = 0; k < NFORMAT; k++)
        if (formats[k].w == h.w && formats[k].h == h.h) im->format = k;
    im->range = h.range >= 0 && h.range < NRANGE ? h.range : 0;
    calibrate(im);
    alloc_buffers(im);
    fseek(im->rawFile, 0, SEEK_END);
    im->rawFrames = (ftell(im->rawFile) - (long)sizeof h) / (8 + (long)sizeof(FrameMetadata2) + 2L * h.w * h.h);
    fseek(im->rawFile, sizeof h, SEEK_SET);
    im->rawPos = 0;
    im->rawState = 3;
    pthread_mutex_unlock(&im->lock);
    if (im->cb.OnFirstPlayMetadata) im->cb.OnFirstPlayMetadata(i);
    return S_OK;
}

EXPORT int RawFileStop(uint16_t i)
{
    IMG(i);
    pthread_mutex_lock(&im->lock);
    if (im->rawFile) fclose(im->rawFile);
    im->rawFile = NULL;
    im->rawState = 0;
    pthread_mutex_unlock(&im->lock);
    return S_OK;
}

/* Pausing a paused recording or replay goes on with it (the imager resumes this way). */
EXPORT int RawFilePause(uint16_t i)
{
    IMG(i);
    if (im->rawState == 1) im->rawState = 2;
    else if (im->rawState == 2) im->rawState = 1;
    else if (im->rawState == 3) im->rawState = 4;
    else if (im->rawState == 4) im->rawState = 3;
    else return E_FAIL;
    return S_OK;
}

EXPORT int RawFileGetStatus(uint16_t i, int8_t *p) { IMG(i); PTR(p); *p = (int8_t)im->rawState; return S_OK; }

static int64_t frame_time(Imager *im, int64_t frames) { return (int64_t)(frames * 1e7 / fmt(im)->fps); }
EXPORT int RawFileGetCurrentPosition(uint16_t i, int64_t *p) { IMG(i); PTR(p); *p = frame_time(im, im->rawState >= 3 ? im->rawPos : im->rawFrames); return S_OK; }
EXPORT int RawFileGetDuration(uint16_t i, int64_t *p) { IMG(i); PTR(p); *p = frame_time(im, im->rawFrames); return S_OK; }
EXPORT int RawFileGetStopPosition(uint16_t i, int64_t *p) { return RawFileGetDuration(i, p); }

EXPORT int RawFileSetCurrentPosition(uint16_t i, int64_t pos)
{
    int64_t frame;
    IMG(i);
    if (im->rawState < 3 || !im->rawFile) return E_FAIL;
    frame = (int64_t)(pos * fmt(im)->fps / 1e7);
    if (frame < 0 || frame >= im->rawFrames) return E_INVALIDARG;
    pthread_mutex_lock(&im->lock);
    fseek(im->rawFile, (long)(sizeof(RawHeader) + frame * (8 + (long)sizeof(FrameMetadata2) + 2L * npix(im))), SEEK_SET);
    im->rawPos = frame;
    pthread_mutex_unlock(&im->lock);
    return S_OK;
}

EXPORT int SetPlayrate(uint16_t i, double v) { IMG(i); if (v <= 0) return E_INVALIDARG; im->playrate = v; return S_OK; }
EXPORT int SetPlayrateLinescanner(uint16_t i, double v) { return SetPlayrate(i, v); }

EXPORT int GetMaximumPlayrate(uint16_t i, double pixelsPerSecond, double *p)
{
    IMG(i); PTR(p);
    *p = pixelsPerSecond / (npix(im) * fmt(im)->fps);
    return S_OK;
}

EXPORT int SetIsSeekableMedia(uint16_t i, int v, uint8_t val) { IMG(i); (void)im; (void)v; (void)val; return S_OK; }

EXPORT int SetNMEAString(uint16_t i, const char *s, int16_t n)
{
    IMG(i); PTR(s);
    if (n < 0) n = 0;
    if (n > 255) n = 255;
    memcpy(im->nmea, s, n);
    im->nmea[n] = 0;
    if (im->cb.OnNewNMEAString) im->cb.OnNewNMEAString(i, im->nmea);
    return S_OK;
}

EXPORT int GetNMEAString(uint16_t i, char *s, int16_t max)
{
    IMG(i); PTR(s);
    if (max <= 0) return E_INVALIDARG;
    strncpy(s, im->nmea, max - 1);
    s[max - 1] = 0;
    return S_OK;
}

/* ---------------------------------------------------------------- line scanner */

EXPORT int StartScanning(uint16_t i, double history)
{
    IMG(i);
    (void)history;
    if (im->cb.OnLinescanningStarted) im->cb.OnLinescanningStarted(i, 0);
    return S_OK;
}

EXPORT int StopScanning(uint16_t i)
{
    IMG(i);
    if (im->cb.OnLinescanningStopped) im->cb.OnLinescanningStopped(i, (int)im->processed, 0);
    return S_OK;
}

EXPORT int LinescannerResetPresenting(uint16_t i) { IMG(i); (void)im; return S_OK; }
EXPORT int ResetLinescannerSlitDetector(uint16_t i) { IMG(i); (void)im; return S_OK; }
EXPORT int ConfigLinescannerSlitDetector(uint16_t i, void *c) { IMG(i); (void)im; (void)c; return S_OK; }
EXPORT int ConfigMergerOverlapRegions(uint16_t i, void *c) { IMG(i); (void)im; (void)c; return S_OK; }
EXPORT int UpdateMergerOffset(uint16_t i, uint8_t index, int16_t off) { IMG(i); (void)im; (void)index; (void)off; return S_OK; }
EXPORT int GetLinescannerSlitCenterline(uint16_t i, void **c, uint16_t *len) { IMG(i); PTR(c); PTR(len); (void)im; *c = NULL; *len = 0; return S_OK; }
EXPORT int GetLinescannerSlitCenterlineMin(uint16_t i, tagPOINT *p) { IMG(i); PTR(p); (void)im; p->x = p->y = 0; return S_OK; }
EXPORT int GetLinescannerSlitCenterlineMax(uint16_t i, tagPOINT *p) { IMG(i); PTR(p); (void)im; p->x = p->y = 0; return S_OK; }
EXPORT int GetLinescannerAverageSlitWidth(uint16_t i, float *p) { IMG(i); PTR(p); (void)im; *p = 0; return S_OK; }

/* ---------------------------------------------------------------- processing steps (diagnostics) */

static const char *operations[] = { "Temperature", "Statistics", "Range", "Colour", "Areas", "Histogram" };
#define NOPS 6
GETTER(OperationsCount, int, NOPS)

EXPORT int GetOperationsName(uint16_t i, int index, wchar16 *name, int max)
{
    IMG(i); PTR(name);
    (void)im;
    if (index < 0 || index >= NOPS) return E_INVALIDARG;
    wput(name, operations[index], max);
    return S_OK;
}

EXPORT int GetOperationsTimeShare(uint16_t i, int index, float *p) { IMG(i); PTR(p); (void)im; if (index < 0 || index >= NOPS) return E_INVALIDARG; *p = 1.0f / NOPS; return S_OK; }

EXPORT int GetOperationsNext(uint16_t i, int index, int *next, int *count)
{
    IMG(i); PTR(next); PTR(count);
    (void)im;
    *next = index + 1 < NOPS ? index + 1 : -1;
    *count = 1;
    return S_OK;
}

EXPORT int GetOperationsCallbackInfo(uint16_t i, int index, int *p) { IMG(i); PTR(p); (void)im; *p = index == 3 ? 7 : index == 0 ? 3 : 0; return S_OK; }
