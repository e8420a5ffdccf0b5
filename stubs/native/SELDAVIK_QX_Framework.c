/* Stand-in for SELDAVIK_QX_Framework.dll, the native framework through which 011 (XUpdater/XAPI/
 * QXFramework.cs) reaches the measuring modules. A device is not rebuilt: the modules are
 * simulated in memory, one per line of SimulatedModules.txt, the data file beside this library
 * (stubs/native/SimulatedModules.txt, copied to each program's output by
 * stubs/com.seldavik.devices). No socket is opened: a module "answers" at the address the data
 * file gives it, and the state (connections, name, network settings, firmware) lives per process.
 * The PC's network adapters are the real ones (getifaddrs); a net scan finds the modules that lie
 * in the scanned adapter's subnet. All data is XML in the shapes the updater's Data classes parse.
 * Firmware: WriteFirmware takes a folder of image files; the module takes the new firmware version
 * from a "FirmwareVersion=<version>" text in one of them and refuses images whose
 * "ModuleType=<type,...>" text names other types; StartFlashing then advances 25 % per
 * GetFlashStatus call and per file, and the flashed version is reported after a restart.
 * Left out (not called by 011): ReadXSD, ReadXSLT, GetDllVersion, GetOwnUUID. There is no FireWire
 * and the modules hold no files to read back (ReadFile). */
#define _GNU_SOURCE
#include <arpa/inet.h>
#include <dirent.h>
#include <dlfcn.h>
#include <ifaddrs.h>
#include <net/if.h>
#include <netpacket/packet.h>
#include <pthread.h>
#include <stdarg.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <time.h>

#define DATA_FILE "SimulatedModules.txt"
#define MAX_MODULES 32
#define MAX_FILES 32
#define LED_COUNT 17
#define BOOT_SECONDS 3
#define STEP_PERCENT 25
#define SCAN_BYTES 65536
#define VIEW_COMMUNICATION 1
#define VIEW_SYSTEM 3

enum {
	ERR_SUCCESS = 0,
	ERR_TRANS_ADDRRES = -1000416,
	ERR_TRANS_REQ_TIMEOUT = -1000418,
	ERR_SRV_UNKNOWNSRV = -1000107,
	ERR_TCP_CONNECT_FAILED = -1000620,
	ERR_TCP_IPADR_ALREADY_CONNECTED = -1000615,
	ERR_TCP_CHECKIP = -1000638,
	ERR_NET_NETWORKADAPTER = -1000680,
	ERR_1394_OPENDRIV = -1000725,
	ERR_PARSE_INVALID_DATA = -1002001,
	ERR_TXTELCONTAINER_TOO_SMALL = -1003001,
	ERR_PAR_XMLINVALID = -1004103,
	ERR_PAR_TAGUNKOWN = -1004111,
	ERR_PAR_XPATHINVALID = -1004138,
	ERR_PAR_VIEWINVALID = -1004142,
	ERR_MTHD_SYS_OPENFWFILE = -1004200,
	ERR_MTHD_SYS_NOFWFILE = -1004201,
	ERR_MTHD_SYS_INVALIDFWFILE = -1004208,
	ERR_MTHD_SYS_STILLFLASHING = -1004210,
	ERR_CTRL_WRONG_PAR = -1014300,
	ERR_SYS_FILEIO = -1016010,
	ERR_SYS_FILENAME = -1016050,
	ERR_FW_FLASH_WRITE = -1080020,
};

/* firmware content numbers as the updater shows them (clModulInfo.eFWContent) */
enum { FW_KERNELZ = 1, FW_ROOTFSZ, FW_CPLDIMG, FW_MSPAPPL, FW_MSPLDR, FW_UBOOTENV, FW_UBOOT,
	FW_ERASEABLE, FW_NECAPPL, FW_NECLDR, FW_FIRMWAREUPDATE_XML };

struct module {
	uint64_t uuid;
	char type[32], name[64], factory_name[64], ip[48], mask[48], firmware[32];
	unsigned port;
	char network[2048];          /* the /Communication/Network section; it takes effect at restart */
	int connected;
	struct timespec boot_until;  /* the module is restarting until then */
	unsigned led[LED_COUNT];
	/* the image files of the last transfer and the state of their flash */
	int nfiles, content[MAX_FILES], empty[MAX_FILES];
	char files[MAX_FILES][64], new_firmware[32];
	int flashing, flash_file, flash_done;
	unsigned flash_percent;
	char flashed_firmware[32];   /* active after the next restart */
	char result[1024];           /* background service result BG_FLASHRESULT */
};

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static struct module modules[MAX_MODULES];
static int nmodules, loaded;
static char last_error[512];

