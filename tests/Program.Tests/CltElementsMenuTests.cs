/*
 * Drives each entry of the Elements menu on wall 100, which is framed by posts 501 and 503 and
 * beam 502. It checks which symbol and host each inserted detail gets, where the detail sits, and
 * which details survive updates and deletes. Every test opens a new Clt with the shared Frame
 * lines plus its own instances and selection. It then runs one entry by its label key and queries
 * the document through InsertedDetails.All or Clt.Get. Disposing the Clt at the end of each test
 * restores the edition and removes the settings folder.
 */
using Autodesk.Revit.DB;
using JalleZa.Revit.CLT.Commands.AddModifyElements;
using JalleZa.Revit.SmartDetails.Commands;

namespace Program.Tests
{
    /// <summary>The Elements menu's entries on a wall framed by a post, a beam and a post.</summary>
    public class CltElementsMenuTests
    {
        /// <summary>
        /// Post 501 rises at x=0 up to z=10. Beam 502 spans from (0,0,10) to (10,0,10), and post
        /// 503 comes back down at x=10. The two connections are therefore at (0,0,10) and
        /// (10,0,10). Symbol 40 is the connector that the tests expect as the configured detail.
        /// </summary>
        private static readonly string[] Frame =
        {
            "symbol 20 category=StructuralFraming family=Beam name=2x6",
            "symbol 40 category=StructuralFramingTags family=Connector name=Connector",
            "wall 100 start=0,0,0 end=20,0,0 Height=10",
            "member 501 type=20 start=0,0,0 end=0,0,10 host=100",
            "member 502 type=20 start=0,0,10 end=10,0,10 host=100",
            "member 503 type=20 start=10,0,10 end=10,0,0 host=100",
        };

        /// <summary>
        /// Each test's extra lines come after Frame, so their symbols, instances and final select
        /// line follow the wall and members they name.
        /// </summary>
        private static Clt Open(string edition, params string[] lines) => new Clt(edition, Frame.Concat(lines).ToArray());

        /// <summary>
        /// Single throws unless exactly one inserted detail sits at the point. A detail inserted
        /// twice at one connection fails the test just as a missing one does.
        /// </summary>
        private static FamilyInstance DetailAt(Clt clt, XYZ point) => InsertedDetails.All(clt.Doc).Single(d => ((LocationPoint)d.Location).Point.IsAlmostEqualTo(point));

        [Fact]
        public void A_quick_insert_puts_its_detail_where_the_selected_members_meet_hosted_by_the_first()
        {
            using Clt clt = Open("OAK", "symbol 41 category=StructuralFramingTags family=\"Post - Beam\" name=\"Post - Beam\"", "select 501 502");
            clt.Run("Elements", "PostBeam");
            FamilyInstance inserted = DetailAt(clt, new XYZ(0, 0, 10));
            // The 'Post - Beam' symbol 41 lands at (0,0,10), where 501 and 502 meet. It is hosted
            // by 501, the first selected member. Its Comments hold the prefix 'SmartDetails:' and
            // the other member, 502.
            Assert.Equal((41L, 501L, "SmartDetails:502"), (inserted.Symbol.Id.Value, inserted.Host.Id.Value, inserted.LookupParameter("Comments").AsString()));
        }

        [Fact]
        public void Insert_elements_puts_the_configured_detail_where_the_selected_members_meet()
        {
            using Clt clt = Open("OAK", "select 502 503");
            clt.Run("Elements", "AnyElement");
            // Members 502 and 503 meet at (10,0,10). The detail there gets the connector symbol 40
            // and is hosted by 502, the first of the two selected.
            Assert.Equal((40L, 502L), (DetailAt(clt, new XYZ(10, 0, 10)).Symbol.Id.Value, DetailAt(clt, new XYZ(10, 0, 10)).Host.Id.Value));
        }

        [Fact]
        public void Auto_insert_puts_the_configured_detail_where_framing_meets_without_one()
        {
            using Clt clt = Open("CLT", "instance 601 type=40 point=0,0,10 host=501 Comments=SmartDetails:502");
            clt.Run("Elements", "AutoInsert");
            // Detail 601 already marks the 501/502 connection at (0,0,10). Auto insert therefore
            // adds only one detail, at (10,0,10) where 502 meets 503, which makes two in all.
            Assert.Equal(2, InsertedDetails.All(clt.Doc).Count);
            Assert.Equal(502L, DetailAt(clt, new XYZ(10, 0, 10)).Host.Id.Value);
        }

