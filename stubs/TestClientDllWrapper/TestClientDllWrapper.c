/*
 * Replacement of the native TestClientDllWrapper library, the client of the LANLANO module's
 * web service, built as libTestClientDllWrapper.so for mono. It is a plain stand-in of the
 * LANLANO module and of the phones that the module drives: no module is reached; the phones
 * come from a text file (phones.txt beside this library, or the file that the environment
 * variable TESTCLIENTDLLWRAPPER_PHONES names), and every answer is made from that data and from
 * what earlier requests changed in it. Client_Start opens a listener on 127.0.0.1 and starts the
 * stand-in afresh from the file.
 *
 * Strings arrive as UTF-16 (LPWStr) and go back to the callbacks as UTF-16, but for the LPStr
 * ones (model image, settings, full self-test result), which are char strings of hex, two
 * characters a byte. Every callback is made on the thread that called in, outside the mutex that
 * guards the state. A refused request gets one ActionFailed callback and nothing else.
 */
#define _GNU_SOURCE
#include <stdint.h>
#include <stdlib.h>
#include <stdio.h>
#include <stdarg.h>
#include <string.h>
#include <errno.h>
#include <pthread.h>
#include <unistd.h>
#include <dlfcn.h>
#include <netinet/in.h>
#include <arpa/inet.h>
#include <sys/socket.h>

typedef const uint16_t *wstr;

typedef void (*ProgressReportCb)(wstr, int, wstr, int, int);
typedef void (*ActionFailedCb)(wstr, int, wstr);
typedef void (*UserInteractionCb)(wstr, int, int, wstr, wstr, wstr, int);
typedef void (*PhoneConnectedCb)(wstr, wstr, int, wstr);
typedef void (*ActionCb)(wstr);
typedef void (*ActionStringCb)(wstr, wstr);
typedef void (*GetPhoneInfoCb)(wstr, wstr, wstr, wstr, wstr, wstr, wstr, const char *, int, wstr, wstr, int, int, wstr);
typedef void (*GetUsageInfoCb)(wstr, int, int);
typedef void (*GetRecoveryUpdateInformationCb)(wstr, wstr, wstr, int, int);
typedef void (*PhoneSelfTestCb)(wstr, int, const char *);
typedef void (*BackupUserDataCb)(wstr, wstr, wstr);
typedef void (*GetSupportedSettingsCb)(wstr, const char *, const char *);
typedef void (*GetSettingsCb)(wstr, const char *);

static struct {
	ProgressReportCb ProgressReport;
	ActionFailedCb ActionFailed;
	UserInteractionCb UserInteraction;
	PhoneConnectedCb PhoneConnected;
	ActionStringCb LoginResult;
	ActionCb LogoutResult;
	ActionStringCb GetAllPhoneModels;
	ActionStringCb GetAllConnections;
	GetPhoneInfoCb GetPhoneInfo;
	GetUsageInfoCb GetUsageInfo;
	GetRecoveryUpdateInformationCb GetRecoveryUpdateInformation;
	PhoneSelfTestCb PhoneSelfTest;
	BackupUserDataCb BackupUserDataResult;
	ActionStringCb RestoreUserDataResult;
	ActionCb UpdatePhoneResult;
	GetSupportedSettingsCb GetSupportedSettingsResult;
	GetSettingsCb GetSettingsResult;
	ActionCb SetSettingsResult;
	ActionCb ShutDownModuleResult;
} cb;

/* The fields of a line of the phones file, in their order. */
enum { CONN_ID, CONNECTED, CONN_DESC, MODEL, CONNECTORS, FUNCTIONS, PICTURE, IMEI, ESN, MEID,
	HARDWARE_ID, SERIAL, FIRMWARE, FIRMWARE_VERSIONS, HIGH_LEVEL, BACKUP_OPTIONS, TALK_TIME,
	OPERATION_TIME, SELF_TEST, SETTINGS_DEFINITION, DEFAULT_SETTINGS, FIELDS };

typedef struct {
	char *f[FIELDS];
	char *firmware;
	int ncat;
	char **cat, **value, **deflt;   /* value and deflt may hold NULL: no line for that category */
} Phone;

typedef struct {
	char *id;
	char *options;   /* the option IDs that were backed up, packed */
	char *settings;  /* the phone's settings lines at the time of the backup */
} Backup;

typedef struct Waiter {
	const char *action;
	int answered, choice;
	struct Waiter *next;
} Waiter;

static pthread_mutex_t g_lock = PTHREAD_MUTEX_INITIALIZER;
static pthread_cond_t g_answer = PTHREAD_COND_INITIALIZER;
static int g_listener = -1;
static int g_generation;   /* counts the stops of the client, so that waiting requests see one */
static char *g_url;
static char g_session[64];
static int g_sessions, g_backups;
static Phone *g_phones;
static int g_nphones;
static Backup *g_backup;
static int g_nbackup;
static Waiter *g_waiters;