static const struct { int code; const char *text; } texts[] = {
	{ ERR_SUCCESS, "No error" },
	{ ERR_TRANS_ADDRRES, "The address of the module could not be resolved (not connected)" },
	{ ERR_TRANS_REQ_TIMEOUT, "The request timed out: the module did not answer" },
	{ ERR_SRV_UNKNOWNSRV, "Unknown service" },
	{ ERR_TCP_CONNECT_FAILED, "TCP connection to the module failed" },
	{ ERR_TCP_IPADR_ALREADY_CONNECTED, "The IP address is already connected" },
	{ ERR_TCP_CHECKIP, "Invalid IP address" },
	{ ERR_NET_NETWORKADAPTER, "The network adapters could not be read" },
	{ ERR_1394_OPENDRIV, "The FireWire driver could not be opened" },
	{ ERR_PARSE_INVALID_DATA, "Invalid data" },
	{ ERR_TXTELCONTAINER_TOO_SMALL, "The buffer is too small for the reply" },
	{ ERR_PAR_XMLINVALID, "Invalid XML" },
	{ ERR_PAR_TAGUNKOWN, "Unknown or read-only parameter" },
	{ ERR_PAR_XPATHINVALID, "Invalid XPath" },
	{ ERR_PAR_VIEWINVALID, "Invalid parameter view" },
	{ ERR_MTHD_SYS_OPENFWFILE, "The firmware file could not be opened" },
	{ ERR_MTHD_SYS_NOFWFILE, "No firmware file" },
	{ ERR_MTHD_SYS_INVALIDFWFILE, "Invalid firmware file" },
	{ ERR_MTHD_SYS_STILLFLASHING, "The system is still flashing" },
	{ ERR_CTRL_WRONG_PAR, "Wrong parameter" },
	{ ERR_SYS_FILEIO, "File I/O error" },
	{ ERR_SYS_FILENAME, "File not found" },
	{ ERR_FW_FLASH_WRITE, "Flash write failed" },
};

static int fail(int code, const char *fmt, ...)
{
	va_list ap;
	va_start(ap, fmt);
	vsnprintf(last_error, sizeof last_error, fmt, ap);
	va_end(ap);
	return code;
}

static void copy(char *dst, size_t size, const char *src)
{
	snprintf(dst, size, "%s", src ? src : "");
}

static int up(const struct module *m)
{
	struct timespec now;
	clock_gettime(CLOCK_MONOTONIC, &now);
	return now.tv_sec > m->boot_until.tv_sec
		|| (now.tv_sec == m->boot_until.tv_sec && now.tv_nsec >= m->boot_until.tv_nsec);
}

static void factory_network(struct module *m)
{
	snprintf(m->network, sizeof m->network,
		"<Network><eth0><Config>2</Config><IpAdr>%s</IpAdr><SubMask>%s</SubMask>"
		"<Description>front side</Description></eth0><TcpPort>%u</TcpPort></Network>",
		m->ip, m->mask, m->port);
}

/* One module a line: uuid(hex) type name ip subnet-mask tcp-port firmware-version [family] */
static int load(void)
{
	Dl_info info;
	char path[4096], line[512];
	int rc = ERR_SUCCESS;
	FILE *f;

	nmodules = 0;
	loaded = 1;
	if (!dladdr((void *)load, &info) || !info.dli_fname)
		return fail(ERR_SYS_FILEIO, "the location of the framework library is unknown");
	copy(path, sizeof path, info.dli_fname);
	char *slash = strrchr(path, '/');
	snprintf(slash ? slash + 1 : path, sizeof path - (slash ? (size_t)(slash + 1 - path) : 0), "%s", DATA_FILE);
	if (!(f = fopen(path, "r")))
		return fail(ERR_SYS_FILEIO, "%s: cannot be read", path);
	while (fgets(line, sizeof line, f) && nmodules < MAX_MODULES) {
		struct module *m = &modules[nmodules];
		char uuid[32], type[32], name[64], ip[48], mask[48], fw[32];
		unsigned port;
		struct in_addr a;
		char *hash = strchr(line, '#');
		if (hash)
			*hash = 0;
		if (strspn(line, " \t\r\n") == strlen(line))
			continue;
		if (sscanf(line, "%31s %31s %63s %47s %47s %u %31s", uuid, type, name, ip, mask, &port, fw) != 7
			|| inet_pton(AF_INET, ip, &a) != 1 || inet_pton(AF_INET, mask, &a) != 1) {
			rc = fail(ERR_PARSE_INVALID_DATA, "%s: line not understood: %s", path, line);
			continue;
		}
		memset(m, 0, sizeof *m);
		m->uuid = strtoull(uuid, NULL, 16);
		copy(m->type, sizeof m->type, type);
		copy(m->name, sizeof m->name, name);
		copy(m->factory_name, sizeof m->factory_name, name);
		copy(m->ip, sizeof m->ip, ip);
		copy(m->mask, sizeof m->mask, mask);
		copy(m->firmware, sizeof m->firmware, fw);
		m->port = port;
		factory_network(m);
		nmodules++;
	}
	fclose(f);
	return rc;
}

static void ensure_loaded(void)
{
	if (!loaded)
		load();
}

static struct module *by_uuid(uint64_t uuid)
{
	for (int i = 0; i < nmodules; i++)
		if (modules[i].uuid == uuid)
			return &modules[i];
	return NULL;
}

static struct module *by_ip(const char *ip)
{
	for (int i = 0; i < nmodules; i++)
		if (ip && strcmp(modules[i].ip, ip) == 0)
			return &modules[i];
	return NULL;
}

/* a module reached over its TCP connection */
static struct module *connected(uint64_t uuid, int *rc)
{
	struct module *m = by_uuid(uuid);
	if (!m || !m->connected) {
		*rc = fail(ERR_TRANS_ADDRRES, "module %012llX is not connected", (unsigned long long)uuid);
		return NULL;
	}
	return m;
}

