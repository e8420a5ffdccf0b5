/* Stand-in for SELDAVIKTedsDll.dll, SELDAVIK's native TEDS library, as 005 TedsDll calls it
 * (SELDAVIK.TEDSDllSupport/src/NativeMethods.cs). Plain: it keeps one TEDS in memory (TID,
 * basic info, templates, properties) and writes/reads it as a binary image of its own layout:
 *   [TID length][TID][8 bytes basic TEDS, bit packed][template count][manufacturer lo,hi, template id]...
 *   [name length][name][value length][value]... [0]
 * An all-zero buffer is an empty TEDS. Units come from a small table of its own (get_* functions), numbered
 * as the device library's ePhysicalUnits.
 * Returns: 0 or a positive result on success, a negative error code otherwise. */
#define _GNU_SOURCE
#include <locale.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define E_NOTINIT   -1
#define E_PARAM     -2
#define E_FILE      -3
#define E_IMAGE     -4
#define E_OVERRANGE -44
#define E_UNIT      -106000
#define E_UNITID    -106002
#define E_UNRELATED -106004

#define MAX_TEMPLATES 16
#define MAX_PROPS 64
#define MAX_VALUE 63
#define MAX_IMAGE 8192

/* property names in the order of the DLL's property numbers (TEDS_SetParameter) */
static const char *prop_names =
	" ACDCCoupling Appended_TEDS Appended_TEDS_location ASCIITEDS Attached_MfgrID Attached_ModelNum"
	" Attached_SerialNum Attached_VersionLetter Attached_VersionNum BridgeTopology BridgeType CableLen"
	" CalCurve_Coef CalCurve_Domain CalCurve_PieceStart CalCurve_Power CalDate CalInitials CalPeriod"
	" CalPoint_DomainValue CalPoint_RangeValue CalTable_Domain Ccable Ccic Cin CJSource Cmic Direction"
	" DiscSigAmpl DiscSigType ElecSigType ExciteAmplMax ExciteAmplMin ExciteAmplNom ExciteCurrentDraw"
	" ExciteFreqMax ExciteFreqMin ExciteFreqNom ExciteType Gain GaugeFactor GaugeOffset LoopSupplyMax"
	" LoopSupplyMin MapMeth MaxElecVal MaxPhysVal MDEF MeasID MinElecVal MinPhysVal Passive"
	" PhaseCorrection PoissonCoef Prepolarized PulseMeasType Reffreq RefTemp RespTime Rin RTDCoef_A"
	" RTDCoef_B RTDCoef_C RTDCoef_R0 SelfHeating Sens SensorImped Sign SteinhartA SteinhartB SteinhartC"
	" TCType TempCoef TF_HP_S TF_KPq TF_KPr TF_KZq TF_KZr TF_SL TF_SP TF_SPm TF_SZ TF_SZm TF_Table_Ampl"
	" TF_Table_Freq user XML MDEF_DiscSigConfig MDEF_FilterCharacteristicsLP MDEF_FilterFrequencyLP"
	" MDEF_FilterFrequencyHP MDEF_CDVValue MDEF_TaraValue MDEF_ConversionUnit MDEF_UnitconversionFactor"
	" MDEF_Ucc MDEF_OutputUnit MDEF_MaxPressure MDEF_PressureType MDEF_UserID ";

/* properties bound to a template: kind 'T' text of at most max characters, 'N' number in min..max,
 * 'U' a unit ID of the unit table */
static const struct rule { const char *name; int templ; char kind; double min, max; } rules[] = {
	{ "MDEF_DiscSigConfig", 2, 'T', 0, 32 }, { "MDEF_FilterCharacteristicsLP", 2, 'T', 0, 32 },
	{ "MDEF_FilterFrequencyLP", 2, 'N', 0, 1e6 }, { "MDEF_FilterFrequencyHP", 2, 'N', 0, 1e6 },
	{ "MDEF_CDVValue", 3, 'N', -1e9, 1e9 }, { "MDEF_TaraValue", 3, 'N', -1e9, 1e9 },
	{ "MDEF_ConversionUnit", 3, 'U', 0, 0 }, { "MDEF_UnitconversionFactor", 3, 'N', -1e9, 1e9 },
	{ "MDEF_Ucc", 7, 'T', 0, 32 }, { "MDEF_OutputUnit", 12, 'U', 0, 0 }, { "MDEF_UserID", 13, 'T', 0, 32 },
	{ "BridgeType", 33, 'N', 0, 15 },
};

