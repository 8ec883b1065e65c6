/*
 * A header block comment is allowed.
 */
namespace Comments
{
	// A plain comment right before a type.
	public class Comments
	{
		/// <summary>
		/// </summary>
		public void Run()
		{
			//
			int value = 0;

			/* A block comment in the body. */
			value = 1;
		}

		/// <summary>
		/// Stops.
		/// </summary>

		public void Stop()
		{
			// A plain comment inside a body is allowed.
			this.Run();
		}

		// A plain comment right before a method.
		public void Pause()
		{
		}
	}
}
