namespace Statements
{
	/// <summary>
	/// Statement cases.
	/// </summary>
	public class Statements
	{
		/// <summary>
		/// Runs.
		/// </summary>
		/// <param name="flag">The flag.</param>
		public void Run(bool flag)
		{
			int count = 0;

			count = 1; count = 2;
			;
			if (flag)
				count = 3;
			else if (!flag)
			{
				count = 4;
			}
			else
				count = 5;

			while (flag)
				count = 6;

		done:
			;
		}
		;
	}
}
