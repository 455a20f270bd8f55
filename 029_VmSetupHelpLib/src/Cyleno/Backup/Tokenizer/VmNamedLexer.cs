/*
 * Rewrites a text into an escaped form in three passes. TokenReader classifies one character at a
 * time. TokenLexer groups runs of ordinary characters into Number or String tokens and emits each
 * of %, {, }, [ and ] as a token of its own. TokenParser turns the tokens back into strings,
 * escaping every special character and replacing a bracketed number such as "[12]" with "<12>".
 * TokenCompiler joins the parser's strings into the result. Each enumeration builds a fresh reader
 * or lexer enumerator over the whole buffer, so a lexer or parser can be enumerated again.
 */
using System;
using System.Collections.Generic;
using System.Text;

using System.Collections;

namespace Cyleno.Backup.Tokenizer
{
    /// <summary> A reader. </summary>
    internal class TokenReader
    {
        #region Construction

        /// <summary>
        /// A null buffer is treated as empty, so the first Read already returns Eof.
        /// </summary>
        public TokenReader(string buffer)
        {
            _buffer = buffer != null ? buffer : string.Empty;
        }

        #endregion

        #region Methods

        /// <summary>   Reads the next character from the text and advances the character position by one character. </summary>
        ///
        /// <returns>   The kind of the character read, or Eof if there are no more characters to be read. </returns>
        public TokenId Read()
        {
            

            // Once the position reaches the end, every later call returns Eof again without
            // advancing.
            if (_index >= _buffer.Length) return TokenId.Eof;

            // The position is advanced before the character is classified, which is why the
            // default case looks back at _index - 1.
            switch (_buffer[_index++])
            {
                case '%': return TokenId.Percent;
                case '{': return TokenId.LeftCurly;
                case '}': return TokenId.RightCurly;
                case '[': return TokenId.LeftBracket;
                case ']': return TokenId.RightBracket;
                // Any character other than the five specials is a Number if char.IsDigit accepts
                // it as a decimal digit, and a String otherwise, including spaces and letters.
                default: return char.IsDigit(_buffer[_index - 1]) ? TokenId.Number : TokenId.String;
            }
        }

        #endregion

        private readonly string _buffer;
        /// <summary>
        /// Position of the next character to read; starts at 0 and grows by one for each Read that
        /// does not return Eof.
        /// </summary>
        private int _index;
    }

    /// <summary> Lexer. </summary>
    internal class TokenLexer : IEnumerable<Token>
    {
        #region Construction
        
        public TokenLexer(string buffer)
        {
            // A null buffer is treated as empty, which yields no tokens.
            _buffer = buffer != null ? buffer : string.Empty;
        }
        #endregion

        #region Methods
        /// <summary> Extracts. </summary>
        ///
        /// <param name="range">  The range to extract. </param>
        ///
        /// <returns> A string. </returns>
        private string Extract(Range range)
        {
            // Range is inclusive at both ends, hence the + 1; Begin 2 and End 4 take three
            // characters.
            return _buffer.Substring(range.Begin, range.End - range.Begin + 1);
        }

        #endregion

        #region IEnumerable<Token>
        
        /// <summary>
        /// Because index counts reads from zero, it equals the buffer position of the character
        /// just classified, and at Eof it equals the buffer length. For "ab12%x", a opens a String
        /// run at 0 and the digits keep it String. The % at 4 closes the run as "ab12" (0..3) and
        /// then yields Percent. The x opens a run at 5, and Eof at 6 yields "x".
        /// </summary>
        public IEnumerator<Token> GetEnumerator()
        {
            var reader = new TokenReader(_buffer);
            // current describes the open run; Id None means no run is open.
            var current = new Token { Id = TokenId.None };
            var range = new Range();

            for (var index = 0; ; index++)
            {
                var id = reader.Read();
                switch (id)
                {
                    case TokenId.Eof:
                        // At the end, an open run is closed at the last character and yielded
                        // before the enumeration stops.
                        if (current.Id != TokenId.None)
                        {
                            range.End = index - 1;
                            current.Value = Extract(range);
                            yield return current;
                        }
                        yield break;
                    case TokenId.Number:
                        // A digit opens a Number run, or extends an open run without changing its
                        // kind.
                        if (current.Id == TokenId.None)
                        {
                            current.Id = TokenId.Number;
                            range.Begin = index;
                        }
                        break;
                    case TokenId.String:
                        if (current.Id == TokenId.None)
                        {
                            current.Id = TokenId.String;
                            range.Begin = index;
                        }
                        else if (current.Id == TokenId.Number)
                        {
                            // One non-digit turns a run that began with digits into a String, so
                            // "12a" is a single String token; a run never changes back from String
                            // to Number.
                            current.Id = TokenId.String;
                        }
                        break;
                    default:
                        // A special character first closes any open run, then is yielded on its
                        // own with an empty Value, and leaves no run open.
                        if (current.Id != TokenId.None)
                        {
                            range.End = index - 1;
                            current.Value = Extract(range);
                            yield return current;
                        }
                        current.Id = id;
                        current.Value = string.Empty;
                        yield return current;
                        current.Id = TokenId.None;
                        break;
                }
            }
        }

