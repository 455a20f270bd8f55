/*
 * Declares plain data carriers for tokenizing: a begin/end integer pair, a token pairing a kind
 * with its text, and the token kinds.
 */
using System;

namespace Cyleno.Backup.Tokenizer {
	internal struct Range {
		public int Begin;
		public int End;
	}
	internal struct Token {
		public TokenId Id;
		public string Value;
	}
	/// <summary>
	/// Available tokens.
	/// </summary>
	internal enum TokenId {
		None,
		Percent,
		LeftBracket,
		RightBracket,
		LeftCurly,
		RightCurly,
		Number,
		String,
		Eof
	};
}