/* a module reached by UDP, without a connection */
static struct module *reachable(uint64_t uuid, int *rc)
{
	struct module *m = by_uuid(uuid);
	if (!m || !up(m)) {
		*rc = fail(ERR_TRANS_REQ_TIMEOUT, "module %012llX does not answer", (unsigned long long)uuid);
		return NULL;
	}
	return m;
}

static int out(const char *s, uint8_t *data, uint32_t *len, uint32_t max)
{
	size_t n = strlen(s);
	*len = 0;
	if (n > max)
		return fail(ERR_TXTELCONTAINER_TOO_SMALL, "the reply needs %zu bytes, the buffer holds %u", n, max);
	memcpy(data, s, n);
	*len = (uint32_t)n;
	return ERR_SUCCESS;
}

struct buf { char *p; size_t n, cap; };

static void put(struct buf *b, const char *fmt, ...)
{
	va_list ap;
	for (;;) {
		va_start(ap, fmt);
		int n = vsnprintf(b->p + b->n, b->cap - b->n, fmt, ap);
		va_end(ap);
		if (b->n + n < b->cap) {
			b->n += n;
			return;
		}
		b->cap = (b->cap + n) * 2 + 256;
		b->p = realloc(b->p, b->cap);
	}
}

static int put_out(struct buf *b, uint8_t *data, uint32_t *len, uint32_t max)
{
	int rc = out(b->p ? b->p : "", data, len, max);
	free(b->p);
	return rc;
}

static void put_text(struct buf *b, const char *s)
{
	for (; *s; s++)
		if (*s == '&') put(b, "&amp;");
		else if (*s == '<') put(b, "&lt;");
		else if (*s == '>') put(b, "&gt;");
		else put(b, "%c", *s);
}

/* the element <name ...>...</name> (or <name/>) found in [s, end); returns its start, *stop its end */
static const char *element(const char *s, const char *end, const char *name, const char **stop)
{
	size_t n = strlen(name);
	for (const char *p = s; p && p + n + 1 < end; p++) {
		if (p[0] != '<' || strncmp(p + 1, name, n) != 0 || !p[n + 1] || !strchr(" />", p[n + 1]))
			continue;
		const char *gt = memchr(p, '>', end - p);
		if (!gt)
			return NULL;
		if (gt[-1] == '/') {
			*stop = gt + 1;
			return p;
		}
		char close[80];
		snprintf(close, sizeof close, "</%s>", name);
		const char *c = memmem(gt, end - gt, close, strlen(close));
		if (!c)
			return NULL;
		*stop = c + strlen(close);
		return p;
	}
	return NULL;
}

/* the text of <name>text</name> in [s, end), unescaped, into dst */
static int element_text(const char *s, const char *end, const char *name, char *dst, size_t size)
{
	const char *stop, *e = element(s, end, name, &stop);
	if (!e)
		return 0;
	const char *t = strchr(e, '>') + 1;
	const char *te = stop[-2] == '/' && t == stop ? t : stop - strlen(name) - 3;
	size_t n = 0;
	for (const char *p = t; p < te && n + 1 < size; p++) {
		char c = *p;
		if (c == '&') {
			if (!strncmp(p, "&amp;", 5)) p += 4;
			else if (!strncmp(p, "&lt;", 4)) { c = '<'; p += 3; }
			else if (!strncmp(p, "&gt;", 4)) { c = '>'; p += 3; }
			else if (!strncmp(p, "&quot;", 6)) { c = '"'; p += 5; }
			else if (!strncmp(p, "&apos;", 6)) { c = '\''; p += 5; }
		}
		dst[n++] = c;
	}
	dst[n] = 0;
	return 1;
}

static void system_xml(struct buf *b, const struct module *m)
{
	char family[32];
	copy(family, sizeof family, m->type);
	family[strcspn(family, "_")] = 0;
	put(b, "<System><ModuleName>");
	put_text(b, m->name);
	put(b, "</ModuleName><ModuleType>%s</ModuleType><ModuleFamily>%s</ModuleFamily>"
		"<Platform><SerialNumber>%llu</SerialNumber><FirmwareVersion>%s</FirmwareVersion></Platform></System>",
		m->type, family, (unsigned long long)m->uuid, m->firmware);
}

static int view_xml(struct buf *b, const struct module *m, uint32_t view)
{
	if (view == VIEW_SYSTEM)
		system_xml(b, m);
	else if (view == VIEW_COMMUNICATION)
		put(b, "<Communication>%s</Communication>", m->network);
	else
		return fail(ERR_PAR_VIEWINVALID, "module %s has no parameter view %u", m->name, view);
	return ERR_SUCCESS;
}

/* the part of the view's XML that an XPath like /Communication/Network selects */
static int select_path(const char *xml, const char *xpath, const char **b, const char **e)
{
	char path[256], *save, *seg;
	const char *s = xml, *end = xml + strlen(xml), *stop = end;
	copy(path, sizeof path, xpath);
	*b = NULL;
	for (seg = strtok_r(path, "/", &save); seg; seg = strtok_r(NULL, "/", &save)) {
		if (!(s = element(s, end, seg, &stop)))
			return fail(ERR_PAR_XPATHINVALID, "%s selects nothing", xpath ? xpath : "");
		*b = s;
		end = stop;
		s = strchr(s, '>') + 1;
	}
	if (!*b)
		return fail(ERR_PAR_XPATHINVALID, "empty XPath");
	*e = stop;
	return ERR_SUCCESS;
}