/* physical units: SI value = value * f + o; units of the same dimension are conformable. The IDs are
 * the values of the device library's ePhysicalUnits (XDevices.ConvertValue passes those); units it
 * lacks follow behind them. */
static const struct unit { unsigned id; const char *name; char dim; double f, o; } units[] = {
	{ 3, "V", 'U', 1, 0 }, { 4, "mV", 'U', 1e-3, 0 }, { 5, "mV/V", 'R', 1e-3, 0 }, { 6, "A", 'I', 1, 0 },
	{ 7, "mA", 'I', 1e-3, 0 }, { 8, "Ohm", 'O', 1, 0 }, { 9, "Hz", 'f', 1, 0 }, { 10, "N", 'F', 1, 0 },
	{ 11, "kN", 'F', 1e3, 0 }, { 12, "kg", 'M', 1, 0 }, { 13, "m", 'L', 1, 0 }, { 14, "mm", 'L', 1e-3, 0 },
	{ 15, "um/m", 'S', 1e-6, 0 }, { 16, "m/s", 'V', 1, 0 }, { 17, "m/s2", 'a', 1, 0 }, { 20, "degC", 'T', 1, 273.15 },
	{ 21, "bar", 'P', 1e5, 0 }, { 22, "Pa", 'P', 1, 0 }, { 29, "V/V", 'R', 1, 0 }, { 30, "g", 'M', 1e-3, 0 },
	{ 31, "t", 'M', 1e3, 0 }, { 32, "kPa", 'P', 1e3, 0 }, { 33, "psi", 'P', 6894.757, 0 }, { 34, "um", 'L', 1e-6, 0 },
	{ 35, "K", 'T', 1, 0 }, { 36, "degF", 'T', 5.0 / 9, 459.67 * 5.0 / 9 }, { 37, "km/h", 'V', 1 / 3.6, 0 },
	{ 38, "Nm", 'Q', 1, 0 }, { 39, "kNm", 'Q', 1e3, 0 }, { 40, "kHz", 'f', 1e3, 0 },
};
#define COUNT(a) ((int)(sizeof(a) / sizeof((a)[0])))

static struct teds {
	char tid[32];
	uint64_t basic;
	int ntempl;
	struct { int man, id; } templ[MAX_TEMPLATES];
	int nprop;
	struct { char name[32]; char value[MAX_VALUE + 1]; } prop[MAX_PROPS];
} t;
static int initialized;
static locale_t cloc;

static void copy_out(char *buf, int len, const char *s)
{
	if (buf == NULL || len <= 0)
		return;
	snprintf(buf, (size_t)len + 1, "%s", s);
}

static int parse_double(const char *s, double *v, const char **rest)
{
	char *end;
	*v = strtod_l(s, &end, cloc);
	if (rest)
		*rest = end;
	return end != s;
}

static const struct unit *unit_by_name(const char *name)
{
	for (int i = 0; name && i < COUNT(units); i++)
		if (strcmp(units[i].name, name) == 0)
			return &units[i];
	return NULL;
}

static const struct unit *unit_by_id(unsigned id)
{
	for (int i = 0; i < COUNT(units); i++)
		if (units[i].id == id)
			return &units[i];
	return NULL;
}

static const struct rule *rule_of(const char *name)
{
	for (int i = 0; i < COUNT(rules); i++)
		if (strcmp(rules[i].name, name) == 0)
			return &rules[i];
	return NULL;
}

static int known_property(const char *name)
{
	char key[40];
	if (strlen(name) > 32)
		return 0;
	snprintf(key, sizeof key, " %s ", name);
	return strstr(prop_names, key) != NULL;
}

static int find_template(int man, int id)
{
	for (int i = 0; i < t.ntempl; i++)
		if (t.templ[i].man == man && t.templ[i].id == id)
			return i;
	return E_OVERRANGE;
}

