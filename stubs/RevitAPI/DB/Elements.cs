// Plain stand-in for the host's API (Autodesk Revit): the element classes the suite names, each with
// only the members it calls. Floors and roofs carry a line along their span, as walls do, so that
// the framing tools have a host line to work along.
namespace Autodesk.Revit.DB
{
    public partial class ElementType : Element
    {
        internal ElementType() { }

        /// <summary>
        /// Returns a blank bitmap of the requested size here, unlike Revit, which renders the
        /// type's actual preview image.
        /// </summary>
        public System.Drawing.Bitmap GetPreviewImage(System.Drawing.Size size) => new System.Drawing.Bitmap(size.Width, size.Height);
    }

    public partial class HostObjAttributes : ElementType
    {
        internal HostObjAttributes() { }
    }

    public enum WallKind
    {
        Basic = 0,
        Curtain = 1,
    }

    public partial class WallType : HostObjAttributes
    {
        internal WallType() { }

        public WallKind Kind { get; internal set; } = WallKind.Basic;
    }

    public partial class Family : Element
    {
        internal Family() { }
    }

    public partial class FamilySymbol : ElementType
    {
        internal FamilySymbol() { }

        public Family Family { get; internal set; }
    }

    public partial class DimensionType : ElementType
    {
        internal DimensionType() { }
    }

    public enum ViewFamily
    {
        Section = 113,
    }

    public partial class ViewFamilyType : ElementType
    {
        internal ViewFamilyType() { }

        public ViewFamily ViewFamily { get; internal set; }
    }

    public partial class HostObject : Element
    {
        internal HostObject() { }
    }

    public partial class Wall : HostObject
    {
        internal Wall() { }

        /// <summary>The wall's own Width parameter, else its type's.</summary>
        public double Width => (LookupParameter("Width") ?? Document?.GetElement(GetTypeId())?.LookupParameter("Width"))?.AsDouble() ?? 0;

        /// <summary>
        /// Direction crossed with Z, so a line along +X gives (0, -1, 0), and whether the wall is
        /// flipped is ignored. Revit's Orientation follows the wall's flipped state.
        /// </summary>
        public XYZ Orientation => Location is LocationCurve lc ? ((Line)lc.Curve).Direction.CrossProduct(XYZ.BasisZ) : XYZ.BasisY;
    }

    public partial class Floor : HostObject
    {
        internal Floor() { }
    }

    public partial class Ceiling : HostObject
    {
        internal Ceiling() { }
    }

    public partial class RoofBase : HostObject
    {
        internal RoofBase() { }
    }

    public partial class FootPrintRoof : RoofBase
    {
        internal FootPrintRoof() { }
    }

    public partial class CurveElement : Element
    {
        internal CurveElement() { }

        public Curve GeometryCurve => (Location as LocationCurve)?.Curve;
    }

    public partial class ModelCurve : CurveElement
    {
        internal ModelCurve() { }
    }

    public partial class ModelLine : ModelCurve
    {
        internal ModelLine() { }
    }

    public partial class DetailCurve : CurveElement
    {
        internal DetailCurve() { }
    }

    public partial class FamilyInstance : Element
    {
        internal FamilyInstance() { }

        public FamilySymbol Symbol => Document?.GetElement(GetTypeId()) as FamilySymbol;

        public Element Host => Document?.GetElement(HostId);

        internal ElementId HostId { get; set; } = ElementId.InvalidElementId;

        public override string Name { get => Symbol?.Name ?? base.Name; set => base.Name = value; }

        internal override bool DependsOn(ElementId id) => HostId == id;
    }

    public partial class Opening : Element
    {
        internal Opening() { }

        public Element Host => Document?.GetElement(HostId);

        internal ElementId HostId { get; set; } = ElementId.InvalidElementId;

        internal override bool DependsOn(ElementId id) => HostId == id;
    }

    public partial class AssemblyInstance : Element
    {
        private List<ElementId> _memberIds = new List<ElementId>();

        internal AssemblyInstance() { }

        public ICollection<ElementId> GetMemberIds() => _memberIds.Where(id => Document.GetElement(id) != null).ToList();

