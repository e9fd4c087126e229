/*
 * Names six text field kinds with explicit values 0 to 5, in declaration order.
 */
namespace AdvancedInspector
{
	public enum TextFieldType
	{
		Standard	= 0,
		Password	= 1,
		Area		= 2,
		Tag			= 3,
		File		= 4,
		Folder		= 5
	}
}
