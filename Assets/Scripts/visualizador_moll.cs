/*
 * An empty component that declares no members at all.
 */
using UnityEngine;

public class visualizador_moll : MonoBehaviour
{
}