        public void AddMemberIds(ICollection<ElementId> ids)
        {
            foreach (ElementId id in ids.Where(id => !_memberIds.Contains(id)))
            {
                List<ElementId> old = _memberIds.ToList();
                Document.Change(this, $"member {id} added", () => _memberIds = old);
                _memberIds.Add(id);
                Document.GetElement(id).AssemblyInstanceId = Id;
            }
        }

        public void RemoveMemberIds(ICollection<ElementId> ids)
        {
            foreach (ElementId id in ids.Where(_memberIds.Contains).ToList())
            {
                List<ElementId> old = _memberIds.ToList();
                Document.Change(this, $"member {id} removed", () => _memberIds = old);
                _memberIds.Remove(id);
                Element member = Document.GetElement(id);
                if (member != null)
                {
                    member.AssemblyInstanceId = ElementId.InvalidElementId;
                }
            }
        }

        /// <summary>Deletes the assembly and keeps its members.</summary>
        public ICollection<ElementId> Disassemble()
        {
            List<ElementId> members = _memberIds.ToList();
            RemoveMemberIds(members);
            Document.Delete(Id);
            return members;
        }

        /// <summary>
        /// namingCategoryId is ignored here, while Revit uses it as the assembly's naming category.
        /// </summary>
        public static AssemblyInstance Create(Document document, ICollection<ElementId> assemblyMemberIds, ElementId namingCategoryId)
        {
            if (assemblyMemberIds.Count == 0 || assemblyMemberIds.Any(id => document.GetElement(id) == null || document.GetElement(id).AssemblyInstanceId != ElementId.InvalidElementId))
            {
                throw new Exceptions.ArgumentsInconsistentException("The elements cannot be assembled.");
            }

            AssemblyInstance assembly = document.Add(new AssemblyInstance { Category = Category.GetCategory(document, BuiltInCategory.OST_Assemblies) });
            assembly.Name = "Assembly " + assembly.Id;
            assembly.AddMemberIds(assemblyMemberIds);
            return assembly;
        }

        internal override void OnCopied() => _memberIds = new List<ElementId>();
    }

    public partial class View : Element
    {
        private BoundingBoxXYZ _cropBox;

        internal View() { }

        public BoundingBoxXYZ CropBox
        {
            get => _cropBox;
            set
            {
                BoundingBoxXYZ old = _cropBox;
                Document?.Change(this, $"crop box = {value.Min} {value.Max}", () => _cropBox = old);
                _cropBox = value;
            }
        }
    }

    public partial class ViewPlan : View
    {
        internal ViewPlan() { }
    }

    public partial class ViewSection : View
    {
        internal ViewSection() { }

        /// <summary>
        /// Any viewFamilyTypeId is accepted here, unlike Revit, which throws when the type is not a
        /// section view type.
        /// </summary>
        public static ViewSection CreateSection(Document document, ElementId viewFamilyTypeId, BoundingBoxXYZ sectionBox)
        {
            ViewSection view = new ViewSection
            {
                Category = Category.GetCategory(document, BuiltInCategory.OST_Views),
                TypeId = viewFamilyTypeId,
                CropBox = sectionBox,
            };
            document.Add(view);
            view.Name = "Section " + view.Id;
            return view;
        }
    }

    public partial class ViewSheet : View
    {
        internal ViewSheet() { }

        public string SheetNumber
        {
            get => LookupParameter("Sheet Number").AsString();
            set => LookupParameter("Sheet Number").Set(value);
        }

        /// <summary>
        /// titleBlockTypeId is ignored, so the sheet gets no title block here, unlike Revit, which
        /// places one of that type on the new sheet.
        /// </summary>
        public static ViewSheet Create(Document document, ElementId titleBlockTypeId)
        {
            ViewSheet sheet = new ViewSheet { Category = Category.GetCategory(document, BuiltInCategory.OST_Sheets) };
            sheet.AddParameter("Sheet Number", StorageType.String, string.Empty);
            document.Add(sheet);
            string number = document.Elements.OfType<ViewSheet>().Count().ToString();
            sheet.Name = "Unnamed";
            sheet.SheetNumber = number;
            return sheet;
        }
    }

