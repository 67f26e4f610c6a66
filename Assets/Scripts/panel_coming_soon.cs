/*
 * An empty component with no fields or behaviour.
 */
using UnityEngine;

public class panel_coming_soon : MonoBehaviour
{
}