static int has_template(int id)
{
	for (int i = 0; i < t.ntempl; i++)
		if (t.templ[i].id == id)
			return 1;
	return 0;
}

static int find_prop(const char *name)
{
	for (int i = 0; i < t.nprop; i++)
		if (strcmp(t.prop[i].name, name) == 0)
			return i;
	return -1;
}

/* sets a property (name without '%'); msg gets the reason of a failure */
static int set_prop(const char *name, const char *value, char *msg, int msglen)
{
	char text[128];
	const struct rule *r = rule_of(name);
	const char *rest;
	double v;
	int err = 0, i;

	text[0] = 0;
	if (!known_property(name))
		snprintf(text, sizeof text, "Unknown property %s", name), err = E_OVERRANGE;
	else if (r && !has_template(r->templ))
		snprintf(text, sizeof text, "%s: template %d not in TEDS", name, r->templ), err = E_OVERRANGE;
	else if (strlen(value) > (r && r->kind == 'T' ? (size_t)r->max : MAX_VALUE))
		snprintf(text, sizeof text, "%s: %d characters are too many", name, (int)strlen(value)), err = E_OVERRANGE;
	else if (r && r->kind == 'N' && (!parse_double(value, &v, &rest) || *rest || v < r->min || v > r->max))
		snprintf(text, sizeof text, "%s: %s is out of %g...%g", name, value, r->min, r->max), err = E_OVERRANGE;
	else if (r && r->kind == 'U' && (!parse_double(value, &v, &rest) || *rest || !unit_by_id((unsigned)v)))
		snprintf(text, sizeof text, "%s: physical unit ID %s not found", name, value), err = E_UNITID;
	else if ((i = find_prop(name)) < 0 && t.nprop == MAX_PROPS)
		snprintf(text, sizeof text, "%s: no room for more properties", name), err = E_OVERRANGE;
	else {
		if (i < 0)
			i = t.nprop++;
		snprintf(t.prop[i].name, sizeof t.prop[i].name, "%s", name);
		snprintf(t.prop[i].value, sizeof t.prop[i].value, "%s", value);
	}
	copy_out(msg, msglen, text);
	return err;
}

/* the image of the current TEDS into buf; returns its length */
static int write_image(unsigned char *buf)
{
	int n = 0, len = (int)strlen(t.tid);
	buf[n++] = (unsigned char)len;
	memcpy(buf + n, t.tid, len), n += len;
	for (int i = 0; i < 8; i++)
		buf[n++] = (unsigned char)(t.basic >> (8 * i));
	buf[n++] = (unsigned char)t.ntempl;
	for (int i = 0; i < t.ntempl; i++) {
		buf[n++] = (unsigned char)(t.templ[i].man & 0xFF);
		buf[n++] = (unsigned char)(t.templ[i].man >> 8);
		buf[n++] = (unsigned char)t.templ[i].id;
	}
	for (int i = 0; i < t.nprop; i++) {
		const char *s[2] = { t.prop[i].name, t.prop[i].value };
		for (int k = 0; k < 2; k++) {
			len = (int)strlen(s[k]);
			buf[n++] = (unsigned char)len;
			memcpy(buf + n, s[k], len), n += len;
		}
	}
	buf[n++] = 0;
	return n;
}

/* reads an image into the current TEDS; an all-zero image gives an empty TEDS */
static int read_image(const unsigned char *buf, int size)
{
	struct teds n;
	int p = 0, len;
	memset(&n, 0, sizeof n);
#define NEED(k) do { if (p + (k) > size) return E_IMAGE; } while (0)
	NEED(1); len = buf[p++];
	if (len >= (int)sizeof n.tid)
		return E_IMAGE;
	NEED(len + 9); memcpy(n.tid, buf + p, len), p += len;
	for (int i = 0; i < 8; i++)
		n.basic |= (uint64_t)buf[p++] << (8 * i);
	n.ntempl = buf[p++];
	if (n.ntempl > MAX_TEMPLATES)
		return E_IMAGE;
	NEED(3 * n.ntempl);
	for (int i = 0; i < n.ntempl; i++, p += 3)
		n.templ[i].man = buf[p] | buf[p + 1] << 8, n.templ[i].id = buf[p + 2];
	while (p < size && buf[p] != 0) {
		if (n.nprop == MAX_PROPS)
			return E_IMAGE;
		char *s[2] = { n.prop[n.nprop].name, n.prop[n.nprop].value };
		int cap[2] = { sizeof n.prop[0].name, sizeof n.prop[0].value };
		for (int k = 0; k < 2; k++) {
			NEED(1); len = buf[p++];
			if (len >= cap[k])
				return E_IMAGE;
			NEED(len); memcpy(s[k], buf + p, len), p += len;
		}
		n.nprop++;
	}
#undef NEED
	t = n;
	return 0;
}

