/*
 * One row of the single-column file and folder list, holding only its displayed title.
 */
namespace DataWipe
{
	public class Tab1Table
	{
		public string Title { get; set; } = "";

		public Tab1Table() { }

		public Tab1Table(string title)
		{
			Title = title;
		}
	}
}
