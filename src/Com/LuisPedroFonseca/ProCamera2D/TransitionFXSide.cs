/*
 * Declares four sides, numbered implicitly from Left (0) to Down (3).
 */
namespace Com.LuisPedroFonseca.ProCamera2D
{
	public enum TransitionFXSide
	{
		Left,
		Right,
		Up,
		Down
	}
}
