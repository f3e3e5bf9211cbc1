/*
 * One row of the four-column wipe report: the file or folder name, its total file count, the wiped
 * file count and a status, all kept as display text.
 */
namespace DataWipe
{
	public class Tab4Table
	{
		public string FirstColumn { get; set; } = "";

		public string SecondColumn { get; set; } = "";

		public string ThirdColumn { get; set; } = "";

		public string ForthColumn { get; set; } = "";

		public Tab4Table() { }

		public Tab4Table(string FirstColumn, string SecondColumn, string ThirdColumn, string ForthColumn)
		{
			this.FirstColumn = FirstColumn;
			this.SecondColumn = SecondColumn;
			this.ThirdColumn = ThirdColumn;
			this.ForthColumn = ForthColumn;
		}
	}
}
