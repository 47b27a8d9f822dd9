/*
 * Tests small library helpers one by one through their public calls. These include sheet number
 * padding, a line comparer, a maximum selector and translation lookup. They also cover special
 * parameter entries, assembly view directions, an empty cut precollector and a single-element
 * measurer. Most cases run on plain values. The measurer test opens a one-wall model through
 * TestModel and dimensions the wall inside a transaction.
 */
using Autodesk.Revit.DB;
using JalleZa.Geometry;
using JalleZa.GeometryAnalyzer.GeometryParsers.CutParsing.Cuts;
using JalleZa.GeometryAnalyzer.Models;
using JalleZa.Revit.Extentions;
using JalleZa.Revit.Extentions.Common.Controls.SortMarkClasses.HellperClasses;
using JalleZa.Revit.FramingDimensioning.BusinessLogic.Measure.ElementMeasurers;
using JalleZa.Revit.FramingDimensioning.BusinessLogic.Model.Rule;
using JalleZa.Revit.FramingDimensioning.DataAccess.Repositories;
using JalleZa.Revit.FramingExtensions4D.Classes.WorkShop;
using JalleZa.Revit.SmartAssemblies.TMP;
using JalleZa.Revit.SmartDetails.Extensions;
using JalleZa.Revit.SmartSheets.Classes;
using JalleZa.SmartBrowser.Mui;

namespace Program.Tests
{
    /// <summary>The small library parts, through their callers' public calls.</summary>
    public class LibraryTests
    {
        // The sheet number's end is padded to its original width.
        [Theory]
        [InlineData(4, 7, "000")]
        [InlineData(4, 123, "0")]
        [InlineData(2, 123, "")]
        public void EndNumberIsPaddedToItsWidth(int width, int number, string pad)
        {
            // The pad is the zeros that bring the number up to the original width. For example,
            // width 4 with 7 gives "000", and 123 gives "0". When the number already has more
            // digits than the width, as with width 2 and 123, the pad is empty.
            Assert.Equal(pad, new StringEndNumber { OriginalNumberLength = width }.GetStringToPad(number));
        }

        // Duplicate segments drop out of a set; a reversed segment is another line.
        [Fact]
        public void LineComparerFindsDuplicateSegments()
        {
            XYZ a = new XYZ(0, 0, 0), b = new XYZ(10, 5, 0);
            // The first two lines have equal endpoints in the same order and count as one. The
            // third runs from b to a and counts as a separate line, so the set holds 2.
            HashSet<Line> lines = new HashSet<Line>(new LineComparer())
            {
                Line.CreateBound(a, b), Line.CreateBound(new XYZ(0, 0, 0), new XYZ(10, 5, 0)), Line.CreateBound(b, a),
            };

            Assert.Equal(2, lines.Count);
        }

        /// <summary>
        /// The second character is the key. "b3" and "c3" tie on '3', and the first of them, "b3",
        /// is returned. An empty sequence throws InvalidOperationException.
        /// </summary>
        [Fact]
        public void GetMaxGivesTheFirstOfEqualMaxima()
        {
            Assert.Equal("b", new[] { "a1", "b3", "c3", "d2" }.GetMax(s => s[1]).Substring(0, 1));
            Assert.Throws<InvalidOperationException>(() => new string[0].GetMax(s => s.Length));
        }

        // A key of the table, a missing key with and without a default.
        [Theory]
        [InlineData("globalCaptionSortMarkNumber", "", "Sort Mark Number")]
        [InlineData("noSuchKey", "Fallback", "Fallback")]
        [InlineData("noSuchKey", "", "noSuchKey")]
        public void SmartBrowserMuiTranslates(string key, string defaultValue, string expected)
        {
            // A known key returns its translation. A missing key returns the default when one is
            // given, and otherwise the key itself.
            Assert.Equal(expected, SmartBrowserMui.GetString(key, defaultValue));
        }

