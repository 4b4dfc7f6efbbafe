using System.Collections.Generic;
using System.Text;
using UnityEngine;

#region Parser
/// <summary>
/// Parser for a tightly constrained C string array of the form:
///
/// "key1" = "value1";
/// "key2" = "value2";
///
/// etc.
/// </summary>
public class LocalizedStringsParser
{
	private string m_stringsData;
	private int m_position;
	private int m_lineNumber;

	/// <summary>
	/// Parse a string as a C array into a dictionary.
	/// </summary>
	/// <param name="stringsData">C array data.</param>
	/// <returns>Dictionary of string values.</returns>
	public Dictionary<string, string> ParseToDictionary(string stringsData)
	{
		m_stringsData = stringsData;
		m_position = 0;
		m_lineNumber = 1;

		var dictionary = new Dictionary<string, string>();

		string key, value;

		while (SkipWhiteSpaceAndComments() && !AtEnd())
		{
			if (!ReadKeyAndValue(out key, out value))
			{
				// On a malformed entry the pairs read so far are returned; everything after the
				// bad entry is dropped, and the entry's line is reported.
				LogLineError("Malformed entry");
				return dictionary;
			}

			// A strings file that repeats a key keeps the later value.
			dictionary[key] = value;
		}

		m_stringsData = null;

		return dictionary;
	}

	private bool AtEnd()
	{
		return (m_position == m_stringsData.Length);
	}

	private bool ReadKeyAndValue(out string key, out string value)
	{
		// value is set first because the && chain can stop before the second GetQuotedString, and
		// an out parameter must be assigned on every path.
		value = null;
		return GetQuotedString(out key) &&
			EatToken("=") &&
			GetQuotedString(out value) &&
			EatToken(";");
	}

	private enum CommentState
	{
		None,
		OpeningSlash,
		SlashStarOpen,
		SlashSlashOpen,
		ClosingStar,
	}

	private bool SkipWhiteSpaceAndComments()
	{
		var state = CommentState.None;

		while (true)
		{
			if (AtEnd())
			{
				// A // comment needs no terminator, so ending inside one counts as success; ending
				// in any other comment state counts as failure.
				if ((state == CommentState.None) ||
					(state == CommentState.SlashSlashOpen))
				{
					break;
				}

				return false;
			}

			char c = ReadChar();

			switch (state)
			{
				case CommentState.OpeningSlash:
				{
					switch (c)
					{
						case '*':
						{
							state = CommentState.SlashStarOpen;
							break;
						}
						case '/':
						{
							state = CommentState.SlashSlashOpen;
							break;
						}
						default:
						{
							// A '/' not followed by '*' or '/' does not start a comment, so both
							// characters are pushed back and the caller reads the '/' as the next
							// token.
							UnreadChar();
							UnreadChar();
							return true;
						}
					}

					break;
				}
				case CommentState.SlashStarOpen:
				{
					if (c == '*')
					{
						state = CommentState.ClosingStar;
					}

					break;
				}
				case CommentState.SlashSlashOpen:
				{
					if (c == '\n')
					{
						state = CommentState.None;
					}

					break;
				}
				case CommentState.ClosingStar:
				{
					switch (c)
					{
						case '/':
						{
							state = CommentState.None;
							break;
						}
						default:
						{
							state = CommentState.SlashStarOpen;
							break;
						}
					}

					break;
				}
				default:
				{
					// If neither character in a potential comment sequence suggests continuation of
					// whitespace or comments then the search needs to end.
					if (c == '/')
					{
						state = CommentState.OpeningSlash;
					}
					else if (!char.IsWhiteSpace(c))
					{
						UnreadChar();
						return true;
					}

					break;
				}
			}
		}

		return true;
	}

	private bool GetQuotedString(out string output)
	{
		output = null;

		if (!SkipWhiteSpaceAndComments())
		{
			return false;
		}

		if (AtEnd())
		{
			return false;
		}

		char c = ReadChar();
		if (c != '"')
		{
			return false;
		}

		var builder = new StringBuilder();
		bool escapeNext = false;

		// Returns false if the input ends before the closing quote. After a backslash the next
		// character goes through TryConvertEscapedChar, so \" adds a quote instead of ending the
		// string.
		while (true)
		{
			if (AtEnd())
			{
				return false;
			}

			c = ReadChar();
			if (escapeNext)
			{
				char replace;

				if (!TryConvertEscapedChar(c, out replace))
				{
					return false;
				}

				builder.Append(replace);
				escapeNext = false;
			}
			else if (c == '\\')
			{
				escapeNext = true;
			}
			else if (c == '"')
			{
				break;
			}
			else
			{
				builder.Append(c);
			}
		}

		output = builder.ToString();
		return true;
	}

	private bool EatToken(string token)
	{
		if (!SkipWhiteSpaceAndComments())
		{
			return false;
		}

		bool result = true;
		char c = '\0';

		// Matches the token one character at a time after skipping whitespace; on a mismatch the
		// wrong character has already been consumed.
		foreach (var shouldBeC in token)
		{
			if (AtEnd())
			{
				result = false;
				break;
			}

			c = ReadChar();
			if (c != shouldBeC)
			{
				result = false;
				break;
			}
		}

		return result;
	}

	private bool TryConvertEscapedChar(char escapedChar, out char specialChar)
	{
		switch (escapedChar)
		{
			case 'a':
			{
				specialChar = '\a';
				return true;
			}
			case 'b':
			{
				specialChar = '\b';
				return true;
			}
			case 'f':
			{
				specialChar = '\f';
				return true;
			}
			case 'n':
			{
				specialChar = '\n';
				return true;
			}
			case 'r':
			{
				specialChar = '\r';
				return true;
			}
			case 't':
			{
				specialChar = '\t';
				return true;
			}
			case 'v':
			{
				specialChar = '\v';
				return true;
			}
			case '\\':
			{
				specialChar = '\\';
				return true;
			}
			case '\'':
			{
				specialChar = '\'';
				return true;
			}
			case '"':
			{
				specialChar = '"';
				return true;
			}
			// An unknown escape keeps the character itself, for example \q gives q, so this method
			// returns true for every input.
			default:
			{
				specialChar = escapedChar;
				return true;
			}
		}
	}

	private char ReadChar()
	{
		// Callers check AtEnd before reading. The line counter goes up for each newline consumed.
		char c = m_stringsData[m_position];
		if (c == '\n')
		{
			m_lineNumber++;
		}

		m_position++;

		return c;
	}

	private void UnreadChar()
	{
		// Steps back one character and takes back the line count if that character was a newline,
		// keeping m_lineNumber correct after pushbacks.
		m_position--;

		char c = m_stringsData[m_position];
		if (c == '\n')
		{
			m_lineNumber--;
		}
	}

	/// <summary>
	/// Because of the DEBUG condition, calls to this method, including evaluation of their
	/// arguments, are removed from builds that do not define that symbol.
	/// </summary>
	[System.Diagnostics.Conditional("DEBUG")]
	private void LogLineError(string format, params object[] args)
	{
		string message = string.Format(format, args);
		Debug.LogErrorFormat("Line {0}: {1}", m_lineNumber, message);
	}
}
#endregion
