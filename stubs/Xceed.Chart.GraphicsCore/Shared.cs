// Stand-in for the chart engine (see README.md): the caches of device objects (textures, fonts) of
// Xceed.Chart.GraphicsCore: a slow (string) key maps to a fast (number) key, objects not used since the
// last sweep are disposed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

namespace Xceed.Chart.GraphicsCore
{
    public class SharedObject : IDisposable
    {
        public virtual void Dispose() { }
        public virtual void ClearDeviceSpecificResources() { }
        public virtual void CreateDeviceSpecificResources() { }
        public virtual bool IsObjectCompatibleWithDevice() { return true; }
    }

    public class SharedFont : SharedObject
    {
        public Font m_Font;
        protected readonly string m_sFamily;
        protected readonly float m_fEmSize;
        protected readonly FontStyle m_Style;
        protected readonly GraphicsUnit m_Unit;
        protected readonly byte m_nCharSet;
        protected readonly bool m_bVertical;

        public SharedFont(float fScale, string sFamily, float fEmSize, FontStyle style, GraphicsUnit unit, byte nCharSet, bool bVertical)
        {
            m_sFamily = sFamily; m_fEmSize = fEmSize; m_Style = style; m_Unit = unit; m_nCharSet = nCharSet; m_bVertical = bVertical;
            m_Font = new Font(sFamily, fEmSize * fScale, style, unit, nCharSet, bVertical);
        }
        public int GetHeight() { return (int)Math.Ceiling(m_Font.GetHeight()); }
        public int GetDescent()
        {
            FontFamily ff = m_Font.FontFamily;
            return (int)Math.Ceiling(m_Font.GetHeight() * ff.GetCellDescent(m_Font.Style) / ff.GetLineSpacing(m_Font.Style));
        }
        public virtual void ScaleFont(float fScale, Graphics g)
        {
            m_Font?.Dispose();
            m_Font = new Font(m_sFamily, m_fEmSize * fScale, m_Style, m_Unit, m_nCharSet, m_bVertical);
        }
    }

    public class SharedObjectCollection : IDisposable
    {
        protected GraphicsDeviceBase m_GraphicsDevice;
        protected readonly Dictionary<string, long> m_SlowToFast = new Dictionary<string, long>();
        protected readonly Dictionary<long, SharedObject> m_Objects = new Dictionary<long, SharedObject>();
        readonly HashSet<long> m_Used = new HashSet<long>();
        long m_nNextKey = 1;

        public SharedObjectCollection(GraphicsDeviceBase pDevice) { m_GraphicsDevice = pDevice; }
        public ICollection<string> SlowKeys { get { return m_SlowToFast.Keys; } }

        public SharedObject GetObjectFromFastKey(long nKey)
        {
            SharedObject o;
            if (nKey == 0 || !m_Objects.TryGetValue(nKey, out o)) return null;
            m_Used.Add(nKey);
            return o;
        }
        public long GetFastKeyFromSlowKey(string sKey)
        {
            long n;
            return sKey != null && m_SlowToFast.TryGetValue(sKey, out n) ? n : 0;
        }
        public long AddObject(string sKey, SharedObject o)
        {
            long n = m_nNextKey++;
            m_SlowToFast[sKey] = n;
            m_Objects[n] = o;
            m_Used.Add(n);
            return n;
        }
        public void Clear()
        {
            foreach (SharedObject o in m_Objects.Values) o.Dispose();
            m_Objects.Clear(); m_SlowToFast.Clear(); m_Used.Clear();
        }
        public void Dispose() { Clear(); }
        public void DisposeUnusedObjects() { Remove(n => !m_Used.Contains(n)); m_Used.Clear(); }
        public void ClearDeviceSpecificResources() { foreach (SharedObject o in m_Objects.Values) o.ClearDeviceSpecificResources(); }
        public void CreateDeviceSpecificResources() { foreach (SharedObject o in m_Objects.Values) o.CreateDeviceSpecificResources(); }
        public void ClearIncompatibleResources() { Remove(n => !m_Objects[n].IsObjectCompatibleWithDevice()); }

        void Remove(Predicate<long> match)
        {
            List<long> gone = new List<long>();
            foreach (long n in m_Objects.Keys) if (match(n)) gone.Add(n);
            foreach (long n in gone)
            {
                m_Objects[n].Dispose();
                m_Objects.Remove(n);
                foreach (KeyValuePair<string, long> kv in new List<KeyValuePair<string, long>>(m_SlowToFast))
                    if (kv.Value == n) m_SlowToFast.Remove(kv.Key);
            }
        }
    }

    public class SlowKeySharedObjectCollection : SharedObjectCollection
    {
        public SlowKeySharedObjectCollection(GraphicsDeviceBase pDevice) : base(pDevice) { }
        public SharedObject GetObjectFromSlowKey(string sKey) { return GetObjectFromFastKey(GetFastKeyFromSlowKey(sKey)); }
    }

    public class SharedFontCollection : IDisposable
    {
        protected GraphicsDeviceBase m_GraphicsDevice;
        readonly SlowKeySharedObjectCollection m_Fonts;

        public SharedFontCollection(GraphicsDeviceBase pDevice) { m_GraphicsDevice = pDevice; m_Fonts = new SlowKeySharedObjectCollection(pDevice); }

        protected virtual SharedFont CreateSharedFont(string sFamily, float fEmSize, FontStyle style, GraphicsUnit unit, byte nCharSet, bool bVertical)
        {
            return new SharedFont(m_GraphicsDevice.m_fScale2DObjects, sFamily, fEmSize, style, unit, nCharSet, bVertical);
        }
        public SharedFont GetSharedFont(TextBase t)
        {
            Font f = t.m_Font;
            string sKey = f.Name + ":" + f.Size + ":" + f.Style + ":" + f.Unit + ":" + f.GdiCharSet + ":" + f.GdiVerticalFont;
            SharedFont sf = (SharedFont)m_Fonts.GetObjectFromSlowKey(sKey);
            if (sf == null)
            {
                sf = CreateSharedFont(f.Name, f.Size, f.Style, f.Unit, f.GdiCharSet, f.GdiVerticalFont);
                m_Fonts.AddObject(sKey, sf);
            }
            return sf;
        }
        public void Recreate2DFonts(float fScale)
        {
            foreach (string sKey in new List<string>(m_Fonts.SlowKeys))
                ((SharedFont)m_Fonts.GetObjectFromSlowKey(sKey)).ScaleFont(fScale, m_GraphicsDevice.m_Graphics);
        }
        public void Clear() { m_Fonts.Clear(); }
        public void Dispose() { m_Fonts.Dispose(); }
        public void DisposeUnusedObjects() { m_Fonts.DisposeUnusedObjects(); }
        public void ClearDeviceSpecificResources() { m_Fonts.ClearDeviceSpecificResources(); }
        public void CreateDeviceSpecificResources() { m_Fonts.CreateDeviceSpecificResources(); }
        public void ClearIncompatibleResources() { m_Fonts.ClearIncompatibleResources(); }
    }
}
