/* Stand-in for the Windows API (GDI32, USER32 and the wgl* functions of OPENGL32) on Linux.
 *
 * Only the functions that Xceed.Chart.GraphicsGL and Seltenor's main window import, doing their work
 * over OSMesa (OpenGL into memory), Xlib (windows) and libgdiplus (what Mono's System.Drawing runs on):
 * - a DIB section is a top-down BGRA pixel buffer, wrapped as a libgdiplus bitmap;
 * - a device context begins with the head of a libgdiplus graphics object, so that Mono's
 *   Graphics.FromHdc accepts it: a memory DC reads as a graphics of the bitmap selected into it,
 *   a window DC as one of its X11 window; a DC that Graphics.GetHdc hands out is such an object too,
 *   and BitBlt draws into it;
 * - wglMakeCurrent binds an OSMesa context (with an accumulation buffer) to the DC: OpenGL renders
 *   into the DC's own buffer, and each glFlush/glFinish copies what OpenGL changed into the selected
 *   bitmap (so GDI+ drawing done in between stays), or into the window's back buffer, which
 *   SwapBuffers shows in the window;
 * - windows are X11 child windows of Mono's control windows (Control.Handle is an X11 window id);
 *   their window procedure gets WM_SIZE, WM_PAINT and WM_DESTROY from MoveWindow, InvalidateRect and
 *   DestroyWindow. */
#define _GNU_SOURCE   /* PTHREAD_RECURSIVE_MUTEX_INITIALIZER_NP */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <math.h>
#include <pthread.h>
#include <unistd.h>
#include <X11/Xlib.h>
#include <X11/Xutil.h>
#include <X11/cursorfont.h>
#include <GL/gl.h>
#include <GL/osmesa.h>

#define API __attribute__((visibility("default")))
typedef int32_t BOOL;
typedef uint8_t BYTE;
typedef uint16_t WORD;
typedef uint32_t DWORD;

/* ---- libgdiplus (flat API) ---- */
typedef struct { uint32_t version; void *callback; BOOL noThread, noCodecs; } GdiplusStartupInput;
typedef struct { uint32_t width, height; int32_t stride, format; void *scan0; uintptr_t reserved; } BitmapData;
typedef struct { int32_t x, y, w, h; } GpRect;
int GdiplusStartup(uintptr_t *token, const GdiplusStartupInput *in, void *out);
int GdipCreateBitmapFromScan0(int w, int h, int stride, int format, BYTE *scan0, void **bitmap);
int GdipDisposeImage(void *image);
int GdipGetImageWidth(void *image, uint32_t *w);
int GdipGetImageHeight(void *image, uint32_t *h);
int GdipGetImageGraphicsContext(void *image, void **graphics);
int GdipBitmapLockBits(void *bitmap, const GpRect *rect, unsigned flags, int format, BitmapData *data);
int GdipBitmapUnlockBits(void *bitmap, BitmapData *data);
int GdipDeleteGraphics(void *graphics);
void *cairo_get_target(void *cr);
void cairo_surface_set_device_offset(void *surface, double x, double y);
void cairo_surface_mark_dirty(void *surface);
#define PixelFormat32bppRGB 0x22009
#define PixelFormat32bppARGB 0x26200A

/* The head of libgdiplus' GpGraphics (graphics-private.h): the fields GdipCreateFromHDC reads. */
typedef struct {
	int backend; void *ct, *copy_of_ctm; double previous_matrix[6];
	Display *display; Drawable drawable; void *image; int type;
} GdipHead;
enum { gtX11Drawable = 1, gtMemoryBitmap = 2 };

/* ---- Win32 structures ---- */
typedef struct { int32_t x, y; } POINT;
typedef struct {
	DWORD biSize; int32_t biWidth, biHeight; WORD biPlanes, biBitCount;
	DWORD biCompression, biSizeImage; int32_t biXPelsPerMeter, biYPelsPerMeter; DWORD biClrUsed, biClrImportant;
} BITMAPINFOHEADER;
typedef struct {
	WORD nSize, nVersion; DWORD dwFlags;
	BYTE iPixelType, cColorBits, cRedBits, cRedShift, cGreenBits, cGreenShift, cBlueBits, cBlueShift,
	     cAlphaBits, cAlphaShift, cAccumBits, cAccumRedBits, cAccumGreenBits, cAccumBlueBits, cAccumAlphaBits,
	     cDepthBits, cStencilBits, cAuxBuffers, iLayerType, bReserved;
	DWORD dwLayerMask, dwVisibleMask, dwDamageMask;
} PIXELFORMATDESCRIPTOR;
typedef int32_t (*WNDPROC)(void *hwnd, uint32_t msg, uint32_t wparam, int32_t lparam);
typedef struct {
	uint32_t style; WNDPROC proc; int32_t clsExtra, wndExtra;
	void *instance, *icon, *cursor, *background; const char *menuName, *className;
} WNDCLASSA;

#define WM_DESTROY 0x0002
#define WM_SIZE 0x0005
#define WM_PAINT 0x000F
#define WM_SYSCOMMAND 0x0112
#define SC_SIZE 0xF000
#define SC_MOVE 0xF010
#define WMSZ_BOTTOMRIGHT 8
#define WS_VISIBLE 0x10000000
#define PFD_DOUBLEBUFFER 0x01
#define PFD_DRAW_TO_WINDOW 0x04
#define PFD_DRAW_TO_BITMAP 0x08
#define PFD_SUPPORT_GDI 0x10
#define PFD_SUPPORT_OPENGL 0x20
#define PFD_GENERIC_FORMAT 0x40