int TEDS_Init(const char *xmlStoragePath, int accessRights)
{
	/* the storage path names where the DLL keeps its XML templates; this stand-in has them built in */
	(void)xmlStoragePath;
	if (accessRights < 0)
		return E_PARAM;
	if (!cloc)
		cloc = newlocale(LC_NUMERIC_MASK, "C", (locale_t)0);
	memset(&t, 0, sizeof t);
	initialized = 1;
	return 0;
}

int TEDS_Reset(void)
{
	if (!initialized)
		return E_NOTINIT;
	memset(&t, 0, sizeof t);
	return 0;
}

int TEDS_SetBinData(const char *tid, const unsigned char *data, int len, const char *r1, const char *r2)
{
	(void)r1, (void)r2;
	if (!initialized)
		return E_NOTINIT;
	if (data == NULL || len < 0 || (tid && strlen(tid) >= sizeof t.tid))
		return E_PARAM;
	int err = read_image(data, len);
	if (err == 0 && tid && *tid)
		snprintf(t.tid, sizeof t.tid, "%s", tid);
	return err;
}

int TEDS_SetBasicInfo(const char *man, const char *model, const char *serial, const char *vletter, const char *vnum)
{
	const char *s[4] = { man, model, serial, vnum };
	const long max[4] = { 16383, 32767, 16777215, 63 };
	long v[4];
	char *end;
	if (!initialized)
		return E_NOTINIT;
	for (int i = 0; i < 4; i++) {
		if (s[i] == NULL || *s[i] == 0)
			return E_PARAM;
		v[i] = strtol(s[i], &end, 10);
		if (*end)
			return E_PARAM;
		if (v[i] < 0 || v[i] > max[i])
			return E_OVERRANGE;
	}
	if (vletter == NULL || strlen(vletter) != 1)
		return E_PARAM;
	int letter = (vletter[0] | 0x20) - 'a' + 1; /* Chr5: A = 1 ... Z = 26 */
	if (letter < 1 || letter > 26)
		return E_OVERRANGE;
	t.basic = (uint64_t)v[0] | (uint64_t)v[1] << 14 | (uint64_t)letter << 29 | (uint64_t)v[3] << 34 | (uint64_t)v[2] << 40;
	return 0;
}

int TEDS_GetTemplateID(int man, int templ)
{
	if (!initialized)
		return E_NOTINIT;
	return find_template(man, templ);
}

int TEDS_AddTemplate(int mode, int man, int templ)
{
	/* mode 2 appends the template behind the present ones */
	if (!initialized)
		return E_NOTINIT;
	if (mode != 2)
		return E_PARAM;
	if (man < 0 || man > 16383 || templ < 0 || templ > 255)
		return E_OVERRANGE;
	int i = find_template(man, templ);
	if (i >= 0)
		return i;
	if (t.ntempl == MAX_TEMPLATES)
		return E_OVERRANGE;
	t.templ[t.ntempl].man = man, t.templ[t.ntempl].id = templ;
	return t.ntempl++;
}

int TEDS_SetParameter(int property, const char *value)
{
	char name[40];
	const char *p = prop_names;
	if (!initialized)
		return E_NOTINIT;
	for (int i = 0; i < property && p; i++)
		p = strchr(p + 1, ' ');
	if (property < 0 || p == NULL || p[1] == 0 || sscanf(p, " %39s", name) != 1)
		return E_OVERRANGE;
	return set_prop(name, value ? value : "", NULL, 0);
}

