namespace Ixrovia.Business
{
    /// <summary>
    /// A word of a filter expression: an operand, a parenthesis or (as Operator) an operator.
    /// </summary>
    class Token
    {
        private string text;

        internal Token(string text)
        {
            this.text = text;
        }

        internal string Text
        {
            get { return text; }
        }
    }
}