    public partial class Viewport : Element
    {
        internal Viewport() { }

        public ElementId ViewId { get; private set; }

        internal override bool DependsOn(ElementId id) => OwnerViewId == id || ViewId == id;

        public static bool CanAddViewToSheet(Document document, ElementId viewSheetId, ElementId viewId)
            => document.GetElement(viewSheetId) is ViewSheet && document.GetElement(viewId) is View v && !(v is ViewSheet)
            && !document.Elements.OfType<Viewport>().Any(p => p.ViewId == viewId);

        public static Viewport Create(Document document, ElementId viewSheetId, ElementId viewId, XYZ point)
        {
            if (!CanAddViewToSheet(document, viewSheetId, viewId))
            {
                throw new Exceptions.ArgumentsInconsistentException("The view cannot be placed on the sheet.");
            }

            Viewport viewport = new Viewport
            {
                Category = Category.GetCategory(document, BuiltInCategory.OST_Viewports),
                ViewId = viewId,
                OwnerViewId = viewSheetId,
                Location = new LocationPoint(point),
            };
            return document.Add(viewport);
        }
    }

    public partial class Dimension : Element
    {
        internal Dimension() { }

        public ReferenceArray References { get; internal set; } = new ReferenceArray();

        internal override bool DependsOn(ElementId id) => OwnerViewId == id || References.Any(r => r.ElementId == id);
    }

    public enum TagMode
    {
        TM_ADDBY_CATEGORY = 0,
    }

    public enum TagOrientation
    {
        Horizontal = 0,
    }

    public partial class IndependentTag : Element
    {
        private ElementId _taggedId;

        internal IndependentTag() { }

        internal override bool DependsOn(ElementId id) => OwnerViewId == id || _taggedId == id;

        /// <summary>
        /// addLeader, tagMode and tagOrientation are ignored, and every tag gets the structural
        /// framing tag category, unlike Revit, which picks the tag category from the tagged
        /// element.
        /// </summary>
        public static IndependentTag Create(Document document, ElementId ownerDBViewId, Reference referenceToTag, bool addLeader, TagMode tagMode, TagOrientation tagOrientation, XYZ point)
        {
            IndependentTag tag = new IndependentTag
            {
                Category = Category.GetCategory(document, BuiltInCategory.OST_StructuralFramingTags),
                OwnerViewId = ownerDBViewId,
                _taggedId = referenceToTag.ElementId,
                Location = new LocationPoint(point),
            };
            return document.Add(tag);
        }
    }
}

namespace Autodesk.Revit.DB.Structure
{
    public enum StructuralType
    {
        NonStructural = 0,
        Beam = 1,
        Brace = 2,
        Column = 3,
    }

    public enum StructuralMaterialType
    {
        Undefined = 0,
        Steel = 1,
        Wood = 4,
    }

    public partial class TrussType : FamilySymbol
    {
        internal TrussType() { }
    }

    /// <summary>A truss: its members are structural framing instances hosted by it.</summary>
    public partial class Truss : Element
    {
        internal Truss() { }

        public TrussType TrussType
        {
            get => Document?.GetElement(GetTypeId()) as TrussType;
            set => ChangeTypeId(value.Id);
        }

        public ICollection<ElementId> Members
            => Document.Elements.OfType<FamilyInstance>().Where(m => m.HostId == Id).Select(m => m.Id).ToList();

        public Curve Curve => (Location as LocationCurve)?.Curve;

        /// <summary>
        /// sketchPlaneId is ignored and no members are made here, unlike Revit, which builds the
        /// truss members from the truss type; Members only lists instances whose HostId is set to
        /// this truss.
        /// </summary>
        public static Truss Create(Document document, ElementId trussTypeId, ElementId sketchPlaneId, Curve curve)
        {
            Truss truss = new Truss
            {
                Category = Category.GetCategory(document, BuiltInCategory.OST_StructuralTruss),
                TypeId = trussTypeId,
                Location = new LocationCurve(curve),
            };
            return document.Add(truss);
        }
    }
}