/* ---- memory of one request: everything made while answering it is freed at its end ---- */

static __thread void **t_pool;
static __thread int t_used, t_size;
static __thread int t_code;
static __thread char t_why[256];

static void *keep(void *p)
{
	if (t_used == t_size) {
		t_size = t_size ? 2 * t_size : 32;
		t_pool = realloc(t_pool, t_size * sizeof *t_pool);
	}
	return t_pool[t_used++] = p;
}

static void release(void)
{
	while (t_used > 0)
		free(t_pool[--t_used]);
}

static char *copy_of(const char *s) { return keep(strdup(s ? s : "")); }

static char *format(const char *fmt, ...)
{
	va_list ap;
	char *s;
	va_start(ap, fmt);
	if (vasprintf(&s, fmt, ap) < 0)
		s = strdup("");
	va_end(ap);
	return keep(s);
}

/* UTF-16 from the caller to UTF-8. */
static char *U(wstr w)
{
	size_t n = 0, i = 0;
	while (w && w[n]) n++;
	char *s = keep(malloc(4 * n + 1)), *o = s;
	while (i < n) {
		uint32_t c = w[i++];
		if (c >= 0xD800 && c < 0xDC00 && i < n && w[i] >= 0xDC00 && w[i] < 0xE000)
			c = 0x10000 + ((c - 0xD800) << 10) + (w[i++] - 0xDC00);
		if (c < 0x80) *o++ = c;
		else if (c < 0x800) { *o++ = 0xC0 | c >> 6; *o++ = 0x80 | (c & 0x3F); }
		else if (c < 0x10000) { *o++ = 0xE0 | c >> 12; *o++ = 0x80 | (c >> 6 & 0x3F); *o++ = 0x80 | (c & 0x3F); }
		else { *o++ = 0xF0 | c >> 18; *o++ = 0x80 | (c >> 12 & 0x3F); *o++ = 0x80 | (c >> 6 & 0x3F); *o++ = 0x80 | (c & 0x3F); }
	}
	*o = 0;
	return s;
}

/* UTF-8 to UTF-16 for a callback. */
static wstr W(const char *s)
{
	const unsigned char *p = (const unsigned char *)(s ? s : "");
	uint16_t *w = keep(malloc(2 * strlen((const char *)p) + 2)), *o = w;
	while (*p) {
		uint32_t c = *p++;
		int more = c >= 0xF0 ? 3 : c >= 0xE0 ? 2 : c >= 0xC0 ? 1 : 0;
		if (more) c &= 0x3F >> more;
		while (more-- && (*p & 0xC0) == 0x80) c = c << 6 | (*p++ & 0x3F);
		if (c >= 0x10000) { c -= 0x10000; *o++ = 0xD800 + (c >> 10); c = 0xDC00 + (c & 0x3FF); }
		*o++ = c;
	}
	*o = 0;
	return w;
}

static char *hex(const char *bytes, size_t n)
{
	char *h = keep(malloc(2 * n + 1));
	for (size_t i = 0; i < n; i++)
		sprintf(h + 2 * i, "%02X", (unsigned char)bytes[i]);
	h[2 * n] = 0;
	return h;
}

/* Splits a copy of s at each sep; the text after the last sep is not an item. */
static int split(const char *s, const char *sep, char ***items)
{
	char *copy = copy_of(s), *end;
	int n = 0;
	*items = keep(malloc((strlen(s) + 1) * sizeof **items));
	while ((end = strstr(copy, sep)) != NULL) {
		*end = 0;
		(*items)[n++] = copy;
		copy = end + strlen(sep);
	}
	return n;
}

/* The record of a "||" list whose first field is id, or NULL. */
static char *record(const char *list, const char *id)
{
	char **recs;
	int n = split(list, "||", &recs);
	size_t len = strlen(id);
	for (int i = 0; i < n; i++)
		if (strncmp(recs[i], id, len) == 0 && recs[i][len] == '|')
			return format("%s||", recs[i]);
	return NULL;
}

/* The ID of the last record of a "||" list: the default (newest) firmware version. */
static char *last_id(const char *list)
{
	char **recs;
	int n = split(list, "||", &recs);
	if (n == 0)
		return copy_of("");
	*strchrnul(recs[n - 1], '|') = 0;
	return recs[n - 1];
}

static int packed_has(const char *packed, const char *item)
{
	char **items;
	int n = split(packed, "|", &items);
	for (int i = 0; i < n; i++)
		if (strcmp(items[i], item) == 0)
			return 1;
	return 0;
}

/* The IDs of a "||" list of partial backup options, packed with single bars. */
static char *option_ids(const char *options)
{
	char **recs;
	int n = split(options, "||", &recs);
	char *ids = copy_of("");
	for (int i = 0; i < n; i++) {
		*strchrnul(recs[i], '|') = 0;
		ids = format("%s%s|", ids, recs[i]);
	}
	return ids;
}

/* ---- the phones ---- */

