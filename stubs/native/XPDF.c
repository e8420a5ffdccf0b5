/* Stand-in for XPDF.dll, the native XML-to-PDF renderer that 008 DRALARA.XPDF calls. Plain: it
 * loads the XML (and the XSLT, which must be an XSL stylesheet), applies the XSLT to the XML
 * (libxslt) and writes a simple valid PDF (Helvetica, A4) that lists the result's text, one line
 * per text node. Not done: layout (formatting objects are not laid out), the passwords (no
 * encryption), no XML export.
 * Every function returns 0 on success, -1 on failure with the reason in XPDF_GetLastError. */
#include <spawn.h>
#include <stdarg.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <libxml/parser.h>
#include <libxslt/transform.h>
#include <libxslt/xsltutils.h>

#define LINES_PER_PAGE 60
#define CHARS_PER_LINE 90

struct buf { char *p; size_t n, cap; };

static char *xml, *xslt, **lines;
static int nlines, parsed;
static char error[512], pdf_file[4096];

static void add(struct buf *b, const char *s, size_t n)
{
	if (b->n + n + 1 > b->cap) {
		b->cap = (b->n + n + 1) * 2;
		b->p = realloc(b->p, b->cap);
	}
	memcpy(b->p + b->n, s, n);
	b->n += n;
	b->p[b->n] = 0;
}

static void addf(struct buf *b, const char *fmt, ...)
{
	char s[256];
	va_list ap;
	va_start(ap, fmt);
	int n = vsnprintf(s, sizeof s, fmt, ap);
	va_end(ap);
	add(b, s, (size_t)n);
}

static int fail(const char *fmt, const char *arg)
{
	snprintf(error, sizeof error, fmt, arg ? arg : "");
	return -1;
}

static void clear(void)
{
	for (int i = 0; i < nlines; i++)
		free(lines[i]);
	free(lines), free(xml), free(xslt);
	lines = NULL, xml = xslt = NULL;
	nlines = parsed = 0;
	error[0] = pdf_file[0] = 0;
}

static char *read_file(const char *name)
{
	struct buf b = { 0 };
	char chunk[4096];
	size_t n;
	FILE *f = name ? fopen(name, "rb") : NULL;
	if (f == NULL)
		return NULL;
	add(&b, "", 0);
	while ((n = fread(chunk, 1, sizeof chunk, f)) > 0)
		add(&b, chunk, n);
	fclose(f);
	return b.p;
}

int XPDF_Init_C(void) { clear(); return 0; }
int XPDF_Exit_C(void) { clear(); return 0; }

int XPDF_GetLastError(char *reason, int len)
{
	if (reason && len > 0)
		snprintf(reason, (size_t)len, "%s", error);
	return 0;
}

static int set_xml(char *text)
{
	if (text == NULL)
		return -1;
	free(xml);
	xml = text;
	parsed = 0;
	return 0;
}

int XPDF_LoadXML(const char *file)
{
	return set_xml(read_file(file)) ? fail("Cannot read XML file %s", file) : 0;
}

int XPDF_LoadXMLText(const char *text)
{
	return set_xml(text ? strdup(text) : NULL) ? fail("No XML text", NULL) : 0;
}

/* appends the UTF-8 bytes of code point c to b */
static void add_utf8(struct buf *b, unsigned long c)
{
	char u[4];
	int n = c < 0x80 ? 1 : c < 0x800 ? 2 : c < 0x10000 ? 3 : 4;
	u[0] = n == 1 ? (char)c : (char)((0xF00 >> n) | c >> (6 * (n - 1)));
	for (int i = 1; i < n; i++)
		u[i] = (char)(0x80 | (c >> (6 * (n - 1 - i)) & 0x3F));
	add(b, u, (size_t)n);
}

static int set_xslt(char *text)
{
	if (text == NULL)
		return fail("Cannot read XSLT", NULL);
	if (strstr(text, "http://www.w3.org/1999/XSL/Transform") == NULL) {
		free(text);
		return fail("The XSLT is not an XSL stylesheet", NULL);
	}
	free(xslt);
	xslt = text;
	return 0;
}

int XPDF_LoadXSLT(const char *file) { return set_xslt(read_file(file)); }
int XPDF_LoadXSLTText(const char *text) { return set_xslt(text ? strdup(text) : NULL); }

