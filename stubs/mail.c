/* Stand-in for the List & Label 14 engine (cull14/culs14/cmll14), not the engine itself.
 * Mail (culs14): mail jobs, handles from 1, each keeping its options (names compare without
 * case, kept in the order first set). The options that make the message: To, CC, BCC,
 * Subject, Body, and AttachmentList (file paths separated by ';').
 * LsMailSendFile sends nothing: as a stand-in for the mail service it writes the message into
 * the temp path ($TMPDIR, else /tmp) as ll14-mail-<process>-<n>.eml: a header line per option
 * but the body ("Name: value"), an empty line, the body, then each attached file with its
 * path, its size in bytes and its contents. A message with no recipient (To, CC or BCC) or
 * with an attachment that cannot be read is a parameter error. The configuration dialog needs
 * a person: it changes nothing. */
#include "ll14stub.h"

#include <errno.h>
#include <fcntl.h>
#include <pthread.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <unistd.h>

typedef struct {
	int open;
	int32_t language;
	ll_list opts;		/* name = option, str = value */
} mailjob;

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static mailjob *mails;		/* mails[h - 1] */
static int nmails;
static unsigned sent;		/* message files made by this process */

/* the open mail job of the handle, NULL when none; call with the lock held */
static mailjob *mail_get(int32_t h)
{
	return h >= 1 && h <= nmails && mails[h - 1].open ? &mails[h - 1] : NULL;
}

int32_t LsMailJobOpen(int32_t nLanguage)
{
	int h;
	pthread_mutex_lock(&lock);
	for (h = 0; h < nmails && mails[h].open; h++)
		;
	if (h == nmails) {
		mailjob *v = realloc(mails, (nmails + 1) * sizeof *v);
		if (v) {
			mails = v;
			nmails++;
		}
	}
	if (h < nmails) {
		memset(&mails[h], 0, sizeof mails[h]);
		mails[h].open = 1;
		mails[h].language = nLanguage;
	}
	pthread_mutex_unlock(&lock);
	return h < nmails ? h + 1 : LL_ERR_NO_MEMORY;
}

int32_t LsMailJobClose(int32_t hMailJob)
{
	mailjob *m;
	pthread_mutex_lock(&lock);
	if ((m = mail_get(hMailJob))) {
		ll_list_clear(&m->opts);
		m->open = 0;
	}
	pthread_mutex_unlock(&lock);
	return m ? 0 : LL_ERR_BAD_JOBHANDLE;
}

int32_t LsMailSetOptionStringW(int32_t hMailJob, const uint16_t *pszOption,
	const uint16_t *pszValue)
{
	mailjob *m;
	int r;
	if (!ll_u16len(pszOption))
		return LL_ERR_PARAMETER;
	pthread_mutex_lock(&lock);
	m = mail_get(hMailJob);
	r = m ? ll_setstr(ll_name(&m->opts, pszOption, 0, 1), pszValue) : LL_ERR_BAD_JOBHANDLE;
	pthread_mutex_unlock(&lock);
	return r;
}

/* the option's value as UTF-8 ("" when not set), NULL when out of memory */
static char *option(mailjob *m, const char *name)
{
	uint16_t *n = ll_from_utf8(name);
	ll_item *it = n ? ll_name(&m->opts, n, 0, 0) : NULL;
	free(n);
	return n ? ll_to_utf8(it ? it->str : NULL) : NULL;
}

/* a header line; line breaks in the value become spaces */
static void header(FILE *f, const char *name, const char *value)
{
	fprintf(f, "%s: ", name);
	for (; *value; value++)
		fputc(*value == '\r' || *value == '\n' ? ' ' : *value, f);
	fputc('\n', f);
}

