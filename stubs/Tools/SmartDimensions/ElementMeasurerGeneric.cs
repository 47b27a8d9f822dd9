// Plain stand-in for the suite's SmartDimensions measuring engine. It places one dimension along the
// element, in the view the provider gives (or the active view), from one end of the element to the
// other, with the dimensioner's dimension type.
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using JalleZa.Common.ValueProviders.Interfaces;
using JalleZa.Revit.FramingDimensioning.BusinessLogic.Model.Rule;

namespace JalleZa.Revit.FramingDimensioning.BusinessLogic.Measure
{
    public class ElementMeasurerGeneric
    {
        private readonly UIDocument _uiDoc;
        private readonly IProvider<View> _viewProvider;

        public ElementMeasurerGeneric(UIDocument uiDoc)
            : this(uiDoc, null)
        {
        }

        public ElementMeasurerGeneric(UIDocument uiDoc, IProvider<View> viewProvider)
        {
            _uiDoc = uiDoc;
            _viewProvider = viewProvider;
        }

        public Dimensioner Dimensioner { get; } = new Dimensioner();

        /// <summary>One dimension along the element's line; none for an element without one.</summary>
        public IList<Dimension> MeasureElement(Element element, ElementMeasureRule rule, View view)
        {
            List<Dimension> dimensions = new List<Dimension>();
            if (!(element.Location is LocationCurve location))
            {
                return dimensions;
            }

            view ??= _viewProvider?.Provide() ?? _uiDoc.ActiveView;
            Curve curve = location.Curve;
            ReferenceArray references = new ReferenceArray();
            references.Append(new Reference(element));
            references.Append(new Reference(element));
            Line line = Line.CreateBound(curve.GetEndPoint(0), curve.GetEndPoint(1));
            dimensions.Add(_uiDoc.Document.Create.NewDimension(view, line, references, Dimensioner.DimensionType));
            return dimensions;
        }
    }

    /// <summary>
    /// Places dimensions of its dimension type.
    /// </summary>
    public class Dimensioner
    {
        public DimensionType DimensionType { get; set; }
    }
}
