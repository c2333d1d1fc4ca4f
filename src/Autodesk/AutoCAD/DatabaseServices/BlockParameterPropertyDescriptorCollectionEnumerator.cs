/*
 * Walks a descriptor collection by index, starting just before the first item; MoveNext advances
 * and then compares with Count, and Current reads from the collection each time, throwing
 * InvalidOperationException before the first MoveNext or once past the end.
 */
using System.Collections;
using System;

namespace Autodesk.AutoCAD.DatabaseServices;

internal sealed class BlockParameterPropertyDescriptorCollectionEnumerator : global::System.Collections.IEnumerator
{
	private BlockParameterPropertyDescriptorCollection m_col;

	private int m_i;

	public object Current
	{
		get
		{
			int index = m_i;
			if (index >= 0)
			{
				int current = index;
				if (current < m_col.Count)
				{
					return m_col[current];
				}
			}
			throw new global::System.InvalidOperationException();
		}
	}

	protected internal BlockParameterPropertyDescriptorCollectionEnumerator(BlockParameterPropertyDescriptorCollection collection)
	{
		m_col = collection;
		m_i = -1;
	}

	public bool MoveNext()
	{
		m_i++;
		return m_i < m_col.Count;
	}

	public void Reset()
	{
		m_i = -1;
	}
}
