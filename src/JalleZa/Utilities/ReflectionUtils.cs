using System.Reflection;

namespace JalleZa.Utilities
{
    /// <summary>
    /// Helpers working through reflection.
    /// </summary>
    public static class ReflectionUtils
    {
        /// <summary>
        /// Copies the values of the public read/write properties of TBase from source to target.
        /// </summary>
        public static void CopyBaseClassValuesToDerivedClass<TBase, TDerived>(TBase source, TDerived target) where TDerived : TBase
        {
            foreach (PropertyInfo property in typeof(TBase).GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (property.CanRead && property.CanWrite)
                {
                    property.SetValue(target, property.GetValue(source));
                }
            }
        }
    }
}
