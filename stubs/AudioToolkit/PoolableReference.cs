// Stand-in for the pooling toolkit's PoolableReference<T>: a reference that is null once its object is gone.
using UnityEngine;

public class PoolableReference<T> where T : Component
{
	private readonly T _reference;

	public PoolableReference(T reference)
	{
		_reference = reference;
	}

	public T Get()
	{
		return _reference ? _reference : null;
	}
}
