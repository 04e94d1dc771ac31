// The native calls and GL constants under the names the files use: every native name derives from
// Module1 (the table with the imports), every constant holder from GL (the fullest).
using System;
using System.Runtime.InteropServices;
using Xceed.Chart.GraphicsGL;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo( "GraphicsGL.Tests" )]

namespace OpenGL { }

namespace Xceed.Chart.GraphicsGL
{
	internal class NativeMethods : Module1 { }
	internal class GLNativeMethods : Module1 { }
	internal class GLNative : GL { }
	internal class GLConstants : GL { }

	internal class Win32 : Module1
	{
		public enum DeviceCapabilities { HORZRES = 8, VERTRES = 10, BITSPIXEL = 12 }
		public const uint SRCCOPY = 0x00CC0020;
	}

	internal enum eGLBoolean { GL_FALSE = (int)GL.FALSE, GL_TRUE = (int)GL.TRUE }
	internal enum eGLBeginType { GL_LINES = (int)GL.GL_LINES, GL_LINE_LOOP = (int)GL.GL_LINE_LOOP }

	// OpenGL 1.1 constants (gl.h), under the bare and the GL_ spelling the callers use
	internal class GL : Module1
	{
		public const uint FALSE = 0, TRUE = 1;
		public const uint GL_POINTS = 0, GL_LINES = 1, GL_LINE_LOOP = 2, GL_LINE_STRIP = 3, GL_TRIANGLES = 4,
			GL_TRIANGLE_STRIP = 5, GL_TRIANGLE_FAN = 6, GL_QUADS = 7;
		public const uint LEQUAL = 0x203, SRC_ALPHA = 0x302, ONE_MINUS_SRC_ALPHA = 0x303, BACK = 0x405, CCW = 0x901,
			POINT_SMOOTH = 0xB10, LINE_SMOOTH = 0xB20, LINE_STIPPLE = 0xB24, CULL_FACE = 0xB44, LIGHTING = 0xB50,
			LIGHT_MODEL_TWO_SIDE = 0xB52, LIGHT_MODEL_AMBIENT = 0xB53, COLOR_MATERIAL = 0xB57, DEPTH_TEST = 0xB71,
			NORMALIZE = 0xBA1, DITHER = 0xBD0, BLEND = 0xBE2, PERSPECTIVE_CORRECTION_HINT = 0xC50, LINE_SMOOTH_HINT = 0xC52,
			TEXTURE_GEN_S = 0xC60, TEXTURE_GEN_T = 0xC61, UNPACK_ALIGNMENT = 0xCF5, PACK_ROW_LENGTH = 0xD02,
			PACK_ALIGNMENT = 0xD05, MAX_LIGHTS = 0xD31, MAX_TEXTURE_SIZE = 0xD33, VIEWPORT = 0xBA2,
			MODELVIEW_MATRIX = 0xBA6, PROJECTION_MATRIX = 0xBA7, TEXTURE_2D = 0xDE1, NICEST = 0x1102,
			BYTE = 0x1400, UNSIGNED_BYTE = 0x1401, FLOAT = 0x1406, FRONT = 0x404, FRONT_AND_BACK = 0x408,
			AMBIENT = 0x1200, DIFFUSE = 0x1201, SPECULAR = 0x1202, POSITION = 0x1203, EMISSION = 0x1600,
			SHININESS = 0x1601, AMBIENT_AND_DIFFUSE = 0x1602, MODELVIEW = 0x1700, PROJECTION = 0x1701,
			RGB = 0x1907, RGBA = 0x1908, BGR = 0x80E0, BGRA = 0x80E1, S = 0x2000, T = 0x2001,
			TEXTURE_GEN_MODE = 0x2500, OBJECT_LINEAR = 0x2401, OBJECT_PLANE = 0x2501, TEXTURE_MAG_FILTER = 0x2800, TEXTURE_MIN_FILTER = 0x2801, TEXTURE_WRAP_S = 0x2802,
			TEXTURE_WRAP_T = 0x2803, CLAMP = 0x2900, CLIP_PLANE0 = 0x3000, LIGHT0 = 0x4000,
			POLYGON_OFFSET_FILL = 0x8037, VERTEX_ARRAY = 0x8074, NORMAL_ARRAY = 0x8075, TEXTURE_COORD_ARRAY = 0x8078,
			ACCUM = 0x100, LOAD = 0x101, RETURN = 0x102, DEPTH_BUFFER_BIT = 0x100, ACCUM_BUFFER_BIT = 0x200,
			COLOR_BUFFER_BIT = 0x4000;
		public const int GL_NEAREST = 0x2600, GL_LINEAR = 0x2601;
	}

	public partial class GLDevice
	{
		internal const uint GL_FLOAT = GL.FLOAT, GL_LINES = GL.GL_LINES, GL_LINE_STRIP = GL.GL_LINE_STRIP, GL_QUADS = GL.GL_QUADS,
			GL_TRIANGLES = GL.GL_TRIANGLES, GL_TRIANGLE_FAN = GL.GL_TRIANGLE_FAN, GL_TRIANGLE_STRIP = GL.GL_TRIANGLE_STRIP;
	}
}

internal partial class Module1
{
	internal const uint GL_COLOR_BUFFER_BIT = Xceed.Chart.GraphicsGL.GL.COLOR_BUFFER_BIT, GL_DEPTH_BUFFER_BIT = Xceed.Chart.GraphicsGL.GL.DEPTH_BUFFER_BIT,
		GL_DEPTH_TEST = Xceed.Chart.GraphicsGL.GL.DEPTH_TEST, GL_LIGHTING = Xceed.Chart.GraphicsGL.GL.LIGHTING, GL_BLEND = Xceed.Chart.GraphicsGL.GL.BLEND;
	internal const float sqrt2d2 = 0.70710678118654752f;

	// hm and hq: the two-component and three-component InitVector under the names GLPrimitives uses
	internal static unsafe void hm(GLInternalVector* a, float x, float y) { InitVector(a, x, y); }
	internal static unsafe void hq(GLInternalVector* a, float x, float y, float z) { InitVector(a, x, y, z); }
}
