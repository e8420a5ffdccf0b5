/* Stand-in for SELDAVIK_Update.dll, the native firmware update library that the main program's
 * business tier (009 XDevicesHelpers/UpdateHelper.cs) calls. A package file (.hbu) is read whole;
 * it must carry the text "FirmwareVersion=<version>" (the version it holds) and may carry
 * "ModuleType=<type,...>". The devices are the ones "connected" by ConnectDevice; no socket is
 * opened: the image versions and the update progress are reported through the callbacks from a
 * worker thread, each device in a few steps ("Transferring", "Flashing", "Rebooting") until it is
 * finished with success. Return values are the eUpdateError codes of UpdateHelper. The version
 * flashed into a device is kept for the process; the module stand-in (stubs/SELDAVIK.QuantumX)
 * asks for it through SELDAVIK_Update_FlashedVersion, which the real library lacks, and a module
 * whose type the package's ModuleType does not list keeps its own. */
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>

#define SERV_TYPE_LEN 16
#define TASK_NAME_LEN 128
#define ERR_MSG_LEN 256
#define MAX_DEVICES 64
#define STEP_PERCENT 25
#define STEP_MS 20

enum {
	UPDATE_SUCCESS = 0, UPDATE_ERROR = -1, UPDATE_WRONG_ID = -3, UPDATE_OPEN_CONTAINER = -4,
	UPDATE_READ_CONTAINER = -5, UPDATE_START_FAILED = -14, UPDATE_NOT_AVAILABLE = -17,
	UPDATE_BUSY = -23, UPDATE_INVAL_CONTAINER = -24
};

typedef struct { const char *Type; uint16_t Port; } Service;
typedef struct {
	char Type[SERV_TYPE_LEN], Version[SERV_TYPE_LEN], ImageVersion[SERV_TYPE_LEN], ErrorMessage[ERR_MSG_LEN];
} Version;
typedef struct {
	char TaskName[TASK_NAME_LEN];
	double TaskProgress, OverallProgress;
	char Success, Rebooting;
	char ErrorMessage[ERR_MSG_LEN];
	char Finished;
} Status;
typedef void (*StatusCallback)(int devId, Status *status);
typedef void (*VersionCallback)(int devId, Version *version);

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static pthread_t worker;
static int has_worker, finished = 1;
static char package_version[SERV_TYPE_LEN], service_type[SERV_TYPE_LEN];
static int package_loaded;
static struct { int id; unsigned options; } devices[MAX_DEVICES];
static int device_count;
static struct { int id; char version[SERV_TYPE_LEN], types[SERV_TYPE_LEN]; } flashed[MAX_DEVICES];
static int flashed_count;
static StatusCallback status_cb;
static VersionCallback version_cb;

static void wait_worker(void)
{
	if (has_worker) {
		pthread_join(worker, NULL);
		has_worker = 0;
	}
}

static void sleep_ms(int ms)
{
	struct timespec t = { ms / 1000, (long)(ms % 1000) * 1000000L };
	nanosleep(&t, NULL);
}

static int find_device(int id)
{
	for (int i = 0; i < device_count; i++)
		if (devices[i].id == id)
			return i;
	return -1;
}

/* copies the value after key (up to a blank or line end) into out */
static int find_value(const char *text, const char *key, char *out, size_t size)
{
	const char *p = strstr(text, key);
	if (p == NULL)
		return 0;
	p += strlen(key);
	size_t n = strcspn(p, " \t\r\n;\"<");
	if (n == 0 || n >= size)
		return 0;
	memcpy(out, p, n);
	out[n] = '\0';
	return 1;
}

int SELDAVIK_Update_Init(void)
{
	pthread_mutex_lock(&lock);
	package_loaded = 0, device_count = 0, finished = 1;
	pthread_mutex_unlock(&lock);
	return UPDATE_SUCCESS;
}

int SELDAVIK_Update_Exit(void)
{
	wait_worker();
	pthread_mutex_lock(&lock);
	package_loaded = 0, device_count = 0;
	status_cb = NULL, version_cb = NULL;
	pthread_mutex_unlock(&lock);
	return UPDATE_SUCCESS;
}

