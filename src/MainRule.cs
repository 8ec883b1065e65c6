/*
 * Runs as a StyleCop analyzer over each C# document, checking naming, layout, spacing, comment
 * placement, encoding and statement shape, and reporting each finding under a rule name through
 * AddWarning. AnalyzeDocument resets the per-document fields, skips documents whose leading
 * comments look generated, then walks the element tree (CheckNaming) and statements
 * (CheckStatementCurlyBracket), scans the raw token list (CheckContent), and finally recurses
 * through statements (CheckStatementForElement). The walk must come before the token scan, because
 * CheckNaming fills m_methodLineNumList with declaration lines that CheckContent reads. The
 * m_reStartFile and m_reStartType flags make the file-encoding check and the first-type checks
 * fire only on the first matching element of each document.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Diagnostics;
using System.Text.RegularExpressions;
using StyleCop;
using StyleCop.CSharp;
using System.IO;

namespace CSharpStandard
{
	/// <summary>
	/// The attribute ties this analyzer to documents produced by the C# parser, so AnalyzeDocument
	/// receives CsDocument instances.
	/// </summary>
	[SourceAnalyzer(typeof(CsParser))]
	public class MainRule : SourceAnalyzer
	{
		/// <summary>
		/// File name with ".cs" removed; the first top-level type's name is compared against it.
		/// </summary>
		private string m_fileName = string.Empty;
		/// <summary>
		/// Number of classes declared directly under the root or a namespace in the current
		/// document; nested classes are not counted.
		/// </summary>
		private int m_fileClassCount = 0;
		/// <summary>
		/// Number of namespace elements seen so far in the current document.
		/// </summary>
		private int m_fileNameSpaceCount = 0;
		/// <summary>
		/// Token list of the current document, shared by IsGenerated and CheckContent.
		/// </summary>
		private MasterList<CsToken> docTokens = null;
		
		/// <summary>
		/// Stays true until the first class, struct, enum or interface of the document is visited;
		/// CheckNaming then runs the file-name and access checks on that type and clears it.
		/// </summary>
		private bool m_reStartType = false;
		/// <summary>
		/// Stays true until CheckNaming visits the first element of the document; it gates the
		/// one-time byte-level encoding check.
		/// </summary>
		private bool m_reStartFile = false;
		private bool m_warningTooMany = false;

		/// <summary>
		/// Document currently being analyzed; CheckNaming reads its source path for the encoding
		/// check.
		/// </summary>
		private CsDocument m_csDocument = null;

		//方法的列表
		private List<int> m_methodLineNumList = new List<int>();
		private int m_warningNum = 0;

		//记录日志
		private  StreamWriter m_LogFile = null;

		//开始规则
		public override void AnalyzeDocument(CodeDocument document)
		{
			this.m_csDocument = document as CsDocument;
			// Documents without a root element, or whose root the parser marks as generated, are
			// skipped entirely.
			if (this.m_csDocument.RootElement != null && !this.m_csDocument.RootElement.Generated)
			{
                //每次扫描前，重新设置
                this.m_fileClassCount = 0;
                this.m_fileNameSpaceCount = 0;
                // Replace removes every ".cs" occurrence in the name, not only the extension;
                // "Widget.cs" becomes "Widget".
                this.m_fileName = document.SourceCode.Name.Replace(".cs", "");
                this.m_reStartType = true;
                this.m_reStartFile = true;

                // A fresh list keeps declaration lines of the previous document from matching
                // comments in this one.
                this.m_methodLineNumList = new List<int>();

                this.docTokens = this.m_csDocument.Tokens;
                //如果文件是自动生成的，不检查
                if (IsGenerated(this.docTokens))
                {
                    return;
                }
                // CheckNaming runs once per element and CheckStatementCurlyBracket once per
                // statement; both return true so the walk descends into children.
                this.m_csDocument.WalkDocument(new CodeWalkerElementVisitor<object>(CheckNaming), new CodeWalkerStatementVisitor<object>(CheckStatementCurlyBracket));
                //检查内容
                CheckContent(this.docTokens, false, null);

                //检查不同Element之间的内容（空行等）
                CheckStatementForElement(this.m_csDocument.RootElement);
            }
		}

		#region Rule members

		#region Main Function

		/// <summary>
		/// 是否是自动生成的
		/// </summary>
		/// <param name="tokens">文件</param>
		/// <returns>返回是否自动生成</returns>
		private bool IsGenerated(MasterList<CsToken> tokens)
		{
			// Looks only at the head of the file: an "AUTO ... GENERATE" comment must appear
			// before the first type keyword to count.
			if (tokens.Count > 0)
			{    //只需要判断前30个token的内容就可以了，遇到类型声明即停止
				int iCount = 0;
				for (Node<CsToken> node = tokens.First; node != null; node = node.Next)
				{
					CsToken token = node.Value;
					// The counter is incremented before the comment test, so the 30th token ends
					// the scan without being examined; whitespace and end-of-line tokens count
					// too, so only the first 29 tokens of any kind are inspected.
					if (++iCount == 30 || token.CsTokenType == CsTokenType.Class || token.CsTokenType == CsTokenType.Struct
							|| token.CsTokenType == CsTokenType.Enum || token.CsTokenType == CsTokenType.Interface)
					{
						return false;
					}
					if (token.CsTokenType == CsTokenType.SingleLineComment || token.CsTokenType == CsTokenType.MultiLineComment
							|| token.CsTokenType == CsTokenType.XmlHeader)
					{
						string tokenTextUpper = token.Text.ToUpper();
						if (tokenTextUpper.Contains("AUTO") && tokenTextUpper.Contains("GENERATE")
								&& tokenTextUpper.IndexOf("AUTO") < tokenTextUpper.IndexOf("GENERATE"))
						{
							return true;
						}
					}
				}
			}//End of (tokens.Count > 0)
			return false;
		}

		/// <summary>
		/// 检查命名规范
		/// </summary>
		/// <param name="element">代码类型</param>
		/// <param name="parentElement">父类型</param>
		/// <param name="context">没有用到</param>
		/// <returns>是否规范</returns>
		private bool CheckNaming(CsElement element, CsElement parentElement, object context)
		{
			#region Main Function

			#region 文件编码是否是UTF8 (no BOM)

            // The file bytes are read only for the first element of each document; the end of this
            // block clears the flag.
            if (this.m_reStartFile)
            {
                //读取文件
                FileStream fs = new FileStream(this.m_csDocument.SourceCode.Path, FileMode.Open, FileAccess.Read);
                // Reads the raw bytes of the whole source file so the BOM and byte-level UTF-8
                // validity can be tested; the reader's encoding does not affect ReadBytes.
                BinaryReader binReader = new BinaryReader(fs, Encoding.Default);
                int iFileLength = 0;
                // If the file length does not fit in an int, TryParse leaves the length at 0, no
                // bytes are read, and the empty array passes both tests below.
                Int32.TryParse(fs.Length.ToString(), out iFileLength);
                byte[] fileBytes = binReader.ReadBytes(iFileLength);
                fs.Close();

                //不符合（BOM）或不是UTF8跳出
                if ((fileBytes.Length > 3 && fileBytes[0] == 0xEF && fileBytes[1] == 0xBB && fileBytes[2] == 0xBF) || !IsUTF8Bytes(fileBytes))//(239, 187, 191)
                {
                    AddWarning(element, element.Location, "FileMustEncodeWithUTF8WithoutBOM");
                }
                // Cleared so later elements of the same document do not reopen and reread the
                // file.
                m_reStartFile = false;
            }

			#endregion

			#region 变量命名
			//变量命名
			if (element.ElementType == ElementType.Constructor || element.ElementType == ElementType.Method)
			{
				if (element.Variables != null)
				{
					// Line of the previous variable in this method; starting at 0 means the first
					// variable can never match.
					int iTmpLineNum = 0;
					IList<Parameter> parameterList = null;
					//检查变量命名
					foreach (Variable variable in element.Variables)
					{
						//是否是常量
						bool isConstModifier = (variable.Modifiers & VariableModifiers.Const) == VariableModifiers.Const;
						//变量名中是否有下划线
						if (variable.Name.IndexOf("_") > -1 && variable.Name != "__arglist")
						{
							AddWarning(element, variable.Location.LineNumber, "VariableNameMustNotContainUnderscore");
						}
						// Non-const locals must not start with an uppercase character and consts
						// must not start with a lowercase one; a first character that is neither,
						// such as a digit, passes both.
						if (!isConstModifier)
						{
							//首字母是否小写
							if (char.IsUpper(variable.Name[0]))
							{
								AddWarning(element, variable.Location.LineNumber, "VariableNameMustUseLowerCamelCase");
							}
						}else{
							if(char.IsLower(variable.Name[0])){
								AddWarning(element, variable.Location.LineNumber, "ConstVariableNameMustUseUpperCamelCase");
							}
						}

						//方法的括号检查
						if (element.ElementType == ElementType.Method)
						{
							parameterList = (element as Method).Parameters;
							#region 方法的开括号与闭括号是否位于同一行  (ElementMustBeginWithUpperCaseLetter)
							int iOpenParenthesisLine = 0;
							int iCloseParenthesisLine = 0;
							// Scans the declaration tokens up to the first "{" or ";" and keeps
							// the lines of the last "(" and ")" seen; "void F(int a,\n int b)"
							// puts them on different lines and warns.
							foreach (CsToken token in element.Tokens.ForwardIterator())
							{
								if (token.CsTokenType == CsTokenType.OpenParenthesis)
								{
									iOpenParenthesisLine = token.LineNumber;
								}
								else if (token.CsTokenType == CsTokenType.CloseParenthesis)
								{
									iCloseParenthesisLine = token.LineNumber;
								}
								else if (token.CsTokenType == CsTokenType.OpenCurlyBracket || token.CsTokenType == CsTokenType.Semicolon)
								{
									break;
								}
							}//end of foreach(token)
							if (iOpenParenthesisLine != iCloseParenthesisLine)
							{
								AddWarning(element, element.LineNumber, "MethodCloseParenthesisMustBeSameLineToOpenParenthesis");
							}
							#endregion
						}
						else
						{
							parameterList = (element as Constructor).Parameters;
						}
						bool isInMethodArguments = false;
						// Parameters appear in the Variables list too; they are matched by name
						// here so several parameters sharing a line are not treated as multiple
						// declarations.
						for (int j = 0; parameterList != null && j < parameterList.Count; j++)
						{
							if (parameterList[j].Name == variable.Name)
							{
								isInMethodArguments = true;
								break;
							}
						}
						// Two non-parameter variables on the same line warn on the second: "int a,
						// b;" on one line sets the line for a, then b matches it.
						if (!isInMethodArguments && variable.LineNumber == iTmpLineNum)
						{
							AddWarning(element, variable.Location.LineNumber, "OneLineMustContainsSingleVariableDeclaration");
						}

						//设置
						iTmpLineNum = variable.LineNumber;
					}//End of Variable
				}
				//方法的命名
				if (!(char.IsLetter(element.Declaration.Name[0]) && char.IsUpper(element.Declaration.Name[0])
							&& element.Declaration.Name != element.Declaration.Name.ToUpper()
							&& element.Declaration.Name.IndexOf("_") <= -1))
				{
					AddWarning(element, element.Location.LineNumber, "ClassStructMethodDelegateNameMustUseUpperCamelCase");
				}
			}
			//属性变量命名
			else if (element.ElementType == ElementType.Field)
			{
				Field field = element as Field;
				// Static fields are split by access: non-public ones need "s_" followed by a
				// character that is not uppercase ("s_count" passes, "s_Count" and "count" fail);
				// public ones need no underscore and a first character that is not uppercase.
				if (field.Static)
				{
					if (field.AccessModifier != AccessModifierType.Public)
					{
						if (!(field.Declaration.Name.StartsWith("s_") && !char.IsUpper(field.Declaration.Name[2])))
						{
							AddWarning(field, field.Location, "PrivateStaticFieldNameMustBeginWithPrefixSAndUseLowerCamelCase");
						}
					}
					else
					{
						if (field.Declaration.Name.IndexOf("_") > -1 || char.IsUpper(field.Declaration.Name[0]))
						{
							AddWarning(field, field.Location, "PublicStaticFieldNameMustNotUsePrefixSAndUseLowerCamelCase");
						}
					}
				}
				else if (field.Const)
				{
					if (!(char.IsLetter(field.Declaration.Name[0]) && char.IsUpper(field.Declaration.Name[0])
								&& field.Declaration.Name != element.Declaration.Name.ToUpper()
								&& field.Declaration.Name.IndexOf("_") <= -1))
					{
						AddWarning(field, field.Location, "ConstFieldNameMustUseUpperCamelCase");
					}
				}
				else
				{
					// Remaining instance fields, readonly ones included: non-public names need
					// "m_" followed by a character that is not uppercase ("m_fileName" passes),
					// public names need no underscore and a first character that is not uppercase.
					if (field.AccessModifier != AccessModifierType.Public)
					{
						if (!(field.Declaration.Name.StartsWith("m_") && !char.IsUpper(field.Declaration.Name[2])))
						{
							AddWarning(field, field.Location, "PrivateFieldNameMustBeginWithPrefixMAndUseLowerCamelCase");
						}
					}
					else
					{
						if (field.Declaration.Name.IndexOf("_") > -1 || char.IsUpper(field.Declaration.Name[0]))
						{
							AddWarning(field, field.Location, "PublicFieldNameMustNotUsePrefixAndUseLowerCamelCase");
						}
					}
				}
			}
			else if (element.ElementType == ElementType.Class || element.ElementType == ElementType.Struct
						|| element.ElementType == ElementType.Delegate)
			{
				//类型的命名
				if (!(char.IsLetter(element.Declaration.Name[0]) && char.IsUpper(element.Declaration.Name[0])
							&& element.Declaration.Name != element.Declaration.Name.ToUpper()
							&& element.Declaration.Name.IndexOf("_") <= -1))
				{
					AddWarning(element, element.Location, "ClassStructMethodDelegateNameMustUseUpperCamelCase");
				}
			}
			else if (element.ElementType == ElementType.Enum || element.ElementType == ElementType.EnumItem)
			{
				// Enum items get the same rule, so an all-caps item such as "RED" is flagged.
				if (!(char.IsLetter(element.Declaration.Name[0]) && char.IsUpper(element.Declaration.Name[0])
							&& element.Declaration.Name != element.Declaration.Name.ToUpper()
							&& element.Declaration.Name.IndexOf("_") <= -1))
				{
					AddWarning(element, element.Location, "EnumOrEnumItemNameMustUseUpperCamelCase");
				}
			}
			else if (element.ElementType == ElementType.Namespace)
			{
				// Unlike the type rules there is no all-caps comparison, so a namespace like "IO"
				// passes; only the first character and underscores are checked.
				if (!char.IsLetter(element.Declaration.Name[0]) || !char.IsUpper(element.Declaration.Name[0])
							|| element.Declaration.Name.IndexOf("_") > -1)
				{
					AddWarning(element, element.Location, "NameSpaceMustUseUpperCamelCaseOrAllUpperCaseLetterForShort");
				}
			}
			else if (element.ElementType == ElementType.Interface)
			{
				// The second character must be uppercase and the whole name not all caps: "IList"
				// passes, "Iterable" fails on the lowercase 't', "IO" fails as all caps.
				if (!(element.Declaration.Name.StartsWith("I") && char.IsUpper(element.Declaration.Name[1])
							&& element.Declaration.Name != element.Declaration.Name.ToUpper()
							&& element.Declaration.Name.IndexOf("_") <= -1))
				{
					AddWarning(element, element.Location, "InterfaceNameMustBeginWithIAndLeftWordsUseUpperCamelCase");
				}
			}
			//检测在Root名字空间中的元素
			if (element.ElementType == ElementType.Class || element.ElementType == ElementType.Struct
						|| element.ElementType == ElementType.Enum || element.ElementType == ElementType.Delegate
						|| element.ElementType == ElementType.Interface)
			{
				// Removing the type's own name from its full namespace name leaves "Root." only
				// for a type declared outside any namespace, e.g. "Root.Widget" becomes "Root.".
				if (element.FullNamespaceName.Replace(element.Declaration.Name, "") == "Root.")
				{
					AddWarning(element, element.Location, "DeclaritionInGlobalNameSpaceIsForbidden");
				}
			}
			//记录类型和方法的行号
			if (element.ElementType == ElementType.Class || element.ElementType == ElementType.Struct
						|| element.ElementType == ElementType.Enum || element.ElementType == ElementType.Delegate
						|| element.ElementType == ElementType.Method || element.ElementType == ElementType.Interface)
			{
				// Declaration lines of types, delegates and methods (constructors and properties
				// are not included); CheckContent flags a "//" comment whose next code token lands
				// on one of these lines.
				this.m_methodLineNumList.Add(element.LineNumber);
			}

			#endregion

			#region verify access declration (ClassFieldsMustCarryAccessModifiers)
			//方法，属性等的都要声明访问修饰符
			if (element.ElementType == ElementType.Class || element.ElementType == ElementType.Struct
						|| element.ElementType == ElementType.Enum || element.ElementType == ElementType.Delegate
						|| element.ElementType == ElementType.Field || element.ElementType == ElementType.Interface
						|| element.ElementType == ElementType.Method || element.ElementType == ElementType.Property)
			{
				// Methods and properties without an explicit access modifier warn, except names
				// accepted by IsUnityLifeMethod and partial declarations.
				if (element.ElementType == ElementType.Method || element.ElementType == ElementType.Property)
				{
					if ((!this.IsUnityLifeMethod(element.Declaration.Name)) && (!element.Declaration.AccessModifier)
								&& (!element.Declaration.ContainsModifier(CsTokenType.Partial)))
					{
						// A dotted name that does not begin with "this." is skipped without a
						// warning.
						if (element.Name.IndexOf(".") != -1 && !element.Name.StartsWith("this."))
						{
							//不检查Interface的方法
						}
						else
						{
							AddWarning(element, element.LineNumber, "MethodOrPropertyAccessModifierMustBeDeclared");
						}
					}
				}
				else if (element.Declaration.AccessModifier == false)
				{
					if (element.ElementType == ElementType.Field)
					{
						AddWarning(element, element.LineNumber, "MemberVariableAccessModifierMustBeDeclared");
					}
					else
					{
						AddWarning(element, element.LineNumber, "AccessModifierMustBeDeclared");
					}
				}
			}

			#endregion

			#region Check namespace, interface, class, enum and struct access (FirstClassStructEnumInterfaceMustBePublicOrInternal)
			if (element.ElementType == ElementType.Namespace || element.ElementType == ElementType.Interface
						|| element.ElementType == ElementType.Class || element.ElementType == ElementType.Enum
						|| element.ElementType == ElementType.Struct)
			{
				if (element.ElementType == ElementType.Namespace)
				{
					m_fileNameSpaceCount++;
					// Equality means the warning is raised when the second namespace appears and
					// not again for a third.
					if (m_fileNameSpaceCount == 2)
					{
						AddWarning(element, element.Location, "FileMustOnlyContainsSingleNamespace");
					}
				}
				else if (this.m_reStartType)
				{
					// Applies only to the first non-namespace type met in the document: its name
					// must equal the file name with the extension removed, and it must be public
					// or internal; the flag is then cleared so later types are not checked.
					if (element.Declaration.Name != m_fileName) //file namespace
					{
						AddWarning(element, element.Location, "FirstClassStructEnumInterfaceNameMustBeSameToFileName");
					}
					if (element.AccessModifier != AccessModifierType.Public && element.AccessModifier != AccessModifierType.Internal)
					{
						AddWarning(element, element.Location, "FirstClassStructEnumInterfaceMustBePublicOrInternal");
					}
					this.m_reStartType = false;
				}

				//如果不是子类，检查文件中类的数量
				if (element.ElementType == ElementType.Class)
				{
					// Only classes directly under the root or a namespace increase the count;
					// nested classes are left out.
					if (parentElement == null || parentElement.ElementType == ElementType.Root || parentElement.ElementType == ElementType.Namespace)
					{
						this.m_fileClassCount++;
					}

					// The count is compared for equality, so the warning is raised while the count
					// stands at 11 and not when it moves past it.
					if (this.m_fileClassCount == 11)
					{
						AddWarning(element, element.Location, "FileMustNotContainsTooManyClass");
					}
				}
			}

			#endregion

			#endregion

			#region End of Function
			// Returning true keeps the document walk going into child elements.
			return true;
			#endregion
		}

		/// <summary>
		/// 检查内容
		/// </summary>
		/// <param name="tokens">代码</param>
		/// <param name="type">类型</param>
		/// <param name="parentTokenNode">父类型</param>
		private void CheckContent(MasterList<CsToken> tokens, bool type, Node<CsToken> parentTokenNode)
		{
			#region Main Function

			// Visits every token of the document in order; each token runs the independent checks
			// below, most of which look forward or backward only to the nearest significant token.
			if (tokens.Count > 0)
			{
				for (Node<CsToken> node = tokens.First; node != null; node = node.Next)
				{
					CsToken token = node.Value;
					#region SA1632, 1000, 1501 (SingleLineCommentMustNotBeEmpty, KeywordMustBeFollowedBySpace, StatementMustNotBeOnSingleLine)
					if (token.CsTokenType == CsTokenType.PreprocessorDirective && token.Text.Contains("#if"))
					{
						// After spaces and "#if" are removed the rest must be all uppercase and
						// either at most 10 characters or contain an underscore: "#if DEBUG"
						// passes, "#if Debug" fails, "#if MYLONGSYMBOL" (12 characters, no
						// underscore) fails.
						string tokenText = token.Text.Replace(" ", "").Replace("#if", "");
						if (!(string.Equals(tokenText, tokenText.ToUpper()) && (tokenText.Length <= 10 || tokenText.Contains("_"))))
						{
							AddWarning(token.FindParentElement(), token.Location, "MacroNameMustUseUpperSnakeCase");
						}
					}

					// Block comments are allowed only on the first three lines, which leaves room
					// for a file header.
					if (token.CsTokenType == CsTokenType.MultiLineComment && token.LineNumber > 3)
					{
						AddWarning(token.FindParentElement(), token.Location, "CommentMustUseCSharpXMLDocumentCommentFormat");
					}

					if (token.CsTokenType == CsTokenType.SingleLineComment || token.CsTokenType == CsTokenType.XmlHeader)
					{
						if (token.CsTokenType == CsTokenType.SingleLineComment)
						{
							// Only slashes and spaces are stripped, so "//" or "//   " counts as
							// empty while a comment holding just a tab does not.
							string tokenText = token.Text.Replace("/", "").Replace(" ", "");
							if (tokenText.Length == 0 && !token.Generated)
							{
								AddWarning(token.FindParentElement(), token.Location, "SingleLineCommentMustNotBeEmpty");
							}
							//检查单行注释是否在方法的开始
							foreach (CsToken tmpToken in tokens.ForwardIterator(node.Next))
							{
								if (tmpToken == null || tmpToken.CsTokenType == CsTokenType.SingleLineComment)
								{
									break;
								}
								CsTokenType tmpTokenType = tmpToken.CsTokenType;
								if (tmpTokenType != CsTokenType.EndOfLine && tmpTokenType != CsTokenType.WhiteSpace)
								{
									if (this.m_methodLineNumList.Contains(tmpToken.LineNumber))
									{
										AddWarning(token.FindParentElement(), token.Location, "CommentMustUseCSharpXMLDocumentCommentFormat");
									}
									break;
								}
							}
						}
						else
						{
							// After removing the summary tags and spaces, an XML header that is
							// empty or whose remaining text starts with '<' is reported as empty.
							string tokenText = token.Text.Replace("<summary>", "").Replace("</summary>", "").Replace(" ", "");
							if ((tokenText.Length == 0 || tokenText[0] == '<') && !token.Generated)
							{
								AddWarning(token.FindParentElement(), token.Location, "MultiLineCommentMustNotBeEmpty");
							}
							foreach (CsToken tmpToken in tokens.ForwardIterator(node.Next))
							{
								CsTokenType tmpTokenType = tmpToken.CsTokenType;
								if (tmpToken != null && tmpTokenType != CsTokenType.EndOfLine && tmpTokenType != CsTokenType.WhiteSpace)
								{
									if (tmpToken.Location.StartPoint.LineNumber - token.Location.EndPoint.LineNumber > 1)
									{
										AddWarning(token.FindParentElement(), token.Location.EndPoint.LineNumber, "CommentMustBeFollowedByItsCommentTarget");
									}
									break;
								}
							}
						}
					}
					#endregion

					#region 关键字之前必须有空行
					// These keywords need a blank line above them unless the preceding code is a
					// brace, a colon token or a separator directive.
					if (token.CsTokenType == CsTokenType.If || token.CsTokenType == CsTokenType.For
								|| token.CsTokenType == CsTokenType.Foreach || token.CsTokenType == CsTokenType.Where
								|| token.CsTokenType == CsTokenType.While || token.CsTokenType == CsTokenType.Switch
								|| token.CsTokenType == CsTokenType.Try || token.CsTokenType == CsTokenType.Return
								|| token.CsTokenType == CsTokenType.Break || token.CsTokenType == CsTokenType.Continue)
					{
						int iKeywordLine = token.LineNumber;
						// Scans backward from the keyword; braces and colon tokens end the search
						// without a warning because the keyword opens a block or follows a label.
						foreach (CsToken tmpToken in tokens.ReverseIterator(node.Previous))
						{
							if (tmpToken == null || tmpToken.CsTokenType == CsTokenType.OpenCurlyBracket
										|| tmpToken.CsTokenType == CsTokenType.CloseCurlyBracket
										|| tmpToken.CsTokenType == CsTokenType.AttributeColon
										|| tmpToken.CsTokenType == CsTokenType.LabelColon
										|| tmpToken.CsTokenType == CsTokenType.WhereColon
										|| tmpToken.CsTokenType == CsTokenType.BaseColon)
							{
								break;
							}
							// Conditional directives other than #endif, and #region, count as a
							// separator before the keyword.
							if (SpecialCaseForEmptyLine(tmpToken, CsTokenType.If))
							{
								break;
							}
							CsTokenType tmpTokenType = tmpToken.CsTokenType;
							if (tmpTokenType != CsTokenType.EndOfLine && tmpTokenType != CsTokenType.WhiteSpace)
							{
								// Only the nearest significant token is judged: within one line
								// above the keyword it warns, unless that token is else, ";", ")"
								// or a "//" comment.
								if (iKeywordLine - tmpToken.LineNumber < 2 && tmpTokenType != CsTokenType.Else
											&& tmpTokenType != CsTokenType.Semicolon && tmpTokenType != CsTokenType.CloseParenthesis
											&& tmpTokenType != CsTokenType.SingleLineComment)
								{
									AddWarning(token.FindParentElement(), token.Location, "ThereMustBeAnEmptyLineBeforeThisKeyWord");
								}
								break;
							}
						}
					}
					#endregion

					#region 1003, 1004, 1005, 1100, 1108, 1118, 1122, 1126, 1129, 1201, 1202, 1405,1406 (SymbolMustBeFollowedByEndOfLineOrSpace, EmptyLineComment)
					// These keywords must be followed by whitespace, end of line, ";" or an
					// attribute colon: "if(" and "foreach(" warn, "return;" does not.
					if (token.CsTokenType == CsTokenType.Catch || token.CsTokenType == CsTokenType.Equals
								|| token.CsTokenType == CsTokenType.For || token.CsTokenType == CsTokenType.Foreach
								|| token.CsTokenType == CsTokenType.From || token.CsTokenType == CsTokenType.Group
								|| token.CsTokenType == CsTokenType.If || token.CsTokenType == CsTokenType.In
								|| token.CsTokenType == CsTokenType.Into || token.CsTokenType == CsTokenType.Join
								|| token.CsTokenType == CsTokenType.Let || token.CsTokenType == CsTokenType.New
								|| token.CsTokenType == CsTokenType.On || token.CsTokenType == CsTokenType.Operator
								|| token.CsTokenType == CsTokenType.OrderBy || token.CsTokenType == CsTokenType.Return
								|| token.CsTokenType == CsTokenType.Select || token.CsTokenType == CsTokenType.Stackalloc
								|| token.CsTokenType == CsTokenType.Switch || token.CsTokenType == CsTokenType.Throw
								|| token.CsTokenType == CsTokenType.Using || token.CsTokenType == CsTokenType.Volatile
								|| token.CsTokenType == CsTokenType.Where || token.CsTokenType == CsTokenType.While
								|| token.CsTokenType == CsTokenType.Yield)
					{
						if (node.Next != null
									&& node.Next.Value.CsTokenType != CsTokenType.WhiteSpace
									&& node.Next.Value.CsTokenType != CsTokenType.EndOfLine
									&& node.Next.Value.CsTokenType != CsTokenType.AttributeColon
									&& node.Next.Value.CsTokenType != CsTokenType.Semicolon)
						{
							AddWarning(token.FindParentElement(), token.Location, "KeyWordMustBeFollowedBySpace");
						}
					}
					else if (token.CsTokenType == CsTokenType.Checked || token.CsTokenType == CsTokenType.DefaultValue
								|| token.CsTokenType == CsTokenType.Sizeof || token.CsTokenType == CsTokenType.Typeof
								|| token.CsTokenType == CsTokenType.Unchecked)
					{
						if (node.Next != null && node.Next.Value.CsTokenType == CsTokenType.WhiteSpace)
						{
							AddWarning(token.FindParentElement(), token.Location, "SpecialKeywordMustNotBeFollowedBySpace");
						}
					}
					//右括号，逗号，分号
					else if (token.CsTokenType == CsTokenType.CloseParenthesis || token.CsTokenType == CsTokenType.Comma
								|| token.CsTokenType == CsTokenType.Semicolon)
					{
						// A comma or semicolon followed directly by code warns; a close
						// parenthesis always takes the else path.
						if (node.Next != null)
						{
							if (token.CsTokenType != CsTokenType.CloseParenthesis && node.Next.Value.CsTokenType != CsTokenType.WhiteSpace
										&& node.Next.Value.CsTokenType != CsTokenType.EndOfLine)
							{
								AddWarning(token.FindParentElement(), token.Location, "CommaOrSemicolonMustBeFollowedBySpaceOrEndOfLine");
							}
							else
							{
								// Takes the next token that is not whitespace or end-of-line; if
								// it is a "//" comment on the same line, as in "Run(); // note",
								// it warns.
								foreach (CsToken tmpToken in tokens.ForwardIterator(node.Next))
								{
									CsTokenType tmpTokenType = tmpToken.CsTokenType;
									if (tmpToken == null)
									{
										break;
									}
									if (tmpTokenType != CsTokenType.WhiteSpace && tmpTokenType != CsTokenType.EndOfLine)
									{
										if (tmpTokenType == CsTokenType.SingleLineComment && tmpToken.LineNumber == token.LineNumber)
										{
											AddWarning(token.FindParentElement(), token.Location, "CommaOrSemicolonOrCloseParenthesisMustNotBeFollowedByComment");
										}
										break;
									}
								}//end of foreach
							}
						}
					}
					#endregion

					#region 1004, 1006, 1108, 1110, 1116, 1119, Dot Symbol Spacing and Arithmetic operator spacing, OperatorSymbolMustBeSpacedCorrectly
					if (token.CsTokenType == CsTokenType.OperatorSymbol)
					{
						OperatorSymbol os = token as OperatorSymbol;
						// Unary plus, unary minus, "!" and "~" must not be followed by whitespace:
						// "! ok" warns.
						if ((os.Category == OperatorCategory.Unary
									&& (os.SymbolType == OperatorType.Negative || os.SymbolType == OperatorType.Positive))
									|| token.Text == "!" || token.Text == "~")
						{
							if (node.Next != null && node.Next.Value.CsTokenType == CsTokenType.WhiteSpace)
							{
								AddWarning(token.FindParentElement(), token.Location, "OperatorSymbolMustBeSpacedCorrectly");
							}
						}
						else if (token.Text == "++" || token.Text == "--" || token.Text == ".")
						{
							bool bSpecialCase = false;
							// Whitespace before "++", "--" or "." warns only when scanning back
							// through it reaches an identifier, this, ")" or "]" before an end of
							// line, operator, ";" or ","; so "a .b" warns while a chained call
							// starting ".b" on a new line does not.
							if (node.Previous != null && (node.Previous.Value.CsTokenType == CsTokenType.WhiteSpace))
							{
								foreach (CsToken tmpToken in tokens.ReverseIterator(node.Previous))
								{
									if (tmpToken == null)
									{
										break;
									}
									else if (tmpToken.CsTokenType == CsTokenType.EndOfLine
												|| tmpToken.CsTokenType == CsTokenType.OperatorSymbol
												|| tmpToken.CsTokenType == CsTokenType.Semicolon
												|| tmpToken.CsTokenType == CsTokenType.Comma)
									{
										break;
									}
									else if (tmpToken.CsTokenType == CsTokenType.Other
												|| tmpToken.CsTokenType == CsTokenType.This
												|| tmpToken.CsTokenType == CsTokenType.CloseParenthesis
												|| tmpToken.CsTokenType == CsTokenType.CloseSquareBracket)
									{
										bSpecialCase = true;
										break;
									}
								}
							}
							// Whitespace after these operators always warns: "i ++" is caught by
							// the backward scan, "i++ ;" by this test.
							if (bSpecialCase || (node.Next != null && node.Next.Value.CsTokenType == CsTokenType.WhiteSpace))
							{
								AddWarning(token.FindParentElement(), token.Location, (token.Text == ".") ? "OperatorDotSymbolMustBeSpacedCorrectly"
										   : "OperatorSymbolMustBeSpacedCorrectly");
							}
						}
						else // Two side operators (Dot Symbol Spacing, Arithmetic operator spacing, OperatorSymbolMustBeSpacedCorrectly)
						{
							// Every other operator needs whitespace or end of line on both sides:
							// "a+b" and "a +b" warn, "a + b" passes.
							if (node.Next != null
										&& !((node.Next.Value.CsTokenType == CsTokenType.WhiteSpace || node.Next.Value.CsTokenType == CsTokenType.EndOfLine)
											&& (node.Previous.Value.CsTokenType == CsTokenType.WhiteSpace || node.Previous.Value.CsTokenType == CsTokenType.EndOfLine)))
							{
								AddWarning(token.FindParentElement(), token.Location, "OperatorTwoSymbolMustBeSpacedCorrectly");
							}
						}
					}
					#endregion

					#region 1003, 1104 (BracketMustNotHaveSpaces, ThereMustBeNoSpaceBetweenMethodClassStructAndOpenParenthesis)
					if (token.CsTokenType == CsTokenType.OpenParenthesis)
					{
						//开括号前面有空格
						if (node.Previous != null && node.Previous.Value.CsTokenType == CsTokenType.WhiteSpace)
						{
							foreach (CsToken tmpToken in tokens.ReverseIterator(node.Previous))
							{
								if (tmpToken == null)
								{
									break;
								}
								bool bStop = false;
								switch (tmpToken.CsTokenType)
								{
									case CsTokenType.If:
									case CsTokenType.For:
									case CsTokenType.Foreach:
									case CsTokenType.Where:
									case CsTokenType.While:
									case CsTokenType.Switch:
									case CsTokenType.Return:
									case CsTokenType.Catch:
									case CsTokenType.Throw:
									case CsTokenType.Using:
									case CsTokenType.Yield:
									case CsTokenType.Stackalloc:
									case CsTokenType.Operator:
									case CsTokenType.Select:
									case CsTokenType.From:
									case CsTokenType.In:
									case CsTokenType.On:
									case CsTokenType.Group:
									case CsTokenType.Into:
									case CsTokenType.Join:
									case CsTokenType.Let:
									case CsTokenType.Equals:
									case CsTokenType.OrderBy:
									case CsTokenType.Sizeof:
									case CsTokenType.Typeof:
									case CsTokenType.Checked:
									case CsTokenType.Unchecked:
									case CsTokenType.DefaultValue:
									case CsTokenType.EndOfLine:
									case CsTokenType.OperatorSymbol:
									case CsTokenType.Semicolon:
									case CsTokenType.Comma:
										bStop = true;
										break;
								}
								if (bStop)
								{
									break;
								}
								//1104
								if (tmpToken.CsTokenType == CsTokenType.Other)
								{
									AddWarning(token.FindParentElement(), token.Location, "ThereMustBeNoSpaceBetweenMethodClassStructAndOpenParenthesis");
								}
							}
						}

						//开括号后面有空格
						if (node.Next != null && node.Next.Value.CsTokenType == CsTokenType.WhiteSpace)//1108
						{
							AddWarning(token.FindParentElement(), token.Location, "ThereMustBeNoSpaceAfterOpenParenthesis");
						}
					}
					#endregion

					#region  StyleCop 1513, "If At least 1 line before the close curly bracket"
					//1513, The formatting issue.
					//右花括号之后紧跟这些类型时，不要求空行
					if (token.CsTokenType == CsTokenType.CloseCurlyBracket)
					{
						int iCurlyBracketLine = token.LineNumber;
						foreach (CsToken tmpToken in tokens.ForwardIterator(node.Next))
						{
							if (tmpToken == null || tmpToken.CsTokenType == CsTokenType.CloseCurlyBracket
										|| tmpToken.CsTokenType == CsTokenType.CloseParenthesis
										|| tmpToken.CsTokenType == CsTokenType.Break
										|| tmpToken.CsTokenType == CsTokenType.Catch
										|| tmpToken.CsTokenType == CsTokenType.Else
										|| tmpToken.CsTokenType == CsTokenType.While
										|| tmpToken.CsTokenType == CsTokenType.Semicolon
										|| tmpToken.CsTokenType == CsTokenType.Continue
										|| tmpToken.CsTokenType == CsTokenType.SingleLineComment)
							{
								break;
							}
							// A following #endregion, or a conditional directive other than "#if",
							// counts as a separator.
							if (SpecialCaseForEmptyLine(tmpToken, CsTokenType.CloseCurlyBracket))
							{
								break;
							}
							if (tmpToken.CsTokenType != CsTokenType.EndOfLine && tmpToken.CsTokenType != CsTokenType.WhiteSpace)
							{
								if (tmpToken.LineNumber - iCurlyBracketLine < 2)
								{
									AddWarning(token.FindParentElement(), token.Location, "ThereMustBeAnEmptyLineAfterThisCloseCurlyBracket");
								}
								break;
							}
						}//end of foreach
					}
					#endregion

					#region 1512/1513 SA1512, SA1513, SA1507
					if (token.CsTokenType == CsTokenType.OpenCurlyBracket || token.CsTokenType == CsTokenType.CloseCurlyBracket)
					{
						// A brace must have only whitespace between it and the previous end of
						// line, and after it only whitespace up to an end of line, ";", ")" or
						// while; so "});" and "} while (x);" pass but "} else {" warns.
						bool bOnlyStructOrStyle = true;
						foreach (CsToken tmpToken in tokens.ReverseIterator(node.Previous))
						{
							if (tmpToken == null || tmpToken.CsTokenType == CsTokenType.EndOfLine)
							{
								break;
							}
							if (tmpToken.CsTokenType != CsTokenType.WhiteSpace)
							{
								bOnlyStructOrStyle = false;
								break;
							}
						}
						if (bOnlyStructOrStyle)
						{
							foreach (CsToken tmpToken in tokens.ForwardIterator(node.Next))
							{
								if (tmpToken == null || tmpToken.CsTokenType == CsTokenType.EndOfLine
											|| tmpToken.CsTokenType == CsTokenType.Semicolon
											|| tmpToken.CsTokenType == CsTokenType.CloseParenthesis
											|| tmpToken.CsTokenType == CsTokenType.While)
								{
									break;
								}
								if (tmpToken.CsTokenType != CsTokenType.WhiteSpace)
								{
									bOnlyStructOrStyle = false;
									break;
								}
							}
						}
						//1512
						if (!bOnlyStructOrStyle)
						{
							AddWarning(token.FindParentElement(), token.LineNumber, "ThereMustNotBeOtherOnLineOfCurlyBracket");
						}
					}
					#endregion

					#region SA1508, No blank line between the end of a variable declaration and it's usage.
					//SA1508, No blank line between the end of a variable declaration and it's usage.
					if (token.CsTokenType == CsTokenType.Other)
					{
						//向前移动
						Node<CsToken> iNode = node;
						int iCurrentLineNumber = token.LineNumber;
						bool bVarInLocal = false;
						bool bVarInGenericType = false;
						bool bVarInCase = false;
						// Walks back token by token until it finds the same text exactly one line
						// above; a generic-type token or a colon token passed on the way is
						// remembered and stops the warning.
						do
						{
							iNode = iNode.Previous;
							if (iNode == null)
							{
								break;
							}
							bVarInLocal = false;
							if (iNode.Value.CsTokenType == CsTokenType.CloseParenthesis)
							{
								bVarInLocal = true;
							}
							if (iNode.Value.CsTokenClass == CsTokenClass.GenericType)
							{
								bVarInGenericType = true;
							}
							if (iNode.Value.CsTokenType == CsTokenType.AttributeColon
										|| iNode.Value.CsTokenType == CsTokenType.LabelColon
										|| iNode.Value.CsTokenType == CsTokenType.WhereColon
										|| iNode.Value.CsTokenType == CsTokenType.BaseColon)
							{
								bVarInCase = true;
							}
							if (iNode.Value.Text == token.Text && iNode.Value.LineNumber + 1 == iCurrentLineNumber)
							{
								// The earlier occurrence counts as a declaration when a space and
								// another identifier-like token (the type) sit before it and no
								// "(" precedes that; the current use must be lowercase-initial,
								// underscore-free and not followed by ".", as in "Widget item =
								// Make();" then "Use(item);" on the next line.
								if (iNode.Previous != null
											&& iNode.Previous.Value.CsTokenType == CsTokenType.WhiteSpace
											&& iNode.Previous.Previous != null
											&& iNode.Previous.Previous.Value.CsTokenType == CsTokenType.Other
											&& iNode.Previous.Previous.Previous != null
											&& iNode.Previous.Previous.Previous.Value.CsTokenType != CsTokenType.OpenParenthesis
											&& node.Next != null
											&& node.Next.Value.Text != "."
											&& (!token.Text.Contains("_"))
											&& char.IsLower(token.Text[0])
											&& !bVarInLocal
											&& !bVarInGenericType
											&& !bVarInCase)
								{
									AddWarning(token.FindParentElement(), token.Location, "ThereMustBeAnEmptyLineBetweenVariableDeclarationAndUsage");
									break;
								}
								else
								{
									break;
								}
							}
						} while (iNode != null);
					}
					#endregion
				}//end of for
			}
			#endregion
		}

		/// <summary>
		/// 检查Element的Statement
		/// </summary>
		/// <param name="element">代码类型</param>
		private void CheckStatementForElement(CsElement element)
		{
			#region Main Function

			// An empty element is reported; otherwise its statements are checked and each child
			// element is visited recursively.
			if (element.ElementType == ElementType.EmptyElement)
			{
				AddWarning(element, element.Location, "CodeMustNotContainEmptyStatements");
			}
			else
			{
				CheckStatementForStatements(element, element.ChildStatements);
				foreach (CsElement childElement in element.ChildElements)
				{
					CheckStatementForElement(childElement);
				}
			}
			#endregion
		}

		/// <summary>
		/// 检查Item的Statement
		/// </summary>
		/// <param name="element">代码类型</param>
		/// <param name="statements">Statement列表</param>
		private void CheckStatementForStatements(CsElement element, ICollection<Statement> statements)
		{
			#region Main Function

			// Each statement is compared only with the one before it in the same list; the first
			// has no predecessor.
			Statement prevStatement = null;
			foreach (Statement statement in statements)
			{
				CheckStatementForStatement(element, statement, prevStatement);

				prevStatement = statement;
			}
			#endregion
		}

		/// <summary>
		/// 检查Statement
		/// </summary>
		/// <param name="element">代码类型</param>
		/// <param name="statement">Statement类型</param>
		/// <param name="previousStatement">在它之前的Statement类型</param>
		private void CheckStatementForStatement(CsElement element, Statement statement, Statement previousStatement)
		{
			#region Main Function

			// A lone ";" is reported unless it directly follows a label, as in "done: ;".
			if (statement.StatementType == StatementType.Empty)
			{
				if (previousStatement == null || previousStatement.StatementType != StatementType.Label)
				{
					AddWarning(element, statement.LineNumber, "CodeMustNotContainEmptyStatements");
				}
			}
			else
			{
				if (previousStatement != null)
				{
					Node<CsToken> firstToken = statement.Tokens.First;
					Node<CsToken> lastToken = previousStatement.Tokens.Last;
					// Two statements share a line when the next one starts on the line where the
					// previous one ends: "a = 1; b = 2;" warns on the second.
					if (firstToken.Value.Location.StartPoint.LineNumber == lastToken.Value.Location.EndPoint.LineNumber)
					{
						AddWarning(element, firstToken.Value.LineNumber, "CodeMustNotContainMultipleStatementsOnOneLine");
					}
				}
			}

			// Child statements are checked as a separate list, so the first child is never
			// compared with its parent.
			CheckStatementForStatements(element, statement.ChildStatements);
			#endregion
		}

		/// <summary>
		/// 检查语句后是否缺少花括号
		/// </summary>
		/// <param name="statement">当前语句</param>
		/// <param name="parentExpression">父表达式</param>
		/// <param name="parentStatement">父语句</param>
		/// <param name="parentElement">父项目</param>
		/// <param name="context">没有用到</param>
		/// <returns>是否继续遍历</returns>
		private bool CheckStatementCurlyBracket(Statement statement, Expression parentExpression, Statement parentStatement, CsElement parentElement, object context)
		{
			// Called for each statement during the document walk; only the six loop and branch
			// kinds are checked, and returning true keeps the walk going.
			switch (statement.StatementType)
			{
				case StatementType.If:
					CheckMissingCurlyBracket(parentElement, statement, ((IfStatement)statement).EmbeddedStatement);
					break;
				case StatementType.Else:
					CheckMissingCurlyBracket(parentElement, statement, ((ElseStatement)statement).EmbeddedStatement);
					break;
				case StatementType.While:
					CheckMissingCurlyBracket(parentElement, statement, ((WhileStatement)statement).EmbeddedStatement);
					break;
				case StatementType.For:
					CheckMissingCurlyBracket(parentElement, statement, ((ForStatement)statement).EmbeddedStatement);
					break;
				case StatementType.Foreach:
					CheckMissingCurlyBracket(parentElement, statement, ((ForeachStatement)statement).EmbeddedStatement);
					break;
				case StatementType.DoWhile:
					CheckMissingCurlyBracket(parentElement, statement, ((DoWhileStatement)statement).EmbeddedStatement);
					break;
			}
			return true;
		}

		/// <summary>
		/// 检查curly bracket
		/// </summary>
		/// <param name="parentElement">当前项目的父项目</param>
		/// <param name="statement">当前项目</param>
		/// <param name="embeddedStatement">嵌入的语句</param>
		private void CheckMissingCurlyBracket(CsElement parentElement, Statement statement, Statement embeddedStatement)
		{
			// A non-block embedded statement warns unless the statement's first child has the same
			// statement type; a statement with no children always warns when its body is not a
			// block.
			if (embeddedStatement != null && embeddedStatement.StatementType != StatementType.Block)
			{
				if (statement.ChildStatements == null || statement.ChildStatements.Count == 0
					|| GetFirstChildStatement(statement).StatementType != statement.StatementType)
				{
					AddWarning(parentElement, embeddedStatement.LineNumber, "ThereMustBeAnOpenCurlyBracketAfterThisKeyWord");
				}
			}
		}

		/// <summary>
		/// 获取子节点的第1个Statement
		/// </summary>
		/// <param name="statement">当前节点</param>
		/// <returns>获取子节点的第1个Statement</returns>
		private static Statement GetFirstChildStatement(Statement statement)
		{
			// ICollection has no indexer, so the first child is taken by starting an enumeration
			// and returning at once; null is returned when there are no children.
			if (statement.ChildStatements != null && statement.ChildStatements.Count > 0)
			{
				foreach (Statement childStatement in statement.ChildStatements)
				{
					return childStatement;
				}
			}
			return null;
		}

		/// <summary>
		/// 检查当前方法是否有可能是Unity的生命周期方法
		/// </summary>
		/// <param name="methodName">方法名</param>
		/// <returns>
		/// 生命周期方法返回true
		/// 非生命周期程序返回false
		/// </returns>
		private bool IsUnityLifeMethod(string methodName)
		{
			// Names matched exactly or by the listed prefixes are exempt only from the
			// missing-access-modifier check; comparisons are case-sensitive, so "awake" does not
			// match.
			if (
			  //initialization
			  methodName == "Awake" || methodName == "Start"
			  //enable\disable
			  || methodName == "OnEnable" || methodName == "OnDisable"
			  //destory
			  || methodName == "OnDestroy"
			  //update
			  || methodName == "Update" || methodName == "LateUpdate" || methodName == "FixedUpdate"
			  //collide
			  || methodName.StartsWith("OnTrigger") || methodName.StartsWith("OnCollision")
			  || methodName.StartsWith("OnMouse") || methodName.StartsWith("OnBecame")
			  //render
			  || methodName == "OnWillRenderObject" || methodName == "OnPreCull" || methodName == "OnPreRender"
			  || methodName == "OnRenderObject" || methodName == "OnPostRender" || methodName == "OnRenderImage"
			  || methodName == "OnDrawGizmos" || methodName == "OnGUI" || methodName.StartsWith("OnApplication")
			)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// 检查对象是否类型
		/// </summary>
		/// <param name="data">数据</param>
		/// <returns>是否是UTF8类型</returns>
		private bool IsUTF8Bytes(byte[] data)
		{
			#region "Main Function"

			// Counts how many bytes the current sequence still needs; 1 means the next byte must
			// start a new character.
			int charByteCounter = 1;
			for (int i = 0; i < data.Length; i++)
			{
				byte curByte = data[i];
				if (charByteCounter == 1)
				{
					if (curByte >= 0x80)
					{
						// Counts the leading 1 bits of a lead byte: 0xE4 (11100100) gives 3, so
						// two continuation bytes must follow.
						while (((curByte <<= 1) & 0x80) != 0)
						{
							charByteCounter++;
						}
						// A byte with a single leading 1 (0x80 to 0xBF) cannot start a character
						// and stays at 1; more than six leading ones is also rejected.
						if (charByteCounter == 1 || charByteCounter > 6)
						{
							return false;
						}
					}
				}
				else
				{
					// Every continuation byte must match 10xxxxxx; E4 B8 AD passes as the counter
					// drops 3, 2, 1.
					if ((curByte & 0xC0) != 0x80)
					{
						return false;
					}
					charByteCounter--;
				}
			}
			// Data that ends in the middle of a sequence is invalid; empty data is accepted.
			if (charByteCounter > 1)
			{
				return false;
			}
			return true;
			#endregion
		}

		/// <summary>
		/// 给出一些特殊的情况判读是否有空行
		/// #if/#else/#el/#endif; #region/#endregion
		/// </summary>
		/// <param name="node">当前Token</param>
		/// <param name="type">当前Token的类型</param>
		/// <returns>是否有空行</returns>
		private bool SpecialCaseForEmptyLine(CsToken node, CsTokenType type)
		{
			#region "Main Function"

			//检查#if/#endif;  #region/#endregion
			if (node.CsTokenClass == CsTokenClass.ConditionalCompilationDirective)
			{
				// The second argument only selects the scan direction: CloseCurlyBracket means a
				// forward scan from "}", any other value a backward scan from a keyword.
				ConditionalCompilationDirective compileDirective = node as ConditionalCompilationDirective;
				// Checking forward from "}": an #endregion, or a conditional directive other than
				// "#if", ends the search. Checking backward from a keyword: #region, or a
				// directive other than "#endif", ends it.
				if (type == CsTokenType.CloseCurlyBracket)//检查"#"Token之前
				{
					if (compileDirective.ConditionalCompilationDirectiveType != ConditionalCompilationDirectiveType.If)//if #endif
					{
						return true;
					}
				}
				else// 检查"#"之后的Token
				{
					if (compileDirective.ConditionalCompilationDirectiveType != ConditionalCompilationDirectiveType.Endif)//if/#endif
					{
						return true;
					}
				}
			}
			else if (node.CsTokenClass == CsTokenClass.RegionDirective)
			{
				// The Beginning flag separates "#region" (true) from "#endregion" (false); tokens
				// that are neither region nor conditional directives return false.
				Region region = node as Region;
				if (type == CsTokenType.CloseCurlyBracket)//检查"#"Token之前
				{
					if (!region.Beginning)//if #endregion
					{
						return true;
					}
				}
				else// 检查"#"之后的Token
				{
					if (region.Beginning)//if #region
					{
						return true;
					}
				}
			}
			return false;

			#endregion
		}

		#endregion

		#region Help Function

		/// <summary>
		/// 添加一个警告（属性）
		/// </summary>
		/// <param name="element">CS类型</param>
		/// <param name="line">行数</param>
		/// <param name="desc">返回的描述</param>
		private void AddWarning(CsElement element, int line, string desc)
		{
			#region Main Function

			// Passes the description string to StyleCop as the rule name, reported at the given
			// line.
			this.AddViolation(element, line, desc);
			#endregion
		}

		/// <summary>
		/// 添加一条警告（方法）
		/// </summary>
		/// <param name="element">CS类型</param>
		/// <param name="location">位置</param>
		/// <param name="desc">返回的描述</param>
		private void AddWarning(CsElement element, CodeLocation location, string desc)
		{
			#region Main Function

			// Same as the line overload but reports at a full code location.
			this.AddViolation(element, location, desc);
			#endregion
		}


		/// <summary>
		/// 记录日志
		/// </summary>
		/// <param name="log">日志内容</param>
		private void LogToFile(string log)
		{
			#region Main Function

			// Opens the writer in append mode on the first call and keeps it open for later calls.
			if (m_LogFile == null)
			{
				m_LogFile = new StreamWriter("C:\\StyleCopDebugLog.txt", true);
			}
			// Null or empty messages are ignored; each entry gets the current time and is flushed
			// at once so it reaches the file even if the process stops without closing the writer.
			if (m_LogFile != null && !string.IsNullOrEmpty(log))
			{
				m_LogFile.WriteLine(DateTime.Now + ">>" + log);
				m_LogFile.Flush();
			}
			#endregion
		}

		#endregion

		#endregion
	}


} //End of Namespace
