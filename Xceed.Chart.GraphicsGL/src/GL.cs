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

	[DllImport("GDI32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int SaveDC(IntPtr p0);

	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern IntPtr wglCreateContext(IntPtr p0);

	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glReadPixels(int p0, int p1, int p2, int p3, uint p4, uint p5, void *p6);

	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glReadBuffer(uint p0);

	[DllImport("GDI32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int BitBlt(IntPtr p0, int p1, int p2, int p3, int p4, IntPtr p5, int p6, int p7, uint p8);

	[DllImport("GDI32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int SetViewportOrgEx(IntPtr p0, int p1, int p2, IntPtr p3);

	[DllImport("GDI32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int SetWindowOrgEx(IntPtr p0, int p1, int p2, IntPtr p3);

	[DllImport("GDI32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int RestoreDC(IntPtr p0, int p1);

	[DllImport("GDI32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern IntPtr CreateCompatibleDC(IntPtr p0);

	[DllImport("GDI32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern IntPtr CreateDIBSection(IntPtr p0, tagBITMAPINFO *p1, uint p2, void **p3, void *p4, uint p5);

	[DllImport("USER32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int ReleaseDC(IntPtr p0, IntPtr p1);

	[DllImport("GDI32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int GetDeviceCaps(IntPtr p0, int p1);

	[DllImport("USER32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern IntPtr GetDC(IntPtr p0);

	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glFinish();

	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int wglMakeCurrent(IntPtr p0, IntPtr p1);

	[DllImport("GDI32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int DeleteObject(IntPtr p0);

	[DllImport("GDI32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int DeleteDC(IntPtr p0);

	[DllImport("GDI32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern IntPtr SelectObject(IntPtr p0, IntPtr p1);

	[DllImport("GLU32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int gluProject(double p0, double p1, double p2, double *p3, double *p4, int *p5, double *p6, double *p7, double *p8);

	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glPopMatrix();

	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glGetIntegerv(uint p0, int *p1);

	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glGetDoublev(uint p0, double *p1);

	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glPushMatrix();

	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glOrtho(double p0, double p1, double p2, double p3, double p4, double p5);

	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glRotatef(float p0, float p1, float p2, float p3);

	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glMultMatrixf(float *p0);

	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glScalef(float p0, float p1, float p2);

	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glTranslatef(float p0, float p1, float p2);

	[DllImport("GLU32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void gluLookAt(double p0, double p1, double p2, double p3, double p4, double p5, double p6, double p7, double p8);

	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glLoadIdentity();

	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glMatrixMode(uint p0);

	[DllImport("GLU32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int gluUnProject(double p0, double p1, double p2, double *p3, double *p4, int *p5, double *p6, double *p7, double *p8);

	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glClearColor(float p0, float p1, float p2, float p3);

	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern byte glIsEnabled(uint p0);

	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glClipPlane(uint p0, double *p1);

	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glLightf(uint p0, uint p1, float p2);

	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glLightfv(uint p0, uint p1, float *p2);

	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glLightModeli(uint p0, int p1);

	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glLightModelfv(uint p0, float *p1);

	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glPolygonOffset(float p0, float p1);

	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glColor4fv(float *p0);

	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glMaterialfv(uint p0, uint p1, float *p2);

	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glTexParameteri(uint p0, uint p1, int p2);

	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glLineStipple(int p0, ushort p1);

	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glLineWidth(float p0);

	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glFlush();

	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glAccum(uint p0, float p1);

	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glClear(uint p0);

	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glDisableClientState(uint p0);

	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glDisable(uint p0);

	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glEnableClientState(uint p0);

	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glBlendFunc(uint p0, uint p1);

	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glHint(uint p0, uint p1);

	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glCullFace(uint p0);

	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glFrontFace(uint p0);

	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glDepthFunc(uint p0);

	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glEnable(uint p0);

	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glClearDepth(double p0);

	[DllImport("USER32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern ushort RegisterClassA(tagWNDCLASSA *p0);

	[DllImport("USER32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern IntPtr LoadCursorA(IntPtr p0, sbyte *p1);

	[DllImport("USER32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int DefWindowProcA(IntPtr p0, uint p1, uint p2, int p3);

	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glColorMask(byte p0, byte p1, byte p2, byte p3);

	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glDepthMask(byte p0);

	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glColor4f(float p0, float p1, float p2, float p3);

	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glColor3f(float p0, float p1, float p2);

	[DllImport("GDI32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern uint SetDIBColorTable(IntPtr p0, uint p1, uint p2, tagRGBQUAD *p3);

	[DllImport("GDI32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern uint RealizePalette(IntPtr p0);

	[DllImport("GDI32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern IntPtr SelectPalette(IntPtr p0, IntPtr p1, int p2);

	[DllImport("GDI32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int GetObjectA(IntPtr p0, int p1, void *p2);

	[DllImport("GDI32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern IntPtr CreatePalette(ref LOGPALETTE p0);

	[DllImport("GDI32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern uint GetPaletteEntries(IntPtr p0, int p1, int p2, ref PALETTEENTRY p3);

	[DllImport("GDI32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern uint GetPixel(IntPtr p0, int p1, int p2);

	[DllImport("GDI32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int SetPixelFormat(IntPtr p0, int p1, PIXELFORMATDESCRIPTOR *p2);

	[DllImport("GDI32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int DescribePixelFormat(IntPtr p0, int p1, uint p2, PIXELFORMATDESCRIPTOR *p3);

	[DllImport("GDI32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int ChoosePixelFormat(IntPtr p0, PIXELFORMATDESCRIPTOR *p1);

	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glViewport(int p0, int p1, int p2, int p3);

	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int wglDeleteContext(IntPtr p0);

	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glDrawArrays(uint p0, int p1, int p2);

	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glTexCoordPointer(int p0, uint p1, int p2, void *p3);

	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glNormalPointer(uint p0, int p1, void *p2);

	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glVertexPointer(int p0, uint p1, int p2, void *p3);

	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glPixelStorei(uint p0, int p1);

	[DllImport("USER32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int MoveWindow(IntPtr p0, int p1, int p2, int p3, int p4, int p5);

	[DllImport("USER32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int SetWindowLongA(IntPtr p0, int p1, int p2);

	[DllImport("USER32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern IntPtr CreateWindowExA(uint p0, sbyte *p1, sbyte *p2, uint p3, int p4, int p5, int p6, int p7, IntPtr p8, IntPtr p9, IntPtr p10, void *p11);

	[DllImport("GDI32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int SwapBuffers(IntPtr p0);

	[DllImport("USER32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int DestroyWindow(IntPtr p0);

	[DllImport("USER32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int IsWindow(IntPtr p0);

	[DllImport("USER32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int ReleaseCapture();

	[DllImport("USER32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern IntPtr SetCapture(IntPtr p0);

	[DllImport("USER32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int InvalidateRect(IntPtr p0, tagRECT *p1, int p2);

	[DllImport("USER32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern IntPtr GetParent(IntPtr p0);

	[DllImport("USER32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int SendMessageA(IntPtr p0, uint p1, uint p2, int p3);

	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glEnd();

	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glBegin(uint p0);

	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glVertex3f(float p0, float p1, float p2);

	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glNormal3f(float p0, float p1, float p2);

	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glDepthRange(double p0, double p1);

	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glPointSize(float p0);

	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glTexCoord2f(float p0, float p1);

	[DllImport("GDI32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int GetTextExtentPoint32W(IntPtr p0, char *p1, int p2, tagSIZE *p3);

	[DllImport("GDI32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int GetTextMetricsA(IntPtr p0, tagTEXTMETRICA *p1);

	[DllImport("GDI32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern uint GetKerningPairsA(IntPtr p0, uint p1, tagKERNINGPAIR *p2);

	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glTexGenfv(uint p0, uint p1, float *p2);

	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glTexGeni(uint p0, uint p1, int p2);

	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glTexImage2D(uint p0, int p1, int p2, int p3, int p4, int p5, uint p6, uint p7, void *p8);

	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glGenTextures(int p0, uint *p1);

	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glTexSubImage2D(uint p0, int p1, int p2, int p3, int p4, int p5, uint p6, uint p7, void *p8);

	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glBindTexture(uint p0, uint p1);

	[DllImport("OPENGL32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
	[ResourceExposure(ResourceScope.None)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void glDeleteTextures(int p0, uint *p1);

	#endregion

	#region freestanding

	internal static GLColorConverter* InitColorConverter(GLColorConverter* a)
	{
		return a;
	}

	internal static void ResetColor(GLInternalColor* a)
	{
		a->Red = 0f;
		a->Green = 0f;
		a->Blue = 0f;
		a->Alpha = 0f;
	}

	internal static float Component2Float(float fValue)
	{
		if (fValue < 0)
			fValue = 0f;
		else if (fValue > 255)
			fValue = 255f;
		return fValue / 255f;
	}

	internal static GLInternalColor* InitColor(GLInternalColor* a)
	{
		ResetColor(a);
		return a;
	}

	internal static GLInternalColor* InitColor(GLInternalColor* a, float Red, float Green, float Blue, float Alpha)
	{
		a->Red = Red;
		a->Green = Green;
		a->Blue = Blue;
		a->Alpha = Alpha;
		return a;
	}

	internal static void InitVectorFrom(GLInternalVector* a, ref Vector rFrom)
	{
		a->x = rFrom.x;
		a->y = rFrom.y;
		a->z = rFrom.z;
	}

	internal static GLJitterOffsetManager* InitJitterOffsetManager(GLJitterOffsetManager* a)
	{
		return a;
	}

	internal static void ConvertColor2Gray(byte nRed, byte nGreen, byte nBlue, byte* nGSRed, byte* nGSGreen, byte* nGSBlue)
	{
		float fGray;
		float fMaxLength = 441.67276f;
		fGray = (float)Math.Sqrt(nRed * nRed + nGreen * nGreen + nBlue * nBlue) / fMaxLength;
		*nGSRed = (byte)(fGray * 255.0);
		*nGSGreen = *nGSRed;
		*nGSBlue = *nGSRed;
	}

	internal static int GetObject(IntPtr h, int c, void *pv)
	{
		return GetObjectA(h, c, pv);
	}

	internal static GLPlane* InitPlane(GLPlane* a)
	{
		return a;
	}

	internal static void InitPlane(GLPlane* a, GLInternalVector* vecNormal, GLInternalVector* vecPoint)
	{
		a->a = vecNormal->x;
		a->b = vecNormal->y;
		a->c = vecNormal->z;
		a->d = -(a->a * vecPoint->x + a->b * vecPoint->y + a->c * vecPoint->z);
	}

	internal static int SendMessage(IntPtr hWnd, uint Msg, uint wParam, int lParam)
	{
		return SendMessageA(hWnd, Msg, wParam, lParam);
	}

	internal static void ApplyColor(GLInternalColor* a)
	{
		glColor3f(a->Red, a->Green, a->Blue);
	}

	internal static void InitVector(GLInternalVector* a, float x, float y)
	{
		a->x = x;
		a->y = y;
	}

	internal static GLInternalVector* CopyVector(GLInternalVector* a, GLInternalVector* rSource)
	{
		a->x = rSource->x;
		a->y = rSource->y;
		a->z = rSource->z;
		return a;
	}

	internal static void EmitVertex(GLInternalVector* a)
	{
		glVertex3f(a->x, a->y, a->z);
	}

	internal static void EmitNormal(GLInternalVector* a)
	{
		glNormal3f(a->x, a->y, a->z);
	}

	internal static void InitVector(GLInternalVector* a, float x, float y, float z)
	{
		a->x = x;
		a->y = y;
		a->z = z;
	}

	internal static float VectorLength(GLInternalVector* a)
	{
		return (float)Math.Sqrt(a->x * a->x + a->y * a->y + a->z * a->z);
	}

	internal static void CrossProduct(GLInternalVector* a, GLInternalVector* vA, GLInternalVector* vB)
	{
		a->x = vA->y * vB->z - vA->z * vB->y;
		a->y = vA->z * vB->x - vA->x * vB->z;
		a->z = vA->x * vB->y - vA->y * vB->x;
	}

	internal static void Normalize(GLInternalVector* a)
	{
		float fLength = VectorLength(a);
		if (fLength == 0)
			return;
		a->x /= fLength;
		a->y /= fLength;
		a->z /= fLength;
	}

	internal static bool IsDefined(GLIntersectedPrimitiveInfo* a)
	{
		return (a->v_defined.y != 0 && a->v_defined.z != 0);
	}

	internal static bool IsDefinedIntersectPoint(GLIntersectedPrimitiveInfo* a)
	{
		return (a->i_defined.y != 0 && a->i_defined.z != 0);
	}

	internal static GLInternalVector* AddVector(GLInternalVector* a, GLInternalVector* rWith)
	{
		a->x += rWith->x;
		a->y += rWith->y;
		a->z += rWith->z;
		return a;
	}

	internal static void RotateCenterZ(GLInternalVector* a, float fAngle)
	{
		float s;
		float c = (float)Math.Cos(fAngle);
		s = (float)Math.Sin(fAngle);
		float x = a->x * c - a->y * s;
		a->y = a->x * s + a->y * c;
		a->x = x;
	}

	internal static void RotateCenterZ(GLInternalVector* a, GLInternalVector* v, float fAngle)
	{
		float s;
		float c = (float)Math.Cos(fAngle);
		s = (float)Math.Sin(fAngle);
		a->x = v->x * c - v->y * s;
		a->y = v->x * s + v->y * c;
		a->z = v->z;
	}

	internal static GLInternalVector* MultiplyVector(GLInternalVector* a, float fMul)
	{
		a->x *= fMul;
		a->y *= fMul;
		a->z *= fMul;
		return a;
	}

	internal static void SetThetaRange(GLSphereSegment* a, float fStart, float fEnd)
	{
		a->startTheta = fStart;
		a->endTheta = fEnd;
	}

	internal static void SetPhiRange(GLSphereSegment* a, float fStart, float fEnd)
	{
		a->startPhi = fStart;
		a->endPhi = fEnd;
	}

	internal static void DrawThetaSlices(GLSphereSegment *a, float fIncrementAngle)
	{
		float nextStart;
		float fStart = a->startTheta;
		nextStart = fStart + fIncrementAngle;

		while ((nextStart < a->endTheta))
		{
			DrawThetaSlice(a, fIncrementAngle, fStart, nextStart);
			fStart = nextStart;
			nextStart += fIncrementAngle;
		}

		DrawThetaSlice(a, fIncrementAngle, fStart, a->endTheta);
	}

	internal static int GetTextMetrics(IntPtr hdc, tagTEXTMETRICA *lptm)
	{
		return GetTextMetricsA(hdc, lptm);
	}

	internal static void InitVector(GLInternalVector* a)
	{
		a->x = 0f;
		a->y = 0f;
		a->z = 0f;
	}

	internal static void Normalize(GLInternalVector* a, float fUnitLength)
	{
		float fLength = VectorLength(a);
		if (fLength == 0)
			return;
		a->x = a->x * fUnitLength / fLength;
		a->y = a->y * fUnitLength / fLength;
		a->z = a->z * fUnitLength / fLength;
	}

	internal static void GetPlaneValues(GLPlane* a, float *arrValues)
	{
		arrValues[0] = a->a;
		arrValues[1] = a->b;
		arrValues[2] = a->c;
		arrValues[3] = a->d;
	}

	#endregion
}
