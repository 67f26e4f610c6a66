/// <summary>
/// Adds nothing to finger_controller: it turns and resets the model as finger_controller does.
/// </summary>
public class visualizador_finger_controller : TouchScript.Behaviors.Visualizer.finger_controller
{
}