/* writes into a view: the module name is the one writable system parameter, and the network
 * section (kept as written) takes effect at the next restart */
static int write_view(struct module *m, uint32_t view, const char *xml)
{
	const char *end = xml + strlen(xml), *stop, *net;
	char name[64];
	if (view == VIEW_SYSTEM) {
		if (!element_text(xml, end, "ModuleName", name, sizeof name))
			return fail(ERR_PAR_TAGUNKOWN, "no writable system parameter in the data");
		copy(m->name, sizeof m->name, name);
		return ERR_SUCCESS;
	}
	if (view == VIEW_COMMUNICATION) {
		if (!(net = element(xml, end, "Network", &stop)) || (size_t)(stop - net) >= sizeof m->network)
			return fail(ERR_PAR_XMLINVALID, "no Network section in the data");
		snprintf(m->network, sizeof m->network, "%.*s", (int)(stop - net), net);
		return ERR_SUCCESS;
	}
	return fail(ERR_PAR_VIEWINVALID, "module %s has no parameter view %u", m->name, view);
}

static char *text_of(const uint8_t *data, uint32_t size)
{
	char *s = malloc(size + 1);
	memcpy(s, data, size);
	s[size] = 0;
	return s;
}

static void restart(struct module *m)
{
	const char *end = m->network + strlen(m->network);
	char config[8], ip[48], mask[48];
	struct in_addr a;
	if (m->flashed_firmware[0])
		copy(m->firmware, sizeof m->firmware, m->flashed_firmware);
	m->flashed_firmware[0] = 0;
	m->flash_done = 0;
	m->nfiles = 0;
	memset(m->led, 0, sizeof m->led);
	/* a fixed address (Config 2) written to eth0 is taken over */
	if (element_text(m->network, end, "Config", config, sizeof config) && atoi(config) == 2
		&& element_text(m->network, end, "IpAdr", ip, sizeof ip) && inet_pton(AF_INET, ip, &a) == 1
		&& element_text(m->network, end, "SubMask", mask, sizeof mask) && inet_pton(AF_INET, mask, &a) == 1) {
		copy(m->ip, sizeof m->ip, ip);
		copy(m->mask, sizeof m->mask, mask);
	}
	m->connected = 0;
	clock_gettime(CLOCK_MONOTONIC, &m->boot_until);
	m->boot_until.tv_sec += BOOT_SECONDS;
}

static int content_of(const char *name)
{
	static const struct { const char *name; int content; } known[] = {
		{ "uboot.bin", FW_UBOOT }, { "ubootenv.bin", FW_UBOOTENV }, { "afcdev.bin", FW_CPLDIMG },
		{ "MspAppl.bin", FW_MSPAPPL }, { "MspLoader.bin", FW_MSPLDR },
		{ "NecAppl.bin", FW_NECAPPL }, { "NecLoader.bin", FW_NECLDR },
	};
	size_t n = strlen(name);
	for (size_t i = 0; i < sizeof known / sizeof *known; i++)
		if (strcasecmp(name, known[i].name) == 0)
			return known[i].content;
	if (strstr(name, "rootfs"))
		return FW_ROOTFSZ;
	if (n > 4 && strcasecmp(name + n - 4, ".xml") == 0)
		return FW_FIRMWAREUPDATE_XML;
	return FW_KERNELZ;
}

/* the value after "key=" in the file's first bytes */
static void find_value(const char *text, size_t n, const char *key, const char *chars, char *dst, size_t size)
{
	const char *p = memmem(text, n, key, strlen(key));
	size_t k = 0;
	if (!p)
		return;
	for (p += strlen(key); p < text + n && strchr(chars, *p) && *p && k + 1 < size; p++)
		dst[k++] = *p;
	dst[k] = 0;
}

static int type_listed(const char *types, const char *type)
{
	char list[128], *save, *t, family[32];
	copy(list, sizeof list, types);
	copy(family, sizeof family, type);
	family[strcspn(family, "_")] = 0;
	for (t = strtok_r(list, ",", &save); t; t = strtok_r(NULL, ",", &save))
		if (strcasecmp(t, type) == 0 || strcasecmp(t, family) == 0)
			return 1;
	return 0;
}

static void set_result(struct module *m, const char *type, int id, const char *fmt, ...)
{
	char text[512];
	struct buf b = { 0 };
	va_list ap;
	va_start(ap, fmt);
	vsnprintf(text, sizeof text, fmt, ap);
	va_end(ap);
	put(&b, "<Reply><Message Type=\"%s\" Id=\"%d\">", type, id);
	put_text(&b, text);
	put(&b, "</Message></Reply>");
	copy(m->result, sizeof m->result, b.p);
	free(b.p);
}

/* ---- exported functions ---- */

void SELDAVIK_XCOM_DisableSELDAVIKDevice(void)
{
	/* there is no local SELDAVIK device on this machine to switch off */
}

int SELDAVIK_Init(void)
{
	pthread_mutex_lock(&lock);
	int rc = loaded ? ERR_SUCCESS : load();
	pthread_mutex_unlock(&lock);
	return rc;
}

void SELDAVIK_Unload(void)
{
	pthread_mutex_lock(&lock);
	nmodules = 0;
	loaded = 0;
	pthread_mutex_unlock(&lock);
}