/* ---- objects: every handle this library makes is registered with its kind ---- */
enum { K_DC = 1, K_BITMAP, K_PALETTE, K_GLRC };
typedef struct Obj { void *p; int kind; struct Obj *next; } Obj;
static Obj *objs;
/* guards the lists of objects, windows and classes (tests call in from several threads) */
static pthread_mutex_t g_lock = PTHREAD_RECURSIVE_MUTEX_INITIALIZER_NP;
#define LOCK pthread_mutex_lock(&g_lock)
#define UNLOCK pthread_mutex_unlock(&g_lock)

static void reg(void *p, int kind) { Obj *o = malloc(sizeof *o); o->p = p; o->kind = kind; LOCK; o->next = objs; objs = o; UNLOCK; }
static int kind_of(const void *p)
{
	int k = 0;
	LOCK;
	for (Obj *o = objs; o; o = o->next) if (o->p == p) { k = o->kind; break; }
	UNLOCK;
	return k;
}
static void unreg(void *p)
{
	LOCK;
	for (Obj **o = &objs; *o; o = &(*o)->next) if ((*o)->p == p) { Obj *d = *o; *o = d->next; free(d); break; }
	UNLOCK;
}

typedef struct {
	int w, h, bpp, stride, bottomUp;
	BYTE *bits;                /* what CreateDIBSection hands out, in the asked format */
	uint32_t *px;              /* the pixels: top-down BGRA */
	void *gp, *g, *surface;    /* libgdiplus bitmap over px, a graphics of it, and their cairo surface */
	BYTE colors[1024];
} Bmp;
typedef struct { int n; BYTE *entries; } Pal;
typedef struct { int worgX, worgY, vorgX, vorgY; Bmp *bmp; Pal *pal; } DcState;
typedef struct {
	GdipHead head;             /* must stay first: Graphics.FromHdc reads it */
	Window win;                /* window DC: its window (0 for a memory DC) */
	DcState s, saved[16];
	int nsaved, pixelFormat;
	uint32_t *glbuf, *prev;    /* OpenGL's buffer (a window's back buffer), and its state at the last flush */
	int gw, gh, fresh;
	Pixmap pixmap; int pw, ph;
} Dc;
typedef struct { OSMesaContext osm; Dc *dc; } Glrc;

struct Win;
static struct Win *win_of(const void *hwnd);
static int alive(Window id);
static Display *g_dpy;
static int g_noDisplay;
static Bmp *g_stock;
static __thread Glrc *g_current;   /* the context current on this thread */
static uintptr_t g_capture;

static XErrorHandler g_prevHandler;

/* Errors on this library's connection (a window its parent took away) are ignored; others go on. */
static int on_error(Display *d, XErrorEvent *e) { return d == g_dpy || !g_prevHandler ? 0 : g_prevHandler(d, e); }

static Display *dpy(void)
{
	LOCK;
	if (!g_dpy && !g_noDisplay) {
		g_dpy = XOpenDisplay(NULL);
		if (!g_dpy) g_noDisplay = 1;
		else g_prevHandler = XSetErrorHandler(on_error);
	}
	UNLOCK;
	return g_dpy;
}

static void gdip_start(void)
{
	static int started;
	uintptr_t token;
	GdiplusStartupInput in = { 1, NULL, 0, 0 };
	if (!started) started = GdiplusStartup(&token, &in, NULL) == 0;
}

/* ---- bitmaps ---- */
static Bmp *bmp_new(int w, int h, int bpp, int bottomUp)
{
	Bmp *b = calloc(1, sizeof *b);
	b->w = w; b->h = h; b->bpp = bpp; b->bottomUp = bottomUp;
	b->stride = ((w * bpp + 31) / 32) * 4;
	b->px = calloc((size_t)w * h, 4);
	b->bits = (bpp == 32 && !bottomUp) ? (BYTE *)b->px : calloc((size_t)b->stride * h, 1);
	gdip_start();
	GdipCreateBitmapFromScan0(w, h, w * 4, PixelFormat32bppRGB, (BYTE *)b->px, &b->gp);
	if (b->gp && GdipGetImageGraphicsContext(b->gp, &b->g) == 0) b->surface = cairo_get_target(((GdipHead *)b->g)->ct);
	return b;
}

static Bmp *stock(void)
{
	LOCK;
	if (!g_stock) g_stock = bmp_new(1, 1, 32, 0);
	UNLOCK;
	return g_stock;
}

/* The DIB's own bits (in the format the caller asked for) follow the BGRA buffer. */
static void sync_bits(Bmp *b)
{
	if (b->bits == (BYTE *)b->px || (b->bpp != 24 && b->bpp != 32)) return;
	for (int y = 0; y < b->h; y++) {
		BYTE *dst = b->bits + (size_t)(b->bottomUp ? b->h - 1 - y : y) * b->stride;
		const uint32_t *src = b->px + (size_t)y * b->w;
		if (b->bpp == 32) memcpy(dst, src, (size_t)b->w * 4);
		else for (int x = 0; x < b->w; x++, dst += 3) { uint32_t p = src[x]; dst[0] = p; dst[1] = p >> 8; dst[2] = p >> 16; }
	}
}