        [Fact]
        public void Update_elements_moves_details_to_their_connection_and_deletes_those_whose_connection_is_gone()
        {
            using Clt clt = Open("OAK", "instance 601 type=40 point=0,0,5 host=501 Comments=SmartDetails:502", "instance 602 type=40 point=0,0,0 host=501 Comments=SmartDetails:999", "select 501");
            clt.Run("Elements", "UpdateElements");
            // Detail 601 sits at z=5, but its Comments link 501 to 502, so the update moves it to
            // their meeting point (0,0,10).
            Assert.True(((LocationPoint)clt.Get<FamilyInstance>(601).Location).Point.IsAlmostEqualTo(new XYZ(0, 0, 10)));
            // Detail 602 links to 999, which is not in the model, so its connection is gone and
            // the detail is deleted.
            Assert.Null(clt.Get<FamilyInstance>(602));
        }

        [Fact]
        public void Modify_elements_gives_the_selected_details_the_configured_detail()
        {
            using Clt clt = Open("CLT", "symbol 42 category=StructuralFramingTags family=Old name=Old", "instance 601 type=42 point=0,0,10 host=501 Comments=SmartDetails:502", "select 601");
            clt.Run("Elements", "ModifyElements");
            // Detail 601 starts with the Old symbol 42 and must end with symbol 40, the connector.
            Assert.Equal(40L, clt.Get<FamilyInstance>(601).Symbol.Id.Value);
        }

        /// <summary>
        /// Details 601 and 602 are hosted by 501 and 502; 603 by absent 999. With 501 and 602
        /// selected, DeleteElements removes details on selected host 501 (leaving 602, 603),
        /// DeleteSelected removes detail 602, DeleteAll all three, DeleteWoHost only 603.
        /// </summary>
        [Theory]
        [InlineData("CLT", "DeleteElements", new long[] { 602, 603 })]
        [InlineData("OAK", "DeleteSelected", new long[] { 601, 603 })]
        [InlineData("CLT", "DeleteAll", new long[0])]
        [InlineData("OAK", "DeleteWoHost", new long[] { 601, 602 })]
        public void The_deletes_remove_inserted_details_on_the_selected_hosts_selected_all_or_without_host(string edition, string label, long[] left)
        {
            using Clt clt = Open(edition, "instance 601 type=40 point=0,0,10 host=501 Comments=SmartDetails:502", "instance 602 type=40 point=10,0,10 host=502 Comments=SmartDetails:503", "instance 603 type=40 point=5,0,0 host=999 Comments=SmartDetails", "select 501 602");
            clt.Run("Elements", label);
            // Ids are sorted before comparing, so the order in which InsertedDetails.All returns
            // the details does not matter.
            Assert.Equal(left, InsertedDetails.All(clt.Doc).Select(d => d.Id.Value).OrderBy(i => i));
            // Framing member 501 must survive every delete, because these entries remove details
            // only.
            Assert.NotNull(clt.Get<FamilyInstance>(501));
        }

        [Fact]
        public void Select_elements_opens_its_sub_menu_once()
        {
            using Clt clt = Open("CLT");
            Assert.Contains("[Menu] " + Clt.Text("SelectElements"), clt.Run("Elements", "SelectElements"));
            // The sub-menu is still open from the first run, so a second run prints nothing.
            Assert.Equal("", clt.Run("Elements", "SelectElements"));
            // A new SelectElementsVM is disposed so that a later test does not find this sub-menu
            // already marked open.
            new SelectElementsVM(null).Dispose();
        }

        [Fact]
        public void Select_webs_and_chords_selects_the_members_of_the_selected_trusses()
        {
            using Clt clt = Open("OAK", "trusstype 30 name=Truss", "truss 700 type=30 start=0,9,10 end=10,9,10", "member 505 type=20 start=0,9,10 end=10,9,10 host=700", "member 506 type=20 start=0,9,10 end=5,9,12 host=700", "select 700");
            clt.Run("Elements", "SelectWebsAndChords");
            // Truss 700 is selected. The entry replaces the selection with its hosted members:
            // 505, which lies along the truss, and 506, which rises to z=12. Selected returns the
            // ids sorted.
            Assert.Equal(new long[] { 505, 506 }, clt.Selected());
        }
    }
}
