/// <summary>
/// The paw mode SetMode asks for; Game sends true and Record sends false.
/// </summary>
public enum ToyPawMode
{
	Record,
	Game,
}