/* ---- device contexts ---- */
static Dc *dc_of(void *h) { return kind_of(h) == K_DC ? h : NULL; }

/* GDI+ drawing into a memory DC (every graphics of its bitmap) follows the DC's origins. When they move
 * (the next tile of a large bitmap), what GDI drew no longer belongs: the next flush copies the whole frame. */
static void dc_apply_origin(Dc *dc)
{
	dc->fresh = 1;
	if (!dc->win && dc->s.bmp->surface)
		cairo_surface_set_device_offset(dc->s.bmp->surface, dc->s.vorgX - dc->s.worgX, dc->s.vorgY - dc->s.worgY);
}

static void dc_select_bitmap(Dc *dc, Bmp *b)
{
	if (dc->s.bmp && dc->s.bmp->surface) cairo_surface_set_device_offset(dc->s.bmp->surface, 0, 0);
	dc->s.bmp = b;
	dc->head.type = gtMemoryBitmap;
	dc->head.image = b->gp;
	dc_apply_origin(dc);
}

static Dc *dc_new(Window win)
{
	Dc *dc = calloc(1, sizeof *dc);
	dc->win = win;
	if (win && dpy()) {
		dc->head.type = gtX11Drawable;
		dc->head.display = g_dpy;
		dc->head.drawable = win;
	} else dc_select_bitmap(dc, stock());
	reg(dc, K_DC);
	return dc;
}

/* Copies what OpenGL changed since the last flush (all of it after wglMakeCurrent or a move of the DC's
 * origins) from its buffer into the selected bitmap. */
static void flush_to_bitmap(Dc *dc)
{
	Bmp *b = dc->s.bmp;
	if (dc->win || !b || !dc->glbuf || b->w != dc->gw || b->h != dc->gh) return;
	size_t n = (size_t)b->w * b->h;
	for (size_t i = 0; i < n; i++)
		if (dc->fresh || dc->glbuf[i] != dc->prev[i]) b->px[i] = dc->prev[i] = dc->glbuf[i];
	dc->fresh = 0;
	if (b->surface) cairo_surface_mark_dirty(b->surface);   /* else cairo still takes the bitmap for cleared */
	sync_bits(b);
}

static void finish_if_current(Dc *dc)
{
	if (g_current && g_current->dc == dc) { glFinish(); flush_to_bitmap(dc); }
}

/* glFlush and glFinish of OPENGL32.dll come here (dllentry), so that the frame reaches the bitmap. */
API void win32stub_glFlush(void) { glFlush(); if (g_current) flush_to_bitmap(g_current->dc); }
API void win32stub_glFinish(void) { glFinish(); if (g_current) flush_to_bitmap(g_current->dc); }

static int win_size(Window w, int *width, int *height)
{
	Window root; int x, y; unsigned ww, hh, bw, depth;
	if (!dpy() || !XGetGeometry(g_dpy, w, &root, &x, &y, &ww, &hh, &bw, &depth)) return 0;
	*width = ww; *height = hh;
	return 1;
}

static unsigned long to_pixel(const Visual *v, uint32_t p)
{
	unsigned long c[3] = { (p >> 16) & 255, (p >> 8) & 255, p & 255 }, m[3] = { v->red_mask, v->green_mask, v->blue_mask }, r = 0;
	for (int i = 0; i < 3; i++) {
		if (!m[i]) continue;
		int s = 0; while (!((m[i] >> s) & 1)) s++;
		r |= ((c[i] * (m[i] >> s) / 255) << s) & m[i];
	}
	return r;
}

/* Puts w x h BGRA pixels (rows `stride` pixels apart) at (dx, dy) of an X11 drawable. */
static void put_pixels(Display *d, Drawable dr, int dx, int dy, const uint32_t *px, int stride, int w, int h)
{
	Window root; int x, y; unsigned gw, gh, bw, depth;
	if (w <= 0 || h <= 0 || !XGetGeometry(d, dr, &root, &x, &y, &gw, &gh, &bw, &depth)) return;
	Visual *vis = DefaultVisual(d, DefaultScreen(d));
	XImage *im = XCreateImage(d, vis, depth, ZPixmap, 0, NULL, w, h, 32, 0);
	if (!im) return;
	im->data = malloc((size_t)im->bytes_per_line * h);
	int direct = im->bits_per_pixel == 32 && vis->red_mask == 0xff0000 && vis->green_mask == 0xff00 && vis->blue_mask == 0xff;
	for (y = 0; y < h; y++)
		for (x = 0; x < w; x++) {
			uint32_t p = px[(size_t)y * stride + x];
			if (direct) ((uint32_t *)(im->data + (size_t)y * im->bytes_per_line))[x] = p & 0xffffff;
			else XPutPixel(im, x, y, to_pixel(vis, p));
		}
	GC gc = XCreateGC(d, dr, 0, NULL);
	XPutImage(d, dr, gc, im, 0, 0, dx, dy, w, h);
	XFreeGC(d, gc);
	XDestroyImage(im);
	XSync(d, False);   /* on the screen when the call returns */
}

