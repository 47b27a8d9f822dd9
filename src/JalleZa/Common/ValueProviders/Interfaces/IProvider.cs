/*
 * Contract for producing a T value with no input argument.
 */
namespace JalleZa.Common.ValueProviders.Interfaces;

public interface IProvider<T>
{
    T Provide();
}
