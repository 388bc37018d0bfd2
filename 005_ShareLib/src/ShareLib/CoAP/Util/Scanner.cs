using System;
using System.Text.RegularExpressions;

namespace ShareLib.CoAP.Util {
    /// <summary>
    /// A simple text scanner which finds successive regex matches in a string.
    /// </summary>
    internal class Scanner {
        private String  _s;
        private Int32   _position;

        /// <summary>
        /// Constructs a new <c>Scanner</c> that returns values scanned from specified
        /// source.
        /// </summary>
        public Scanner(string s) {
            _s          = s;
            _position   = 0;
        }

        /// <summary>
        /// Tries to find the next pattern.
        /// </summary>
        /// <param name="regex">the pattern to scan for</param>
        public String Find(Regex regex) {
            return Find(regex, -1);
        }

        /// <summary>
        /// Tries to find the next pattern within the horizon.
        /// <para>
        /// If horizon is negative then the next match in the rest of the input is returned.
        /// Otherwise only the next <paramref name="horizon"/> characters are searched.
        /// </para>
        /// </summary>
        public String Find(Regex regex, Int32 horizon) {
            // At the end of the input, and always for an empty string, no search is made and null
            // is returned.
            if (_position < _s.Length) {
                Match match = horizon < 0 ? regex.Match(_s, _position)
                                          : regex.Match(_s, _position, Math.Min(horizon, _s.Length - _position));
                if (match.Success) {
                    // Later searches resume right after this match; a failed search leaves the
                    // position unchanged.
                    _position = match.Index + match.Length;
                    return match.Value;
                }
            }
            return null;
        }
    }
}