API void *CreateCompatibleDC(void *hdc) { (void)hdc; return dc_new(0); }

API void *GetDC(void *hwnd)
{
	if (!hwnd) return dc_new(dpy() ? DefaultRootWindow(g_dpy) : 0);
	return dpy() ? dc_new((Window)(uintptr_t)hwnd) : NULL;
}

API BOOL DeleteDC(void *hdc)
{
	Dc *dc = dc_of(hdc);
	if (!dc) return 0;
	if (g_current && g_current->dc == dc) { glFinish(); OSMesaMakeCurrent(NULL, NULL, 0, 0, 0); g_current = NULL; }
	if (dc->pixmap) XFreePixmap(g_dpy, dc->pixmap);
	free(dc->glbuf); free(dc->prev);
	unreg(dc); free(dc);
	return 1;
}

API int ReleaseDC(void *hwnd, void *hdc) { (void)hwnd; return DeleteDC(hdc); }

API void *CreateDIBSection(void *hdc, const BITMAPINFOHEADER *bi, uint32_t usage, void **bits, void *section, uint32_t offset)
{
	(void)hdc; (void)usage; (void)section; (void)offset;
	if (!bi || bi->biWidth <= 0 || bi->biHeight == 0) return NULL;
	int bpp = bi->biBitCount ? bi->biBitCount : 32;
	Bmp *b = bmp_new(bi->biWidth, abs(bi->biHeight), bpp, bi->biHeight > 0);
	if (bpp <= 8) {
		int n = bi->biClrUsed ? (int)bi->biClrUsed : 1 << bpp;
		memcpy(b->colors, (const BYTE *)bi + bi->biSize, (size_t)(n > 256 ? 256 : n) * 4);
	}
	if (bits) *bits = b->bits;
	reg(b, K_BITMAP);
	return b;
}

API void *SelectObject(void *hdc, void *obj)
{
	Dc *dc = dc_of(hdc);
	void *old;
	switch (kind_of(obj)) {
	case K_BITMAP:
		if (!dc || dc->win) return NULL;
		old = dc->s.bmp;
		dc_select_bitmap(dc, obj);
		return old;
	default:
		return NULL;
	}
}

API BOOL DeleteObject(void *obj)
{
	switch (kind_of(obj)) {
	case K_BITMAP: {
		Bmp *b = obj;
		int selected = 0;
		LOCK;
		for (Obj *o = objs; o; o = o->next)
			if (o->kind == K_DC && ((Dc *)o->p)->s.bmp == b) selected = 1;
		UNLOCK;
		if (selected) return 0;
		GdipDeleteGraphics(b->g);
		GdipDisposeImage(b->gp);
		if (b->bits != (BYTE *)b->px) free(b->bits);
		free(b->px); unreg(b); free(b);
		return 1;
	}
	case K_PALETTE: {
		Pal *p = obj;
		free(p->entries); unreg(p); free(p);
		return 1;
	}
	default:
		return obj != NULL;
	}
}

API int SaveDC(void *hdc)
{
	Dc *dc = dc_of(hdc);
	if (!dc || dc->nsaved == 16) return 0;
	dc->saved[dc->nsaved++] = dc->s;
	return dc->nsaved;
}

API BOOL RestoreDC(void *hdc, int n)
{
	Dc *dc = dc_of(hdc);
	if (!dc) return 0;
	if (n < 0) n += dc->nsaved + 1;
	if (n <= 0 || n > dc->nsaved) return 0;
	DcState s = dc->saved[n - 1];
	dc->nsaved = n - 1;
	if (kind_of(s.bmp) != K_BITMAP && s.bmp != g_stock) s.bmp = dc->s.bmp;   /* deleted since */
	if (kind_of(s.pal) != K_PALETTE) s.pal = NULL;
	Bmp *cur = dc->s.bmp;
	dc->s = s;
	if (!dc->win) { dc->s.bmp = cur; dc_select_bitmap(dc, s.bmp); }
	return 1;
}

API BOOL SetWindowOrgEx(void *hdc, int x, int y, POINT *old)
{
	Dc *dc = dc_of(hdc);
	if (!dc) return 0;
	if (old) { old->x = dc->s.worgX; old->y = dc->s.worgY; }
	dc->s.worgX = x; dc->s.worgY = y;
	dc_apply_origin(dc);
	return 1;
}

API BOOL SetViewportOrgEx(void *hdc, int x, int y, POINT *old)
{
	Dc *dc = dc_of(hdc);
	if (!dc) return 0;
	if (old) { old->x = dc->s.vorgX; old->y = dc->s.vorgY; }
	dc->s.vorgX = x; dc->s.vorgY = y;
	dc_apply_origin(dc);
	return 1;
}

/* The pixels a DC shows: the selected bitmap, or a window's back buffer. */
static uint32_t *dc_pixels(Dc *dc, int *w, int *h)
{
	finish_if_current(dc);
	if (dc->win) { *w = dc->gw; *h = dc->gh; return dc->glbuf; }
	*w = dc->s.bmp->w; *h = dc->s.bmp->h;
	return dc->s.bmp->px;
}

