/*
 * An empty MonoBehaviour, not derived from visualizador_user_interaction.
 */
using UnityEngine;

public class visualizador_user_interaction_limited : MonoBehaviour
{
}