int SELDAVIK_XCOM_ConnectToTcpIpDev(const char *ip, uint16_t port, uint64_t *uuid)
{
	struct in_addr a4;
	struct in6_addr a6;
	int rc = ERR_SUCCESS;
	pthread_mutex_lock(&lock);
	ensure_loaded();
	struct module *m = by_ip(ip);
	if (!ip || (inet_pton(AF_INET, ip, &a4) != 1 && inet_pton(AF_INET6, ip, &a6) != 1))
		rc = fail(ERR_TCP_CHECKIP, "%s is not an IP address", ip ? ip : "(null)");
	else if (!m || m->port != port || !up(m))
		rc = fail(ERR_TCP_CONNECT_FAILED, "no module answers at %s:%u", ip, port);
	else {
		if (m->connected)
			rc = fail(ERR_TCP_IPADR_ALREADY_CONNECTED, "%s is already connected", ip);
		m->connected = 1;
		*uuid = m->uuid;
	}
	pthread_mutex_unlock(&lock);
	return rc;
}

void SELDAVIK_XCOM_DisconnectFromTcpIpDev(const char *ip, uint16_t port)
{
	pthread_mutex_lock(&lock);
	struct module *m = by_ip(ip);
	if (m && m->port == port)
		m->connected = 0;
	pthread_mutex_unlock(&lock);
}

int SELDAVIK_XCOM_GetNetAdapter(uint8_t *data, uint32_t *len, uint32_t max)
{
	struct ifaddrs *list, *i, *j;
	struct buf b = { 0 };
	char ip[INET_ADDRSTRLEN], mask[INET_ADDRSTRLEN], mac[24];
	int index = 0;
	if (getifaddrs(&list) != 0) {
		*len = 0;
		return fail(ERR_NET_NETWORKADAPTER, "getifaddrs failed");
	}
	put(&b, "<SrvParams>");
	for (i = list; i; i = i->ifa_next) {
		if (!i->ifa_addr || i->ifa_addr->sa_family != AF_INET || !(i->ifa_flags & IFF_UP) || !i->ifa_netmask)
			continue;
		inet_ntop(AF_INET, &((struct sockaddr_in *)i->ifa_addr)->sin_addr, ip, sizeof ip);
		inet_ntop(AF_INET, &((struct sockaddr_in *)i->ifa_netmask)->sin_addr, mask, sizeof mask);
		mac[0] = 0;
		for (j = list; j; j = j->ifa_next)
			if (j->ifa_addr && j->ifa_addr->sa_family == AF_PACKET && strcmp(j->ifa_name, i->ifa_name) == 0) {
				const unsigned char *h = ((struct sockaddr_ll *)j->ifa_addr)->sll_addr;
				snprintf(mac, sizeof mac, "%02X:%02X:%02X:%02X:%02X:%02X", h[0], h[1], h[2], h[3], h[4], h[5]);
			}
		put(&b, "<NetSetting address=\"%d\"><AdapterName>%s</AdapterName><Description>%s</Description>"
			"<SubMask>%s</SubMask><IpAdr>%s</IpAdr><PhyAdr>%s</PhyAdr><AdapterType>%s</AdapterType></NetSetting>",
			index++, i->ifa_name, i->ifa_name, mask, ip, mac, (i->ifa_flags & IFF_LOOPBACK) ? "Loopback" : "Ethernet");
	}
	put(&b, "</SrvParams>");
	freeifaddrs(list);
	return put_out(&b, data, len, max);
}

/* the modules in the subnet of the adapter with that index (every adapter if there is none) */
int SELDAVIK_XCOM_DoNetScan(uint32_t adapter, uint8_t *data, uint32_t *len, uint32_t max)
{
	struct ifaddrs *list, *i;
	struct buf b = { 0 };
	uint32_t nets[64], masks[64];
	int nnets = 0, found = 0;
	if (getifaddrs(&list) != 0) {
		*len = 0;
		return fail(ERR_NET_NETWORKADAPTER, "getifaddrs failed");
	}
	for (i = list; i && nnets < 64; i = i->ifa_next)
		if (i->ifa_addr && i->ifa_addr->sa_family == AF_INET && (i->ifa_flags & IFF_UP) && i->ifa_netmask) {
			masks[nnets] = ((struct sockaddr_in *)i->ifa_netmask)->sin_addr.s_addr;
			nets[nnets] = ((struct sockaddr_in *)i->ifa_addr)->sin_addr.s_addr & masks[nnets];
			nnets++;
		}
	freeifaddrs(list);
	pthread_mutex_lock(&lock);
	ensure_loaded();
	put(&b, "<SrvParams>");
	for (int k = 0; k < nmodules; k++) {
		struct module *m = &modules[k];
		struct in_addr a;
		int in = 0;
		if (!up(m) || inet_pton(AF_INET, m->ip, &a) != 1)
			continue;
		for (int n = 0; n < nnets; n++)
			if ((adapter >= (uint32_t)nnets || adapter == (uint32_t)n) && (a.s_addr & masks[n]) == nets[n])
				in = 1;
		if (!in)
			continue;
		put(&b, "<Module address=\"%d\"><Uuid>%llu</Uuid><ModuleType>%s</ModuleType><Name>", found++,
			(unsigned long long)m->uuid, m->type);
		put_text(&b, m->name);
		put(&b, "</Name><IpAdr>%s</IpAdr><SubMask>%s</SubMask><TcpPort>%u</TcpPort></Module>", m->ip, m->mask, m->port);
	}
	put(&b, "</SrvParams>");
	if (!found)
		b.p[0] = 0;   /* nothing found: an empty reply */
	int rc = put_out(&b, data, len, max);
	pthread_mutex_unlock(&lock);
	return rc;
}

