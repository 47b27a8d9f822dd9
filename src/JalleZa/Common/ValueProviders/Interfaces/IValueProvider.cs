/*
 * Providers that compute a TValue from one input, with separate interfaces for two or three inputs
 * passed in order.
 */
namespace JalleZa.Common.ValueProviders.Interfaces;

public interface IValueProvider<T, TValue>
{
    TValue Provide(T item);
}


public interface IValueProvider<T, Y, TValue>
{
    TValue Provide(T tItem, Y yItem);
}

public interface IValueProvider<T, Y, X, TValue>
{
    TValue Provide(T tItem, Y yItem, X xItem);
}
