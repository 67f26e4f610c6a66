/*
 * An empty component with no data and no behaviour.
 */
using UnityEngine;

public class visualizador_zeiss : MonoBehaviour
{
}