int SELDAVIK_Update_LoadCollection(const char *fileName)
{
	FILE *f = fileName ? fopen(fileName, "rb") : NULL;
	if (f == NULL)
		return UPDATE_OPEN_CONTAINER;
	fseek(f, 0, SEEK_END);
	long size = ftell(f);
	fseek(f, 0, SEEK_SET);
	char *text = size >= 0 ? malloc((size_t)size + 1) : NULL;
	if (text == NULL || fread(text, 1, (size_t)size, f) != (size_t)size) {
		free(text);
		fclose(f);
		return UPDATE_READ_CONTAINER;
	}
	fclose(f);
	/* binary packages may hold zero bytes: they are blanked so the text search runs over all */
	for (long i = 0; i < size; i++)
		if (text[i] == '\0')
			text[i] = ' ';
	text[size] = '\0';
	pthread_mutex_lock(&lock);
	package_loaded = find_value(text, "FirmwareVersion=", package_version, sizeof package_version);
	if (!find_value(text, "ModuleType=", service_type, sizeof service_type))
		strcpy(service_type, "firmware");
	int loaded = package_loaded;
	pthread_mutex_unlock(&lock);
	free(text);
	return loaded ? UPDATE_SUCCESS : UPDATE_INVAL_CONTAINER;
}

int SELDAVIK_Update_ConnectDevice(int devId, const char *ipAddr, Service *services, size_t count)
{
	if (devId == 0)
		return UPDATE_WRONG_ID;
	if (ipAddr == NULL || ipAddr[0] == '\0' || services == NULL || count == 0)
		return UPDATE_NOT_AVAILABLE;
	int ret = UPDATE_SUCCESS;
	pthread_mutex_lock(&lock);
	if (find_device(devId) < 0) {
		if (device_count == MAX_DEVICES)
			ret = UPDATE_ERROR;
		else
			devices[device_count].id = devId, devices[device_count++].options = 0;
	}
	pthread_mutex_unlock(&lock);
	return ret;
}

int SELDAVIK_Update_DisconnectDevice(int devId)
{
	pthread_mutex_lock(&lock);
	int i = find_device(devId);
	if (i >= 0)
		devices[i] = devices[--device_count];
	pthread_mutex_unlock(&lock);
	return i >= 0 ? UPDATE_SUCCESS : UPDATE_WRONG_ID;
}

int SELDAVIK_Update_SetOptions(int devId, unsigned options)
{
	pthread_mutex_lock(&lock);
	int i = find_device(devId);
	if (i >= 0)
		devices[i].options = options;
	pthread_mutex_unlock(&lock);
	return i >= 0 ? UPDATE_SUCCESS : UPDATE_WRONG_ID;
}

char SELDAVIK_Update_IsFinished(void)
{
	pthread_mutex_lock(&lock);
	int f = finished;
	pthread_mutex_unlock(&lock);
	return (char)f;
}

/* takes a snapshot of the connected devices; finished is raised before the last report */
static int snapshot(int *ids)
{
	pthread_mutex_lock(&lock);
	int n = device_count;
	for (int i = 0; i < n; i++)
		ids[i] = devices[i].id;
	pthread_mutex_unlock(&lock);
	return n;
}

static void set_finished(int value)
{
	pthread_mutex_lock(&lock);
	finished = value;
	pthread_mutex_unlock(&lock);
}

static void *report_versions(void *arg)
{
	int ids[MAX_DEVICES], n = snapshot(ids);
	(void)arg;
	for (int i = 0; i < n; i++) {
		Version v;
		memset(&v, 0, sizeof v);
		snprintf(v.Type, sizeof v.Type, "%s", service_type);
		snprintf(v.ImageVersion, sizeof v.ImageVersion, "%s", package_version);
		if (i == n - 1)
			set_finished(1);
		pthread_mutex_lock(&lock);
		VersionCallback cb = version_cb;
		pthread_mutex_unlock(&lock);
		if (cb)
			cb(ids[i], &v);
	}
	return NULL;
}

