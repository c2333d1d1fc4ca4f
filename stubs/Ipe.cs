// Stand-in for the host's in-place text editor helpers (copying and destroying its native
// states), its resource module and icons, its date helpers, string buffers, visual style sets
// and colour themes.
using System;
using System.Collections.Generic;

namespace StandIn
{
    public static unsafe partial class Host
    {
        /// <summary>The host's resource module; zero until Start.</summary>
        public static IntPtr ResourceModule;
        /// <summary>The icons in the resource module, by resource id (icon handles).</summary>
        public static readonly Dictionary<uint, IntPtr> ResourceIcons = new Dictionary<uint, IntPtr>();
        public static readonly List<IntPtr> DestroyedIcons = new List<IntPtr>();
        private static readonly Dictionary<AcColorThemeEnum, IntPtr> themes = new Dictionary<AcColorThemeEnum, IntPtr>();
        private static AcColorThemeEnum currentTheme = AcColorThemeEnum.AcUiThemeDark;

        /// <summary>Sets the ARGB colours (palette background, inspector item, inspector highlight) of a theme (0 dark, 1 light, 2 the user's).</summary>
        public static void SetThemeColors(int theme, uint paletteBackground, uint inspectorItem, uint inspectorHighlight)
        {
            CAcColorTheme* colors = Theme((AcColorThemeEnum)theme);
            colors->colors[0] = paletteBackground;
            colors->colors[1] = inspectorItem;
            colors->colors[2] = inspectorHighlight;
        }

        /// <summary>Switches the host to another colour theme and tells the library.</summary>
        public static void SwitchColorTheme(int theme)
        {
            currentTheme = (AcColorThemeEnum)theme;
            Module1.acmgdColorThemeChangedEvent();
        }

        internal static AcColorThemeEnum CurrentColorTheme => currentTheme;

        internal static CAcColorTheme* Theme(AcColorThemeEnum theme)
        {
            if (!themes.TryGetValue(theme, out IntPtr colors))
                themes[theme] = colors = NewObject("CAcColorTheme", sizeof(CAcColorTheme));
            return (CAcColorTheme*)colors;
        }
    }
}

internal partial class Module1
{
	internal static unsafe IPESettings* CopyIPESettings(IPESettings* target, IPESettings* source)
	{
		*target = *source;
		return target;
	}

	internal static unsafe IPECharState* CopyIPECharState(IPECharState* target, IPECharState* source)
	{
		*target = *source;
		return target;
	}

	/// <summary>Copies the state with copies of the character and paragraph states it owns.</summary>
	internal static unsafe IPEState* CopyIPEState(IPEState* target, IPEState* source)
	{
		*target = *source;
		if (source->charState != null)
		{
			target->charState = (IPECharState*)@new((ulong)sizeof(IPECharState));
			*target->charState = *source->charState;
		}
		if (source->paraState != null)
		{
			target->paraState = (IPEParaState*)@new((ulong)sizeof(IPEParaState));
			*target->paraState = *source->paraState;
		}
		return target;
	}

	/// <summary>Frees the character and paragraph states the state owns (not the state itself).</summary>
	internal static unsafe void DestroyIPEState(IPEState* state)
	{
		if (state->charState != null)
			delete(state->charState);
		if (state->paraState != null)
			delete(state->paraState);
		state->charState = null;
		state->paraState = null;
	}

	internal static unsafe HINSTANCE__* acedGetAcadResourceInstance() => (HINSTANCE__*)StandIn.Host.ResourceModule;

	/// <summary>Loads an icon (type 1) of the module by integer resource id; null when it has none.</summary>
	internal static unsafe void* LoadImageW(HINSTANCE__* module, char* name, uint type, int cx, int cy, uint flags)
	{
		if (module == null || new IntPtr(module) != StandIn.Host.ResourceModule || type != 1)
			return null;
		return StandIn.Host.ResourceIcons.TryGetValue((uint)name, out IntPtr icon) ? icon.ToPointer() : null;
	}

	internal static unsafe int DestroyIcon(HICON__* icon)
	{
		StandIn.Host.DestroyedIcons.Add(new IntPtr(icon));
		return 1;
	}

	internal static unsafe void CopyDate(AcDbDate* date, AcDbDate* other)
	{
		((long*)date)[0] = ((long*)other)[0];
		((long*)date)[1] = ((long*)other)[1];
	}

	internal static unsafe void ResetDate(AcDbDate* date)
	{
		((long*)date)[0] = 0;
		((long*)date)[1] = 0;
	}

	/// <summary>The characters of the string object at address.</summary>
	internal static unsafe char* GetStringBuffer(long address) => *(char**)address;

	internal static unsafe void RemoveAllVisualStyles(AcVisualStyleSet* set)
	{
		if (set->styles != null)
			delete(set->styles);
		set->styles = null;
		set->count = 0;
	}

	internal static unsafe CAcColorTheme* GetColorTheme() => StandIn.Host.Theme(StandIn.Host.CurrentColorTheme);

	internal static unsafe uint GetThemeColor(CAcColorTheme* theme, CAcColorTheme.AcThemeElement element) => theme->colors[(int)element];

	internal static AcColorThemeEnum GetCurrentColorTheme() => StandIn.Host.CurrentColorTheme;
}
