namespace VelreLix.Definition.Verify;

/// <summary>The outcome of a verification: every check passed, some warned, or some failed.</summary>
public enum Verdict
{
    Succeeds,
    Warns,
    Fails
}
