// Replacement for Aspose.Cells (a commercial library that cannot be had here): splitting the M section document of a
// workbook's Power Query package (Formulas/Section1.m) into its shared members, and a let expression into its steps.
// Only the lexical structure is read (strings, quoted identifiers, comments, brackets, let/in); the project parses
// the expressions itself.
using System.Collections.Generic;
using System.Text;

namespace Aspose.Cells.QueryTables
{
    internal static class MSection
    {
        /// <summary>The "shared Name = expression;" members of the section, in document order.</summary>
        internal static List<(string Name, string Expression)> SharedMembers(string section)
        {
            var result = new List<(string, string)>();
            var tokens = Tokenize(section);
            for (var i = 0; i < tokens.Count; i++)
            {
                if (tokens[i].Text != "shared" || i + 2 >= tokens.Count || tokens[i + 2].Text != "=")
                {
                    continue;
                }
                var name = Unquote(tokens[i + 1].Text);
                var start = tokens[i + 2].End;
                var depth = 0;
                var end = section.Length;
                var j = i + 3;
                for (; j < tokens.Count; j++)
                {
                    var text = tokens[j].Text;
                    if (text is "(" or "[" or "{")
                    {
                        depth++;
                    }
                    else if (text is ")" or "]" or "}")
                    {
                        depth--;
                    }
                    else if (text == ";" && depth == 0)
                    {
                        end = tokens[j].Start;
                        break;
                    }
                }
                result.Add((name, section.Substring(start, end - start).Trim()));
                i = j;
            }
            return result;
        }

        /// <summary>The steps "Name = value" of a top-level let expression (none when the expression is no let).</summary>
        internal static List<(string Name, string Value)> LetSteps(string expression)
        {
            var result = new List<(string, string)>();
            if (string.IsNullOrEmpty(expression))
            {
                return result;
            }
            var tokens = Tokenize(expression);
            if (tokens.Count == 0 || tokens[0].Text != "let")
            {
                return result;
            }
            var depth = 0;
            var lets = 1;
            var stepStart = 1;
            for (var i = 1; i < tokens.Count; i++)
            {
                var text = tokens[i].Text;
                if (text is "(" or "[" or "{")
                {
                    depth++;
                }
                else if (text is ")" or "]" or "}")
                {
                    depth--;
                }
                else if (text == "let")
                {
                    lets++;
                }
                else if (text == "in" && --lets == 0 || text == "," && depth == 0 && lets == 1)
                {
                    AddStep(expression, tokens, stepStart, i, result);
                    stepStart = i + 1;
                    if (lets == 0)
                    {
                        break;
                    }
                }
            }
            return result;
        }

        private static void AddStep(string expression, List<Token> tokens, int first, int next, List<(string, string)> steps)
        {
            if (next - first < 3 || tokens[first + 1].Text != "=")
            {
                return;
            }
            var start = tokens[first + 1].End;
            var end = tokens[next - 1].End;
            steps.Add((Unquote(tokens[first].Text), expression.Substring(start, end - start).Trim()));
        }

        /// <summary>#"Name with spaces" to Name with spaces; other identifiers as they are.</summary>
        internal static string Unquote(string identifier) =>
            identifier.StartsWith("#\"") && identifier.EndsWith("\"") && identifier.Length >= 3
                ? identifier.Substring(2, identifier.Length - 3).Replace("\"\"", "\"")
                : identifier;

        private readonly struct Token
        {
            internal Token(string text, int start, int end)
            {
                Text = text;
                Start = start;
                End = end;
            }

            internal string Text { get; }
            internal int Start { get; }
            internal int End { get; }
        }

        private static List<Token> Tokenize(string text)
        {
            var tokens = new List<Token>();
            var i = 0;
            while (i < text.Length)
            {
                var c = text[i];
                if (char.IsWhiteSpace(c))
                {
                    i++;
                }
                else if (c == '/' && i + 1 < text.Length && text[i + 1] == '/')
                {
                    while (i < text.Length && text[i] != '\n')
                    {
                        i++;
                    }
                }
                else if (c == '/' && i + 1 < text.Length && text[i + 1] == '*')
                {
                    var close = text.IndexOf("*/", i + 2, System.StringComparison.Ordinal);
                    i = close < 0 ? text.Length : close + 2;
                }
                else if (c == '"' || c == '#' && i + 1 < text.Length && text[i + 1] == '"')
                {
                    var start = i;
                    i += c == '#' ? 2 : 1;
                    while (i < text.Length)
                    {
                        if (text[i] == '"' && i + 1 < text.Length && text[i + 1] == '"')
                        {
                            i += 2;
                        }
                        else if (text[i++] == '"')
                        {
                            break;
                        }
                    }
                    tokens.Add(new Token(text.Substring(start, i - start), start, i));
                }
                else if (char.IsLetterOrDigit(c) || c == '_' || c == '#')
                {
                    var start = i;
                    var word = new StringBuilder();
                    while (i < text.Length && (char.IsLetterOrDigit(text[i]) || text[i] is '_' or '.' or '#'))
                    {
                        word.Append(text[i++]);
                    }
                    tokens.Add(new Token(word.ToString(), start, i));
                }
                else if (c == '=' && i + 1 < text.Length && text[i + 1] == '>')
                {
                    tokens.Add(new Token("=>", i, i + 2));
                    i += 2;
                }
                else if ((c == '<' || c == '>') && i + 1 < text.Length && text[i + 1] == '=')
                {
                    tokens.Add(new Token(text.Substring(i, 2), i, i + 2));
                    i += 2;
                }
                else
                {
                    tokens.Add(new Token(c.ToString(), i, i + 1));
                    i++;
                }
            }
            return tokens;
        }
    }
}