API BOOL BitBlt(void *hdst, int x, int y, int w, int h, void *hsrc, int sx, int sy, uint32_t rop)
{
	(void)rop;                    /* SRCCOPY */
	Dc *s = dc_of(hsrc), *d = dc_of(hdst);
	int sw, sh;
	uint32_t *src = s ? dc_pixels(s, &sw, &sh) : NULL;
	if (!src || !hdst) return 0;
	sx += s->s.vorgX - s->s.worgX; sy += s->s.vorgY - s->s.worgY;
	if (d) { x += d->s.vorgX - d->s.worgX; y += d->s.vorgY - d->s.worgY; }
	if (sx < 0) { x -= sx; w += sx; sx = 0; }
	if (sy < 0) { y -= sy; h += sy; sy = 0; }
	if (x < 0) { sx -= x; w += x; x = 0; }
	if (y < 0) { sy -= y; h += y; y = 0; }
	if (w > sw - sx) w = sw - sx;
	if (h > sh - sy) h = sh - sy;
	if (w <= 0 || h <= 0) return 1;
	const uint32_t *from = src + (size_t)sy * sw + sx;
	if (d && d->win) { put_pixels(g_dpy, d->win, x, y, from, sw, w, h); return 1; }
	if (d) {
		Bmp *b = d->s.bmp;
		for (int r = 0; r < h && y + r < b->h; r++)
			if (x < b->w) memmove(b->px + (size_t)(y + r) * b->w + x, from + (size_t)r * sw, (size_t)(w < b->w - x ? w : b->w - x) * 4);
		sync_bits(b);
		return 1;
	}
	GdipHead *g = hdst;               /* a libgdiplus graphics (Graphics.GetHdc) */
	if (g->type == gtX11Drawable) { put_pixels(g->display, g->drawable, x, y, from, sw, w, h); return 1; }
	if (g->type == gtMemoryBitmap && g->image) {
		BitmapData bd;
		uint32_t bw = 0, bh = 0;
		GdipGetImageWidth(g->image, &bw); GdipGetImageHeight(g->image, &bh);
		if (w > (int)bw - x) w = bw - x;
		if (h > (int)bh - y) h = bh - y;
		GpRect r = { x, y, w, h };
		if (w <= 0 || h <= 0 || GdipBitmapLockBits(g->image, &r, 3, PixelFormat32bppARGB, &bd) != 0) return w <= 0 || h <= 0;
		for (int r2 = 0; r2 < h; r2++) {
			uint32_t *row = (uint32_t *)((BYTE *)bd.scan0 + (size_t)r2 * bd.stride);
			for (int c = 0; c < w; c++) row[c] = from[(size_t)r2 * sw + c] | 0xff000000u;
		}
		GdipBitmapUnlockBits(g->image, &bd);
		return 1;
	}
	return 0;
}

API uint32_t GetPixel(void *hdc, int x, int y)
{
	Dc *dc = dc_of(hdc);
	int w, h;
	uint32_t *px = dc ? dc_pixels(dc, &w, &h) : NULL;
	if (!px) return 0xffffffffu;
	x += dc->s.vorgX - dc->s.worgX; y += dc->s.vorgY - dc->s.worgY;
	if (x < 0 || y < 0 || x >= w || y >= h) return 0xffffffffu;   /* CLR_INVALID */
	uint32_t p = px[(size_t)y * w + x];
	return ((p >> 16) & 0xff) | (p & 0xff00) | ((p & 0xff) << 16);   /* COLORREF 0x00BBGGRR */
}

API int GetDeviceCaps(void *hdc, int index)
{
	(void)hdc;
	Display *d = dpy();
	int scr = d ? DefaultScreen(d) : 0, bpp = 32, n;
	switch (index) {
	case 8: return d ? DisplayWidth(d, scr) : 1024;        /* HORZRES */
	case 10: return d ? DisplayHeight(d, scr) : 768;       /* VERTRES */
	case 12:                                               /* BITSPIXEL */
		if (d) {
			XPixmapFormatValues *f = XListPixmapFormats(d, &n);
			for (int i = 0; i < n; i++) if (f[i].depth == DefaultDepth(d, scr)) bpp = f[i].bits_per_pixel;
			if (f) XFree(f);
		}
		return bpp;
	default: return 0;
	}
}

/* ---- pixel formats and OpenGL contexts ---- */
static void describe(int i, PIXELFORMATDESCRIPTOR *p)
{
	memset(p, 0, sizeof *p);
	p->nSize = sizeof *p; p->nVersion = 1;
	p->dwFlags = PFD_SUPPORT_OPENGL | (i == 1 ? PFD_DRAW_TO_BITMAP | PFD_SUPPORT_GDI | PFD_GENERIC_FORMAT
	                                          : PFD_DRAW_TO_WINDOW | PFD_DOUBLEBUFFER);
	p->cColorBits = 32; p->cRedBits = p->cGreenBits = p->cBlueBits = p->cAlphaBits = 8;
	p->cRedShift = 16; p->cGreenShift = 8; p->cAlphaShift = 24;
	p->cAccumBits = 64; p->cAccumRedBits = p->cAccumGreenBits = p->cAccumBlueBits = p->cAccumAlphaBits = 16;
	p->cDepthBits = 24; p->cStencilBits = 8;
}

API int ChoosePixelFormat(void *hdc, const PIXELFORMATDESCRIPTOR *p)
{
	if (!dc_of(hdc) || !p) return 0;
	return (p->dwFlags & PFD_DRAW_TO_WINDOW) ? 2 : 1;
}

