using System;
using System.IO;
using System.Linq;
using System.Text;
using CSharpStandard.Runner;
using Xunit;

namespace CSharpStandard.Tests
{
	/// <summary>
	/// One test per job of the add-in, each running StyleCop with MainRule exactly as the runner
	/// does, over a small input made for the job. The tests share one class, so they run one at a
	/// time.
	/// </summary>
	public class JobTests
	{
		private static readonly string s_inputFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Inputs");

		/// <summary>
		/// Runs StyleCop over the files and gives each violation as "RuleName line", sorted.
		/// </summary>
		/// <param name="paths">The files to analyse.</param>
		/// <returns>The distinct violations.</returns>
		private static string[] Analyze(params string[] paths)
		{
			return Program.Analyze(paths).Select(v => v.Rule.Name + " " + v.Line).Distinct().OrderBy(v => v, StringComparer.Ordinal).ToArray();
		}

		/// <summary>
		/// Asserts that an input file gives exactly the expected violations.
		/// </summary>
		/// <param name="fileName">The file in the Inputs folder.</param>
		/// <param name="expected">The expected violations, as "RuleName line".</param>
		private static void AssertViolations(string fileName, params string[] expected)
		{
			Assert.Equal(expected.OrderBy(v => v, StringComparer.Ordinal).ToArray(), Analyze(Path.Combine(s_inputFolder, fileName)));
		}

		/// <summary>
		/// Writes a file beside the inputs and gives its path.
		/// </summary>
		/// <param name="fileName">The file name.</param>
		/// <param name="bytes">The file's bytes.</param>
		/// <returns>The path of the written file.</returns>
		private static string Write(string fileName, byte[] bytes)
		{
			string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Written");
			Directory.CreateDirectory(folder);
			string path = Path.Combine(folder, fileName);
			File.WriteAllBytes(path, bytes);
			return path;
		}

		[Fact]
		public void SampleGivesItsViolations()
		{
			AssertViolations("RuleTest.cs",
				"MemberVariableAccessModifierMustBeDeclared 8",
				"MemberVariableAccessModifierMustBeDeclared 15",
				"MemberVariableAccessModifierMustBeDeclared 82",
				"PublicFieldNameMustNotUsePrefixAndUseLowerCamelCase 14",
				"PrivateStaticFieldNameMustBeginWithPrefixSAndUseLowerCamelCase 82",
				"PublicStaticFieldNameMustNotUsePrefixSAndUseLowerCamelCase 83",
				"OneLineMustContainsSingleVariableDeclaration 57",
				"OneLineMustContainsSingleVariableDeclaration 62",
				"ThereMustBeAnEmptyLineAfterThisCloseCurlyBracket 13",
				"ThereMustBeAnEmptyLineAfterThisCloseCurlyBracket 56",
				"ThereMustBeAnEmptyLineAfterThisCloseCurlyBracket 81",
				"ThereMustBeNoSpaceBetweenMethodClassStructAndOpenParenthesis 20",
				"ThereMustNotBeOtherOnLineOfCurlyBracket 20",
				"ThereMustNotBeOtherOnLineOfCurlyBracket 64",
				"ThereMustNotBeOtherOnLineOfCurlyBracket 76",
				"KeyWordMustBeFollowedBySpace 64",
				"KeyWordMustBeFollowedBySpace 76",
				"ThereMustBeAnEmptyLineBetweenVariableDeclarationAndUsage 40",
				"ThereMustBeAnEmptyLineBetweenVariableDeclarationAndUsage 42",
				"ThereMustBeAnEmptyLineBetweenVariableDeclarationAndUsage 48",
				"ThereMustBeAnEmptyLineBetweenVariableDeclarationAndUsage 73",
				"ThereMustBeAnEmptyLineBetweenVariableDeclarationAndUsage 78",
				"CommaOrSemicolonMustBeFollowedBySpaceOrEndOfLine 84",
				"CommaOrSemicolonMustBeFollowedBySpaceOrEndOfLine 86",
				"CommaOrSemicolonMustBeFollowedBySpaceOrEndOfLine 87");
		}

