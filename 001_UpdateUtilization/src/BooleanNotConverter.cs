/*
 * Hands BooleanConverter<string> the strings "False" and "True", in that order.
 */
namespace UpdateUtilization
{
	public class BooleanNotConverter : BooleanConverter<string>
	{
		public BooleanNotConverter() :
			base("False", "True")
		{ }
	}
}