API int DescribePixelFormat(void *hdc, int i, uint32_t size, PIXELFORMATDESCRIPTOR *p)
{
	if (!dc_of(hdc)) return 0;
	if (p && i >= 1 && i <= 2 && size >= sizeof *p) describe(i, p);
	return 2;
}

API BOOL SetPixelFormat(void *hdc, int i, const PIXELFORMATDESCRIPTOR *p)
{
	(void)p;
	Dc *dc = dc_of(hdc);
	if (!dc || i < 1 || i > 2 || (dc->pixelFormat && dc->pixelFormat != i)) return 0;
	dc->pixelFormat = i;
	return 1;
}

API void *wglCreateContext(void *hdc)
{
	if (!dc_of(hdc)) return NULL;
	OSMesaContext osm = OSMesaCreateContextExt(OSMESA_BGRA, 24, 8, 16, NULL);
	if (!osm) return NULL;
	Glrc *c = calloc(1, sizeof *c);
	c->osm = osm;
	reg(c, K_GLRC);
	return c;
}

API BOOL wglMakeCurrent(void *hdc, void *hglrc)
{
	if (g_current) {
		Dc *was = g_current->dc;
		glFinish();
		flush_to_bitmap(was);
		g_current->dc = NULL;
		g_current = NULL;
	}
	if (!hglrc) { OSMesaMakeCurrent(NULL, NULL, 0, 0, 0); return 1; }
	Dc *dc = dc_of(hdc);
	Glrc *c = kind_of(hglrc) == K_GLRC ? hglrc : NULL;
	int w = 0, h = 0;
	if (!dc || !c) return 0;
	if (dc->win) { if (!alive(dc->win) || !win_size(dc->win, &w, &h)) return 0; }
	else { w = dc->s.bmp->w; h = dc->s.bmp->h; }
	if (w != dc->gw || h != dc->gh || !dc->glbuf) {
		free(dc->glbuf); free(dc->prev);
		dc->glbuf = calloc((size_t)w * h, 4);
		dc->prev = dc->win ? NULL : calloc((size_t)w * h, 4);
		dc->gw = w; dc->gh = h;
	}
	dc->fresh = 1;
	if (!OSMesaMakeCurrent(c->osm, dc->glbuf, GL_UNSIGNED_BYTE, w, h)) return 0;
	OSMesaPixelStore(OSMESA_Y_UP, 0);   /* row 0 on top, as in the bitmap */
	c->dc = dc;
	g_current = c;
	return 1;
}

API BOOL wglDeleteContext(void *hglrc)
{
	Glrc *c = kind_of(hglrc) == K_GLRC ? hglrc : NULL;
	if (!c) return 0;
	if (g_current == c) wglMakeCurrent(NULL, NULL);
	OSMesaDestroyContext(c->osm);
	unreg(c); free(c);
	return 1;
}

/* Shows the back buffer: it becomes the window's background, which X11 also repaints exposed parts from. */
API BOOL SwapBuffers(void *hdc)
{
	Dc *dc = dc_of(hdc);
	if (!dc || !dc->win || !dc->glbuf || !alive(dc->win)) return 0;
	finish_if_current(dc);
	if (!win_of((void *)dc->win)) {   /* another program's window: draw into it */
		put_pixels(g_dpy, dc->win, 0, 0, dc->glbuf, dc->gw, dc->gw, dc->gh);
		return 1;
	}
	if (!dc->pixmap || dc->pw != dc->gw || dc->ph != dc->gh) {
		Window root; int x, y; unsigned w, h, bw, depth;
		if (!XGetGeometry(g_dpy, dc->win, &root, &x, &y, &w, &h, &bw, &depth)) return 0;
		if (dc->pixmap) XFreePixmap(g_dpy, dc->pixmap);
		dc->pixmap = XCreatePixmap(g_dpy, dc->win, dc->gw, dc->gh, depth);
		dc->pw = dc->gw; dc->ph = dc->gh;
	}
	put_pixels(g_dpy, dc->pixmap, 0, 0, dc->glbuf, dc->gw, dc->gw, dc->gh);
	XSetWindowBackgroundPixmap(g_dpy, dc->win, dc->pixmap);
	XClearWindow(g_dpy, dc->win);
	XSync(g_dpy, False);
	return 1;
}

/* ---- palettes ---- */
API void *CreatePalette(const WORD *logpal)
{
	if (!logpal) return NULL;
	Pal *p = calloc(1, sizeof *p);
	p->n = logpal[1];
	p->entries = malloc((size_t)p->n * 4 + 4);
	memcpy(p->entries, logpal + 2, (size_t)p->n * 4);
	reg(p, K_PALETTE);
	return p;
}

API void *SelectPalette(void *hdc, void *hpal, BOOL background)
{
	(void)background;
	Dc *dc = dc_of(hdc);
	if (!dc || kind_of(hpal) != K_PALETTE) return NULL;
	void *old = dc->s.pal;
	dc->s.pal = hpal;
	return old ? old : hpal;
}

API uint32_t RealizePalette(void *hdc)
{
	Dc *dc = dc_of(hdc);
	return dc && dc->s.pal ? dc->s.pal->n : 0;
}

