#if DEBUG_build
#endif
namespace bad_space
{
	/// <summary>
	/// Naming cases.
	/// </summary>
	public class Naming
	{
		private const int lowerConst = 1;
		private static int count = 0;
		public static int s_total = 0;
		private int value = 0;
		public int m_size = 0;

		/// <summary>
		/// Runs.
		/// </summary>
		public void run()
		{
			int my_value = 0;
			int Upper = 1;
			const int lower = 2;
		}
	}

	/// <summary>
	/// Colours.
	/// </summary>
	public enum colour
	{
		RED,
	}

	/// <summary>
	/// A worker.
	/// </summary>
	public interface worker
	{
	}
}
