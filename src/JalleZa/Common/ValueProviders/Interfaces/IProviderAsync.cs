/*
 * Asynchronous form of IProvider, where Provide returns a Task that yields a T.
 */
using System.Threading.Tasks;

namespace JalleZa.Common.ValueProviders.Interfaces;

public interface IProviderAsync<T>
{
    Task<T> Provide();
}