API uint32_t GetPaletteEntries(void *hpal, uint32_t start, uint32_t n, BYTE *out)
{
	Pal *p = kind_of(hpal) == K_PALETTE ? hpal : NULL;
	if (!p) return 0;
	if (!out) return p->n;
	if (start >= (uint32_t)p->n) return 0;
	if (n > p->n - start) n = p->n - start;
	memcpy(out, p->entries + start * 4, n * 4);
	return n;
}

API uint32_t SetDIBColorTable(void *hdc, uint32_t start, uint32_t n, const BYTE *colors)
{
	Dc *dc = dc_of(hdc);
	if (!dc || !dc->s.bmp || dc->s.bmp->bpp > 8 || start >= 256) return 0;
	if (n > 256 - start) n = 256 - start;
	memcpy(dc->s.bmp->colors + start * 4, colors, n * 4);
	return n;
}

/* ---- windows ---- */
typedef struct { char name[64]; WNDPROC proc; uint32_t cursor; } Cls;
typedef struct Win { Window id, parent; WNDPROC proc; int painting, dead; struct Win *next; } Win;
static Cls g_classes[32];
static int g_nclasses;
static Win *g_windows;

static Win *win_of(const void *hwnd)
{
	Win *w;
	LOCK;
	for (w = g_windows; w && w->id != (Window)(uintptr_t)hwnd; w = w->next) ;
	UNLOCK;
	return w;
}

/* A window of this library that its parent took with it (DestroyNotify) gets no more X11 requests. */
static int alive(Window id)
{
	XEvent e;
	Win *w = win_of((void *)id);
	if (!w) return 1;
	LOCK;
	XSync(g_dpy, False);
	while (XCheckMaskEvent(g_dpy, StructureNotifyMask, &e)) {
		Win *d = e.type == DestroyNotify ? win_of((void *)e.xdestroywindow.window) : NULL;
		if (d) d->dead = 1;
	}
	UNLOCK;
	return !w->dead;
}

static int32_t send(Window id, uint32_t msg, uint32_t wp, int32_t lp)
{
	Win *w = win_of((void *)id);
	return w && w->proc ? w->proc((void *)id, msg, wp, lp) : 0;
}

static void paint(Window id)
{
	Win *w = win_of((void *)id);
	if (!w || w->painting) return;
	w->painting = 1;
	send(id, WM_PAINT, 0, 0);
	if ((w = win_of((void *)id))) w->painting = 0;
}

API WORD RegisterClassA(const WNDCLASSA *wc)
{
	WORD atom = 0;
	if (!wc || !wc->className) return 0;
	LOCK;
	if (g_nclasses < 32) {
		Cls *c = &g_classes[g_nclasses++];
		strncpy(c->name, wc->className, sizeof c->name - 1);
		c->proc = wc->proc;
		c->cursor = (uint32_t)(uintptr_t)wc->cursor;
		atom = 0xC000 + g_nclasses - 1;
	}
	UNLOCK;
	return atom;
}

API void *LoadCursorA(void *instance, const char *name)
{
	(void)instance;
	if (!dpy()) return NULL;
	return (void *)(uintptr_t)XCreateFontCursor(g_dpy, (uintptr_t)name == 32515 ? XC_crosshair : XC_left_ptr);
}

API int32_t DefWindowProcA(void *hwnd, uint32_t msg, uint32_t wp, int32_t lp) { (void)hwnd; (void)msg; (void)wp; (void)lp; return 0; }

API void *CreateWindowExA(uint32_t exStyle, const char *cls, const char *title, uint32_t style, int x, int y, int w, int h,
                          void *parent, void *menu, void *instance, void *param)
{
	(void)exStyle; (void)title; (void)menu; (void)instance; (void)param;
	Cls *c = NULL;
	for (int i = 0; i < g_nclasses; i++)
		if ((uintptr_t)cls == 0xC000u + i || ((uintptr_t)cls > 0xffff && !strcmp(g_classes[i].name, cls))) c = &g_classes[i];
	if (!c || !dpy()) return NULL;
	Window p = parent ? (Window)(uintptr_t)parent : DefaultRootWindow(g_dpy);
	XSetWindowAttributes a = { 0 };
	a.background_pixel = BlackPixel(g_dpy, DefaultScreen(g_dpy));
	Window id = XCreateWindow(g_dpy, p, x, y, w > 0 ? w : 1, h > 0 ? h : 1, 0, CopyFromParent, InputOutput,
	                          CopyFromParent, CWBackPixel, &a);
	if (!id) return NULL;
	XSelectInput(g_dpy, id, StructureNotifyMask);
	if (c->cursor) XDefineCursor(g_dpy, id, c->cursor);
	if (style & WS_VISIBLE) XMapWindow(g_dpy, id);
	XFlush(g_dpy);
	Win *wn = calloc(1, sizeof *wn);
	wn->id = id; wn->parent = p; wn->proc = c->proc;
	LOCK; wn->next = g_windows; g_windows = wn; UNLOCK;
	send(id, WM_SIZE, 0, (w & 0xffff) | (h << 16));
	return (void *)id;
}