int SELDAVIK_XCOM_DoFirewireScan(uint8_t *data, uint32_t *len, uint32_t max)
{
	(void)data; (void)max;
	*len = 0;
	return fail(ERR_1394_OPENDRIV, "this machine has no FireWire driver");
}

int SELDAVIK_XSTAT_GetTopologyString(uint8_t *data, uint32_t *len, uint32_t max)
{
	struct buf b = { 0 };
	pthread_mutex_lock(&lock);
	ensure_loaded();
	put(&b, "<Topology>");
	for (int k = 0; k < nmodules; k++)
		if (modules[k].connected)
			put(&b, "<Leaf><Uuid>%llu</Uuid><DevType>2</DevType></Leaf>", (unsigned long long)modules[k].uuid);
	put(&b, "</Topology>");
	int rc = put_out(&b, data, len, max);
	pthread_mutex_unlock(&lock);
	return rc;
}

int SELDAVIK_XCOM_ReadNetSettings(uint64_t uuid, uint8_t *data, uint32_t *len, uint32_t max)
{
	int rc = ERR_SUCCESS;
	pthread_mutex_lock(&lock);
	ensure_loaded();
	struct module *m = reachable(uuid, &rc);
	if (m)
		rc = out(m->network, data, len, max);
	else
		*len = 0;
	pthread_mutex_unlock(&lock);
	return rc;
}

int SELDAVIK_XCOM_WriteNetSetting(uint64_t uuid, const uint8_t *data, uint32_t size)
{
	int rc = ERR_SUCCESS;
	pthread_mutex_lock(&lock);
	ensure_loaded();
	struct module *m = reachable(uuid, &rc);
	if (m) {
		char *xml = text_of(data, size);
		rc = write_view(m, VIEW_COMMUNICATION, xml);
		free(xml);
	}
	pthread_mutex_unlock(&lock);
	return rc;
}

int SELDAVIK_XPAR_GetParViewsString(uint64_t uuid, uint8_t *data, uint32_t *len, uint32_t max)
{
	int rc = ERR_SUCCESS;
	pthread_mutex_lock(&lock);
	ensure_loaded();
	*len = 0;
	if (connected(uuid, &rc))
		rc = out("<ParViews>"
			"<View><Id>1</Id><Description>Communication</Description><RealDiffersFromReq>0</RealDiffersFromReq></View>"
			"<View><Id>3</Id><Description>System</Description><RealDiffersFromReq>0</RealDiffersFromReq>"
			"<DefaultSetting><Xpath>/System/ModuleName</Xpath><Description>Factory module name</Description></DefaultSetting></View>"
			"</ParViews>", data, len, max);
	pthread_mutex_unlock(&lock);
	return rc;
}

int SELDAVIK_XPAR_ReadXML(uint64_t uuid, uint32_t view, uint32_t current_choices_only, uint8_t *data, uint32_t *len, uint32_t max)
{
	int rc = ERR_SUCCESS;
	struct buf b = { 0 };
	(void)current_choices_only;
	pthread_mutex_lock(&lock);
	ensure_loaded();
	*len = 0;
	struct module *m = connected(uuid, &rc);
	if (m && (rc = view_xml(&b, m, view)) == ERR_SUCCESS)
		rc = put_out(&b, data, len, max);
	else
		free(b.p);
	pthread_mutex_unlock(&lock);
	return rc;
}

int SELDAVIK_XPAR_ReadXMLSect(uint64_t uuid, uint32_t view, uint32_t access, const char *xpath, uint8_t *data, uint32_t *len, uint32_t max)
{
	int rc = ERR_SUCCESS;
	struct buf b = { 0 };
	const char *s, *e;
	(void)access;
	pthread_mutex_lock(&lock);
	ensure_loaded();
	*len = 0;
	struct module *m = connected(uuid, &rc);
	if (m && (rc = view_xml(&b, m, view)) == ERR_SUCCESS && (rc = select_path(b.p, xpath, &s, &e)) == ERR_SUCCESS) {
		char *part = strndup(s, e - s);
		rc = out(part, data, len, max);
		free(part);
	}
	free(b.p);
	pthread_mutex_unlock(&lock);
	return rc;
}

int SELDAVIK_XPAR_WriteXML(uint64_t uuid, uint32_t view, const uint8_t *data, uint32_t size)
{
	int rc = ERR_SUCCESS;
	pthread_mutex_lock(&lock);
	ensure_loaded();
	struct module *m = connected(uuid, &rc);
	if (m) {
		char *xml = text_of(data, size);
		rc = write_view(m, view, xml);
		free(xml);
	}
	pthread_mutex_unlock(&lock);
	return rc;
}