		[Fact]
		public void GeneratedFileIsSkipped()
		{
			AssertViolations("Generated.cs");

			// The marker counts only in the file's head, and only with AUTO before GENERATE.
			string source = File.ReadAllText(Path.Combine(s_inputFolder, "Generated.cs"));
			string[] lines = source.Split('\n');
			string afterType = string.Join("\n", lines.Skip(1).Take(4).Concat(new[] { lines[0] }).Concat(lines.Skip(5)));
			Assert.NotEmpty(Analyze(Write("AfterType.cs", Encoding.UTF8.GetBytes(afterType))));
			string reversed = source.Replace("AUTO-GENERATED", "GENERATED, not AUTO");
			Assert.NotEmpty(Analyze(Write("Reversed.cs", Encoding.UTF8.GetBytes(reversed))));
		}

		[Fact]
		public void FileNotInUtf8WithoutBomIsReportedOnce()
		{
			byte[] head = Encoding.ASCII.GetBytes("namespace Encoding\n{\n\t/// <summary>\n\t/// ");
			byte[] tail = Encoding.ASCII.GetBytes("\n\t/// </summary>\n\tpublic class Encoding\n\t{\n\t}\n}\n");
			byte[] chineseInUtf8 = Encoding.UTF8.GetBytes("中文");
			byte[] chineseInGbk = { 0xD6, 0xD0, 0xCE, 0xC4 };
			byte[] bom = { 0xEF, 0xBB, 0xBF };

			Assert.Empty(Analyze(Write("Encoding.cs", head.Concat(chineseInUtf8).Concat(tail).ToArray())));
			Assert.Equal(new[] { "FileMustEncodeWithUTF8WithoutBOM 1" },
				Analyze(Write("Encoding.cs", bom.Concat(head).Concat(chineseInUtf8).Concat(tail).ToArray())));
			Assert.Equal(new[] { "FileMustEncodeWithUTF8WithoutBOM 1" },
				Analyze(Write("Encoding.cs", head.Concat(chineseInGbk).Concat(tail).ToArray())));
		}

		[Fact]
		public void NamingRules()
		{
			AssertViolations("Naming.cs",
				"MacroNameMustUseUpperSnakeCase 1",
				"NameSpaceMustUseUpperCamelCaseOrAllUpperCaseLetterForShort 3",
				"ConstFieldNameMustUseUpperCamelCase 10",
				"PrivateStaticFieldNameMustBeginWithPrefixSAndUseLowerCamelCase 11",
				"PublicStaticFieldNameMustNotUsePrefixSAndUseLowerCamelCase 12",
				"PrivateFieldNameMustBeginWithPrefixMAndUseLowerCamelCase 13",
				"PublicFieldNameMustNotUsePrefixAndUseLowerCamelCase 14",
				"ClassStructMethodDelegateNameMustUseUpperCamelCase 19",
				"VariableNameMustNotContainUnderscore 21",
				"VariableNameMustUseLowerCamelCase 22",
				"ConstVariableNameMustUseUpperCamelCase 23",
				"EnumOrEnumItemNameMustUseUpperCamelCase 30",
				"EnumOrEnumItemNameMustUseUpperCamelCase 32",
				"InterfaceNameMustBeginWithIAndLeftWordsUseUpperCamelCase 38");
		}

		[Fact]
		public void DeclarationAndLayoutRules()
		{
			// Update (a Unity lifecycle method), the partial method and the explicit interface
			// member carry no access modifier and are not reported.
			AssertViolations("Layout.cs",
				"FirstClassStructEnumInterfaceNameMustBeSameToFileName 8",
				"FirstClassStructEnumInterfaceMustBePublicOrInternal 8",
				"MemberVariableAccessModifierMustBeDeclared 10",
				"MethodOrPropertyAccessModifierMustBeDeclared 15",
				"MethodOrPropertyAccessModifierMustBeDeclared 26",
				"MethodCloseParenthesisMustBeSameLineToOpenParenthesis 26",
				"OneLineMustContainsSingleVariableDeclaration 29",
				"FileMustOnlyContainsSingleNamespace 53",
				"AccessModifierMustBeDeclared 58",
				"DeclaritionInGlobalNameSpaceIsForbidden 102",
				"FileMustNotContainsTooManyClass 102");
		}

