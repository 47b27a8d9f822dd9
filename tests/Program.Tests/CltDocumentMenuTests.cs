/*
 * Each test builds a document from text lines for one edition, runs a Document menu entry by its
 * menu and label, and reads back marks, parameters, assemblies, views or inserted details.
 * Settings written with Clt.Save before a run are the ones that entry loads, so a test saves
 * settings and then runs.
 */
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using JalleZa.Revit.FramingDimensioning.Plugin.Providers;
using JalleZa.Revit.SmartTags.QuickMenu;
using JalleZa.Revit.SmartAssemblies.Commands;
using JalleZa.Revit.SmartDetails.Commands;
using JalleZa.Revit.SortMark.Commands;
using JalleZa.Revit.SmartViews.Starts;
using JalleZa.Revit.Tools.Common;
using JalleZa.Revit.TrussRT.Commands;
using Result = Autodesk.Revit.UI.Result;
using View = Autodesk.Revit.DB.View;

namespace Program.Tests
{
    /// <summary>The Document menu's entries.</summary>
    public class CltDocumentMenuTests
    {
        /// <summary>
        /// Members 501 and 502 share type 20 and lie along x, and instances 601 and 602 share type
        /// 21 and stand at x 3, so the expected marks show both type grouping and order by place.
        /// </summary>
        private static readonly string[] Numbered =
        {
            "symbol 20 category=StructuralFraming family=Beam name=2x6", "symbol 21 category=StructuralFramingTags family=Box name=Box",
            "member 501 type=20 start=4,0,0 end=6,0,0", "member 502 type=20 start=0,0,0 end=2,0,0",
            "instance 601 type=21 point=3,0,0", "instance 602 type=21 point=3,-1,0", "select 501 502 601 602",
        };

        /// <summary>
        /// Trusses lie at y 0, -7 and 4. Their members, all hosted by truss 700 and each 2 feet
        /// long, carry the marks "10", "x" and "2", so that mark order and start-to-end order
        /// differ from id order.
        /// </summary>
        private static readonly string[] Trusses =
        {
            "param \"Sort Number\"", "trusstype 30 name=Truss", "symbol 20 category=StructuralFraming family=Beam name=2x6 Width=0.5 Height=1",
            "wall 100 start=0,20,0 end=20,20,0 Height=10",
            "truss 700 type=30 start=0,0,10 end=10,0,10 Volume=0", "truss 701 type=30 start=0,-7,10 end=10,-7,10", "truss 702 type=30 start=0,4,10 end=10,4,10",
            "member 501 type=20 start=4,0,10 end=6,0,10 host=700 Mark=10", "member 502 type=20 start=0,0,10 end=2,0,10 host=700 Mark=x", "member 503 type=20 start=2,0,10 end=4,0,10 host=700 Mark=2",
        };

        private static readonly string[] Walls = { "param SmartViewElements", "wall 100 start=0,0,0 end=10,0,0 Height=10", "wall 101 start=0,5,0 end=10,5,0 Height=10", "select 100 101" };

        /// <summary>
        /// A missing mark joins as empty, so two unnumbered instances leave two trailing spaces, as
        /// in "P-2 P-1  ".
        /// </summary>
        private static string Marks(Clt clt, params long[] ids) => string.Join(" ", ids.Select(id => clt.Get<Element>(id).LookupParameter("Mark").AsString()));

        /// <summary>
        /// Only views whose SmartViewElements text is non-empty count as smart views; views without
        /// the parameter are skipped.
        /// </summary>
        private static string Views(Clt clt) => string.Join("|", clt.All<View>().Where(v => v.LookupParameter("SmartViewElements")?.AsString() is string s && s != "").Select(v => v.Name));

