namespace Evlelia
{

/// <summary>
/// A value kept in memory in encrypted form, read and written through value.
/// </summary>
public interface ICryptValue<T>
{
	T value { get; set; }
}

}
