/*
 * Turns a textual filter such as "Name = 'Bob' AND Age > 3" into a FilterCriteria tree. Parse
 * works in two passes. The first splits the text into operand and operator tokens and reorders
 * them into postfix order with an operator stack, shunting-yard style. The second walks that
 * postfix list with an operand stack and a criteria stack to build the tree. The operator table
 * set up in the constructor drives both passes, and its priorities make comparisons bind tighter
 * than AND, which binds tighter than OR. The tokens and stack fields are replaced at the start of
 * every Parse call.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Ixrovia.Business
{
    class FilterExpressionParser
    {
        /// <summary>
        /// Operator table; each entry carries a priority and either a criteria type or a logical
        /// operator.
        /// </summary>
        private List<Operator> operators;
        private List<Token> tokens;
        private Stack<Token> stack;

        internal FilterExpressionParser()
        {
            operators = new List<Operator>();

            // Priorities are OR 1, AND 2 and every comparison 3, and operators of equal priority
            // are applied left to right by the popping rule in Parse. IS NULL and IS NOT NULL take
            // no right-hand operand.
            operators.Add(new Operator("OR", 1, 1, 1, LogicalOperator.OR));
            operators.Add(new Operator("AND", 2, 1, 1, LogicalOperator.AND));
            operators.Add(new Operator("=", 3, 1, 1, FilterCriteriaType.Equal));
            operators.Add(new Operator("<>", 3, 1, 1, FilterCriteriaType.NotEqual));
            operators.Add(new Operator(">", 3, 1, 1, FilterCriteriaType.GreaterThan));
            operators.Add(new Operator(">=", 3, 1, 1, FilterCriteriaType.GreaterThanOrEqual));
            operators.Add(new Operator("<", 3, 1, 1, FilterCriteriaType.LessThan));
            operators.Add(new Operator("<=", 3, 1, 1, FilterCriteriaType.LessThanOrEqual));
            operators.Add(new Operator("LIKE", 3, 1, 1, FilterCriteriaType.Like));
            operators.Add(new Operator("NOT LIKE", 3, 1, 1, FilterCriteriaType.NotLike));
            operators.Add(new Operator("IS NULL", 3, 1, 0, FilterCriteriaType.IsNull));
            operators.Add(new Operator("IS NOT NULL", 3, 1, 0, FilterCriteriaType.IsNotNull));
            operators.Add(new Operator("BETWEEN", 3, 1, 2, FilterCriteriaType.Range));
        }

        /// <summary>
        /// True when the text equals any single word of any operator, or its leading words, ignoring
        /// case; "null", "not" and "is not" all match.
        /// </summary>
        private bool IsPartOfOperator(string text)
        {
            foreach (Operator op in operators)
            {
                if ((op.Text + " ").ToLowerInvariant().StartsWith(text.ToLowerInvariant() + " ", StringComparison.Ordinal))
                    return true;
                foreach (string opText in op.Text.Split(' '))
                    if (opText.ToLowerInvariant() == text.ToLowerInvariant())
                        return true;
            }
            return false;
        }

        /// <summary>
        /// Matches the whole text, ignoring case, so "&lt;" does not match "&lt;=" and "is not"
        /// matches nothing. A multi-word operator matches only once all of its words have been
        /// gathered.
        /// </summary>
        private bool IsOperator(string text)
        {
            foreach (Operator op in operators)
                if (op.Text.ToLowerInvariant() == text.ToLowerInvariant())
                    return true;
            return false;
        }

        private Operator GetOperator(string text)
        {
            foreach (Operator op in operators)
                if (op.Text.ToLowerInvariant() == text.ToLowerInvariant())
                    return op;
            return null;
        }
        
        /// <summary>
        /// For example, "A = 1 AND B = 2" yields the postfix list A 1 = B 2 = AND and an AND node
        /// whose LeftExpression is B = 2 and RightExpression is A = 1. Empty input builds no
        /// criteria, so the final Pop throws InvalidOperationException.
        /// </summary>
        internal FilterCriteria Parse(string text)
        {
            tokens = new List<Token>();
            stack = new Stack<Token>();

            // The appended ")" matches the pushed "(", so the end of the text flushes the last
            // token and pops every pending operator, as an explicit closing bracket would.
            text += ")";
            stack.Push(new Token("("));
            StringBuilder sb = new StringBuilder();
            bool isQuoted = false;

            foreach (char c in text)
            {
                switch (c)
                {
                    // Discards any text gathered since the last flush, so a word is kept only if a
                    // space or bracket ends it before the "(".
                    case '(':
                        if (isQuoted) { sb.Append(c); break; }
                        stack.Push(new Token("("));
                        sb = new StringBuilder();
                        break;
                    case ')':
                        if (isQuoted) { sb.Append(c); break; }
                        // A token ended by ")" goes straight to the output. An operator found
                        // here, such as a trailing IS NULL, skips the priority handling done for
                        // operators ended by a space.
                        if (sb.ToString().Trim().Length > 0)                        
                        {
                            Operator op = GetOperator(sb.ToString().Trim());
                            if (op != null)
                                tokens.Add(op);
                            else
                                tokens.Add(new Token(sb.ToString().Trim()));
                        }
                        // Moves operators to the output until the matching "(", which is dropped.
                        // An unmatched ")" empties the stack and stops at null.
                        Token token = stack.Pop();
                        while (token != null && token.Text != "(")
                        {
                            tokens.Add(token);
                            if (stack.Count > 0)
                                token = stack.Pop();
                            else
                                token = null;
                        }
                        sb = new StringBuilder();
                        break;
                    // Quote marks themselves are not kept. Inside quotes, spaces and brackets
                    // become part of the value, so 'John Smith' is the single operand John Smith.
                    case '\'':
                        isQuoted = !isQuoted;
                        break;
                    case ' ':
                        if (isQuoted)
                            sb.Append(c);
                        else
                        {
                            string t = sb.ToString().Trim();
                            if (t.Length > 0)
                            {
                                // A word that could begin an operator keeps its space and goes on
                                // gathering, so "IS" becomes "IS NOT" and then "IS NOT NULL",
                                // which IsOperator accepts. An unquoted operand spelled like an
                                // operator word, such as null, is gathered the same way.
                                if (IsPartOfOperator(t))
                                {
                                    if (IsOperator(t))
                                    {
                                        
                                        Operator op = GetOperator(t);
                                        if (stack.Count > 0)
                                        {
                                            // Moves stacked operators whose priority is greater
                                            // than or equal to the new one to the output, so in "A
                                            // = 1 AND B = 2" the "=" leaves before AND is pushed.
                                            // The token that stops the loop, either a "(" or a
                                            // lower-priority operator, is pushed back.
                                            Token stackToken = stack.Pop();
                                            Operator stackOp = stackToken as Operator;
                                            if (stackOp != null)
                                            {
                                                if (stackOp.Priority < op.Priority)
                                                {
                                                    stack.Push(stackOp);
                                                }
                                                else
                                                {
                                                    while (stackOp != null && stackOp.Priority >= op.Priority)
                                                    {
                                                        tokens.Add(stackOp);
                                                        if (stack.Count > 0)
                                                        {
                                                            stackToken = stack.Pop();
                                                            stackOp = stackToken as Operator;
                                                        }
                                                        else
                                                        {
                                                            stackToken = null;
                                                            stackOp = null;
                                                        }
                                                    }
                                                    if (stackToken != null)
                                                        stack.Push(stackToken);
                                                }
                                            }
                                            else
                                                stack.Push(stackToken);
                                        }
                                        stack.Push(op);
                                        sb = new StringBuilder();
                                    }
                                    else
                                        sb.Append(c);
                                }
                                else
                                {
                                    tokens.Add(new Token(t));
                                    sb = new StringBuilder();
                                }
                            }
                        }
                        break;
                    default:
                        sb.Append(c);
                        break;
                }
            }
            // Appends anything still on the stack; after the final ")" this is normally nothing.
            while (stack.Count > 0)
                tokens.Add(stack.Pop());

            Stack<Token> operands = new Stack<Token>();
            Stack<FilterCriteria> criterias = new Stack<FilterCriteria>();

            // Second pass: operands wait on a stack until an operator consumes them.
            foreach (Token token in tokens)
            {
                if (token is Operator)
                {
                    Operator op = token as Operator;
                    if (op.LogicalOperator != null)
                    {
                        // The criteria built most recently becomes LeftExpression, and the one
                        // built before it becomes RightExpression.
                        FilterCriteria left = criterias.Pop();
                        FilterCriteria right = criterias.Pop();
                        FilterCriteria criteria = new FilterCriteria(left, op.LogicalOperator.Value, right);
                        criterias.Push(criteria);
                    }
                    else
                    {
                        // A comparison drains the whole operand stack rather than a fixed count.
                        // Popping reverses the text order, so the last entry is the property name
                        // and the rest are values in reverse order. For example, "Age BETWEEN 1 5"
                        // gives property Age with values 5, 1.
                        List<string> operandValues = new List<string>();
                        Token operand = operands.Pop();

                        while (operand != null)
                        {
                            operandValues.Add(operand.Text);
                            if (operands.Count > 0)
                                operand = operands.Pop();
                            else
                                operand = null;
                        }
                        string propertyName = operandValues[operandValues.Count - 1];
                        operandValues.RemoveAt(operandValues.Count - 1);
                        string[] filterValues = new string[operandValues.Count];
                        operandValues.CopyTo(filterValues);
                        FilterCriteria criteria = new FilterCriteria(propertyName, op.CriteriaType.Value, filterValues);
                        criterias.Push(criteria);
                    }
                }
                else
                    operands.Push(token);
            }

            // The root is the last criteria pushed; any criteria left below it are ignored.
            return criterias.Pop();
        }
    }
}