        /// <summary>
        /// Expected marks are for 501, 502, 601 and 602. NumberElements gives 502 (x 0) P-1, 602
        /// (3,-1) P-2, 601 (3,0) P-3 and 501 (x 4) P-4, while NumberTypes gives one number per
        /// type.
        /// </summary>
        [Theory]
        [InlineData("OAK", "Document", "NumberTypes", "P-1 P-1 P-2 P-2")]
        [InlineData("OAK", "Document", "NumberMembers", "P-2 P-1  ")]
        [InlineData("CLT", "Document", "NumberElements", "P-4 P-1 P-3 P-2")]
        public void Numbering_numbers_by_location_from_the_settings_types_sharing_their_number(string edition, string menu, string label, string marks)
        {
            using Clt clt = new Clt(edition, Numbered);
            Clt.Save(i => i.SetSortMarkToolSettingsPath(), ToolSettings.SortMark, new SortMarkSettings { Prefix = "P-" });
            clt.Run(menu, label);
            Assert.Equal(marks, Marks(clt, 501, 502, 601, 602));
        }

        [Fact]
        public void Numbering_rules_show_the_settings_dialog_and_the_next_numbering_uses_what_it_saved()
        {
            using Clt clt = new Clt("CLT", Numbered);
            // OK is answered on the settings dialog after its start number is set to 7, and the
            // dialog comes up while NumberingRules runs inside the given function.
            SmartViewsTests.Answer(DialogResult.OK, dialog => ((SortMarkSettings)dialog.Grid.SelectedObject).StartNumber = 7, () => { clt.Run("Document", "NumberingRules"); return Result.Succeeded; });
            clt.Run("Document", "NumberElements");
            // With start 7 and no prefix, the order above becomes 502=7, 602=8, 601=9 and 501=10.
            Assert.Equal("10 7 9 8", Marks(clt, 501, 502, 601, 602));
        }

        [Fact]
        public void Calculate_truss_volume_writes_each_trusss_member_volume_and_shows_the_total()
        {
            using Clt clt = new Clt("OAK", Trusses.Append("select 700").ToArray());
            // Each of the three 2-foot members has a 0.5 by 1 section, so each holds 1 and the
            // truss total is 3.
            Assert.Contains("Total volume: 3", clt.Run("Document", "CalculateTrussVolume"));
            Assert.Equal(3, clt.Get<Truss>(700).LookupParameter("Volume").AsDouble());
        }

        /// <summary>
        /// The selection is listed out of id order, while the result is read in id order.
        /// SortTrusses gives 702 (y 4) 1, 700 2, 701 (y -7) 3, and ByMark puts "2" before "10" and
        /// "x" last.
        /// </summary>
        [Theory]
        [InlineData("SortTrusses", new long[] { 700, 701, 702 }, "2 3 1")]
        [InlineData("SortStructuralFramingByID", new long[] { 502, 503, 501 }, "1 2 3")]
        [InlineData("SortStructuralFramingByMark", new long[] { 502, 503, 501 }, "2 3 1")]
        [InlineData("SortStructuralFramingFromStartToEnd", new long[] { 502, 503, 501 }, "3 1 2")]
        public void The_sorts_number_the_selection_in_their_order(string label, long[] selected, string numbers)
        {
            using Clt clt = new Clt("OAK", Trusses);
            clt.Select(selected);
            clt.Run("Document", label);
            // Reading by ascending id makes the expected string independent of the order of the
            // selection.
            Assert.Equal(numbers, string.Join(" ", selected.OrderBy(i => i).Select(id => clt.Get<Element>(id).LookupParameter("Sort Number").AsString())));
        }