int TEDS_SetProperty(const char *property, const char *value, char *msg, int msglen)
{
	if (!initialized) {
		copy_out(msg, msglen, "TEDS library not initialized");
		return E_NOTINIT;
	}
	if (property == NULL || property[0] != '%') {
		copy_out(msg, msglen, "Property name must start with %");
		return E_PARAM;
	}
	return set_prop(property + 1, value ? value : "", msg, msglen);
}

int TEDS_GetProperty(const char *property, int *resultlen, char *result, int resultbuflen,
	double *value, double *min, double *max, char *comment, int commentlen)
{
	char text[96];
	const char *rest;
	double v = 0;
	if (!initialized)
		return E_NOTINIT;
	int i = property && property[0] == '%' ? find_prop(property + 1) : -1;
	if (i < 0)
		return E_OVERRANGE;
	const char *val = t.prop[i].value;
	const struct rule *r = rule_of(t.prop[i].name);
	text[0] = 0;
	if (parse_double(val, &v, &rest)) {
		while (*rest == ' ')
			rest++;
		if (r && r->kind == 'U' && unit_by_id((unsigned)v))
			snprintf(text, sizeof text, "Unit = %s", unit_by_id((unsigned)v)->name);
		else if (*rest)
			snprintf(text, sizeof text, "Unit = %s", rest);
	}
	*resultlen = (int)strlen(val);
	*value = v;
	*min = r && r->kind == 'N' ? r->min : 0;
	*max = r && r->kind == 'N' ? r->max : 0;
	copy_out(result, resultbuflen, val);
	copy_out(comment, commentlen, text);
	return 0;
}

int TEDS_GetBinData(unsigned char *data, int len)
{
	static unsigned char image[MAX_IMAGE];
	if (!initialized)
		return E_NOTINIT;
	int n = write_image(image);
	if (data == NULL || n > len)
		return E_OVERRANGE;
	memcpy(data, image, n);
	return n;
}

int TEDS_LoadBinData(const char *fileName)
{
	static unsigned char image[MAX_IMAGE];
	if (!initialized)
		return E_NOTINIT;
	FILE *f = fileName ? fopen(fileName, "rb") : NULL;
	if (f == NULL)
		return E_FILE;
	int n = (int)fread(image, 1, sizeof image, f);
	fclose(f);
	return read_image(image, n);
}

int TEDS_SaveBinData(const char *fileName)
{
	static unsigned char image[MAX_IMAGE];
	if (!initialized)
		return E_NOTINIT;
	int n = write_image(image);
	FILE *f = fileName ? fopen(fileName, "wb") : NULL;
	if (f == NULL)
		return E_FILE;
	int ok = fwrite(image, 1, n, f) == (size_t)n;
	return fclose(f) == 0 && ok ? 0 : E_FILE;
}

int get_Factor(const char *fromUnit, const char *toUnit, double *factor, double *offset)
{
	const struct unit *a = unit_by_name(fromUnit), *b = unit_by_name(toUnit);
	if (a == NULL || b == NULL)
		return E_UNIT;
	if (a->dim != b->dim)
		return E_UNRELATED;
	/* to = from * factor + offset */
	*factor = a->f / b->f;
	*offset = (a->o - b->o) / b->f;
	return 0;
}

int get_PhysicalUnitFromID(unsigned id, char *name, int len)
{
	const struct unit *u = unit_by_id(id);
	if (u == NULL)
		return E_UNITID;
	copy_out(name, len, u->name);
	return 0;
}

/* the units conformable to unit as "unitID:factor;..." (factor from unit to the listed one) */
int get_ListOfConformableUnits(const char *unit, char *list, int len)
{
	const struct unit *a = unit_by_name(unit);
	char entry[48];
	int n = 0;
	if (a == NULL)
		return E_UNIT;
	if (!cloc)
		cloc = newlocale(LC_NUMERIC_MASK, "C", (locale_t)0);
	locale_t old = uselocale(cloc);
	list[0] = 0;
	for (int i = 0; i < COUNT(units); i++) {
		if (units[i].dim != a->dim)
			continue;
		int k = snprintf(entry, sizeof entry, "%u:%.10g;", units[i].id, a->f / units[i].f);
		if (n + k > len)
			return uselocale(old), E_OVERRANGE;
		memcpy(list + n, entry, k + 1), n += k;
	}
	uselocale(old);
	return 0;
}
