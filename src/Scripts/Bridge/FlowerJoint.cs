using UnityEngine;

public class FlowerJoint : MonoBehaviour
{
}
