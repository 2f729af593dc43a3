/*
 * Declares five shader choices, numbered implicitly from Fade (0) to Blinds (4).
 */
namespace Com.LuisPedroFonseca.ProCamera2D
{
	public enum TransitionsFXShaders
	{
		Fade,
		Circle,
		Shutters,
		Wipe,
		Blinds
	}
}