        /// <summary>
        /// Member 505 is hosted by wall 100, so the CLT assembly holds the wall and 505, while the
        /// OAK one holds truss 700 and its three members.
        /// </summary>
        [Theory]
        [InlineData("CLT", 100, "CreateAssembly", "UpdateAssembly", "DisassembleAssembly", "ASM-100", "100 505")]
        [InlineData("OAK", 700, "CreateAssemblyFromTruss", "UpdateTrussAssembly", "DisassembleTrussAssembly", "TRUSS-700", "501 502 503 700")]
        public void Assemblies_are_made_of_the_selection_with_what_it_hosts_renamed_by_update_and_removed_by_disassemble(string edition, long selected, string create, string update, string disassemble, string name, string members)
        {
            using Clt clt = new Clt(edition, Trusses.Append("member 505 type=20 start=0,20,0 end=0,20,10 host=100").ToArray());
            clt.Select(selected);
            clt.Run("Document", create);
            AssemblyInstance assembly = clt.All<AssemblyInstance>().Single();
            Assert.Equal((name, members), (assembly.Name, string.Join(" ", assembly.GetMemberIds().OrderBy(i => i))));
            // Both tools' settings are saved, so the update renames to "New-" plus the id in
            // either edition.
            Clt.Save(i => i.SetSmartAssembliesToolSettingsPath(), ToolSettings.SmartAssemblies, new SmartAssembliesSettings { NamePrefix = "New-" });
            Clt.Save(i => i.SetTrussToolSettingsPath(), ToolSettings.Truss, new TrussSettings { AssemblyPrefix = "New-" });
            clt.Run("Document", update);
            Assert.Equal("New-" + selected, assembly.Name);
            clt.Run("Document", disassemble);
            Assert.Empty(clt.All<AssemblyInstance>());
            // After disassembly the selected element belongs to no assembly.
            Assert.Equal(ElementId.InvalidElementId, clt.Get<Element>(selected).AssemblyInstanceId);
        }
    
        /// <summary>
        /// CLT makes one view per selected wall, and OAK makes one view covering both walls.
        /// </summary>
        [Theory]
        [InlineData("CLT", "CreateViews", "SV Walls 100|SV Walls 101")]
        [InlineData("OAK", "CreateViewsForMultipleElements", "SV Walls 100+101")]
        public void Create_views_makes_the_smart_views_of_the_selection(string edition, string label, string views)
        {
            using Clt clt = new Clt(edition, Walls);
            clt.Run("Document", label);
            Assert.Equal(views, Views(clt));
        }

        [Theory]
        [InlineData("OAK", "UpdateViews", "New 100|New 101", 0)]
        [InlineData("CLT", "DeleteViews", "", 0)]
        [InlineData("CLT", "PlaceOnSheet", "SV Walls 100|SV Walls 101", 2)]
        public void The_view_entries_work_on_the_selections_smart_views_with_the_editions_settings(string edition, string label, string views, int viewports)
        {
            using Clt clt = new Clt(edition, Walls);
            // Views are first made under the default names, and only then is the name pattern
            // changed, so the entry under test is what renames, deletes or places them.
            clt.Run("Document", "CreateViews");
            Clt.Save(i => i.SetSmartViewsToolSettingsPath(), ToolSettings.SmartViews, new SmartViewsSettings { NamePattern = "New {1}" });
            clt.Run("Document", label);
            // PlaceOnSheet keeps both names and adds one viewport per view, giving 2.
            Assert.Equal((views, viewports), (Views(clt), clt.All<Viewport>().Count));
        }

        [Theory]
        [InlineData("SmartDimensions", "[Menu] Smart dimensions")]
        [InlineData("SmartTags", "[Menu] Smart Tags")]
        public void Smart_dimensions_and_smart_tags_open_their_menu(string label, string menu)
        {
            using Clt clt = new Clt("OAK", Walls);
            new SmartTagsAsyncMainViewVM(null).Dispose();
            Assert.Contains(menu, clt.Run("Document", label));
            new SmartTagsAsyncMainViewVM(null).Dispose();
            new SmartDimensionsAsyncMainViewVM(null).Dispose();
        }

        [Fact]
        public void Insert_tags_cuts_the_selection_to_the_hosts_and_tags_each_at_its_middle()
        {
            using Clt clt = new Clt("CLT", Trusses.Concat(new[] { "symbol 40 category=StructuralFramingTags family=\"CLT Tags\" name=\"CLT Tags\"", "line 300 start=0,30,0 end=5,30,0", "select 100 300 700" }).ToArray());
            clt.Run("Document", "InsertTags");
            Assert.Equal(new long[] { 100, 700 }, clt.Selected());
            // Each tag sits at its host's middle: wall 0 to 20 at y 20 gives (10, 20, 0), and
            // truss 0 to 10 at z 10 gives (5, 0, 10).
            Assert.Equal("100 (10, 20, 0)|700 (5, 0, 10)", string.Join("|", InsertedDetails.All(clt.Doc).Select(d => $"{d.Host.Id} {((LocationPoint)d.Location).Point}")));
        }
    }
}
