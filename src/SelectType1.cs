/*
 * An empty behaviour: it declares no fields or methods.
 */
using UnityEngine;

public class SelectType1 : MonoBehaviour
{
}
