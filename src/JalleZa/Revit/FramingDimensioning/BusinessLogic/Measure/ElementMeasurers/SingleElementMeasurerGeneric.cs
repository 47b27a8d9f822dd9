/*
 * Measures one Revit element by building a fresh ElementMeasurerGeneric on each call, giving it
 * the rule's dimension type, and passing the element, rule and view to its MeasureElement. The
 * constructor only stores its arguments, and Measure only reads them.
 */
#region Namespaces
using System.Collections.Generic;

using Autodesk.Revit.DB;

using JalleZa.Revit.Extentions;
using JalleZa.Common.ValueProviders.Implementations;
using JalleZa.Common.ValueProviders.Interfaces;
using JalleZa.ElementExtentions;
using JalleZa.Revit.FramingDimensioning.BusinessLogic.Model.Rule;
using JalleZa.Revit.FramingDimensioning.DataAccess.Repositories;
#endregion

namespace JalleZa.Revit.FramingDimensioning.BusinessLogic.Measure.ElementMeasurers
{
    public class SingleElementMeasurerGeneric : IElementMeasurer<Element>
    {
        private DocumentContainer _docH;
        private ElementMeasureRule _measurementRule;
        private DimensionTypesRepository _dimensionTypeProvider;
        private View _view;

        public SingleElementMeasurerGeneric(DocumentContainer docH, ElementMeasureRule rule, DimensionTypesRepository dimensionTypeProvider, View view)
        {
            _docH = docH;
            _measurementRule = rule;
            _dimensionTypeProvider = dimensionTypeProvider;
            _view = view;
        }

        /// <summary>
        /// Returns null rather than an empty sequence when item is null, so callers must check for
        /// null before iterating.
        /// </summary>
        public IEnumerable<Dimension> Measure(Element item)
        {
            IList<Dimension> result = null;

            if (item != null)
            {
                ElementMeasurerGeneric measurer = null;

                // A non-null view reaches the measurer wrapped in a QuickProvider; otherwise the
                // measurer is built from the UI document alone.
                if (_view != null)
                {
                    measurer = new ElementMeasurerGeneric(_docH.UiDoc, new QuickProvider<View>(_view));
                }
                else
                {
                    measurer = new ElementMeasurerGeneric(_docH.UiDoc);
                }

                //REPO
                measurer.Dimensioner.DimensionType = _dimensionTypeProvider.GetDimensionType(_measurementRule.DimensionType.Id);

                // The dimension type is assigned before this call. The view is passed here too,
                // even when null.
                result = measurer.MeasureElement(item, _measurementRule, _view);
            }

            return result;
        }
    }
}
