/*
 * Stand-in for Netapi32 (Windows' network management library): DsEnumerateDomainTrusts and
 * NetApiBufferFree, as DomainTrustUtil calls them. It answers from the directory data file
 * (the path in DALLADEX_DIRECTORY, else directory.ldif beside this library): the first entry
 * with nETBIOSName is the primary domain, each trustedDomain entry a domain it trusts.
 * The result is one buffer holding the DS_DOMAIN_TRUSTSW array and its UTF-16 strings.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define DS_DOMAIN_IN_FOREST       0x0001
#define DS_DOMAIN_DIRECT_OUTBOUND 0x0002
#define DS_DOMAIN_TREE_ROOT       0x0004
#define DS_DOMAIN_PRIMARY         0x0008
#define DS_DOMAIN_NATIVE_MODE     0x0010
#define DS_DOMAIN_DIRECT_INBOUND  0x0020

#define ERROR_SUCCESS        0
#define ERROR_NO_SUCH_DOMAIN 1355

typedef struct {
	uint16_t *NetbiosDomainName;
	uint16_t *DnsDomainName;
	uint32_t Flags;
	uint32_t ParentIndex;
	uint32_t TrustType;
	uint32_t TrustAttributes;
	void *DomainSid;
	unsigned char DomainGuid[16];
} DS_DOMAIN_TRUSTSW;

typedef struct {
	char netbios[256];
	char dns[256];
	uint32_t flags;
	uint32_t type;
} domain_t;

typedef struct {
	int is_trust;
	int mixed;
	char netbios[256], dns[256], flat[256], partner[256];
	int direction, type;
} entry_t;

static void data_path(char *path, size_t size)
{
	const char *env = getenv("DALLADEX_DIRECTORY");
	Dl_info info;
	if (env && *env) {
		snprintf(path, size, "%s", env);
		return;
	}
	path[0] = 0;
	if (dladdr((void *)data_path, &info) && info.dli_fname) {
		const char *slash = strrchr(info.dli_fname, '/');
		int dir = slash ? (int)(slash - info.dli_fname) + 1 : 0;
		snprintf(path, size, "%.*sdirectory.ldif", dir, info.dli_fname);
	}
}

/* Ends an entry: the first domain becomes the primary one, a trustedDomain a trusted one. */
static void end_entry(entry_t *e, domain_t *list, int *count, int *have_primary)
{
	if (e->netbios[0] && !*have_primary && *count < 64) {
		domain_t *d = &list[(*count)++];
		snprintf(d->netbios, sizeof d->netbios, "%s", e->netbios);
		snprintf(d->dns, sizeof d->dns, "%s", e->dns);
		d->flags = DS_DOMAIN_PRIMARY | DS_DOMAIN_IN_FOREST | DS_DOMAIN_TREE_ROOT
			| (e->mixed == 0 ? DS_DOMAIN_NATIVE_MODE : 0);
		d->type = 2;	/* TRUST_TYPE_UPLEVEL */
		*have_primary = 1;
	} else if (e->is_trust && *count < 64) {
		domain_t *d = &list[(*count)++];
		snprintf(d->netbios, sizeof d->netbios, "%s", e->flat);
		/* trustPartner is the DNS name of an AD domain, the NetBIOS name of an NT4 one */
		snprintf(d->dns, sizeof d->dns, "%s", strchr(e->partner, '.') ? e->partner : "");
		d->flags = ((e->direction & 2) ? DS_DOMAIN_DIRECT_OUTBOUND : 0)
			| ((e->direction & 1) ? DS_DOMAIN_DIRECT_INBOUND : 0);
		d->type = (uint32_t)e->type;
	}
	memset(e, 0, sizeof *e);
	e->mixed = 1;
}

