/*
 * Declares two shapes, where CIRCLE is 0 and so is the default value.
 */
namespace Com.LuisPedroFonseca.ProCamera2D
{
	public enum TriggerShape
	{
		CIRCLE,
		RECTANGLE
	}
}
