namespace JalleZa.Geometry.Helpers
{
    /// <summary>
    /// A face of an element's geometry.
    /// </summary>
    public class FaceInfo
    {
    }
}
