/*
 * Gives read access to one element of a native descriptor array by keeping the owning collection
 * and an index, and reading each value straight out of that array's memory on every property get.
 */
namespace Autodesk.AutoCAD.DatabaseServices;

[global::Autodesk.AutoCAD.Runtime.Wrapper("AcDbBlkParamPropertyDescriptor")]
public class BlockParameterPropertyDescriptor
{
	private BlockParameterPropertyDescriptorCollection m_col;

	private int m_index;

	/// <summary>
	/// Each element spans 88 bytes from the address held in the array object's first eight bytes,
	/// so index 2 starts 176 bytes in; the other properties add fixed offsets to that start.
	/// </summary>
	public unsafe string PropertyName => new string(global::Module1.GetStringBuffer(m_index * 88L + *(long*)m_col.GetImpObj()));

	public unsafe string ConnectionName => new string(global::Module1.GetStringBuffer(m_index * 88L + *(long*)m_col.GetImpObj() + 16));

	public unsafe string PropertyDescription => new string(global::Module1.GetStringBuffer(m_index * 88L + *(long*)m_col.GetImpObj() + 40));

	public unsafe global::System.Array ValueSetValues => global::Module1.EvalVariantArrayToObjectArray(m_index * 88L + *(long*)m_col.GetImpObj() + 56);

	internal BlockParameterPropertyDescriptor(BlockParameterPropertyDescriptorCollection col, int index)
	{
		m_col = col;
		m_index = index;
	}
}
