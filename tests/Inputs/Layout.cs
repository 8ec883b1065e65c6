using System;

namespace Layout
{
	/// <summary>
	/// The first type, named unlike the file and not public.
	/// </summary>
	private partial class Other : IDisposable
	{
		int m_count = 0;

		/// <summary>
		/// Gets the size.
		/// </summary>
		int Size
		{
			get
			{
				return this.m_count;
			}
		}

		/// <summary>
		/// Runs.
		/// </summary>
		void Run(int first,
			int second)
		{
			int x = 0, y = 0;
		}

		/// <summary>
		/// A Unity lifecycle method.
		/// </summary>
		void Update()
		{
		}

		/// <summary>
		/// A partial method.
		/// </summary>
		partial void OnRun();

		/// <summary>
		/// An explicit interface member.
		/// </summary>
		void IDisposable.Dispose()
		{
		}
	}
}

namespace Second
{
	/// <summary>
	/// No access modifier.
	/// </summary>
	struct Point
	{
	}

	public class Ca
	{
	}

	public class Cb
	{
	}

	public class Cc
	{
	}

	public class Cd
	{
	}

	public class Ce
	{
	}

	public class Cf
	{
	}

	public class Cg
	{
	}

	public class Ch
	{
	}

	public class Ci
	{
	}
}

/// <summary>
/// Declared outside any namespace.
/// </summary>
public class Global
{
}