int SELDAVIK_XPAR_WriteXMLSect(uint64_t uuid, uint32_t view, const char *xpath, const uint8_t *data, uint32_t size)
{
	int rc = ERR_SUCCESS;
	struct buf b = { 0 };
	const char *s, *e;
	pthread_mutex_lock(&lock);
	ensure_loaded();
	struct module *m = connected(uuid, &rc);
	if (m && (rc = view_xml(&b, m, view)) == ERR_SUCCESS && (rc = select_path(b.p, xpath, &s, &e)) == ERR_SUCCESS) {
		char *xml = text_of(data, size);
		rc = write_view(m, view, xml);
		free(xml);
	}
	free(b.p);
	pthread_mutex_unlock(&lock);
	return rc;
}

int SELDAVIK_XPAR_ActivateDefaultSetting(uint64_t uuid, uint32_t view, const char *xpath)
{
	int rc = ERR_SUCCESS;
	pthread_mutex_lock(&lock);
	ensure_loaded();
	struct module *m = connected(uuid, &rc);
	if (m) {
		if (view == VIEW_SYSTEM && xpath && strcmp(xpath, "/System/ModuleName") == 0)
			copy(m->name, sizeof m->name, m->factory_name);
		else
			rc = fail(ERR_PAR_XPATHINVALID, "view %u has no default setting %s", view, xpath ? xpath : "");
	}
	pthread_mutex_unlock(&lock);
	return rc;
}

int SELDAVIK_XCTRL_SetLedMode(uint64_t uuid, uint32_t led, uint32_t mode)
{
	int rc = ERR_SUCCESS;
	pthread_mutex_lock(&lock);
	ensure_loaded();
	struct module *m = connected(uuid, &rc);
	if (m) {
		if (led >= LED_COUNT || mode > 3)
			rc = fail(ERR_CTRL_WRONG_PAR, "LED %u, mode %u", led, mode);
		else
			m->led[led] = mode;
	}
	pthread_mutex_unlock(&lock);
	return rc;
}

int SELDAVIK_XCTRL_ExecuteXMLPars(uint64_t uuid, const char *control, uint64_t timestamp, const char *pars)
{
	int rc = ERR_SUCCESS;
	char connector[16];
	(void)timestamp;
	pthread_mutex_lock(&lock);
	ensure_loaded();
	struct module *m = connected(uuid, &rc);
	if (m && !(control && strcmp(control, "CONNECTORRECONNECT") == 0 && pars
		&& element_text(pars, pars + strlen(pars), "Par1", connector, sizeof connector)))
		rc = fail(ERR_CTRL_WRONG_PAR, "control %s not understood", control ? control : "");
	pthread_mutex_unlock(&lock);
	return rc;
}

int SELDAVIK_XSYS_DoRestartSystem(uint64_t uuid, int cold, int udp)
{
	int rc = ERR_SUCCESS;
	(void)cold;
	pthread_mutex_lock(&lock);
	ensure_loaded();
	struct module *m = by_uuid(uuid);
	if (m && !up(m))
		;   /* a restart is already under way */
	else if ((m = udp ? reachable(uuid, &rc) : connected(uuid, &rc))) {
		if (m->flashing)
			rc = fail(ERR_MTHD_SYS_STILLFLASHING, "module %s is flashing", m->name);
		else
			restart(m);
	}
	pthread_mutex_unlock(&lock);
	return rc;
}

int SELDAVIK_XSYS_WriteFirmware(uint64_t uuid, const char *folder)
{
	int rc = ERR_SUCCESS;
	char dir[4096], path[4400];
	pthread_mutex_lock(&lock);
	ensure_loaded();
	struct module *m = connected(uuid, &rc);
	if (!m)
		goto done;
	if (m->flashing) {
		rc = fail(ERR_MTHD_SYS_STILLFLASHING, "module %s is flashing", m->name);
		goto done;
	}
	copy(dir, sizeof dir, folder);
	for (char *p = dir; *p; p++)
		if (*p == '\\')
			*p = '/';
	for (size_t n = strlen(dir); n > 1 && dir[n - 1] == '/'; n--)
		dir[n - 1] = 0;
	DIR *d = opendir(dir);
	struct dirent *de;
	int nfiles = 0, content[MAX_FILES], empty[MAX_FILES];
	char files[MAX_FILES][64], version[32] = "";
	if (!d) {
		rc = fail(ERR_MTHD_SYS_NOFWFILE, "%s: no such folder", dir);
		goto done;
	}
	while ((de = readdir(d)) && rc == ERR_SUCCESS) {
		struct stat st;
		snprintf(path, sizeof path, "%s/%s", dir, de->d_name);
		if (stat(path, &st) != 0 || !S_ISREG(st.st_mode))
			continue;
		if (nfiles == MAX_FILES) {
			rc = fail(ERR_MTHD_SYS_INVALIDFWFILE, "%s: more than %d files", dir, MAX_FILES);
			break;
		}
		FILE *f = fopen(path, "rb");
		if (!f) {
			rc = fail(ERR_MTHD_SYS_OPENFWFILE, "%s cannot be read", path);
			break;
		}
		char *head = malloc(SCAN_BYTES);
		size_t n = fread(head, 1, SCAN_BYTES, f);
		fclose(f);
		char v[32] = "", t[128] = "";
		find_value(head, n, "FirmwareVersion=", "0123456789.-_abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ", v, sizeof v);
		find_value(head, n, "ModuleType=", ",_0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz", t, sizeof t);
		free(head);
		if (t[0] && !type_listed(t, m->type))
			rc = fail(ERR_MTHD_SYS_INVALIDFWFILE, "%s is made for %s, not for %s", de->d_name, t, m->type);
		if (v[0] && !version[0])
			copy(version, sizeof version, v);
		copy(files[nfiles], sizeof files[nfiles], de->d_name);
		content[nfiles] = content_of(de->d_name);
		empty[nfiles] = st.st_size == 0;
		nfiles++;
	}
	closedir(d);
	if (rc == ERR_SUCCESS && nfiles == 0)
		rc = fail(ERR_MTHD_SYS_NOFWFILE, "%s holds no file", dir);
	if (rc == ERR_SUCCESS) {
		m->nfiles = nfiles;
		memcpy(m->content, content, sizeof content);
		memcpy(m->empty, empty, sizeof empty);
		memcpy(m->files, files, sizeof files);
		copy(m->new_firmware, sizeof m->new_firmware, version);
		m->flash_done = 0;
	}
done:
	pthread_mutex_unlock(&lock);
	return rc;
}