static int category(const Phone *p, const char *name)
{
	for (int i = 0; i < p->ncat; i++)
		if (strcmp(p->cat[i], name) == 0)
			return i;
	return -1;
}

static void set_value(Phone *p, int i, const char *v)
{
	free(p->value[i]);
	p->value[i] = v ? strdup(v) : NULL;
}

/* Sets the lines "category=value" of text that name a category of the phone; returns the first
 * line that names none, or NULL. Only checks when apply is 0. */
static char *apply_settings(Phone *p, const char *text, int apply)
{
	char **lines;
	int n = split(format("%s\n", text), "\n", &lines);
	for (int i = 0; i < n; i++) {
		char *line = lines[i], *eq;
		line[strcspn(line, "\r")] = 0;
		if (!*line)
			continue;
		eq = strchrnul(line, '=');
		char c = *eq;
		*eq = 0;
		int k = category(p, line);
		if (k < 0) { *eq = c; return line; }
		if (apply)
			set_value(p, k, c ? eq + 1 : "");
	}
	return NULL;
}

static char *settings_text(const Phone *p, char **values)
{
	char *text = copy_of("");
	for (int i = 0; i < p->ncat; i++)
		if (values[i])
			text = format("%s%s=%s\n", text, p->cat[i], values[i]);
	return text;
}

static void free_phones(void)
{
	for (int i = 0; i < g_nphones; i++) {
		Phone *p = &g_phones[i];
		for (int k = 0; k < p->ncat; k++) {
			free(p->cat[k]);
			free(p->value[k]);
			free(p->deflt[k]);
		}
		free(p->cat);
		free(p->value);
		free(p->deflt);
		free(p->firmware);
		free(p->f[0]);
	}
	free(g_phones);
	g_phones = NULL;
	g_nphones = 0;
	for (int i = 0; i < g_nbackup; i++) {
		free(g_backup[i].id);
		free(g_backup[i].options);
		free(g_backup[i].settings);
	}
	free(g_backup);
	g_backup = NULL;
	g_nbackup = 0;
}

static void load_phones(void)
{
	const char *path = getenv("TESTCLIENTDLLWRAPPER_PHONES");
	Dl_info info;
	char *line = NULL;
	size_t size = 0;
	if (!path && dladdr((void *)load_phones, &info) && info.dli_fname) {
		char *dir = copy_of(info.dli_fname);
		char *slash = strrchr(dir, '/');
		path = slash ? (*slash = 0, format("%s/phones.txt", dir)) : "phones.txt";
	}
	FILE *in = fopen(path, "r");
	if (!in) {
		fprintf(stderr, "TestClientDllWrapper stand-in: cannot read the phones file %s\n", path);
		return;
	}
	while (getline(&line, &size, in) > 0) {
		line[strcspn(line, "\r\n")] = 0;
		if (!*line || *line == '#')
			continue;
		Phone p = { .firmware = NULL };
		char *s = strdup(line), **cats, **defs;
		int n = 0;
		p.f[n++] = s;
		for (; *s; s++)
			if (*s == '\t' && n < FIELDS) { *s = 0; p.f[n++] = s + 1; }
		if (n != FIELDS) {
			fprintf(stderr, "TestClientDllWrapper stand-in: a line of %s has %d fields, not %d\n", path, n, FIELDS);
			free(p.f[0]);
			continue;
		}
		p.firmware = strdup(p.f[FIRMWARE]);
		p.ncat = split(p.f[SETTINGS_DEFINITION], "|", &cats);
		p.cat = calloc(p.ncat + 1, sizeof *p.cat);
		p.value = calloc(p.ncat + 1, sizeof *p.value);
		p.deflt = calloc(p.ncat + 1, sizeof *p.deflt);
		for (int i = 0; i < p.ncat; i++)
			p.cat[i] = strdup(cats[i]);
		int ndef = split(p.f[DEFAULT_SETTINGS], "|", &defs);
		for (int i = 0; i < ndef; i++)
			apply_settings(&p, defs[i], 1);
		for (int i = 0; i < p.ncat; i++)
			p.deflt[i] = p.value[i] ? strdup(p.value[i]) : NULL;
		g_phones = realloc(g_phones, (g_nphones + 1) * sizeof *g_phones);
		g_phones[g_nphones++] = p;
	}
	free(line);
	fclose(in);
}

/* ---- refusals and the checks that every request shares ---- */

static void *refuse(int code, const char *fmt, ...)
{
	va_list ap;
	t_code = code;
	va_start(ap, fmt);
	vsnprintf(t_why, sizeof t_why, fmt, ap);
	va_end(ap);
	return NULL;
}

static void send_refusal(const char *action)
{
	cb.ActionFailed(W(action), t_code, W(t_why));
}

static int session_ok(const char *session)
{
	if (!g_session[0] || strcmp(session, g_session) != 0)
		return !!refuse(1, "The session '%s' is not the current session of the module.", session);
	return 1;
}

