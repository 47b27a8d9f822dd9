namespace JalleZa.Repository.Configuration
{
    /// <summary>
    /// A configuration stored as XML (XmlSerializer: public parameterless constructor, public
    /// read/write properties).
    /// </summary>
    public interface IXmlConfiguration
    {
    }
}
