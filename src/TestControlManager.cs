/*
 * Declares a component that has no fields or behaviour of its own.
 */
using UnityEngine;
using UnityEngine.UI;

public class TestControlManager : MonoBehaviour
{
}