static int read_domains(domain_t *list)
{
	char path[4096], line[1024];
	int count = 0, have_primary = 0;
	entry_t e;
	FILE *f;

	data_path(path, sizeof path);
	f = fopen(path, "r");
	if (!f)
		return -1;
	memset(&e, 0, sizeof e);
	e.mixed = 1;
	while (fgets(line, sizeof line, f)) {
		char *value;
		line[strcspn(line, "\r\n")] = 0;
		if (line[0] == '#')
			continue;
		if (line[0] == 0) {
			end_entry(&e, list, &count, &have_primary);
			continue;
		}
		value = strchr(line, ':');
		if (!value || value[1] == ':')
			continue;
		*value++ = 0;
		while (*value == ' ')
			value++;
		if (!strcasecmp(line, "objectClass") && !strcasecmp(value, "trustedDomain"))
			e.is_trust = 1;
		else if (!strcasecmp(line, "nETBIOSName"))
			snprintf(e.netbios, sizeof e.netbios, "%s", value);
		else if (!strcasecmp(line, "dnsRoot"))
			snprintf(e.dns, sizeof e.dns, "%s", value);
		else if (!strcasecmp(line, "nTMixedDomain"))
			e.mixed = atoi(value);
		else if (!strcasecmp(line, "flatName"))
			snprintf(e.flat, sizeof e.flat, "%s", value);
		else if (!strcasecmp(line, "trustPartner"))
			snprintf(e.partner, sizeof e.partner, "%s", value);
		else if (!strcasecmp(line, "trustDirection"))
			e.direction = atoi(value);
		else if (!strcasecmp(line, "trustType"))
			e.type = atoi(value);
	}
	end_entry(&e, list, &count, &have_primary);
	fclose(f);
	return count;
}

/* Copies a UTF-8 string into the buffer as UTF-16; returns the next free position. */
static uint16_t *put_utf16(uint16_t *out, const char *s)
{
	const unsigned char *p = (const unsigned char *)s;
	while (*p) {
		unsigned c = *p++;
		if (c >= 0xE0 && p[0] && p[1]) {
			c = ((c & 0x0F) << 12) | ((p[0] & 0x3F) << 6) | (p[1] & 0x3F);
			p += 2;
		} else if (c >= 0xC0 && p[0]) {
			c = ((c & 0x1F) << 6) | (p[0] & 0x3F);
			p += 1;
		}
		*out++ = (uint16_t)c;
	}
	*out++ = 0;
	return out;
}

uint32_t DsEnumerateDomainTrusts(const uint16_t *ServerName, uint32_t Flags,
	DS_DOMAIN_TRUSTSW **Domains, uint32_t *DomainCount)
{
	domain_t list[64];
	int found = read_domains(list), i, n = 0;
	size_t size;
	DS_DOMAIN_TRUSTSW *array;
	uint16_t *strings;

	(void)ServerName;
	*Domains = NULL;
	*DomainCount = 0;
	if (found < 1)
		return ERROR_NO_SUCH_DOMAIN;
	for (i = 0; i < found; i++)
		if (list[i].flags & Flags)
			list[n++] = list[i];

	size = n * sizeof(DS_DOMAIN_TRUSTSW);
	for (i = 0; i < n; i++)
		size += 2 * (strlen(list[i].netbios) + strlen(list[i].dns) + 2);
	array = calloc(1, size);
	if (!array)
		return 8;	/* ERROR_NOT_ENOUGH_MEMORY */
	strings = (uint16_t *)(array + n);
	for (i = 0; i < n; i++) {
		array[i].NetbiosDomainName = strings;
		strings = put_utf16(strings, list[i].netbios);
		if (list[i].dns[0]) {
			array[i].DnsDomainName = strings;
			strings = put_utf16(strings, list[i].dns);
		}
		array[i].Flags = list[i].flags;
		array[i].ParentIndex = 0;
		array[i].TrustType = list[i].type;
	}
	*Domains = array;
	*DomainCount = (uint32_t)n;
	return ERROR_SUCCESS;
}

uint32_t NetApiBufferFree(void *Buffer)
{
	free(Buffer);
	return ERROR_SUCCESS;
}
