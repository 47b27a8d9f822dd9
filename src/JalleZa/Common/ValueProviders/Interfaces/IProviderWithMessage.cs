/*
 * Adds a readable and writable Message string to a parameterless provider.
 */
namespace JalleZa.Common.ValueProviders.Interfaces;

public interface IProviderWithMessage<T> : IProvider<T>
{
    string Message { get; set; }
}
