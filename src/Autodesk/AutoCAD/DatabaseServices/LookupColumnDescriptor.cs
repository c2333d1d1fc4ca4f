/*
 * Exposes the fields of a native lookup column descriptor as read/write properties; each getter
 * and setter passes the pointer from GetImpObj to a Module1 helper, so no value is cached on the
 * managed side and every read reflects the native object.
 */
using Autodesk.AutoCAD.Runtime;
using System;

namespace Autodesk.AutoCAD.DatabaseServices;

[global::Autodesk.AutoCAD.Runtime.Wrapper("AcDbLookupColumnDesc")]
public class LookupColumnDescriptor : global::Autodesk.AutoCAD.Runtime.RXObject
{
	public unsafe uint ConnectableId
	{
		get
		{
			return global::Module1.GetConnectableId(GetImpObj());
		}
		set
		{
			global::Module1.SetConnectableId(GetImpObj(), value);
		}
	}

	/// <summary>
	/// Stored natively as an AcDbEvalVariant type code; the setter casts the short straight to that
	/// enum, so the caller must pass a value the native type understands.
	/// </summary>
	public unsafe short PropertyType
	{
		get
		{
			return (short)global::Module1.GetPropertyType(GetImpObj());
		}
		set
		{
			global::Module1.SetPropertyType(GetImpObj(), (global::AcDbEvalVariant.Type)value);
		}
	}

	/// <summary>
	/// Converted by plain casts between the managed UnitsType and the native descriptor's
	/// UnitsType, so both enums must keep the same numeric values.
	/// </summary>
	public unsafe UnitsType PropertyUnits
	{
		get
		{
			return (UnitsType)global::Module1.GetPropertyUnits(GetImpObj());
		}
		set
		{
			global::Module1.SetPropertyUnits(GetImpObj(), (global::AcDbBlkParamPropertyDescriptor.UnitsType)value);
		}
	}

	public unsafe bool IsOutputColumn
	{
		get
		{
			return global::Module1.GetIsOutputColumn(GetImpObj());
		}
		set
		{
			global::Module1.SetIsOutputColumn(GetImpObj(), value);
		}
	}

	public unsafe bool IsInvertible
	{
		get
		{
			return global::Module1.GetIsInvertible(GetImpObj());
		}
		set
		{
			global::Module1.SetIsInvertible(GetImpObj(), value);
		}
	}

	internal unsafe global::AcDbLookupColumnDesc* GetImpObj()
	{
		return (global::AcDbLookupColumnDesc*)base.UnmanagedObject.ToPointer();
	}

	protected internal LookupColumnDescriptor(System.IntPtr unmanagedObjPtr, bool autoDelete)
		: base(unmanagedObjPtr, autoDelete)
	{
	}
}
