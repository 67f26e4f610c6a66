/// <summary>
/// An enum with two values, Full and Focused.
/// </summary>
public enum visualizador_game_options {
	Full,
	Focused
}