        // The special parameter entries, captioned from the translations.
        [Fact]
        public void SpecialParameterEntriesAreRecognised()
        {
            var byConfig = AdditionalCalculatedParamInfoUtils.ConstructByConfigurationParamInfo();
            var shared = AdditionalCalculatedParamInfoUtils.ConstructCreateSharedParamParamInfo();
            var sortMark = AdditionalCalculatedParamInfoUtils.ConstructSortMarkNumberParameterData();

            Assert.Equal("<Select Predefined Configuration with Parameter>", byConfig.Name);
            Assert.Equal("<Create New Shared Parameter>", shared.Name);
            Assert.Equal(("Sort Mark Number", StorageType.Integer, true), (sortMark.Name, sortMark.ParamStorageType, sortMark.IsReadOnly));
            // Each entry's Uid is recognised by its own predicate.
            Assert.True(byConfig.Uid.IsByConfigParam() && shared.Uid.IsCreateSharedParamGuid() && sortMark.Uid.IsCalculatedSortMarkParamGuid());
            // Lowercasing the sort-mark Uid makes its check fail, so that check is case-sensitive.
            // The shared-parameter Uid is not taken as a by-configuration one.
            Assert.False(sortMark.Uid.ToLower().IsCalculatedSortMarkParamGuid() || shared.Uid.IsByConfigParam());
        }

        [Theory]
        [InlineData(RevitAssemblyViewType.Assembly_Detail_Section_A, ViewTypeAbstarct.FrontBack)]
        [InlineData(RevitAssemblyViewType.Assembly_Detail_Section_B, ViewTypeAbstarct.LeftRight)]
        [InlineData(RevitAssemblyViewType.Assembly_Detail_Plan, ViewTypeAbstarct.TopBottom)]
        [InlineData(RevitAssemblyViewType.Assembly_Detail_Left, ViewTypeAbstarct.FrontBack)]
        [InlineData(RevitAssemblyViewType.Assembly_Detail_Back, ViewTypeAbstarct.TopBottom)]
        [InlineData(RevitAssemblyViewType.Assembly_Detail_Top, ViewTypeAbstarct.LeftRight)]
        [InlineData((RevitAssemblyViewType)99, ViewTypeAbstarct.INVALID)]
        public void AssemblyViewsMapToTheirDirection(RevitAssemblyViewType viewType, ViewTypeAbstarct expected)
        {
            // The cases show the mapping: section A and left map to front/back, section B and top
            // to left/right, plan and back to top/bottom. The undefined value 99 gives INVALID.
            Assert.Equal(expected, ViewTypeAbstarctUtilities.GetViewPosition(viewType));
        }

        // The null object hands back its own list, whatever it is given.
        [Fact]
        public void EmptyPrecollectorGivesItsOwnCuts()
        {
            CutsPrecollectorEmpty precollector = new CutsPrecollectorEmpty();
            precollector.Cuts.Add(new CutInfo());

            // The same list comes back even when both arguments are null.
            Assert.Same(precollector.Cuts, precollector.CollectPossibleCuts(null, null));
        }

        // One dimension along the wall in the active view, of the rule's type.
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void MeasurerDimensionsAnElementInTheView(bool giveView)
        {
            // A single 20-foot wall with id 1 is the only element to measure.
            Autodesk.Revit.UI.UIApplication uiApp = TestModel.Open("wall 1 start=0,0,0 end=20,0,0 Height=10");
            Document doc = uiApp.Doc();
            DimensionType type = new FilteredElementCollector(doc).OfClass(typeof(DimensionType)).Cast<DimensionType>().First();
            // The rule's dimension type is the first DimensionType in the document, matched by id.
            ElementMeasureRule rule = new ElementMeasureRule { DimensionType = { Id = type.Id.Value } };
            // With a null view, the dimension still lands in the active view, as the owner view
            // check shows in both cases.
            SingleElementMeasurerGeneric measurer = new SingleElementMeasurerGeneric(
                new DocumentContainer(uiApp.ActiveUIDocument), rule, new DimensionTypesRepository(doc), giveView ? doc.ActiveView : null);

            List<Dimension> dimensions;
            using (Transaction transaction = new Transaction(doc, "Measure"))
            {
                transaction.Start();
                dimensions = measurer.Measure(uiApp.Get<Wall>(1)).ToList();
                // A null element gives null rather than an empty sequence.
                Assert.Null(measurer.Measure(null));
                transaction.Commit();
            }

            Dimension dimension = Assert.Single(dimensions);
            Assert.Equal((doc.ActiveView.Id, type.Id), (dimension.OwnerViewId, dimension.GetTypeId()));
            // Both references of the one dimension point to element 1, the wall itself.
            Assert.Equal(new[] { 1L, 1L }, dimension.References.Select(r => r.ElementId.Value));
        }
    }
}
