// Plain stand-in for the host's API (Autodesk Revit): the creation methods the suite calls.
// NewFamilyInstance(Curve, FamilySymbol, Element host, StructuralType) is the stand-in's own: it
// places a curve-based member that its host owns, as the framing tools need.
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;

namespace Autodesk.Revit.Creation
{
    public partial class Document
    {
        private readonly DB.Document _document;

        internal Document(DB.Document document) { _document = document; }

        /// <summary>
        /// Both overloads ignore the structural type argument, whereas Revit uses it to set the new
        /// instance's structural role, such as beam or column.
        /// </summary>
        public FamilyInstance NewFamilyInstance(XYZ location, FamilySymbol symbol, Element host, StructuralType structuralType)
            => Add(new LocationPoint(location), symbol, host);

        public FamilyInstance NewFamilyInstance(Curve curve, FamilySymbol symbol, Element host, StructuralType structuralType)
            => Add(new LocationCurve(curve), symbol, host);

        public Dimension NewDimension(View view, Line line, ReferenceArray references, DimensionType dimensionType)
        {
            if (references.Size < 2)
            {
                throw new Exceptions.ArgumentsInconsistentException("A dimension needs at least two references.");
            }

            Dimension dimension = new Dimension
            {
                Category = Category.GetCategory(_document, BuiltInCategory.OST_Dimensions),
                OwnerViewId = view.Id,
                References = references,
                TypeId = dimensionType?.Id ?? ElementId.InvalidElementId,
            };
            return _document.Add(dimension);
        }

        private FamilyInstance Add(Location location, FamilySymbol symbol, Element host)
        {
            if (symbol == null || symbol.Document != _document)
            {
                throw new Exceptions.ArgumentsInconsistentException("The family symbol is not loaded in this document.");
            }

            FamilyInstance instance = new FamilyInstance
            {
                Category = symbol.Category,
                TypeId = symbol.Id,
                HostId = host?.Id ?? ElementId.InvalidElementId,
                Location = location,
            };
            instance.AddParameter("Mark", StorageType.String, string.Empty);
            instance.AddParameter("Comments", StorageType.String, string.Empty);
            return _document.Add(instance);
        }
    }
}
