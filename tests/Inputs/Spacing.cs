namespace Spacing
{
	/// <summary>
	/// Spacing cases.
	/// </summary>
	public class Spacing
	{
		/// <summary>
		/// Runs.
		/// </summary>
		/// <param name="items">The items.</param>
		/// <returns>A number.</returns>
		public int Run(int[] items)
		{
			int total = 0;

			if(total > 0)
			{
				total = 1;
			}

			total = sizeof (int);
			total = this.Run(items,items);
			total = - total;
			total ++;
			total = items . Length;
			total = total+1;
			total = this.Max (total, 1);
			total = this.Max( total, 1);
			total = 2; // A comment after a semicolon.
			return total;
		}
	}
}
