/*
 * Declares two axes, where Horizontal is 0 and Vertical is 1.
 */
namespace Com.LuisPedroFonseca.ProCamera2D
{
	public enum TransitionFXDirection
	{
		Horizontal,
		Vertical
	}
}
