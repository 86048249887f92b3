namespace GarriLor.Client.Internal;

internal ref struct QueryParametersBuilder
{
    private Dictionary<string, object?>? _parameters;

    public QueryParametersBuilder AppendParameter<T>(string name, T value)
    {
        // Null values are dropped, and a repeated name throws ArgumentException from
        // Dictionary.Add.
        if (value is null)
        {
            return this;
        }

        _parameters ??= new Dictionary<string, object?>();
        _parameters.Add(name, value);
        return this;
    }

    /// <summary>
    /// Null when no parameter was added, so a link without values gets no query string.
    /// </summary>
    public IReadOnlyDictionary<string, object?>? Build() => _parameters;
}