/* The phone on a connection, after the session check and, where ids is set, after the check of
 * its IMEI, ESN and MEID; NULL with the refusal set. */
static Phone *phone_of(const char *session, const char *conn, int ids, const char *imei, const char *esn, const char *meid)
{
	if (!session_ok(session))
		return NULL;
	for (int i = 0; i < g_nphones; i++) {
		Phone *p = &g_phones[i];
		if (strcmp(p->f[CONN_ID], conn) != 0)
			continue;
		if (ids && (strcmp(p->f[IMEI], imei) || strcmp(p->f[ESN], esn) || strcmp(p->f[MEID], meid)))
			return refuse(3, "IMEI '%s', ESN '%s' and MEID '%s' are not those of the phone on connection '%s'.", imei, esn, meid, conn);
		return p;
	}
	return refuse(2, "There is no connection '%s'.", conn);
}

static Phone *phone_of_model(const char *model)
{
	for (int i = 0; i < g_nphones; i++)
		if (strcmp(g_phones[i].f[MODEL], model) == 0)
			return &g_phones[i];
	return refuse(4, "The phone model '%s' is not known.", model);
}

static Backup *backup_of(const char *id)
{
	for (int i = 0; i < g_nbackup; i++)
		if (strcmp(g_backup[i].id, id) == 0)
			return &g_backup[i];
	return refuse(5, "There is no backup '%s'.", id);
}

/* Restores a backup to the phone and returns the backed-up options that the phone doesn't have,
 * packed; *restored and *total count the options. */
static char *restore(Phone *p, const Backup *b, int *restored, int *total)
{
	char **options, *failed = copy_of("");
	char *ids = option_ids(p->f[BACKUP_OPTIONS]);
	*total = split(b->options, "|", &options);
	*restored = 0;
	for (int i = 0; i < *total; i++) {
		if (packed_has(ids, options[i]))
			++*restored;
		else
			failed = format("%s%s|", failed, options[i]);
	}
	char **lines;
	int n = split(b->settings, "\n", &lines);
	for (int i = 0; i < n; i++)
		apply_settings(p, lines[i], 1);   /* a category that the phone lacks is left out */
	return failed;
}

static void delete_backup(Backup *b)
{
	free(b->id);
	free(b->options);
	free(b->settings);
	*b = g_backup[--g_nbackup];
}

#define REGISTERED() do { if (!cb.ActionFailed) return; } while (0)
#define LOCK() pthread_mutex_lock(&g_lock)
#define UNLOCK() pthread_mutex_unlock(&g_lock)

/* ---- the client ---- */

int Client_Start(int Port)
{
	struct sockaddr_in addr = { .sin_family = AF_INET, .sin_port = htons(Port) };
	int fd, result = 0;
	if (Port < 1 || Port > 65535)
		return EINVAL;
	addr.sin_addr.s_addr = htonl(INADDR_LOOPBACK);
	fd = socket(AF_INET, SOCK_STREAM, 0);
	if (fd < 0)
		return errno;
	if (bind(fd, (struct sockaddr *)&addr, sizeof addr) < 0 || listen(fd, 8) < 0) {
		result = errno;
		close(fd);
		return result;
	}
	LOCK();
	if (g_listener >= 0)
		close(g_listener);
	g_listener = fd;
	g_session[0] = 0;
	free_phones();
	load_phones();
	UNLOCK();
	release();
	return 0;
}

int Client_Stop(void)
{
	LOCK();
	if (g_listener >= 0)
		close(g_listener);
	g_listener = -1;
	g_generation++;
	pthread_cond_broadcast(&g_answer);
	UNLOCK();
	return 0;
}

void Module_SetModuleUrl(wstr ModuleWsUrl)
{
	char *url = strdup(U(ModuleWsUrl));
	LOCK();
	free(g_url);
	g_url = url;
	UNLOCK();
	release();
}

void Module_SetCallbacks(ProgressReportCb ProgressReport, ActionFailedCb ActionFailed, UserInteractionCb UserInteraction,
	PhoneConnectedCb PhoneConnected, ActionStringCb LoginResult, ActionCb LogoutResult, ActionStringCb GetAllPhoneModels,
	ActionStringCb GetAllConnections, GetPhoneInfoCb GetPhoneInfo, GetUsageInfoCb GetUsageInfo,
	GetRecoveryUpdateInformationCb GetRecoveryUpdateInformation, PhoneSelfTestCb PhoneSelfTest,
	BackupUserDataCb BackupUserDataResult, ActionStringCb RestoreUserDataResult, ActionCb UpdatePhoneResult,
	GetSupportedSettingsCb GetSupportedSettingsResult, GetSettingsCb GetSettingsResult, ActionCb SetSettingsResult,
	ActionCb ShutDownModuleResult)
{
	LOCK();
	cb.ProgressReport = ProgressReport;
	cb.ActionFailed = ActionFailed;
	cb.UserInteraction = UserInteraction;
	cb.PhoneConnected = PhoneConnected;
	cb.LoginResult = LoginResult;
	cb.LogoutResult = LogoutResult;
	cb.GetAllPhoneModels = GetAllPhoneModels;
	cb.GetAllConnections = GetAllConnections;
	cb.GetPhoneInfo = GetPhoneInfo;
	cb.GetUsageInfo = GetUsageInfo;
	cb.GetRecoveryUpdateInformation = GetRecoveryUpdateInformation;
	cb.PhoneSelfTest = PhoneSelfTest;
	cb.BackupUserDataResult = BackupUserDataResult;
	cb.RestoreUserDataResult = RestoreUserDataResult;
	cb.UpdatePhoneResult = UpdatePhoneResult;
	cb.GetSupportedSettingsResult = GetSupportedSettingsResult;
	cb.GetSettingsResult = GetSettingsResult;
	cb.SetSettingsResult = SetSettingsResult;
	cb.ShutDownModuleResult = ShutDownModuleResult;
	UNLOCK();
}

