/*
 * Declares an empty Unity component with no fields or behaviour.
 */
using UnityEngine;
using TMPro;

public class DropdownFilter : MonoBehaviour
{
}
