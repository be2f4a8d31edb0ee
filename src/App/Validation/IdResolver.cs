namespace App.Validation;

/// <summary>
/// Reads the ids that a path expression refers to. An expression holds numbers, ids (letters,
/// digits, '_' and '.', not starting with a digit), the operators + - * / ^ % and ',', and
/// parentheses.
/// </summary>
public static class IdResolver
{
    /// <summary>
    /// Ids in order of first use, each once. Throws <see cref="DefinitionException"/> for an
    /// expression with a structural error.
    /// </summary>
    public static List<string> ParseReferences(string path)
    {
        var error = FindStructuralError(path);
        if (error is not null) throw new DefinitionException(error);

        var ids = new List<string>();
        for (int i = 0; i < path.Length;)
        {
            int start = i;
            if (char.IsLetter(path[i]) || path[i] == '_')
            {
                while (i < path.Length && IsNamePart(path[i])) i++;
                if (!ids.Contains(path[start..i])) ids.Add(path[start..i]);
            }
            else if (char.IsDigit(path[i]) || path[i] == '.')
            {
                // A number, exponent included, is skipped whole.
                while (i < path.Length && IsNamePart(path[i])) i++;
            }
            else
            {
                i++;
            }
        }
        return ids;
    }

    /// <summary>
    /// The first structural error of an expression, or null when there is none.
    /// </summary>
    public static string? FindStructuralError(string path)
    {
        if (string.IsNullOrWhiteSpace(path)) return "the expression is empty";
        int depth = 0;
        foreach (char c in path)
        {
            if (c == '(') depth++;
            else if (c == ')' && --depth < 0) return "')' has no matching '('";
            else if (c != ')' && !IsNamePart(c) && !char.IsWhiteSpace(c) && "+-*/^%,".IndexOf(c) < 0) return $"unexpected character '{c}'";
        }
        return depth > 0 ? "'(' has no matching ')'" : null;
    }

    private static bool IsNamePart(char c) => char.IsLetterOrDigit(c) || c == '_' || c == '.';
}