/* ---- session ---- */

typedef struct { wstr conn; int connected; wstr description; } Notice;

/* The phone-connected notices of every phone, with the given flag or, where connected is -1,
 * the phone's own; the last one has no connection. */
static Notice *notices(int connected)
{
	Notice *n = keep(calloc(g_nphones + 1, sizeof *n));
	for (int i = 0; i < g_nphones; i++) {
		n[i].conn = W(g_phones[i].f[CONN_ID]);
		n[i].connected = connected < 0 ? atoi(g_phones[i].f[CONNECTED]) : connected;
		n[i].description = W(g_phones[i].f[CONN_DESC]);
	}
	return n;
}

static void send_notices(const char *session, Notice *n)
{
	for (; n->conn; n++)
		cb.PhoneConnected(W(session), n->conn, n->connected, n->description);
}

void Module_Login(wstr UserName, wstr Password, wstr ActionID, wstr Country, wstr Language, wstr ProxyAddress,
	wstr ProxyPort, wstr ProxyUserName, wstr ProxyPwd, wstr ProxyAutoConfigScript, int OfflineMode)
{
	REGISTERED();
	char *action = U(ActionID), *user = U(UserName), *session = NULL;
	Notice *n = NULL;
	LOCK();
	if (g_listener < 0)
		refuse(10, "The client's listener is not open: start it before logging in.");
	else if (!g_url || !*g_url)
		refuse(11, "The module URL is empty.");
	else if (!*user)
		refuse(12, "The user name is empty.");
	else {
		snprintf(g_session, sizeof g_session, "LANLANO-SESSION-%d-%d", (int)getpid(), ++g_sessions);
		session = copy_of(g_session);
		n = notices(-1);
	}
	UNLOCK();
	if (session) {
		cb.LoginResult(W(action), W(session));
		send_notices(session, n);
	} else
		send_refusal(action);
	release();
}

void Module_Logout(wstr SessionID, wstr ActionID)
{
	REGISTERED();
	char *action = U(ActionID), *session = U(SessionID);
	Notice *n = NULL;
	int ok;
	LOCK();
	if ((ok = session_ok(session))) {
		g_session[0] = 0;
		n = notices(0);
	}
	UNLOCK();
	if (ok) {
		cb.LogoutResult(W(action));
		send_notices(session, n);
	} else
		send_refusal(action);
	release();
}

void Module_ShutDownModule(wstr SessionID, wstr ActionID)
{
	REGISTERED();
	char *action = U(ActionID);
	int ok;
	LOCK();
	if ((ok = session_ok(U(SessionID))))
		g_session[0] = 0;
	UNLOCK();
	if (ok)
		cb.ShutDownModuleResult(W(action));
	else
		send_refusal(action);
	release();
}

/* ---- connections, models and phone information ---- */

void Module_GetAllConnections(wstr SessionID, wstr ActionID)
{
	REGISTERED();
	char *action = U(ActionID), *list = NULL;
	LOCK();
	if (session_ok(U(SessionID))) {
		list = copy_of("");
		for (int i = 0; i < g_nphones; i++)
			list = format("%s%s|%s|%s||", list, g_phones[i].f[CONN_ID], g_phones[i].f[CONNECTED], g_phones[i].f[CONN_DESC]);
	}
	UNLOCK();
	if (list)
		cb.GetAllConnections(W(action), W(list));
	else
		send_refusal(action);
	release();
}

void Module_GetAllPhoneModels(wstr SessionID, wstr ActionID)
{
	REGISTERED();
	char *action = U(ActionID), *list = NULL;
	LOCK();
	if (session_ok(U(SessionID))) {
		list = copy_of("");
		for (int i = 0; i < g_nphones; i++) {
			Phone *p = &g_phones[i];
			if (phone_of_model(p->f[MODEL]) == p)
				list = format("%s%.*s||%s|%s|%s||", list, (int)strlen(p->f[CONNECTORS]) - 1, p->f[CONNECTORS],
					p->f[PICTURE], p->f[MODEL], p->f[FUNCTIONS]);
		}
	}
	UNLOCK();
	if (list)
		cb.GetAllPhoneModels(W(action), W(list));
	else
		send_refusal(action);
	release();
}