        #endregion

        #region IEnumerable

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion

        private readonly string _buffer;
    }

    /// <summary> Parser. </summary>
    internal class TokenParser : IEnumerable<string>
    {
        #region Construction

        /// <summary> Constructor. </summary>
        ///
        /// <param name="lexer">    The lexer. </param>
        public TokenParser(TokenLexer lexer)
        {
            if (lexer == null)
            {
                throw new ArgumentNullException("lexer");
            }
            _lexer = lexer;
        }

        #endregion

        #region Methods

        /// <summary> Parses. </summary>
        ///
        /// <param name="token">  The token. </param>
        ///
        /// <returns> A string. </returns>
        private static string Parse(Token token)
        {
            // % is doubled, and each brace or bracket is wrapped as a backslash-escaped character
            // inside square brackets; Number and String tokens pass through as their text.
            switch (token.Id)
            {
                case TokenId.Percent:
                    return @"%%";
                case TokenId.LeftCurly:
                    return @"[\{]";
                case TokenId.RightCurly:
                    return @"[\}]";
                case TokenId.LeftBracket:
                    return @"[\[]";
                case TokenId.RightBracket:
                    return @"[\]]";
            }
            return token.Value;
        }

        /// <summary> Properties. </summary>
        ///
        /// <param name="token">  The token. </param>
        ///
        /// <returns> A string. </returns>
        private static string Property(Token token)
        {
            // Only the Number's text is kept, so the tokens [, 7, ] become "<7>".
            return string.Format("<{0}>", token.Value);
        }

        #endregion

        #region IEnumerable<string>

        /// <summary> Gets the enumerator. </summary>
        ///
        /// <returns> The enumerator. </returns>
        public IEnumerator<string> GetEnumerator()
        {
            // tokens holds a partly matched "[ Number ]" pattern: with Count 1 it holds a
            // LeftBracket, with Count 2 a LeftBracket and then a Number.
            var tokens = new List<Token>();

            using (var iterator = _lexer.GetEnumerator())
            {
                while (iterator.MoveNext())
                {
                    var current = iterator.Current;

                    // Both conditions only grow the pattern; since the list is cleared after every
                    // other branch, a Number is buffered only right after a buffered LeftBracket.
                    if ((tokens.Count == 0 && current.Id == TokenId.LeftBracket) || 
                        (tokens.Count == 1 && current.Id == TokenId.Number))
                    {
                        tokens.Add(current);
                        continue;
                    }
                    else if (tokens.Count == 2 && current.Id == TokenId.RightBracket)
                    {
                        // A complete [ Number ] pattern is replaced by one property string, and
                        // its bracket tokens are dropped.
                        yield return Property(tokens[1]);
                    }
                    else
                    {
                        // Any other token breaks the pattern: it is appended and the whole buffer
                        // is flushed through Parse in order. The breaking token is not
                        // reconsidered as a new start, so "[[5]" yields two escaped left brackets,
                        // "5" and an escaped right bracket, not "<5>".
                        tokens.Add(current);

                        using (var it = tokens.GetEnumerator())
                        {
                            while (it.MoveNext())
                            {
                                var token = it.Current;
                                yield return Parse(token);
                            }
                        }
                    }
                    // Reached after a property or a flush, so matching restarts with an empty
                    // pattern.
                    tokens.Clear();
                }
            }

            // Input that ends inside a pattern, such as "[" or "[5", is flushed as ordinary
            // escaped tokens.
            foreach (var pending in tokens)
            {
                yield return Parse(pending);
            }
        }

        #endregion

        #region IEnumerable

        /// <summary> Gets the enumerator. </summary>
        ///
        /// <returns> The enumerator. </returns>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion

        private readonly TokenLexer _lexer;
    }

    /// <summary> Compiler. </summary>
    internal static class TokenCompiler
    {
        #region Public

        /// <summary> Compiles. </summary>
        ///
        /// <param name="parser"> The parser. </param>
        ///
        /// <returns> A string. </returns>
        public static string Compile(TokenParser parser)
        {
            if (parser == null)
            {
                throw new ArgumentNullException("parser");
            }
            // Enumerating the parser here runs the lexer and reader over the whole buffer; an
            // empty buffer gives an empty string.
            var text = new StringBuilder();
            foreach (string data in parser)
            {
                text.Append(data);
            }
            return text.ToString();
        }

        #endregion
    }
    
}
