namespace JalleZa.Repository.Configuration
{
    /// <summary>
    /// An XML configuration of type T that its repository saves and loads.
    /// </summary>
    public interface IXmlConfigurationWithPersistance<T> where T : IXmlConfiguration
    {
    }
}