void Module_GetPhoneInfo(wstr SessionID, wstr ActionID, wstr DeviceConnectionID, int IncludeUpdateInformation)
{
	REGISTERED();
	char *action = U(ActionID);
	wstr a[9] = { 0 };
	char *picture = NULL;
	int recommended = 0, highlevel = 0;
	LOCK();
	Phone *p = phone_of(U(SessionID), U(DeviceConnectionID), 0, 0, 0, 0);
	if (p) {
		char *version = record(p->f[FIRMWARE_VERSIONS], p->firmware);
		char *deflt = last_id(p->f[FIRMWARE_VERSIONS]);
		a[0] = W(format("%s|%s|%s||", p->f[IMEI], p->f[ESN], p->f[MEID]));
		a[1] = W(version ? version : format("%s||||", p->firmware));
		a[2] = W(p->f[HARDWARE_ID]);
		a[3] = W(p->f[MODEL]);
		a[4] = W(p->f[SERIAL]);
		a[5] = W(p->f[BACKUP_OPTIONS]);
		picture = copy_of(p->f[PICTURE]);
		a[6] = W(IncludeUpdateInformation ? p->f[FIRMWARE_VERSIONS] : "");
		a[7] = W(IncludeUpdateInformation ? deflt : "");
		if (IncludeUpdateInformation) {
			recommended = strcmp(p->firmware, deflt) != 0;
			highlevel = atoi(p->f[HIGH_LEVEL]);
		}
		a[8] = W(p->f[FUNCTIONS]);
	}
	UNLOCK();
	if (p)
		cb.GetPhoneInfo(W(action), a[0], a[1], a[2], a[3], a[4], a[5], picture, IncludeUpdateInformation ? 1 : 0,
			a[6], a[7], recommended, highlevel, a[8]);
	else
		send_refusal(action);
	release();
}

void Module_GetUsageInfo(wstr DeviceConnectionID, wstr IMEINumber, wstr ESNNumber, wstr MEID, wstr SessionID, wstr ActionID)
{
	REGISTERED();
	char *action = U(ActionID);
	int talk = 0, operation = 0;
	LOCK();
	Phone *p = phone_of(U(SessionID), U(DeviceConnectionID), 1, U(IMEINumber), U(ESNNumber), U(MEID));
	if (p) {
		talk = atoi(p->f[TALK_TIME]);
		operation = atoi(p->f[OPERATION_TIME]);
	}
	UNLOCK();
	if (p)
		cb.GetUsageInfo(W(action), talk, operation);
	else
		send_refusal(action);
	release();
}

void Module_GetRecoveryUpdateInformation(wstr SessionID, wstr ActionID, wstr DeviceConnectionID, wstr ModelName)
{
	REGISTERED();
	char *action = U(ActionID), *versions = NULL, *deflt = NULL;
	int recommended = 0, highlevel = 0;
	LOCK();
	Phone *p = phone_of(U(SessionID), U(DeviceConnectionID), 0, 0, 0, 0);
	Phone *model = p ? phone_of_model(U(ModelName)) : NULL;
	if (model) {
		versions = copy_of(model->f[FIRMWARE_VERSIONS]);
		deflt = last_id(versions);
		recommended = strcmp(p->firmware, deflt) != 0;
		highlevel = atoi(model->f[HIGH_LEVEL]);
	}
	UNLOCK();
	if (model)
		cb.GetRecoveryUpdateInformation(W(action), W(versions), W(deflt), recommended, highlevel);
	else
		send_refusal(action);
	release();
}

void Module_PhoneSelfTest(wstr DeviceConnectionID, wstr SessionID, wstr ActionID)
{
	REGISTERED();
	char *action = U(ActionID), *report = NULL;
	int result = 0;
	LOCK();
	Phone *p = phone_of(U(SessionID), U(DeviceConnectionID), 0, 0, 0, 0);
	if (p) {
		result = atoi(p->f[SELF_TEST]);
		report = format("Self test of the phone on connection %s\nModel: %s\nSerial number: %s\nResult: %d\n",
			p->f[CONN_ID], p->f[MODEL], p->f[SERIAL], result);
		report = hex(report, strlen(report));
	}
	UNLOCK();
	if (p)
		cb.PhoneSelfTest(W(action), result, report);
	else
		send_refusal(action);
	release();
}

/* ---- backup, restore and update ---- */