		[Fact]
		public void CommentRules()
		{
			AssertViolations("Comments.cs",
				"CommentMustUseCSharpXMLDocumentCommentFormat 6",
				"MultiLineCommentMustNotBeEmpty 9",
				"SingleLineCommentMustNotBeEmpty 13",
				"CommentMustUseCSharpXMLDocumentCommentFormat 16",
				"CommentMustBeFollowedByItsCommentTarget 22",
				"CommentMustUseCSharpXMLDocumentCommentFormat 30");
		}

		[Fact]
		public void SpacingRules()
		{
			AssertViolations("Spacing.cs",
				"KeyWordMustBeFollowedBySpace 17",
				"SpecialKeywordMustNotBeFollowedBySpace 22",
				"CommaOrSemicolonMustBeFollowedBySpaceOrEndOfLine 23",
				"OperatorSymbolMustBeSpacedCorrectly 24",
				"OperatorSymbolMustBeSpacedCorrectly 25",
				"OperatorDotSymbolMustBeSpacedCorrectly 26",
				"OperatorTwoSymbolMustBeSpacedCorrectly 27",
				"ThereMustBeNoSpaceBetweenMethodClassStructAndOpenParenthesis 28",
				"ThereMustBeNoSpaceAfterOpenParenthesis 29",
				"CommaOrSemicolonOrCloseParenthesisMustNotBeFollowedByComment 30");
		}

		[Fact]
		public void BlankLineAndBraceRules()
		{
			// #region before a keyword and #endregion after "}" stand in for the blank line, as
			// #if before a keyword and #endif after "}" do; #endregion or #endif before a keyword
			// and #region after "}" do not.
			AssertViolations("Blank.cs",
				"ThereMustBeAnEmptyLineBetweenVariableDeclarationAndUsage 16",
				"ThereMustBeAnEmptyLineAfterThisCloseCurlyBracket 21",
				"ThereMustNotBeOtherOnLineOfCurlyBracket 23",
				"ThereMustBeAnEmptyLineBeforeThisKeyWord 36",
				"ThereMustBeAnEmptyLineAfterThisCloseCurlyBracket 39",
				"ThereMustBeAnEmptyLineBeforeThisKeyWord 49");
		}

		[Fact]
		public void StatementRules()
		{
			// The else-if chain and the empty statement after the label are not reported.
			AssertViolations("Statements.cs",
				"CodeMustNotContainMultipleStatementsOnOneLine 16",
				"CodeMustNotContainEmptyStatements 17",
				"ThereMustBeAnOpenCurlyBracketAfterThisKeyWord 19",
				"ThereMustBeAnOpenCurlyBracketAfterThisKeyWord 25",
				"ThereMustBeAnOpenCurlyBracketAfterThisKeyWord 28",
				"CodeMustNotContainEmptyStatements 33");
		}

		[Fact]
		public void RunnerPrintsEveryNamedFileThenTheCount()
		{
			TextWriter console = Console.Out;
			StringWriter output = new StringWriter();
			Console.SetOut(output);
			try
			{
				Assert.Equal(0, Program.Main(new[] { Path.Combine(s_inputFolder, "Comments.cs"), Path.Combine(s_inputFolder, "Statements.cs") }));
			}
			finally
			{
				Console.SetOut(console);
			}
			string[] lines = output.ToString().Trim().Split('\n').Select(l => l.TrimEnd('\r')).ToArray();
			Assert.Equal(13, lines.Length);
			Assert.Equal(6, lines.Count(l => l.Contains("Comments.cs(")));
			Assert.Equal(6, lines.Count(l => l.Contains("Statements.cs(")));
			Assert.Contains(lines, l => l.EndsWith("Comments.cs(9): CS0027 MultiLineCommentMustNotBeEmpty: A documentation comment must not be empty."));
			Assert.Equal("12 violations", lines[12]);

			TextWriter error = Console.Error;
			StringWriter usage = new StringWriter();
			Console.SetError(usage);
			try
			{
				Assert.NotEqual(0, Program.Main(new string[0]));
			}
			finally
			{
				Console.SetError(error);
			}
			Assert.StartsWith("usage:", usage.ToString());
		}
	}
}
