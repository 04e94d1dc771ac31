// The library's own value types that its code walks through pointers, and the Win32
// structures of GL's imports (Windows layouts).
using System;
using System.Runtime.InteropServices;

namespace Xceed.Chart.GraphicsGL
{
	/// <summary>
	/// Sequential layout keeps x, y and z in their declared order, so code that walks these values
	/// through pointers can treat them as consecutive floats.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct GLInternalVector { public float x, y, z; }

	[StructLayout(LayoutKind.Sequential)]
	public struct GLInternalVector2D { public float x, y; }

	/// <summary>
	/// Four floats in red, green, blue, alpha order, matching the float layout of an RGBA colour.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct GLInternalColor { public float Red, Green, Blue, Alpha; }

	// a x + b y + c z + d = 0
	[StructLayout(LayoutKind.Sequential)]
	public struct GLPlane { public float a, b, c, d; }

	public struct GLSmoothBarRenderInfo
	{
		public float fIncrementAngle, fEdgeWidth, fTopEdgeHeight, fBottomEdgeHeight;
		public float fLeftMajorLine, fRightMajorLine, fLeftMinorLine, fRightMinorLine;
		public float fBottomMajorLine, fTopMajorLine, fBottomMinorLine, fTopMinorLine;
		public float fFrontMajorLine, fBackMajorLine, fFrontMinorLine, fBackMinorLine;
	}

	public struct GLEdgeBarRenderInfo
	{
		public float m_fEdgeSize, m_fTopHeight, m_fBottomHeight;
		public float m_fLeftPosX, m_fRightPosX, m_fLeftEdgePosX, m_fRightEdgePosX;
		public float m_fBottomPosY, m_fTopPosY, m_fBottomEdgePosY, m_fTopEdgePosY;
		public float m_fFrontPosZ, m_fBackPosZ, m_fFrontEdgePosZ, m_fBackEdgePosZ;
	}

	// a part of the unit sphere between two longitudes (theta) and two latitudes (phi)
	public struct GLSphereSegment { public float startTheta, endTheta, startPhi, endPhi; }

	public struct GLIntersectedPrimitiveInfo
	{
		public float x1, x2, y1, y2, z1, z2;
		public GLInternalVector v_defined, i_defined;
	}

	public struct GLIntersectedPyramidInfo { public float x1, x2, x3, x4, y1, y2, z1, z2, z3, z4, n1, n2, m1, m2; }

	// only ever handled through pointers
	public struct GLJitterOffsetManager { }
	public struct GLColorConverter { }
	public struct GLSelectContext { }

	/// <summary>
	/// Names the two rendering passes, opaque and alpha.
	/// </summary>
	public enum RenderPass { OpaquePass, AlphaPass }

	/// <summary>
	/// Mirrors the Win32 PIXELFORMATDESCRIPTOR field for field. The order and widths must match
	/// exactly, because the structure is passed to native pixel-format calls.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct PIXELFORMATDESCRIPTOR
	{
		public ushort nSize, nVersion;
		public uint dwFlags;
		public byte iPixelType, cColorBits, cRedBits, cRedShift, cGreenBits, cGreenShift, cBlueBits, cBlueShift,
			cAlphaBits, cAlphaShift, cAccumBits, cAccumRedBits, cAccumGreenBits, cAccumBlueBits, cAccumAlphaBits,
			cDepthBits, cStencilBits, cAuxBuffers, iLayerType, bReserved;
		public uint dwLayerMask, dwVisibleMask, dwDamageMask;
	}

	[StructLayout(LayoutKind.Sequential)]
	public struct LOGPALETTE
	{
		public ushort palVersion, palNumEntries;
		/// <summary>
		/// When marshalled, the entries are sent as an inline block of exactly 1024 bytes, as the
		/// native layout requires.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 1024)]
		public byte[] palPalEntry;	// 256 x {red, green, blue, flags}
	}
}

/// <summary>
/// These Win32 structures are declared outside the namespace and, apart from the text metric, are
/// internal to the assembly.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
internal struct tagRECT { public int left, top, right, bottom; }

[StructLayout(LayoutKind.Sequential)]
internal struct tagSIZE { public int cx, cy; }

/// <summary>
/// Blue comes first, in the byte order of the Win32 RGBQUAD.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
internal struct tagRGBQUAD { public byte rgbBlue, rgbGreen, rgbRed, rgbReserved; }

/// <summary>
/// Lays out the bitmap header fields inline, followed by a single colour entry, matching the native
/// BITMAPINFO with its header embedded.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
internal struct tagBITMAPINFO
{
	public uint biSize;
	public int biWidth, biHeight;
	public ushort biPlanes, biBitCount;
	public uint biCompression, biSizeImage;
	public int biXPelsPerMeter, biYPelsPerMeter;
	public uint biClrUsed, biClrImportant;
	public tagRGBQUAD bmiColors;
}

/// <summary>
/// The ANSI window class. Its menu and class names are raw pointers to null-terminated byte
/// strings, which must stay valid for as long as the native side reads them.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
internal unsafe struct tagWNDCLASSA
{
	public uint style;
	public IntPtr lpfnWndProc;
	public int cbClsExtra, cbWndExtra;
	public IntPtr hInstance, hIcon, hCursor, hbrBackground;
	public sbyte* lpszMenuName, lpszClassName;
}

/// <summary>
/// The ANSI variant of the text metric, in which character codes are single bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public struct tagTEXTMETRICA
{
	public int tmHeight, tmAscent, tmDescent, tmInternalLeading, tmExternalLeading, tmAveCharWidth, tmMaxCharWidth,
		tmWeight, tmOverhang, tmDigitizedAspectX, tmDigitizedAspectY;
	public byte tmFirstChar, tmLastChar, tmDefaultChar, tmBreakChar, tmItalic, tmUnderlined, tmStruckOut, tmPitchAndFamily, tmCharSet;
}

/// <summary>
/// One kerning pair: the two character codes and the spacing adjustment to apply between them.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
internal struct tagKERNINGPAIR { public ushort wFirst, wSecond; public int iKernAmount; }