void Module_BackupUserData(wstr DeviceConnectionID, wstr IMEINumber, wstr ESNNumber, wstr MEID, int FullBackup,
	wstr PartialBackupOptions, wstr SessionID, wstr ActionID)
{
	REGISTERED();
	char *action = U(ActionID), *failed = copy_of(""), *id = NULL;
	LOCK();
	Phone *p = phone_of(U(SessionID), U(DeviceConnectionID), 1, U(IMEINumber), U(ESNNumber), U(MEID));
	if (p) {
		char *ids = option_ids(p->f[BACKUP_OPTIONS]), *taken = copy_of(""), **asked;
		int n = split(FullBackup ? ids : U(PartialBackupOptions), "|", &asked);
		for (int i = 0; i < n; i++) {
			if (packed_has(ids, asked[i]))
				taken = format("%s%s|", taken, asked[i]);
			else
				failed = format("%s%s|", failed, asked[i]);
		}
		if (!*taken)
			refuse(6, "There is nothing to back up on the phone on connection '%s'.", p->f[CONN_ID]);
		else {
			g_backup = realloc(g_backup, (g_nbackup + 1) * sizeof *g_backup);
			Backup *b = &g_backup[g_nbackup++];
			b->id = strdup(format("LANLANO-BACKUP-%d-%d", (int)getpid(), ++g_backups));
			b->options = strdup(taken);
			b->settings = strdup(settings_text(p, p->value));
			id = copy_of(b->id);
		}
	}
	UNLOCK();
	if (id)
		cb.BackupUserDataResult(W(action), W(failed), W(id));
	else
		send_refusal(action);
	release();
}

void Module_RestoreUserData(wstr DeviceConnectionID, wstr IMEINumber, wstr ESNNumber, wstr MEID, wstr BackupID,
	int KeepBackup, wstr SessionID, wstr ActionID)
{
	REGISTERED();
	char *action = U(ActionID), *failed = NULL;
	LOCK();
	Phone *p = phone_of(U(SessionID), U(DeviceConnectionID), 1, U(IMEINumber), U(ESNNumber), U(MEID));
	Backup *b = p ? backup_of(U(BackupID)) : NULL;
	if (b) {
		int restored, total;
		failed = restore(p, b, &restored, &total);
		/* KeepBackup in the order of the form's list: keep, delete, delete if one or more options
		 * were restored, delete if all were. */
		if (KeepBackup == 1 || (KeepBackup == 2 && restored > 0) || (KeepBackup == 3 && restored == total))
			delete_backup(b);
	}
	UNLOCK();
	if (failed)
		cb.RestoreUserDataResult(W(action), W(failed));
	else
		send_refusal(action);
	release();
}

/* Asks the user through UserInteraction and waits for Module_UserInteractionResult with the
 * same ActionID; -1 when the client stops first. */
static int ask(const char *action, int code, const char *title, const char *message, int choices)
{
	Waiter w = { action, 0, -1, NULL };
	LOCK();
	int generation = g_generation;
	w.next = g_waiters;
	g_waiters = &w;
	UNLOCK();
	cb.UserInteraction(W(action), code, 0, W(title), W(message), W(""), choices);
	LOCK();
	while (!w.answered && generation == g_generation)
		pthread_cond_wait(&g_answer, &g_lock);
	for (Waiter **q = &g_waiters; *q; q = &(*q)->next)
		if (*q == &w) { *q = w.next; break; }
	UNLOCK();
	return w.answered ? w.choice : -1;
}

void Module_UserInteractionResult(int ChoiceID, wstr TextResult, wstr SessionID, wstr ActionID)
{
	char *action = U(ActionID);
	LOCK();
	for (Waiter *w = g_waiters; w; w = w->next)
		if (!w->answered && strcmp(w->action, action) == 0) {
			w->answered = 1;
			w->choice = ChoiceID;
			pthread_cond_broadcast(&g_answer);
			break;
		}
	UNLOCK();
	release();
}

enum { CHOICE_OK, CHOICE_CANCEL, CHOICE_ABORT, CHOICE_RETRY, CHOICE_IGNORE, CHOICE_YES, CHOICE_NO };

