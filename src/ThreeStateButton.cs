/*
 * An empty behaviour: it declares no fields or methods.
 */
using UnityEngine;

public class ThreeStateButton : MonoBehaviour
{
}
