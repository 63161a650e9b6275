// Stand-in for the pooling toolkit's PoolableObject: the marker component of pooled objects.
using UnityEngine;

public class PoolableObject : MonoBehaviour
{
}
