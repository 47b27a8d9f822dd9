/*
 * Writes a TValue into a T and returns a bool.
 */
namespace JalleZa.Common.ValueProviders.Interfaces;

public interface IValueSetter<T, TValue>
{
    bool SetValue(T item, TValue value);
}
