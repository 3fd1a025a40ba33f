/*
 * Stores values only as TCrypt structs: every write, the constructors' included, goes through the
 * indexer, which builds a fresh TCrypt from default and sets its value, and every read decodes one
 * element.
 */
using System.Collections;
using System.Collections.Generic;

namespace Evlelia
{

/// <summary>
/// An array of encrypted values (TCrypt) read and written as plain values (T).
/// </summary>
public class CryptArray<TCrypt, T> : IEnumerable<T> where TCrypt : struct, ICryptValue<T>
{
	private TCrypt[]	f_values;
	
	public CryptArray(int size)
	{
		f_values = new TCrypt[size];
		for (int i = 0; i < size; i ++)
		{
			this[i] = default(T);
		}
	}
	public CryptArray(T[] values)
	{
		f_values = new TCrypt[values.Length];
		for (int i = 0; i < values.Length; i ++)
		{
			this[i] = values[i];
		}
	}
	
	public T this[int index]
	{
		get { return f_values[index].value; }
		set
		{
			TCrypt v = default(TCrypt);
			v.value = value;
			f_values[index] = v;
		}
	}
	
	public int Length
	{
		get { return f_values.Length; }
	}
	
	/// <summary>
	/// Copies the stored structs as they are, with no decoding; the target needs room from index
	/// on, or the array copy throws.
	/// </summary>
	public void CopyTo(CryptArray<TCrypt, T> array, int index)
	{
		f_values.CopyTo(array.f_values, index);
	}
	
	public IEnumerator<T> GetEnumerator()
	{
		for (int i = 0; i < f_values.Length; i ++)
		{
			yield return f_values[i].value;
		}
	}
	IEnumerator IEnumerable.GetEnumerator()
	{
		return GetEnumerator();
	}
}

}