/* the whole file, malloc'd, with its size; NULL when it cannot be read */
static char *read_file(const char *path, size_t *size)
{
	FILE *f = fopen(path, "rb");
	char *data = NULL;
	size_t n = 0, cap = 0, got;
	if (!f)
		return NULL;
	do {
		if (n == cap) {
			char *p = realloc(data, cap = cap ? cap * 2 : 4096);
			if (!p) {
				free(data);
				fclose(f);
				return NULL;
			}
			data = p;
		}
		got = fread(data + n, 1, cap - n, f);
		n += got;
	} while (got);
	if (ferror(f)) {
		free(data);
		data = NULL;
	}
	fclose(f);
	*size = n;
	return data;
}

/* a new message file in the temp path, its path in path; NULL when none can be made */
static FILE *message_file(char *path, size_t size)
{
	const char *dir = getenv("TMPDIR");
	int fd = -1;
	if (!dir || !*dir)
		dir = "/tmp";
	for (int tries = 0; fd < 0 && tries < 1000; tries++) {
		snprintf(path, size, "%s/ll14-mail-%ld-%u.eml", dir, (long)getpid(),
			 __atomic_add_fetch(&sent, 1, __ATOMIC_RELAXED));
		fd = open(path, O_WRONLY | O_CREAT | O_EXCL, 0600);
		if (fd < 0 && errno != EEXIST)
			break;
	}
	return fd < 0 ? NULL : fdopen(fd, "wb");
}

static int write_message(mailjob *m, FILE *f, const char *body, char *list)
{
	int count = 0;
	fprintf(f, "X-Mailer: List & Label 14 engine stand-in (this message was not sent)\n");
	for (int i = 0; i < m->opts.n; i++) {
		char *name = ll_to_utf8(m->opts.v[i].name), *value = ll_to_utf8(m->opts.v[i].str);
		if (name && value && strcasecmp(name, "Body"))
			header(f, name, value);
		free(name);
		free(value);
		if (!name || !value)
			return LL_ERR_NO_MEMORY;
	}
	fprintf(f, "\n%s\n", body);
	for (char *path = list, *next; path; path = next) {
		char *data;
		size_t size;
		if ((next = strchr(path, ';')))
			*next++ = 0;
		if (!*path)
			continue;
		if (!(data = read_file(path, &size)))
			return LL_ERR_PARAMETER;
		fprintf(f, "\n--- attachment %d: %s (%zu bytes) ---\n", ++count, path, size);
		fwrite(data, 1, size, f);
		fprintf(f, "\n--- end of attachment %d ---\n", count);
		free(data);
	}
	return 0;
}

static int send_message(mailjob *m)
{
	char *to = option(m, "To"), *cc = option(m, "CC"), *bcc = option(m, "BCC");
	char *body = option(m, "Body"), *list = option(m, "AttachmentList"), path[4096];
	int r;
	FILE *f;
	if (!to || !cc || !bcc || !body || !list) {
		r = LL_ERR_NO_MEMORY;
	} else if (!*to && !*cc && !*bcc) {
		r = LL_ERR_PARAMETER;
	} else if (!(f = message_file(path, sizeof path))) {
		r = LL_ERR_CANNOTCREATETEMPFILE;
	} else {
		r = write_message(m, f, body, list);
		if (fclose(f) && !r)
			r = LL_ERR_CANNOTCREATETEMPFILE;
		if (r)
			unlink(path);	/* no message is half written */
	}
	free(to);
	free(cc);
	free(bcc);
	free(body);
	free(list);
	return r;
}

int32_t LsMailSendFile(int32_t hMailJob, intptr_t hWnd)
{
	mailjob *m;
	int r;
	pthread_mutex_lock(&lock);
	m = mail_get(hMailJob);
	r = m ? send_message(m) : LL_ERR_BAD_JOBHANDLE;
	pthread_mutex_unlock(&lock);
	return r;
}

int32_t LsMailConfigurationDialogW(intptr_t hWnd, const uint16_t *pszSubkey, int32_t nFlags,
	int32_t nLanguage)
{
	return 0;
}
