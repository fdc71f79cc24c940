/*
 * Plain name and code pair with no logic.
 */
namespace BriviRen.Common.Promotion
{
	public class KindBonus
	{
		private string name;

		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		public string Code { get; set; }
	}
}