static int start_flash(uint64_t uuid)
{
	int rc = ERR_SUCCESS;
	pthread_mutex_lock(&lock);
	ensure_loaded();
	struct module *m = connected(uuid, &rc);
	if (m) {
		if (m->flashing)
			rc = fail(ERR_MTHD_SYS_STILLFLASHING, "module %s is flashing", m->name);
		else if (m->nfiles == 0)
			rc = fail(ERR_MTHD_SYS_NOFWFILE, "no firmware was written to module %s", m->name);
		else {
			m->flashing = 1;
			m->flash_file = 0;
			m->flash_percent = 0;
			m->flash_done = 0;
			m->result[0] = 0;
		}
	}
	pthread_mutex_unlock(&lock);
	return rc;
}

int SELDAVIK_XSYS_StartFlashing(uint64_t uuid)
{
	return start_flash(uuid);
}

int SELDAVIK_XSYS_StartMSPFlashing(uint64_t uuid, uint32_t msp)
{
	(void)msp;
	return start_flash(uuid);
}

/* Status is the content being flashed (negative: the flash failed with that error), Progress its
 * percentage; (0, 100) once everything is flashed, (0, 0) when nothing was flashed. */
int SELDAVIK_XSYS_GetFlashStatus(uint64_t uuid, int32_t *status, uint32_t *progress)
{
	int rc = ERR_SUCCESS;
	pthread_mutex_lock(&lock);
	ensure_loaded();
	struct module *m = connected(uuid, &rc);
	if (m && !m->flashing) {
		*status = 0;
		*progress = m->flash_done ? 100 : 0;
	} else if (m && m->flash_file == m->nfiles) {
		m->flashing = 0;
		m->flash_done = 1;
		m->nfiles = 0;
		if (m->new_firmware[0])
			copy(m->flashed_firmware, sizeof m->flashed_firmware, m->new_firmware);
		set_result(m, "updater", 0, "Flashing finished%s%s", m->new_firmware[0] ? ", firmware " : "", m->new_firmware);
		*status = 0;
		*progress = 100;
	} else if (m && m->empty[m->flash_file]) {
		m->flashing = 0;
		m->nfiles = 0;
		set_result(m, "error", ERR_FW_FLASH_WRITE, "Flash write failed: %s is empty", m->files[m->flash_file]);
		*status = ERR_FW_FLASH_WRITE;
		*progress = 0;
	} else if (m) {
		*status = m->content[m->flash_file];
		*progress = m->flash_percent;
		m->flash_percent += STEP_PERCENT;
		if (m->flash_percent > 100) {
			m->flash_percent = 0;
			m->flash_file++;
		}
	}
	pthread_mutex_unlock(&lock);
	return rc;
}

int SELDAVIK_XSYS_GetBackgroundServiceResult(uint64_t uuid, uint32_t connector, int32_t service, uint8_t *data, uint32_t *len, uint32_t max)
{
	int rc = ERR_SUCCESS;
	(void)connector;
	pthread_mutex_lock(&lock);
	ensure_loaded();
	*len = 0;
	struct module *m = connected(uuid, &rc);
	if (m && service != 1)
		rc = fail(ERR_SRV_UNKNOWNSRV, "background service %d", service);
	else if (m)
		rc = out(m->result, data, len, max);
	pthread_mutex_unlock(&lock);
	return rc;
}

int SELDAVIK_XSYS_ReadFile(uint64_t uuid, const char *name, const char *src, const char *dst)
{
	int rc = ERR_SUCCESS;
	(void)dst;
	pthread_mutex_lock(&lock);
	ensure_loaded();
	if (connected(uuid, &rc))
		rc = fail(ERR_SYS_FILENAME, "%s/%s: the module holds no such file", src ? src : "", name ? name : "");
	pthread_mutex_unlock(&lock);
	return rc;
}

const char *SELDAVIK_XUTIL_GetText(int code)
{
	static __thread char unknown[64];
	for (size_t i = 0; i < sizeof texts / sizeof *texts; i++)
		if (texts[i].code == code)
			return texts[i].text;
	snprintf(unknown, sizeof unknown, "Framework error %d", code);
	return unknown;
}

int SELDAVIK_XCOM_GetSyncReqrSrvLastErrDat(const char **data, uint32_t *len)
{
	*data = last_error;
	*len = (uint32_t)strlen(last_error);
	return ERR_SUCCESS;
}