void Module_UpdatePhone(wstr SessionID, wstr ActionID, wstr DeviceConnectionID, wstr EsnNumber, wstr ImeiNumber,
	wstr MeidNumber, int IgnorePhone, wstr ModelName, int UpdateFirmware, int Refurbish, wstr FirmwareVersionID,
	wstr BackupID)
{
	REGISTERED();
	char *action = U(ActionID), *conn = U(DeviceConnectionID), *session = U(SessionID);
	char *target = U(FirmwareVersionID), *backup = U(BackupID), *question = NULL;
	int ok = 0, choice;
	LOCK();
	Phone *p = phone_of(session, conn, !IgnorePhone, U(ImeiNumber), U(EsnNumber), U(MeidNumber));
	if (p && UpdateFirmware != 0 && !record(p->f[FIRMWARE_VERSIONS], target))
		refuse(7, "The firmware version '%s' is not one of the model '%s'.", target, p->f[MODEL]);
	else if (p && (!*backup || backup_of(backup))) {
		ok = 1;
		question = format("Update the phone %s (serial number %s) on connection %s from firmware version %s to %s?",
			p->f[MODEL], p->f[SERIAL], conn, p->firmware, UpdateFirmware ? target : p->firmware);
	}
	UNLOCK();
	if (ok && (choice = ask(action, 1000, "Phone update", question, 3)) != CHOICE_YES)
		ok = !!refuse(8, choice < 0 ? "The client was stopped during the update." : "The user did not agree to the update.");
	if (ok && !IgnorePhone && (choice = ask(action, 104, "Phone update", "Turn off the phone and turn it back on.", 1)) != CHOICE_OK)
		if (choice == CHOICE_CANCEL || choice < 0)
			ok = !!refuse(8, choice < 0 ? "The client was stopped during the update." : "The user cancelled the update.");
	if (ok)
		for (int done = 0; done <= 100; done += 25)
			cb.ProgressReport(W(action), 610, W("Updating the phone firmware"), done, done);
	if (ok) {
		LOCK();
		p = phone_of(session, conn, 0, 0, 0, 0);
		Backup *b = p && *backup ? backup_of(backup) : NULL;
		if (!p || (*backup && !b))
			ok = 0;
		else {
			/* UpdateFirmware in the order of the form's list: no; if necessary (when the version
			 * differs); yes; high-level only; low-level only. Each but the first ends on the
			 * version chosen. */
			if (UpdateFirmware != 0 && strcmp(p->firmware, target) != 0) {
				free(p->firmware);
				p->firmware = strdup(target);
			}
			if (Refurbish)
				for (int i = 0; i < p->ncat; i++)
					set_value(p, i, p->deflt[i]);
			if (b) {
				int restored, total;
				restore(p, b, &restored, &total);
			}
		}
		UNLOCK();
	}
	if (ok)
		cb.UpdatePhoneResult(W(action));
	else
		send_refusal(action);
	release();
}

/* ---- settings ---- */

void Module_GetSupportedSettings(wstr DeviceConnectionID, wstr IMEINumber, wstr ESNNumber, wstr MEID,
	int IncludeDefaultSettings, wstr SessionID, wstr ActionID)
{
	REGISTERED();
	char *action = U(ActionID), *definition = NULL, *defaults = copy_of("");
	LOCK();
	Phone *p = phone_of(U(SessionID), U(DeviceConnectionID), 1, U(IMEINumber), U(ESNNumber), U(MEID));
	if (p) {
		definition = copy_of("");
		for (int i = 0; i < p->ncat; i++)
			definition = format("%s%s\n", definition, p->cat[i]);
		definition = hex(definition, strlen(definition));
		if (IncludeDefaultSettings) {
			defaults = settings_text(p, p->deflt);
			defaults = hex(defaults, strlen(defaults));
		}
	}
	UNLOCK();
	if (p)
		cb.GetSupportedSettingsResult(W(action), definition, defaults);
	else
		send_refusal(action);
	release();
}

void Module_GetSettings(wstr DeviceConnectionID, wstr IMEINumber, wstr ESNNumber, wstr MEID, wstr SettingCategories,
	wstr SessionID, wstr ActionID)
{
	REGISTERED();
	char *action = U(ActionID), *values = NULL, **asked;
	int n = split(U(SettingCategories), "|", &asked), all = 1;
	LOCK();
	Phone *p = phone_of(U(SessionID), U(DeviceConnectionID), 1, U(IMEINumber), U(ESNNumber), U(MEID));
	if (p) {
		/* A blank line of the categories names none; with none named, all are sent. */
		char **chosen = keep(calloc(p->ncat + 1, sizeof *chosen));
		for (int i = 0; i < n && p; i++) {
			if (!*asked[i])
				continue;
			int k = category(p, asked[i]);
			if (k < 0)
				p = refuse(9, "The phone on connection '%s' has no setting category '%s'.", p->f[CONN_ID], asked[i]);
			else {
				chosen[k] = p->value[k];
				all = 0;
			}
		}
		if (p)
			values = settings_text(p, all ? p->value : chosen);
	}
	UNLOCK();
	if (p)
		cb.GetSettingsResult(W(action), hex(values, strlen(values)));
	else
		send_refusal(action);
	release();
}

void Module_SetSettings(wstr DeviceConnectionID, wstr IMEINumber, wstr ESNNumber, wstr MEID, const char *Buffer,
	int BufferSize, wstr SessionID, wstr ActionID)
{
	REGISTERED();
	char *action = U(ActionID), *text = keep(strndup(Buffer ? Buffer : "", BufferSize > 0 ? BufferSize : 0)), *bad;
	LOCK();
	Phone *p = phone_of(U(SessionID), U(DeviceConnectionID), 1, U(IMEINumber), U(ESNNumber), U(MEID));
	if (p && (bad = apply_settings(p, text, 0)) != NULL)
		p = refuse(9, "The phone on connection '%s' has no setting category for the line '%s'.", p->f[CONN_ID], bad);
	if (p)
		apply_settings(p, text, 1);
	UNLOCK();
	if (p)
		cb.SetSettingsResult(W(action));
	else
		send_refusal(action);
	release();
}
