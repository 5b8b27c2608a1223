namespace OceanView.Model
{
    /// <summary>
    /// How an alert condition compares a value with its target.
    /// </summary>
    public enum CompareMethod
    {
        GreaterThan,
        LessThan,
        Equal,
        NotEqual,
        NotBetween
    }
}
