// Plain stand-in for the host's API (Autodesk Revit): the members that the CLT/OAK menus' tools
// call beyond the shared ones: duplicating a type, changing an element's type, and copying
// elements together, so that copied hosted elements keep their copied host.
namespace Autodesk.Revit.DB
{
    public partial class ElementType
    {
        public ElementType Duplicate(string name)
        {
            ElementType copy = (ElementType)CopyTo(Document);
            copy.Name = name;
            return copy;
        }
    }

    public partial class Element
    {
        public ElementId ChangeTypeId(ElementId typeId)
        {
            ElementId old = TypeId;
            Document.Change(this, $"type = {Document.GetElement(typeId)?.Name}", () => TypeId = old);
            TypeId = typeId;
            return typeId;
        }
    }

    public static partial class ElementTransformUtils
    {
        public static ICollection<ElementId> CopyElements(Document document, ICollection<ElementId> elementIds, XYZ translation)
        {
            Dictionary<ElementId, ElementId> copies = elementIds.ToDictionary(id => id, id => CopyElement(document, id, translation).First());
            foreach (FamilyInstance copy in copies.Values.Select(document.GetElement).OfType<FamilyInstance>())
            {
                copy.HostId = copies.TryGetValue(copy.HostId, out ElementId host) ? host : copy.HostId;
            }

            return copies.Values.ToList();
        }
    }
}