static void report_status(int id, const char *task, double task_progress, double overall, int success, int rebooting, int done)
{
	Status s;
	memset(&s, 0, sizeof s);
	snprintf(s.TaskName, sizeof s.TaskName, "%s", task);
	s.TaskProgress = task_progress, s.OverallProgress = overall;
	s.Success = (char)success, s.Rebooting = (char)rebooting, s.Finished = (char)done;
	pthread_mutex_lock(&lock);
	StatusCallback cb = status_cb;
	pthread_mutex_unlock(&lock);
	if (cb)
		cb(id, &s);
}

/* the device runs the package's version (and the types it is for) from its reboot on */
static void keep_flashed(int id)
{
	pthread_mutex_lock(&lock);
	int f = 0;
	while (f < flashed_count && flashed[f].id != id)
		f++;
	if (f < MAX_DEVICES) {
		flashed[f].id = id;
		strcpy(flashed[f].version, package_version);
		strcpy(flashed[f].types, service_type);
		flashed_count += f == flashed_count;
	}
	pthread_mutex_unlock(&lock);
}

static void *run_update(void *arg)
{
	int ids[MAX_DEVICES], n = snapshot(ids);
	static const char *tasks[] = { "Transferring", "Flashing" };
	(void)arg;
	for (int i = 0; i < n; i++) {
		for (int t = 0; t < 2; t++)
			for (int p = 0; p <= 100; p += STEP_PERCENT) {
				report_status(ids[i], tasks[t], p, (t * 100 + p) / 2.0, 0, 0, 0);
				sleep_ms(STEP_MS);
			}
		keep_flashed(ids[i]);
		report_status(ids[i], "Rebooting", 50, 100, 0, 1, 0);
		report_status(ids[i], "Success", 100, 100, 1, 0, 0);
		if (i == n - 1)
			set_finished(1);
		report_status(ids[i], "Finished", 100, 100, 1, 0, 1);
	}
	return NULL;
}

static int start(void *(*run)(void *))
{
	pthread_mutex_lock(&lock);
	int busy = !finished, ok = package_loaded && device_count > 0;
	if (!busy && ok)
		finished = 0;
	pthread_mutex_unlock(&lock);
	if (busy)
		return UPDATE_BUSY;
	if (!ok)
		return UPDATE_START_FAILED;
	wait_worker();
	if (pthread_create(&worker, NULL, run, NULL) != 0) {
		set_finished(1);
		return UPDATE_START_FAILED;
	}
	has_worker = 1;
	return UPDATE_SUCCESS;
}

int SELDAVIK_Update_RequestCollectionImageVersion(VersionCallback callback, unsigned timeout)
{
	(void)timeout;
	pthread_mutex_lock(&lock);
	version_cb = callback;
	pthread_mutex_unlock(&lock);
	return start(report_versions);
}

void SELDAVIK_Update_RemoveCollectionImageVersionCallback(void)
{
	pthread_mutex_lock(&lock);
	version_cb = NULL;
	pthread_mutex_unlock(&lock);
}

int SELDAVIK_Update_Initiate(StatusCallback callback, unsigned timeout)
{
	(void)timeout;
	pthread_mutex_lock(&lock);
	status_cb = callback;
	pthread_mutex_unlock(&lock);
	return start(run_update);
}

void SELDAVIK_Update_RemoveProgressStatusCallback(void)
{
	pthread_mutex_lock(&lock);
	status_cb = NULL;
	pthread_mutex_unlock(&lock);
}

/* Not in the real library: the version last flashed into a device of the given type in this
 * process (1), or 0 when none was or the package's ModuleType names other types only. */
int SELDAVIK_Update_FlashedVersion(int devId, const char *moduleType, char *version, int size)
{
	int found = 0;
	pthread_mutex_lock(&lock);
	for (int i = 0; i < flashed_count; i++)
		if (flashed[i].id == devId) {
			char types[SERV_TYPE_LEN], *save, *t;
			strcpy(types, flashed[i].types);
			found = strcmp(types, "firmware") == 0;	/* the package names no type */
			for (t = strtok_r(types, ",", &save); t && !found; t = strtok_r(NULL, ",", &save))
				found = strcasecmp(t, moduleType) == 0;
			if (found)
				snprintf(version, (size_t)size, "%s", flashed[i].version);
		}
	pthread_mutex_unlock(&lock);
	return found;
}
