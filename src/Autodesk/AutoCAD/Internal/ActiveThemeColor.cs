/*
 * Reads the host's current color theme and exposes it as WinForms colors and a three-value enum,
 * and lets managed code subscribe to theme changes. The color properties are static and ask
 * Module1 for a theme element on every read, so nothing is cached. The change event lives on the
 * single object returned by Instance(), and internal code raises it through FireColorThemeChanged.
 */
using System;
using System.Collections.Generic;

using System.Drawing;
using Autodesk.AutoCAD.Colors;

namespace Autodesk.AutoCAD.Internal
{
	public sealed class ActiveThemeColor
	{
        static ActiveThemeColor m_this = null;

        private unsafe ActiveThemeColor() 
        { 
        }

        /// <summary>
        /// Returns one shared object, created on the first call. The constructor is private, so
        /// this is the only way to reach the ColorThemeChanged event.
        /// </summary>
        public static ActiveThemeColor Instance() 
        {
            if (m_this == null) m_this = new ActiveThemeColor();
            return m_this;
        }

        public static unsafe System.Drawing.Color PaletteBackground
        {
            get
            {
		        // The native value is cast to a signed int and passed to Color.FromArgb, so its
		        // top byte becomes alpha. For example, 0xFF336699 gives an opaque color with R
		        // 0x33, G 0x66 and B 0x99.
		        int c = (int)Module1.GetThemeColor(Module1.GetColorTheme(), CAcColorTheme.AcThemeElement.eGeneral_PaletteBackground);
                return System.Drawing.Color.FromArgb(c);
            }
        }

        public static unsafe System.Drawing.Color InspectorItem
        {
            get
            {
                int c = (int)Module1.GetThemeColor(Module1.GetColorTheme(), CAcColorTheme.AcThemeElement.eProperty_Item);
                return System.Drawing.Color.FromArgb(c);
            }
        }

        public static unsafe System.Drawing.Color InspectorBGHighlight
        {
            get
            {
                int c = (int)Module1.GetThemeColor(Module1.GetColorTheme(), CAcColorTheme.AcThemeElement.eProperty_BackgroundHighlight);
                return System.Drawing.Color.FromArgb(c);
            }
        }

        //Color Theme Event
        private ColorThemeChangedEventHandler m_ColorThemeChangedEvent;

        public static ColorThemeEnum CurrentTheme
        {
            get
            {
                // Dark is the starting value, so any native theme outside the three handled cases
                // is reported as Dark.
                ColorThemeEnum theme = ColorThemeEnum.Dark;
                AcColorThemeEnum actheme = Module1.GetCurrentColorTheme();
                switch (actheme)
                {
                    case AcColorThemeEnum.AcUiThemeDark:
                        theme = ColorThemeEnum.Dark;
                        break;
                    case AcColorThemeEnum.AcUiThemeLight:
                        theme = ColorThemeEnum.Light;
                        break;
                    // The Eos native theme is reported as User.
                    case AcColorThemeEnum.AcUiThemeEos:
                        theme = ColorThemeEnum.User;
                        break;
                    default:
                        break;
                }
                return theme;
            }
        }

        public event ColorThemeChangedEventHandler ColorThemeChanged
        {
            add
            {

                // Combine and Remove replace the field with a new delegate. Removing the last
                // handler leaves the field null, which is what FireColorThemeChanged tests.
                m_ColorThemeChangedEvent =
                    (ColorThemeChangedEventHandler)Delegate.Combine(m_ColorThemeChangedEvent, value);
            }
            remove
            {
                m_ColorThemeChangedEvent =
                    (ColorThemeChangedEventHandler)Delegate.Remove(m_ColorThemeChangedEvent, value);
            }
        }

        /// <summary>
        /// Does nothing when there are no subscribers. Otherwise it calls them with this object as
        /// sender and an empty EventArgs.
        /// </summary>
        internal void FireColorThemeChanged()
        {
            if (m_ColorThemeChangedEvent != null)
            {
                EventArgs e = new EventArgs();
                m_ColorThemeChangedEvent(this, e);
			}
		}
	}
}
