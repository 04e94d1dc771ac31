/*
 * Declares the native GDI, USER, OpenGL and GLU entry points the GL device calls, plus small
 * helpers that fill, copy and transform color, vector, plane and sphere-segment structs through
 * raw pointers. The helpers work in place on memory the caller owns, and none checks a pointer for
 * null, so callers must pass valid stack, fixed or unmanaged storage. Several helpers return the
 * pointer they were given, so one call can feed the next. The vertex, normal and color helpers
 * hand their values straight to OpenGL, so they only take effect while a rendering context is
 * current on the calling thread, and vertices only between glBegin and glEnd.
 */
using System;
using System.Security;
using System.Configuration.Assemblies;
using System.Runtime.InteropServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.Diagnostics.CodeAnalysis;

#pragma warning disable 436
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.GraphicsGL;
#pragma warning restore 436

internal unsafe partial class GL {

	#region WinAPI

	/// <summary>
	/// Returns an index of the saved DC state, or zero on failure; that index is what RestoreDC
	/// takes to undo later origin changes such as SetViewportOrgEx and SetWindowOrgEx.
	/// </summary>
	[DllImport("GDI32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int SaveDC(IntPtr hdc);

	/// <summary>
	/// Returns IntPtr.Zero on failure. The DC must already carry a pixel format set through
	/// SetPixelFormat, or no context can be created for it.
	/// </summary>
	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern IntPtr wglCreateContext(IntPtr hdc);

	/// <summary>
	/// Writes width times height pixels into the buffer, rows starting at the bottom-left of the
	/// buffer chosen by glReadBuffer. The buffer must be large enough for the format and type and
	/// for the row alignment set with glPixelStorei; for example 256 pixels of 3-byte RGB give 768
	/// bytes per row, already a multiple of the default alignment of 4.
	/// </summary>
	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glReadPixels(int x, int y, int width, int height, uint format, uint type, void *pixels);

	/// <summary>
	/// Selects the color buffer that later glReadPixels calls read from; it stays in effect until
	/// changed.
	/// </summary>
	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glReadBuffer(uint mode);

	/// <summary>
	/// Copies a cx by cy block from the source DC to the destination DC; rop is the raster
	/// operation that combines source and destination pixels.
	/// </summary>
	[DllImport("GDI32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int BitBlt(IntPtr hdc, int x, int y, int cx, int cy, IntPtr hdcSrc, int x1, int y1, uint rop);

	/// <summary>
	/// The last argument receives the previous origin; IntPtr.Zero skips that. The change lasts
	/// until RestoreDC or the next call.
	/// </summary>
	[DllImport("GDI32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int SetViewportOrgEx(IntPtr hdc, int x, int y, IntPtr lppt);

	[DllImport("GDI32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int SetWindowOrgEx(IntPtr hdc, int x, int y, IntPtr lppt);

	[DllImport("GDI32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int RestoreDC(IntPtr hdc, int nSavedDC);

	/// <summary>
	/// The memory DC this creates must be freed with DeleteDC, not ReleaseDC, and a bitmap must be
	/// selected into it before anything can be drawn there.
	/// </summary>
	[DllImport("GDI32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern IntPtr CreateCompatibleDC(IntPtr hdc);

	/// <summary>
	/// On success ppvBits receives a pointer to pixel memory owned by the returned bitmap; that
	/// memory stays valid only until the bitmap is deleted with DeleteObject.
	/// </summary>
	[DllImport("GDI32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern IntPtr CreateDIBSection(IntPtr hdc, tagBITMAPINFO *pbmi, uint usage, void **ppvBits, void *hSection, uint offset);

	/// <summary>
	/// Pairs with GetDC: each DC obtained from GetDC for a window is returned here with the same
	/// window handle.
	/// </summary>
	[DllImport("USER32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

	[DllImport("GDI32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int GetDeviceCaps(IntPtr hdc, int index);

	[DllImport("USER32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern IntPtr GetDC(IntPtr hWnd);

	/// <summary>
	/// Blocks until every queued GL command has finished, which is needed before the pixels of a
	/// render target are read through GDI or glReadPixels; glFlush only starts the queued work.
	/// </summary>
	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glFinish();

	/// <summary>
	/// Binds the context to the DC on the calling thread; passing IntPtr.Zero as the context
	/// detaches the current one. Every gl* call below acts on whatever context is current here.
	/// </summary>
	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int wglMakeCurrent(IntPtr hdc, IntPtr hglrc);

	[DllImport("GDI32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int DeleteObject(IntPtr ho);

	[DllImport("GDI32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int DeleteDC(IntPtr hdc);

	/// <summary>
	/// Returns the object that was selected before; it has to be selected back before the DC or the
	/// new object is deleted.
	/// </summary>
	[DllImport("GDI32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern IntPtr SelectObject(IntPtr hdc, IntPtr h);

	/// <summary>
	/// Returns nonzero on success; the window y it yields counts upward from the bottom of the
	/// viewport, not downward as GDI does.
	/// </summary>
	[DllImport("GLU32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int gluProject(double objx, double objy, double objz, double *modelMatrix, double *projMatrix, int *viewport, double *winx, double *winy, double *winz);

	/// <summary>
	/// Must match an earlier glPushMatrix on the same matrix mode; an unmatched pop is a GL stack
	/// underflow error.
	/// </summary>
	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glPopMatrix();

	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glGetIntegerv(uint pname, int *data);

	/// <summary>
	/// Reads a state value such as the current model-view or projection matrix into data, which
	/// must hold as many doubles as that value has, 16 for a matrix.
	/// </summary>
	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glGetDoublev(uint pname, double *data);

	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glPushMatrix();

	/// <summary>
	/// Multiplies the current matrix by a parallel projection; glLoadIdentity is usually needed
	/// first or the projections accumulate.
	/// </summary>
	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glOrtho(double left, double right, double bottom, double top, double zNear, double zFar);

	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glRotatef(float angle, float x, float y, float z);

	/// <summary>
	/// m points to 16 floats in column-major order, the layout OpenGL uses for every matrix.
	/// </summary>
	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glMultMatrixf(float *m);

	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glScalef(float x, float y, float z);

	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glTranslatef(float x, float y, float z);

	[DllImport("GLU32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void gluLookAt(double eyex, double eyey, double eyez, double centerx, double centery, double centerz, double upx, double upy, double upz);

	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glLoadIdentity();

	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glMatrixMode(uint mode);

	/// <summary>
	/// The inverse of gluProject: maps a window point with its depth back to object space using the
	/// same matrices and viewport. Returns zero when the combined matrix cannot be inverted.
	/// </summary>
	[DllImport("GLU32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int gluUnProject(double winx, double winy, double winz, double *modelMatrix, double *projMatrix, int *viewport, double *objx, double *objy, double *objz);

	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glClearColor(float red, float green, float blue, float alpha);

	/// <summary>
	/// Returns a GLboolean as a byte: 1 when the capability is enabled, 0 when not.
	/// </summary>
	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern byte glIsEnabled(uint cap);

	/// <summary>
	/// equation points to four doubles a, b, c, d; points where ax + by + cz + d is at least zero
	/// stay visible, the rest are clipped. The plane is taken through the model-view matrix current
	/// at this call.
	/// </summary>
	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glClipPlane(uint plane, double *equation);

	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glLightf(uint light, uint pname, float param);

	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glLightfv(uint light, uint pname, float *values);

	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glLightModeli(uint pname, int param);

	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glLightModelfv(uint pname, float *values);

	/// <summary>
	/// Shifts polygon depth values by factor times the depth slope plus units times the smallest
	/// resolvable depth step, so edges drawn after the fill are not hidden by it.
	/// </summary>
	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glPolygonOffset(float factor, float units);

	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glColor4fv(float *v);

	/// <summary>
	/// values holds four floats for color parameters; the material applies to faces drawn after
	/// this call.
	/// </summary>
	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glMaterialfv(uint face, uint pname, float *values);

	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glTexParameteri(uint target, uint pname, int param);

	/// <summary>
	/// Each of the 16 bits of pattern turns a dash segment on or off, and each bit covers factor
	/// pixels; it only has effect while line stippling is enabled.
	/// </summary>
	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glLineStipple(int factor, ushort pattern);

	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glLineWidth(float width);

	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glFlush();

	/// <summary>
	/// Works on the accumulation buffer, which exists only if the chosen pixel format asked for
	/// accumulation bits.
	/// </summary>
	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glAccum(uint op, float value);

	/// <summary>
	/// mask ORs together the buffer bits to clear; each buffer is filled with the value set by its
	/// matching glClearColor or glClearDepth call.
	/// </summary>
	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glClear(uint mask);

	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glDisableClientState(uint array);

	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glDisable(uint cap);

	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glEnableClientState(uint array);

	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glBlendFunc(uint sfactor, uint dfactor);

	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glHint(uint target, uint mode);

	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glCullFace(uint mode);

	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glFrontFace(uint mode);

	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glDepthFunc(uint func);

	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glEnable(uint cap);

	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glClearDepth(double depth);

	/// <summary>
	/// Returns the class atom, or zero if the class could not be registered, for example when a
	/// class with that name already exists.
	/// </summary>
	[DllImport("USER32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern ushort RegisterClassA(tagWNDCLASSA *lpWndClass);

	/// <summary>
	/// lpCursorName is either an ANSI string or a numeric resource id cast to a pointer; hInstance
	/// IntPtr.Zero selects the system cursors.
	/// </summary>
	[DllImport("USER32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern IntPtr LoadCursorA(IntPtr hInstance, sbyte *lpCursorName);

	[DllImport("USER32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int DefWindowProcA(IntPtr hWnd, uint Msg, uint wParam, int lParam);

	/// <summary>
	/// Each byte is a GLboolean, 1 to let writes reach that channel and 0 to block them.
	/// </summary>
	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glColorMask(byte red, byte green, byte blue, byte alpha);

	/// <summary>
	/// With 0 depth values are tested but not written, so later geometry is still compared against
	/// the existing depth.
	/// </summary>
	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glDepthMask(byte flag);

	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glColor4f(float red, float green, float blue, float alpha);

	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glColor3f(float red, float green, float blue);

	/// <summary>
	/// Applies only to the DIB section currently selected into the DC, and only when it uses a
	/// color table, that is 8 bits per pixel or fewer.
	/// </summary>
	[DllImport("GDI32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern uint SetDIBColorTable(IntPtr hdc, uint iStart, uint cEntries, tagRGBQUAD *prgbq);

	[DllImport("GDI32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern uint RealizePalette(IntPtr hdc);

	[DllImport("GDI32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern IntPtr SelectPalette(IntPtr hdc, IntPtr hPal, int bForceBkgd);

	[DllImport("GDI32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int GetObjectA(IntPtr h, int c, void *pv);

	/// <summary>
	/// Builds a logical palette from the LOGPALETTE entries; the handle must later be freed with
	/// DeleteObject.
	/// </summary>
	[DllImport("GDI32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern IntPtr CreatePalette(ref LOGPALETTE plpal);

	[DllImport("GDI32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern uint GetPaletteEntries(IntPtr hpal, int iStart, int cEntries, ref PALETTEENTRY pPalEntries);

	[DllImport("GDI32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern uint GetPixel(IntPtr hdc, int x, int y);

	/// <summary>
	/// A window's pixel format can be set only once; a later call with another format fails, so a
	/// new format needs a new window.
	/// </summary>
	[DllImport("GDI32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int SetPixelFormat(IntPtr hdc, int format, PIXELFORMATDESCRIPTOR *ppfd);

	/// <summary>
	/// Fills ppfd with the format at iPixelFormat and returns the highest format index on this DC,
	/// so a loop from 1 to that value enumerates them.
	/// </summary>
	[DllImport("GDI32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int DescribePixelFormat(IntPtr hdc, int iPixelFormat, uint nBytes, PIXELFORMATDESCRIPTOR *ppfd);

	/// <summary>
	/// Returns the 1-based index of the closest matching format, or zero on failure; the match may
	/// differ from the request, so DescribePixelFormat shows what was actually chosen.
	/// </summary>
	[DllImport("GDI32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int ChoosePixelFormat(IntPtr hdc, PIXELFORMATDESCRIPTOR *ppfd);

	/// <summary>
	/// Maps normalized device coordinates onto this rectangle of the drawing surface, with x and y
	/// counted from the bottom-left corner.
	/// </summary>
	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glViewport(int x, int y, int width, int height);

	/// <summary>
	/// The context should not be current on any thread when deleted; wglMakeCurrent with a zero
	/// context detaches it first.
	/// </summary>
	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int wglDeleteContext(IntPtr hglrc);

	/// <summary>
	/// Draws from the arrays enabled with glEnableClientState and set by the pointer calls, so the
	/// memory behind those pointers must stay fixed until this returns.
	/// </summary>
	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glDrawArrays(uint mode, int first, int count);

	/// <summary>
	/// The array pointer is kept by GL and read only when a draw call runs, not at this call, so
	/// the buffer must not move or be freed in between.
	/// </summary>
	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glTexCoordPointer(int size, uint type, int stride, void *pointer);

	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glNormalPointer(uint type, int stride, void *pointer);

	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glVertexPointer(int size, uint type, int stride, void *pointer);

	/// <summary>
	/// Sets row alignment and similar rules for later pixel uploads and reads; glReadPixels and
	/// glTexImage2D both depend on it.
	/// </summary>
	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glPixelStorei(uint pname, int param);

	[DllImport("USER32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int MoveWindow(IntPtr hWnd, int X, int Y, int nWidth, int nHeight, int bRepaint);

	[DllImport("USER32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int SetWindowLongA(IntPtr hWnd, int nIndex, int dwNewLong);

	/// <summary>
	/// The class name and window name are ANSI strings; returns IntPtr.Zero on failure.
	/// </summary>
	[DllImport("USER32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern IntPtr CreateWindowExA(uint dwExStyle, sbyte *lpClassName, sbyte *lpWindowName, uint dwStyle, int X, int Y, int nWidth, int nHeight, IntPtr hWndParent, IntPtr hMenu, IntPtr hInstance, void *lpParam);

	/// <summary>
	/// Shows the back buffer of a double-buffered pixel format; on a single-buffered format it has
	/// no visible effect.
	/// </summary>
	[DllImport("GDI32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int SwapBuffers(IntPtr hdc);

	[DllImport("USER32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int DestroyWindow(IntPtr hWnd);

	[DllImport("USER32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int IsWindow(IntPtr hWnd);

	[DllImport("USER32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int ReleaseCapture();

	[DllImport("USER32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern IntPtr SetCapture(IntPtr hWnd);

	/// <summary>
	/// A null lpRect invalidates the whole client area; nonzero bErase asks for the background to
	/// be erased first.
	/// </summary>
	[DllImport("USER32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int InvalidateRect(IntPtr hWnd, tagRECT *lpRect, int bErase);

	[DllImport("USER32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern IntPtr GetParent(IntPtr hWnd);

	[DllImport("USER32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int SendMessageA(IntPtr hWnd, uint Msg, uint wParam, int lParam);

	/// <summary>
	/// Closes the primitive opened by glBegin; between the two only vertex, normal, color, texture
	/// coordinate and material calls are allowed.
	/// </summary>
	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glEnd();

	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glBegin(uint mode);

	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glVertex3f(float x, float y, float z);

	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glNormal3f(float nx, float ny, float nz);

	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glDepthRange(double zNear, double zFar);

	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glPointSize(float size);

	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glTexCoord2f(float s, float t);

	/// <summary>
	/// c is the number of UTF-16 characters at lpString, not a byte count; the width and height
	/// come back in psizl.
	/// </summary>
	[DllImport("GDI32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int GetTextExtentPoint32W(IntPtr hdc, char *lpString, int c, tagSIZE *psizl);

	[DllImport("GDI32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int GetTextMetricsA(IntPtr hdc, tagTEXTMETRICA *lptm);

	/// <summary>
	/// Called with nPairs 0 and a null pointer it returns the number of pairs, which then sizes the
	/// buffer for a second call.
	/// </summary>
	[DllImport("GDI32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern uint GetKerningPairsA(IntPtr hdc, uint nPairs, tagKERNINGPAIR *lpKernPair);

	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glTexGenfv(uint coord, uint pname, float *values);

	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glTexGeni(uint coord, uint pname, int param);

	/// <summary>
	/// width and height must fit the texture limits of the context; pixels may be null to allocate
	/// the texture without data, filling it later with glTexSubImage2D.
	/// </summary>
	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glTexImage2D(uint target, int level, int internalformat, int width, int height, int border, uint format, uint type, void *pixels);

	/// <summary>
	/// Writes n new texture names into textures; each must later be freed with glDeleteTextures
	/// while the same context is current.
	/// </summary>
	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glGenTextures(int n, uint *textures);

	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glTexSubImage2D(uint target, int level, int xoffset, int yoffset, int width, int height, uint format, uint type, void *pixels);

	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glBindTexture(uint target, uint texture);

	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glDeleteTextures(int n, uint *textures);

	#endregion

	#region freestanding

	/// <summary>
	/// Returns the pointer without writing to it, so the converter keeps whatever its fields held
	/// before.
	/// </summary>
	internal static GLColorConverter* InitColorConverter(GLColorConverter* pConverter)
	{
		return pConverter;
	}

	/// <summary>
	/// Sets alpha to 0 as well as the colour channels, so a reset color is black with zero alpha.
	/// </summary>
	internal static void ResetColor(GLInternalColor* pColor)
	{
		pColor->Red = 0f;
		pColor->Green = 0f;
		pColor->Blue = 0f;
		pColor->Alpha = 0f;
	}

	/// <summary>
	/// Clamps to 0..255 and scales to 0..1: 128 gives 128 / 255 = 0.50196, 300 gives 1 and -5 gives
	/// 0. A NaN fails both comparisons and comes back as NaN.
	/// </summary>
	internal static float Component2Float(float fValue)
	{
		if (fValue < 0)
			fValue = 0f;
		else if (fValue > 255)
			fValue = 255f;
		return fValue / 255f;
	}

	/// <summary>
	/// Gives the same all-zero result as ResetColor and returns the pointer so the call can stand
	/// where a value is expected.
	/// </summary>
	internal static GLInternalColor* InitColor(GLInternalColor* pColor)
	{
		ResetColor(pColor);
		return pColor;
	}

	/// <summary>
	/// Stores the four values as given, without clamping; when the color goes to glColor3f through
	/// ApplyColor, OpenGL clamps the components itself.
	/// </summary>
	internal static GLInternalColor* InitColor(GLInternalColor* pColor, float Red, float Green, float Blue, float Alpha)
	{
		pColor->Red = Red;
		pColor->Green = Green;
		pColor->Blue = Blue;
		pColor->Alpha = Alpha;
		return pColor;
	}

	/// <summary>
	/// Copies only x, y and z; fields of the target beyond those are left as they were.
	/// </summary>
	internal static void InitVectorFrom(GLInternalVector* pVector, ref Vector rFrom)
	{
		pVector->x = rFrom.x;
		pVector->y = rFrom.y;
		pVector->z = rFrom.z;
	}

	/// <summary>
	/// Returns the pointer unchanged; no field of the manager is written.
	/// </summary>
	internal static GLJitterOffsetManager* InitJitterOffsetManager(GLJitterOffsetManager* pManager)
	{
		return pManager;
	}

	/// <summary>
	/// Takes the Euclidean length of the RGB triple as a fraction of the length of white and writes
	/// that brightness to all three outputs. Pure red 255, 0, 0 gives 255 / 441.67 = 0.577, times
	/// 255 = 147.2, truncated to 147; black gives 0.
	/// </summary>
	internal static void ConvertColor2Gray(byte nRed, byte nGreen, byte nBlue, byte* nGSRed, byte* nGSGreen, byte* nGSBlue)
	{
		float fGray;
		// 441.67276 is the length of the vector 255, 255, 255, that is 255 times the square root
		// of 3, so white maps to about 1.0 and then to 255.
		float fMaxLength = 441.67276f;
		// The byte products are computed as int, so the largest sum is 3 times 65025 = 195075 and
		// cannot overflow before the square root.
		fGray = (float)Math.Sqrt(nRed * nRed + nGreen * nGreen + nBlue * nBlue) / fMaxLength;
		*nGSRed = (byte)(fGray * 255.0);
		*nGSGreen = *nGSRed;
		*nGSBlue = *nGSRed;
	}

	internal static int GetObject(IntPtr h, int c, void *pv)
	{
		return GetObjectA(h, c, pv);
	}

	internal static GLPlane* InitPlane(GLPlane* pPlane)
	{
		return pPlane;
	}

	/// <summary>
	/// Builds the plane ax + by + cz + d = 0 through vecPoint with the given normal; d is minus the
	/// dot product of the normal with the point. For normal 0, 0, 1 and point 0, 0, 5, d is -5, the
	/// plane z = 5. The normal is used as given, not normalized.
	/// </summary>
	internal static void InitPlane(GLPlane* pPlane, GLInternalVector* vecNormal, GLInternalVector* vecPoint)
	{
		pPlane->a = vecNormal->x;
		pPlane->b = vecNormal->y;
		pPlane->c = vecNormal->z;
		pPlane->d = -(pPlane->a * vecPoint->x + pPlane->b * vecPoint->y + pPlane->c * vecPoint->z);
	}

	internal static int SendMessage(IntPtr hWnd, uint Msg, uint wParam, int lParam)
	{
		return SendMessageA(hWnd, Msg, wParam, lParam);
	}

	/// <summary>
	/// Passes only red, green and blue; glColor3f sets alpha to 1, so the Alpha field has no effect
	/// here.
	/// </summary>
	internal static void ApplyColor(GLInternalColor* pColor)
	{
		glColor3f(pColor->Red, pColor->Green, pColor->Blue);
	}

	/// <summary>
	/// Sets only x and y; z keeps its previous value.
	/// </summary>
	internal static void InitVector(GLInternalVector* pVector, float x, float y)
	{
		pVector->x = x;
		pVector->y = y;
	}

	/// <summary>
	/// Copies field by field into the destination and returns it; source and destination may be the
	/// same struct.
	/// </summary>
	internal static GLInternalVector* CopyVector(GLInternalVector* pVector, GLInternalVector* rSource)
	{
		pVector->x = rSource->x;
		pVector->y = rSource->y;
		pVector->z = rSource->z;
		return pVector;
	}

	/// <summary>
	/// Has effect only between glBegin and glEnd; the vertex takes the current normal and color set
	/// before it.
	/// </summary>
	internal static void EmitVertex(GLInternalVector* pVector)
	{
		glVertex3f(pVector->x, pVector->y, pVector->z);
	}

	/// <summary>
	/// Sets the current normal, which applies to every later vertex until changed, so it has to
	/// come before the EmitVertex it belongs to.
	/// </summary>
	internal static void EmitNormal(GLInternalVector* pVector)
	{
		glNormal3f(pVector->x, pVector->y, pVector->z);
	}

	internal static void InitVector(GLInternalVector* pVector, float x, float y, float z)
	{
		pVector->x = x;
		pVector->y = y;
		pVector->z = z;
	}

	/// <summary>
	/// The squares are computed in float and the root in double, then cast back; 3, 4, 0 gives 5.
	/// </summary>
	internal static float VectorLength(GLInternalVector* pVector)
	{
		return (float)Math.Sqrt(pVector->x * pVector->x + pVector->y * pVector->y + pVector->z * pVector->z);
	}

	/// <summary>
	/// The result must not share memory with vA or vB: x is written first and y then reads vA-&gt;x
	/// and vB-&gt;x again. For 1, 0, 0 crossed with 0, 1, 0 the result is 0, 0, 1.
	/// </summary>
	internal static void CrossProduct(GLInternalVector* pVector, GLInternalVector* vA, GLInternalVector* vB)
	{
		pVector->x = vA->y * vB->z - vA->z * vB->y;
		pVector->y = vA->z * vB->x - vA->x * vB->z;
		pVector->z = vA->x * vB->y - vA->y * vB->x;
	}

	/// <summary>
	/// A zero-length vector is left as it is, so the result is not a unit vector in that case;
	/// callers that divide by it should check.
	/// </summary>
	internal static void Normalize(GLInternalVector* pVector)
	{
		float fLength = VectorLength(pVector);
		if (fLength == 0)
			return;
		pVector->x /= fLength;
		pVector->y /= fLength;
		pVector->z /= fLength;
	}

	/// <summary>
	/// Counts as defined only when both y and z of v_defined are nonzero; x is not checked.
	/// </summary>
	internal static bool IsDefined(GLIntersectedPrimitiveInfo* pInfo)
	{
		return (pInfo->v_defined.y != 0 && pInfo->v_defined.z != 0);
	}

	/// <summary>
	/// The same rule as IsDefined, applied to i_defined.
	/// </summary>
	internal static bool IsDefinedIntersectPoint(GLIntersectedPrimitiveInfo* pInfo)
	{
		return (pInfo->i_defined.y != 0 && pInfo->i_defined.z != 0);
	}

	/// <summary>
	/// Adds rWith into pVector in place and returns pVector; the two may point to the same struct,
	/// which doubles it.
	/// </summary>
	internal static GLInternalVector* AddVector(GLInternalVector* pVector, GLInternalVector* rWith)
	{
		pVector->x += rWith->x;
		pVector->y += rWith->y;
		pVector->z += rWith->z;
		return pVector;
	}

	/// <summary>
	/// Rotates about the z axis by fAngle radians, turning x toward y; z is untouched. For 1, 0 and
	/// pi / 2 the result is about 0, 1.
	/// </summary>
	internal static void RotateCenterZ(GLInternalVector* pVector, float fAngle)
	{
		float s;
		float c = (float)Math.Cos(fAngle);
		s = (float)Math.Sin(fAngle);
		// x goes to a local first because the new y still needs the old x; writing pVector->x
		// directly would rotate y with the new value.
		float x = pVector->x * c - pVector->y * s;
		pVector->y = pVector->x * s + pVector->y * c;
		pVector->x = x;
	}

	/// <summary>
	/// Writes the rotated copy of v into pVector and keeps z. The two must not alias: pVector-&gt;x
	/// is written before v-&gt;x is read again for y.
	/// </summary>
	internal static void RotateCenterZ(GLInternalVector* pVector, GLInternalVector* v, float fAngle)
	{
		float s;
		float c = (float)Math.Cos(fAngle);
		s = (float)Math.Sin(fAngle);
		pVector->x = v->x * c - v->y * s;
		pVector->y = v->x * s + v->y * c;
		pVector->z = v->z;
	}

	/// <summary>
	/// Scales in place and returns pVector; a factor of 0 gives a zero vector, which Normalize then
	/// leaves unchanged.
	/// </summary>
	internal static GLInternalVector* MultiplyVector(GLInternalVector* pVector, float fMul)
	{
		pVector->x *= fMul;
		pVector->y *= fMul;
		pVector->z *= fMul;
		return pVector;
	}

	/// <summary>
	/// Stores both limits as given; no order is checked, and DrawThetaSlices relies on fStart being
	/// below fEnd.
	/// </summary>
	internal static void SetThetaRange(GLSphereSegment* pSegment, float fStart, float fEnd)
	{
		pSegment->startTheta = fStart;
		pSegment->endTheta = fEnd;
	}

	/// <summary>
	/// Stores the phi limits as given, without checking their order.
	/// </summary>
	internal static void SetPhiRange(GLSphereSegment* pSegment, float fStart, float fEnd)
	{
		pSegment->startPhi = fStart;
		pSegment->endPhi = fEnd;
	}

	/// <summary>
	/// Walks the theta range in steps of fIncrementAngle and draws one slice per step, with a
	/// shorter last slice. For 0 to 1.0 in steps of 0.3 the slices are 0 to 0.3, 0.3 to 0.6, 0.6 to
	/// 0.9 and 0.9 to 1.0. If the step reaches past endTheta a single slice covers the whole range;
	/// the step has to be positive or the loop does not end.
	/// </summary>
	internal static void DrawThetaSlices(GLSphereSegment *pSegment, float fIncrementAngle)
	{
		float nextStart;
		float fStart = pSegment->startTheta;
		nextStart = fStart + fIncrementAngle;

		// The strict less-than leaves a step that lands exactly on endTheta to the final call. For
		// 0 to 0.9 in steps of 0.3 the loop draws two slices and the final call draws 0.6 to 0.9,
		// so no zero-width slice is drawn.
		while ((nextStart < pSegment->endTheta))
		{
			DrawThetaSlice(pSegment, fIncrementAngle, fStart, nextStart);
			fStart = nextStart;
			nextStart += fIncrementAngle;
		}

		// Closes the range with the remainder, so the last slice always ends exactly at endTheta,
		// whatever rounding the repeated additions built up.
		DrawThetaSlice(pSegment, fIncrementAngle, fStart, pSegment->endTheta);
	}

	internal static int GetTextMetrics(IntPtr hdc, tagTEXTMETRICA *lptm)
	{
		return GetTextMetricsA(hdc, lptm);
	}

	internal static void InitVector(GLInternalVector* pVector)
	{
		pVector->x = 0f;
		pVector->y = 0f;
		pVector->z = 0f;
	}

	/// <summary>
	/// Rescales the vector to length fUnitLength, multiplying before dividing: 3, 4, 0 with 10
	/// gives 6, 8, 0. A zero vector is left unchanged.
	/// </summary>
	internal static void Normalize(GLInternalVector* pVector, float fUnitLength)
	{
		float fLength = VectorLength(pVector);
		if (fLength == 0)
			return;
		pVector->x = pVector->x * fUnitLength / fLength;
		pVector->y = pVector->y * fUnitLength / fLength;
		pVector->z = pVector->z * fUnitLength / fLength;
	}

	/// <summary>
	/// arrValues must have room for four floats; they come out in a, b, c, d order, the order
	/// glClipPlane expects, though as floats rather than the doubles it takes.
	/// </summary>
	internal static void GetPlaneValues(GLPlane* pPlane, float *arrValues)
	{
		arrValues[0] = pPlane->a;
		arrValues[1] = pPlane->b;
		arrValues[2] = pPlane->c;
		arrValues[3] = pPlane->d;
	}

	#endregion
}
