using Autodesk.Revit.DB;

namespace JalleZa.Revit.FramingDimensioning.DataAccess.Repositories
{
    /// <summary>
    /// The dimension types of a document.
    /// </summary>
    public class DimensionTypesRepository
    {
        private readonly Document _document;

        public DimensionTypesRepository(Document document)
        {
            _document = document;
        }

        /// <summary>The document's dimension type with that id; null when it has none.</summary>
        public DimensionType GetDimensionType(long id) => _document.GetElement(new ElementId(id)) as DimensionType;
    }
}