/* UTF-16 (as Mono passes CharSet.Unicode strings) to UTF-8 */
int XPDF_LoadXSLTTextW(const uint16_t *text)
{
	struct buf b = { 0 };
	if (text == NULL)
		return set_xslt(NULL);
	add(&b, "", 0);
	for (; *text; text++) {
		unsigned long c = *text;
		if (c >= 0xD800 && c < 0xDC00 && text[1] >= 0xDC00 && text[1] < 0xE000)
			c = 0x10000 + ((c - 0xD800) << 10) + (*++text - 0xDC00);
		add_utf8(&b, c);
	}
	return set_xslt(b.p);
}

/* adds the text s, trimmed, as a line when anything is left */
static void add_line(const char *s)
{
	size_t e = strlen(s);
	while (*s && strchr(" \t\r\n", *s))
		s++, e--;
	while (e > 0 && strchr(" \t\r\n", s[e - 1]))
		e--;
	if (e > 0) {
		lines = realloc(lines, sizeof *lines * (nlines + 1));
		lines[nlines++] = strndup(s, e);
	}
}

/* collects the text nodes under node, in document order, as lines */
static void collect_text(xmlNodePtr node)
{
	for (; node; node = node->next) {
		if (node->type == XML_TEXT_NODE || node->type == XML_CDATA_SECTION_NODE)
			add_line((const char *)node->content);
		collect_text(node->children);
	}
}

/* parses the XML (libxml2), applies the XSLT where one is loaded (libxslt) and keeps the text of
 * the result as lines */
int XPDF_ParseXML(void)
{
	xmlDocPtr doc, style_doc, result = NULL;
	xsltStylesheetPtr style = NULL;
	int rc = 0;

	if (xml == NULL)
		return fail("No XML loaded", NULL);
	for (int i = 0; i < nlines; i++)
		free(lines[i]);
	nlines = parsed = 0;
	if ((doc = xmlReadMemory(xml, (int)strlen(xml), NULL, NULL, XML_PARSE_NONET | XML_PARSE_NOERROR | XML_PARSE_NOWARNING)) == NULL)
		return fail("The XML is not well-formed", NULL);
	if (xslt != NULL) {
		style_doc = xmlReadMemory(xslt, (int)strlen(xslt), NULL, NULL, XML_PARSE_NONET | XML_PARSE_NOERROR | XML_PARSE_NOWARNING);
		if (style_doc == NULL || (style = xsltParseStylesheetDoc(style_doc)) == NULL) {
			xmlFreeDoc(style_doc);
			rc = fail("The XSLT is not a valid stylesheet", NULL);
		} else if ((result = xsltApplyStylesheet(style, doc, NULL)) == NULL)
			rc = fail("The XSLT could not be applied", NULL);
	}
	if (rc == 0)
		collect_text(result ? result->children : doc->children);
	xmlFreeDoc(result);
	xsltFreeStylesheet(style);
	xmlFreeDoc(doc);
	parsed = rc == 0;
	return rc;
}

/* a PDF string of the UTF-8 text s (WinAnsi: Latin-1 and the euro sign, '?' otherwise) */
static void add_pdf_string(struct buf *b, const char *s, size_t n)
{
	const unsigned char *u = (const unsigned char *)s, *end = u + n;
	add(b, "(", 1);
	while (u < end) {
		unsigned long c = *u++;
		int more = c >= 0xF0 ? 3 : c >= 0xE0 ? 2 : c >= 0xC0 ? 1 : 0;
		c &= more ? 0x3F >> more : 0xFF;
		for (; more > 0 && u < end; more--)
			c = c << 6 | (*u++ & 0x3F);
		if (c == 0x20AC)
			c = 0x80;
		if (c > 0xFF || (c >= 0x80 && c < 0xA0 && c != 0x80))
			c = '?';
		if (c == '(' || c == ')' || c == '\\')
			addf(b, "\\%c", (int)c);
		else if (c < 0x20 || c >= 0x7F)
			addf(b, "\\%03lo", c);
		else
			addf(b, "%c", (int)c);
	}
	add(b, ")", 1);
}

