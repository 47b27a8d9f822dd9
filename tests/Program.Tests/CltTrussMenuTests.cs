/*
 * Runs each Truss menu entry in the OAK edition on one model and checks the trusses, truss types,
 * section view and member lines that result. Run builds a Clt, sets the selection and runs the
 * entry. It then hands the Clt back for the test to assert on and dispose. The expected numbers
 * follow the default settings named on the class, except where a test saves its own truss settings
 * first.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using JalleZa.Revit.Tools.Common;
using JalleZa.Revit.TrussRT.Commands;

namespace Program.Tests
{
    /// <summary>The Truss menu's entries, with the truss settings' defaults (spacing 2, 3 copies).</summary>
    public class CltTrussMenuTests
    {
        private static readonly string[] Model =
        {
            "trusstype 30 name=Truss", "trusstype 31 name=Big",
            "symbol 20 category=StructuralFraming family=Beam name=2x6",
            "symbol 22 category=StructuralFramingTags family=\"3D Grid\" name=\"3D Grid\"",
            "truss 700 type=30 start=0,0,10 end=10,0,10", "member 501 type=20 start=0,0,10 end=10,0,10 host=700",
            "truss 701 type=31 start=0,-7,10 end=10,-7,10",
            "line 300 start=15,-5,10 end=15,5,10", "line 301 start=0,0,0 end=5,0,3", "line 302 start=5,0,3 end=10,0,0",
            "member 600 type=22 start=5,1,10 end=5,-9,10",
        };

        /// <summary>
        /// The caller owns the returned Clt and must dispose it to restore the edition and remove
        /// the settings folder.
        /// </summary>
        private static Clt Run(string label, params long[] selected)
        {
            Clt clt = new Clt("OAK", Model);
            clt.Select(selected);
            clt.Run("Truss", label);
            return clt;
        }

        /// <summary>
        /// The curve's text, '(x, y, z) - (x, y, z)', lets one string compare both ends.
        /// </summary>
        private static string Line(Truss truss) => truss.Curve.ToString();

        /// <summary>
        /// Gives the start Y of every truss, sorted, so spacing can be read as a list whatever the
        /// creation order.
        /// </summary>
        private static List<double> TrussYs(Clt clt) => clt.All<Truss>().Select(t => t.Curve.GetEndPoint(0).Y).OrderBy(y => y).ToList();

        [Fact]
        public void Insert_truss_puts_a_truss_of_the_settings_type_along_each_selected_line()
        {
            using Clt clt = Run("InsertTrussByModelLine", 300);
            // The id filter leaves out model trusses 700 and 701, so Single finds the one the
            // entry inserted.
            Truss truss = clt.All<Truss>().Single(t => t.Id.Value > 701);
            Assert.Equal((30L, "(15, -5, 10) - (15, 5, 10)"), (truss.TrussType.Id.Value, Line(truss)));
        }

        [Fact]
        public void Section_view_from_model_line_makes_a_section_along_the_line()
        {
            using Clt clt = Run("CreateSectionViewFromModelLine", 300);
            BoundingBoxXYZ box = clt.All<ViewSection>().Single().CropBox;
            Assert.Equal("(15, -5, 10) (15, 5, 20)", $"{box.Min} {box.Max}");
        }

        [Fact]
        public void Truss_type_by_model_line_makes_a_type_named_from_the_profile()
        {
            using Clt clt = Run("CreateTrussTypeByModelLine", 301, 302);
            // The profile goes from (0,0,0) up to (5,0,3) and down to (10,0,0). It is 10 long and
            // 3 high, hence the name 'Truss 10 x 3'.
            Assert.Contains(clt.All<TrussType>(), t => t.Name == "Truss 10 x 3");
        }

        [Fact]
        public void Modify_truss_type_gives_the_truss_a_new_type_of_its_own()
        {
            using Clt clt = Run("ModifyTrussType", 700);
            // The new type is named after the truss id, 700.
            Assert.Equal("Truss 700", clt.Get<Truss>(700).TrussType.Name);
            // The two model types plus the new one make 3.
            Assert.Equal(3, clt.All<TrussType>().Count);
        }

        [Fact]
        public void Replace_truss_from_database_gives_the_settings_type_of_the_project()
        {
            using Clt clt = new Clt("OAK", Model);
            // TrussTypeName 'Big' is saved where SetTrussToolSettingsPath points before the entry
            // runs, so 700 gets type 31.
            Clt.Save(i => i.SetTrussToolSettingsPath(), ToolSettings.Truss, new TrussSettings { TrussTypeName = "Big" });
            clt.Select(700);
            clt.Run("Truss", "ReplaceTrussFromDatabase");
            Assert.Equal(31L, clt.Get<Truss>(700).TrussType.Id.Value);
        }

        [Fact]
        public void Replace_truss_from_model_line_gives_the_type_of_the_first_selected_truss()
        {
            using Clt clt = Run("ReplaceTrussFromModelLine", 701, 700);
            // Truss 701 is selected first, so its type 31 is given to 700.
            Assert.Equal(31L, clt.Get<Truss>(700).TrussType.Id.Value);
        }

        [Fact]
        public void Trim_extend_moves_the_nearer_end_and_the_members_there_to_the_selected_line()
        {
            using Clt clt = Run("TrimExtendTruss", 700, 300);
            Assert.Equal("(0, 0, 10) - (15, 0, 10)", Line(clt.Get<Truss>(700)));
            // Member 501 ended at the moved end too, so its line follows the truss.
            Assert.Equal("(0, 0, 10) - (15, 0, 10)", ((LocationCurve)clt.Get<FamilyInstance>(501).Location).Curve.ToString());
        }

        [Fact]
        public void Update_truss_spaces_the_selected_grids_trusses_and_their_members_from_its_start()
        {
            using Clt clt = Run("UpdateTruss", 600);
            // Grid 600 starts at y=1, and the spacing is 2, so the two trusses land at y=1 and
            // y=-1.
            Assert.Equal(new[] { -1d, 1d }, TrussYs(clt));
            // Member 501 moves with truss 700 to y=1, which shows that 700 took the grid's first
            // position.
            Assert.Equal(1d, clt.Get<FamilyInstance>(501).Location is LocationCurve c ? c.Curve.GetEndPoint(0).Y : 0);
        }

        [Fact]
        public void Copy_truss_copies_it_with_its_members_at_the_settings_spacing()
        {
            using Clt clt = Run("CopyArrayAutoArrayTruss", 700);
            // Truss 700 at y=0 gets 3 copies, 2 apart, down to y=-6. Together with 701 at y=-7
            // that makes five trusses.
            Assert.Equal(new[] { -7d, -6, -4, -2, 0 }, TrussYs(clt));
            // Each copy also copies member 501, so exactly 3 members are hosted by new trusses.
            Assert.Equal(3, clt.All<FamilyInstance>().Count(f => f.Host is Truss t && t.Id.Value > 701));
        }

        [Fact]
        public void Auto_copy_fills_the_space_between_two_trusses_at_the_settings_spacing()
        {
            using Clt clt = Run("AutoCopyTwoTrusses", 700, 701);
            // Between 700 at y=0 and 701 at y=-7, copies go every 2 from 0, at -2, -4 and -6. That
            // leaves a last gap of 1.
            Assert.Equal(new[] { -7d, -6, -4, -2, 0 }, TrussYs(clt));
        }
    }
}