API BOOL DestroyWindow(void *hwnd)
{
	Win *w = win_of(hwnd);
	if (!w) return 0;
	send(w->id, WM_DESTROY, 0, 0);
	LOCK;
	for (Win **p = &g_windows; *p; p = &(*p)->next)
		if (*p == w) { *p = w->next; break; }
	UNLOCK;
	if (g_capture == w->id) g_capture = 0;
	if (alive(w->id)) XDestroyWindow(g_dpy, w->id);
	XFlush(g_dpy);
	free(w);
	return 1;
}

API BOOL IsWindow(void *hwnd) { return win_of(hwnd) && alive((Window)(uintptr_t)hwnd); }

API void *GetParent(void *hwnd)
{
	Win *w = win_of(hwnd);
	Window root, parent = 0, *kids = NULL;
	unsigned n;
	if (w) return (void *)w->parent;
	if (!hwnd || !dpy() || !XQueryTree(g_dpy, (Window)(uintptr_t)hwnd, &root, &parent, &kids, &n)) return NULL;
	if (kids) XFree(kids);
	return parent == root ? NULL : (void *)parent;
}

API BOOL MoveWindow(void *hwnd, int x, int y, int w, int h, BOOL repaint)
{
	if (!hwnd || !dpy() || !alive((Window)(uintptr_t)hwnd)) return 0;
	XMoveResizeWindow(g_dpy, (Window)(uintptr_t)hwnd, x, y, w > 0 ? w : 1, h > 0 ? h : 1);
	XFlush(g_dpy);
	send((Window)(uintptr_t)hwnd, WM_SIZE, 0, (w & 0xffff) | (h << 16));
	if (repaint) paint((Window)(uintptr_t)hwnd);
	return 1;
}

/* A window of this library is painted now (its WM_PAINT); another (Mono's) gets an Expose. */
API BOOL InvalidateRect(void *hwnd, const void *rect, BOOL erase)
{
	(void)rect; (void)erase;
	if (!hwnd) return 0;
	if (win_of(hwnd)) { paint((Window)(uintptr_t)hwnd); return 1; }
	if (!dpy()) return 0;
	XClearArea(g_dpy, (Window)(uintptr_t)hwnd, 0, 0, 0, 0, True);
	XFlush(g_dpy);
	return 1;
}

API void *SetCapture(void *hwnd) { uintptr_t old = g_capture; g_capture = (uintptr_t)hwnd; return (void *)old; }

API BOOL ReleaseCapture(void) { g_capture = 0; return 1; }

/* WM_SYSCOMMAND's SC_MOVE from the caption (0xF012) or SC_SIZE from the bottom-right corner (0xF008), sent to
   another program's (Mono's) window: until the left button is up, its top-level window (whose parent is the root,
   or which a window manager marks with WM_STATE) moves or grows by as much as the pointer has moved since; a window
   manager gets each change as a request and carries it out. */
static int32_t track(Window w, int size)
{
	Window root, parent, *kids, child;
	unsigned n, mask, ww, hh, bw, depth;
	int x, y, x0, y0, px, py, lx, ly, wx, wy, format;
	Atom type;
	unsigned long count, left;
	unsigned char *prop;
	if (!dpy()) return 0;
	for (;;) {
		if (!XQueryTree(g_dpy, w, &root, &parent, &kids, &n)) return 0;
		if (kids) XFree(kids);
		prop = NULL;
		XGetWindowProperty(g_dpy, w, XInternAtom(g_dpy, "WM_STATE", False), 0, 0, False, AnyPropertyType, &type, &format, &count, &left, &prop);
		if (prop) XFree(prop);
		if (!parent || parent == root || type != None) break;
		w = parent;
	}
	if (!XTranslateCoordinates(g_dpy, w, root, 0, 0, &x, &y, &child) || !XGetGeometry(g_dpy, w, &root, &wx, &wy, &ww, &hh, &bw, &depth)
	    || !XQueryPointer(g_dpy, root, &root, &child, &x0, &y0, &wx, &wy, &mask)) return 0;
	for (lx = x0, ly = y0; XQueryPointer(g_dpy, root, &root, &child, &px, &py, &wx, &wy, &mask) && (mask & Button1Mask); usleep(10000)) {
		if (px == lx && py == ly) continue;
		lx = px; ly = py;
		if (size) XResizeWindow(g_dpy, w, (int)ww + px - x0 > 1 ? (int)ww + px - x0 : 1, (int)hh + py - y0 > 1 ? (int)hh + py - y0 : 1);
		else XMoveWindow(g_dpy, w, x + px - x0, y + py - y0);
		XFlush(g_dpy);
	}
	return 0;
}

API int32_t SendMessageA(void *hwnd, uint32_t msg, uint32_t wp, int32_t lp)
{
	if (win_of(hwnd)) return send((Window)(uintptr_t)hwnd, msg, wp, lp);
	if (hwnd && msg == WM_SYSCOMMAND && ((wp & 0xFFF0) == SC_MOVE || wp == SC_SIZE + WMSZ_BOTTOMRIGHT))
		return track((Window)(uintptr_t)hwnd, (wp & 0xFFF0) == SC_SIZE);
	return 0;
}

/* An alias, not a call: Mono's libMonoSupportW.so has a SendMessageA too, which a call from here would reach. */
API int32_t SendMessage(void *hwnd, uint32_t msg, uint32_t wp, int32_t lp) __attribute__((alias("SendMessageA")));
