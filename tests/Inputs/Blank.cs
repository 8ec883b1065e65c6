namespace Blank
{
	/// <summary>
	/// Blank-line cases.
	/// </summary>
	public class Blank
	{
		/// <summary>
		/// Runs.
		/// </summary>
		/// <param name="flag">The flag.</param>
		/// <returns>A number.</returns>
		public int Run(bool flag)
		{
			int count = 0;
			count = 1;
			switch (count)
			{
				case 1:
					return 1;
			}
			count = 2;
			if (flag) {
				count = 3;
			}

			#region Checks
			if (flag)
			{
				count = 4;
			}
			#endregion

			#region Second
			#endregion
			if (flag)
			{
				count = 6;
			}
			#region Third
			#endregion

			#if !DEBUG
			while (flag)
			{
				count = 7;
			}
			#endif
			return count;
		}
	}
}
