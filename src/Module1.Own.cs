using System.Runtime.InteropServices;

/// <summary>
/// This library's own native helpers: the combo box implementations behind the managed pickers,
/// the field accessors of the lookup column descriptor and the evaluation value conversion.
/// </summary>
internal partial class Module1
{
	/// <summary>
	/// Builds the native combo in block and links it back to its managed control through a GC
	/// handle in the block's first eight bytes.
	/// </summary>
	internal static unsafe T* ComboBoxImpl_ctor<T>(T* block, object owner) where T : unmanaged
	{
		*(long*)block = GCHandle.ToIntPtr(GCHandle.Alloc(owner)).ToInt64();
		CreateNativeComboBox((CWnd*)block);
		return block;
	}

	internal static unsafe TrueColorPickerImpl* TrueColorPickerImpl_ctor(TrueColorPickerImpl* block, Autodesk.AutoCAD.Internal.TrueColorPicker owner)
	{
		return ComboBoxImpl_ctor(block, owner);
	}

	internal static unsafe LineWeightPickerImpl* LineWeightPickerImpl_ctor(LineWeightPickerImpl* block, Autodesk.AutoCAD.Internal.LineWeightPicker owner)
	{
		return ComboBoxImpl_ctor(block, owner);
	}

	internal static unsafe OwnerDrawComboBoxImpl* OwnerDrawComboBoxImpl_ctor(OwnerDrawComboBoxImpl* block, Autodesk.AutoCAD.Internal.OwnerDrawComboBox owner)
	{
		return ComboBoxImpl_ctor(block, owner);
	}

	/// <summary>
	/// Frees the GC handle that ComboBoxImpl_ctor put in the block; the caller destroys the combo.
	/// </summary>
	internal static unsafe void ComboBoxImpl_dtor(void* block)
	{
		FreeGcHandle((ComboBoxOwnerHolder*)block);
	}

	/// <summary>
	/// The native combo's selection changed (CBN_SELCHANGE): raised on its managed picker.
	/// </summary>
	internal static unsafe void ComboBoxImpl_OnSelChange(void* block)
	{
		((Autodesk.AutoCAD.Internal.ComboBoxWrapper)GCHandle.FromIntPtr(new System.IntPtr(*(long*)block)).Target).RaiseEvent_SelectionChanged();
	}

	/// <summary>
	/// The native owner-draw combo draws an item on hdc (WM_DRAWITEM); state holds the ODS_ bits,
	/// which DrawItemState shares.
	/// </summary>
	internal static unsafe void OwnerDrawComboBoxImpl_DrawItem(OwnerDrawComboBoxImpl* block, System.IntPtr hdc, int index, System.Drawing.Rectangle bounds, uint state)
	{
		Autodesk.AutoCAD.Internal.COwnerDrawComboBoxWrapper owner = GetOwnerDrawComboBoxWrapper((OwnerDrawComboBoxWrapperHolder*)block);
		using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromHdc(hdc))
			owner.RaiseEvent_DrawItem(graphics, owner.Font, bounds, index, (System.Windows.Forms.DrawItemState)state);
	}

	/// <summary>
	/// The native owner-draw combo asks for an item's height (WM_MEASUREITEM) and gets it back.
	/// </summary>
	internal static unsafe int OwnerDrawComboBoxImpl_MeasureItem(OwnerDrawComboBoxImpl* block, System.IntPtr hdc, int index, int itemHeight)
	{
		using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromHdc(hdc))
			return GetOwnerDrawComboBoxWrapper((OwnerDrawComboBoxWrapperHolder*)block).RaiseEvent_MeasureItem(graphics, index, itemHeight);
	}

	/// <summary>
	/// True inside the host application, where its main window exists; false in a designer, where
	/// the controls stay plain placeholders.
	/// </summary>
	internal static unsafe bool InAcad()
	{
		return AcedLayerUtilities.adsw_acadMainWnd() != null;
	}

	/// <summary>
	/// 0x1000 is ODS_COMBOBOXEDIT: the item being drawn is the combo box's edit field.
	/// </summary>
	internal static bool IsInEdit(uint state)
	{
		return (state & 0x1000u) != 0;
	}

	/// <summary>
	/// Themed drawing is used when the host draws its controls with visual styles.
	/// </summary>
	internal static bool VistaTheme()
	{
		return IsAppThemed() != 0;
	}

	internal static unsafe uint GetConnectableId(AcDbLookupColumnDesc* desc)
	{
		return desc->connectableId;
	}

	internal static unsafe void SetConnectableId(AcDbLookupColumnDesc* desc, uint value)
	{
		desc->connectableId = value;
	}

	internal static unsafe AcDbEvalVariant.Type GetPropertyType(AcDbLookupColumnDesc* desc)
	{
		return desc->propertyType;
	}

	internal static unsafe void SetPropertyType(AcDbLookupColumnDesc* desc, AcDbEvalVariant.Type value)
	{
		desc->propertyType = value;
	}

	internal static unsafe AcDbBlkParamPropertyDescriptor.UnitsType GetPropertyUnits(AcDbLookupColumnDesc* desc)
	{
		return desc->propertyUnits;
	}

	internal static unsafe void SetPropertyUnits(AcDbLookupColumnDesc* desc, AcDbBlkParamPropertyDescriptor.UnitsType value)
	{
		desc->propertyUnits = value;
	}

	internal static unsafe bool GetIsOutputColumn(AcDbLookupColumnDesc* desc)
	{
		return desc->isOutputColumn != 0;
	}

	internal static unsafe void SetIsOutputColumn(AcDbLookupColumnDesc* desc, bool value)
	{
		desc->isOutputColumn = value ? (byte)1 : (byte)0;
	}

	internal static unsafe bool GetIsInvertible(AcDbLookupColumnDesc* desc)
	{
		return desc->isInvertible != 0;
	}

	internal static unsafe void SetIsInvertible(AcDbLookupColumnDesc* desc, bool value)
	{
		desc->isInvertible = value ? (byte)1 : (byte)0;
	}

	/// <summary>
	/// Converts the native array of evaluation values at address into managed values: doubles,
	/// ints, shorts, strings, points as double[3], and null for an empty value.
	/// </summary>
	internal static unsafe global::System.Array EvalVariantArrayToObjectArray(long address)
	{
		AcArray* array = (AcArray*)address;
		object[] result = new object[array->logicalLength];
		AcDbEvalVariant* items = (AcDbEvalVariant*)array->items;
		for (int i = 0; i < result.Length; i++)
		{
			AcDbEvalVariant* v = items + i;
			switch (v->type)
			{
				case AcDbEvalVariant.Type.Double:
					result[i] = v->doubleValue;
					break;
				case AcDbEvalVariant.Type.Int:
					result[i] = v->intValue;
					break;
				case AcDbEvalVariant.Type.Short:
					result[i] = v->shortValue;
					break;
				case AcDbEvalVariant.Type.String:
					result[i] = new string(v->stringValue);
					break;
				case AcDbEvalVariant.Type.Point:
					result[i] = new double[] { v->x, v->y, v->z };
					break;
			}
		}
		return result;
	}
}
