using JalleZa.Common.ValueProviders.Interfaces;

namespace JalleZa.Common.ValueProviders.Implementations;

/// <summary>
/// Provides the value it was made with.
/// </summary>
public class QuickProvider<T> : IProvider<T>
{
    private readonly T _value;

    public QuickProvider(T value)
    {
        _value = value;
    }

    public T Provide() => _value;
}
