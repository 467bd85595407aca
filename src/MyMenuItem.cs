/*
 * Makes the highlight flag publicly settable so an owning control can drive it.
 */
namespace Fluent
{
	public class MyMenuItem : MenuItem
	{
		new public bool IsHighlighted
		{
			get
			{
				return base.IsHighlighted;
			}
			set
			{
				base.IsHighlighted = value;
			}
		}
	}
}
