/*
 * Splits a formula into tokens with a regular expression, then evaluates it by recursive descent
 * over the shared token list and read position. Sum handles + and -, Product handles * and /, and
 * Operand handles signs, parentheses, numbers and placeholders. Parse resets the list and the
 * position on each call, and checkinfixformula turns a FormatException from it into false.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;

namespace OceanView.Model.Helpers
{
    /// <summary>
    /// Evaluates infix arithmetic: + - * /, unary signs and parentheses, with * and / binding
    /// before + and -. Numbers use a dot as decimal separator.
    /// </summary>
    public class MathParser
    {
        private List<string> _tokens;
        private int _position;

        /// <summary>
        /// With allowValueNames, a val(...) placeholder is an operand; it counts as 0, since the
        /// callers replace every placeholder by its value before computing.
        /// </summary>
        public double Parse(string formula, bool allowValueNames)
        {
            // Each match skips leading whitespace and captures a placeholder, a number with an
            // optional exponent, or any other single non-space character. For example,
            // '2*(val(a)+1.5e2)' gives 2, *, (, val(a), +, 1.5e2, ).
            string pattern = @"\s*(" + (allowValueNames ? @"val\([^)]*\)|" : "") + @"[0-9.]+(?:[eE][-+]?[0-9]+)?|\S)";
            _tokens = new List<string>();
            foreach (Match match in Regex.Matches(formula, pattern))
            {
                _tokens.Add(match.Groups[1].Value);
            }
            _position = 0;

            double result = Sum();
            // Leftover tokens mean trailing input: for '2 3', Sum stops after 2 and the error
            // names '3'.
            if (_position < _tokens.Count)
                throw new FormatException("Unexpected '" + _tokens[_position] + "' in formula");
            return result;
        }

        /// <summary>
        /// True when the formula is well formed.
        /// </summary>
        public bool checkinfixformula(string formula, bool allowValueNames)
        {
            // Only FormatException counts as malformed. For example, '1.2.3' fails in double.Parse
            // and gives false.
            try
            {
                Parse(formula, allowValueNames);
                return true;
            }
            catch (FormatException)
            {
                return false;
            }
        }

        private string NextToken()
        {
            return _position < _tokens.Count ? _tokens[_position++] : null;
        }

        private double Sum()
        {
            double result = Product();
            // The loop works left to right, so 8-3-2 is (8-3)-2 = 3.
            while (_position < _tokens.Count && (_tokens[_position] == "+" || _tokens[_position] == "-"))
            {
                if (NextToken() == "+")
                    result += Product();
                else
                    result -= Product();
            }
            return result;
        }

        private double Product()
        {
            double result = Operand();
            // Also left to right: 8/4/2 = (8/4)/2 = 1. Dividing by zero gives infinity, not an
            // exception.
            while (_position < _tokens.Count && (_tokens[_position] == "*" || _tokens[_position] == "/"))
            {
                if (NextToken() == "*")
                    result *= Operand();
                else
                    result /= Operand();
            }
            return result;
        }

        private double Operand()
        {
            string token = NextToken();
            // Unary signs recurse, so '--3' gives 3, and '-2*3' is (-2)*3 = -6 because the sign
            // binds to its operand.
            if (token == "-")
                return -Operand();
            if (token == "+")
                return Operand();
            if (token == "(")
            {
                double result = Sum();
                if (NextToken() != ")")
                    throw new FormatException("Missing ')' in formula");
                return result;
            }
            if (token == null)
                throw new FormatException("Formula ends early");
            if (token.StartsWith("val("))
                return 0;
            // Any other single character, such as a letter or a stray ')', reaches double.Parse
            // and fails with a FormatException.
            return double.Parse(token, NumberStyles.Float, CultureInfo.InvariantCulture);
        }
    }
}
