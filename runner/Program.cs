using System;
using System.Collections.Generic;
using System.IO;
using StyleCop;

namespace CSharpStandard.Runner
{
	/// <summary>
	/// The command-line host: runs StyleCop with the CSharpStandard add-in over the C# files named
	/// on the command line and prints one line per violation, then their number.
	/// </summary>
	public static class Program
	{
		/// <summary>
		/// Prints the violations of the named files, or a usage line when no file is named.
		/// </summary>
		/// <param name="args">The paths of the C# files to analyse.</param>
		/// <returns>0 after a run, 1 when no file is named.</returns>
		public static int Main(string[] args)
		{
			if (args.Length == 0)
			{
				Console.Error.WriteLine("usage: CSharpStandard.Runner FILE.cs [FILE.cs ...]");
				return 1;
			}
			List<Violation> violations = Analyze(args);
			foreach (Violation violation in violations)
			{
				Console.WriteLine("{0}({1}): {2} {3}: {4}", violation.SourceCode.Path, violation.Line,
						violation.Rule.CheckId, violation.Rule.Name, violation.Message);
			}
			Console.WriteLine("{0} violations", violations.Count);
			return 0;
		}

		/// <summary>
		/// Runs StyleCop over the files as one project, loading the C# parser and the add-in from
		/// this program's folder.
		/// </summary>
		/// <param name="paths">The paths of the C# files to analyse.</param>
		/// <returns>The violations that StyleCop reported, in the order it reported them.</returns>
		public static List<Violation> Analyze(IEnumerable<string> paths)
		{
			string addInPath = Path.GetDirectoryName(typeof(Program).Assembly.Location);
			StyleCopConsole console = new StyleCopConsole(null, false, null, new List<string> { addInPath }, false);
			CodeProject project = new CodeProject(0, Environment.CurrentDirectory, new Configuration(null), 0);
			foreach (string path in paths)
			{
				console.Core.Environment.AddSourceCode(project, Path.GetFullPath(path), null);
			}
			List<Violation> violations = new List<Violation>();
			console.ViolationEncountered += delegate(object sender, ViolationEventArgs e)
			{
				lock (violations)
				{
					violations.Add(e.Violation);
				}
			};
			console.Start(new List<CodeProject> { project }, true);
			return violations;
		}
	}
}