int XPDF_WritePDF(const char *file, const char *docPwd, const char *userPwd, unsigned char exportXml)
{
	(void)docPwd, (void)userPwd, (void)exportXml;
	struct buf text = { 0 }, pdf = { 0 };
	size_t *offsets;
	if (!parsed)
		return fail("The XML is not parsed", NULL);
	/* lines wrapped to CHARS_PER_LINE bytes, at a space where there is one */
	const char **wrapped = NULL;
	size_t *lens = NULL;
	int nw = 0;
	for (int i = 0; i < nlines; i++) {
		const char *s = lines[i];
		size_t rest = strlen(s);
		do {
			size_t n = rest;
			if (n > CHARS_PER_LINE) {
				n = CHARS_PER_LINE;
				while (n > CHARS_PER_LINE / 2 && s[n] != ' ')
					n--;
				if (s[n] != ' ')
					for (n = CHARS_PER_LINE; (s[n] & 0xC0) == 0x80; n--);
			}
			wrapped = realloc(wrapped, sizeof *wrapped * (nw + 1));
			lens = realloc(lens, sizeof *lens * (nw + 1));
			wrapped[nw] = s, lens[nw++] = n;
			s += n, rest -= n;
			while (*s == ' ')
				s++, rest--;
		} while (rest > 0);
	}
	int pages = nw / LINES_PER_PAGE + (nw % LINES_PER_PAGE != 0 || nw == 0);
	int objects = 4 + 2 * pages; /* the xref size: objects 1 ... 3 + 2 * pages, and 0 */
	offsets = calloc((size_t)objects + 1, sizeof *offsets);

	add(&pdf, "%PDF-1.4\n%\xE2\xE3\xCF\xD3\n", 15);
	offsets[1] = pdf.n;
	addf(&pdf, "1 0 obj\n<< /Type /Catalog /Pages 2 0 R >>\nendobj\n");
	offsets[2] = pdf.n;
	addf(&pdf, "2 0 obj\n<< /Type /Pages /Count %d /Kids [", pages);
	for (int i = 0; i < pages; i++)
		addf(&pdf, " %d 0 R", 4 + 2 * i);
	addf(&pdf, " ] >>\nendobj\n");
	offsets[3] = pdf.n;
	addf(&pdf, "3 0 obj\n<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>\nendobj\n");
	for (int i = 0; i < pages; i++) {
		text.n = 0;
		addf(&text, "BT\n/F1 10 Tf\n12 TL\n50 792 Td\n");
		for (int k = i * LINES_PER_PAGE; k < nw && k < (i + 1) * LINES_PER_PAGE; k++) {
			add_pdf_string(&text, wrapped[k], lens[k]);
			addf(&text, " Tj T*\n");
		}
		addf(&text, "ET\n");
		offsets[4 + 2 * i] = pdf.n;
		addf(&pdf, "%d 0 obj\n<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] "
			"/Resources << /Font << /F1 3 0 R >> >> /Contents %d 0 R >>\nendobj\n", 4 + 2 * i, 5 + 2 * i);
		offsets[5 + 2 * i] = pdf.n;
		addf(&pdf, "%d 0 obj\n<< /Length %zu >>\nstream\n", 5 + 2 * i, text.n);
		add(&pdf, text.p, text.n);
		addf(&pdf, "endstream\nendobj\n");
	}
	size_t xref = pdf.n;
	addf(&pdf, "xref\n0 %d\n0000000000 65535 f \n", objects);
	for (int i = 1; i < objects; i++)
		addf(&pdf, "%010zu 00000 n \n", offsets[i]);
	addf(&pdf, "trailer\n<< /Size %d /Root 1 0 R >>\nstartxref\n%zu\n%%%%EOF\n", objects, xref);

	FILE *f = file ? fopen(file, "wb") : NULL;
	int ok = f && fwrite(pdf.p, 1, pdf.n, f) == pdf.n;
	if (f && fclose(f) != 0)
		ok = 0;
	free(text.p), free(pdf.p), free(offsets), free(wrapped), free(lens);
	if (!ok)
		return fail("Cannot write PDF file %s", file);
	snprintf(pdf_file, sizeof pdf_file, "%s", file);
	return 0;
}

/* opens the written PDF in the desktop's viewer */
int XPDF_ShowPDF(void)
{
	extern char **environ;
	pid_t pid;
	char *argv[] = { "xdg-open", pdf_file, NULL };
	if (pdf_file[0] == 0)
		return fail("No PDF written", NULL);
	if (posix_spawnp(&pid, "xdg-open", NULL, NULL, argv, environ) != 0)
		return fail("No PDF viewer (xdg-open) to show %s", pdf_file);
	return 0;
}
