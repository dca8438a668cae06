using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Xunit;
using Library = ReadOnlineDatabase.ReadOnlineDatabase;

namespace ReadOnlineDatabase.Tests
{
    // Picks are answered through standard input, which is global: these tests stay in one class.
    public class RevitJobsTests
    {
        private readonly Document doc = new Document();
        private readonly Element wall = new Element("Basic Wall");
        private readonly FamilySymbol window = new FamilySymbol("Window 1200x1400");
        private readonly FamilySymbol door = new FamilySymbol("Door 900x2100");

        public RevitJobsTests()
        {
            // Added in this order they get ids 1, 2 and 3, since AddElement gives Count + 1; the
            // pick answers below rely on these ids.
            doc.AddElement(wall);
            doc.AddElement(window);
            doc.AddElement(door);
        }

        private static UIDocument Answer(string picks)
        {
            // Each line answers one pick, in the order the library asks for them.
            Console.SetIn(new StringReader(picks));
            return new UIDocument();
        }

        private FamilyInstance Placed()
        {
            // Single fails the test unless exactly one family instance was placed.
            return new FilteredElementCollector(doc).OfClass(typeof(FamilyInstance)).Cast<FamilyInstance>().Single();
        }

        [Fact]
        public void UI_Select_returns_the_picked_element()
        {
            // Id 2 is the window.
            Assert.Same(window, Library.UI_Select(Answer("2\n"), doc));
        }

        [Fact]
        public void PlaceInstance_places_the_named_symbol_at_the_picked_point()
        {
            Library.PlaceInstance(Answer("1.5 2 0\n"), doc, "Door 900x2100");

            FamilyInstance placed = Placed();
            Assert.Same(door, placed.Symbol);
            Assert.Equal(new[] { 1.5, 2, 0 }, new[] { placed.Point.X, placed.Point.Y, placed.Point.Z });
            Assert.Null(placed.Host);
        }

        [Fact]
        public void PlaceInstance_with_an_unknown_type_name_throws_before_any_pick()
        {
            var uidoc = Answer("1 1 0\n");

            Assert.Throws<InvalidOperationException>(() => Library.PlaceInstance(uidoc, doc, "Skylight"));
            // The answer is still unread, so the name lookup failed before any pick was asked.
            Assert.Equal("1 1 0", Console.In.ReadLine());
            Assert.Empty(new FilteredElementCollector(doc).OfClass(typeof(FamilyInstance)));
        }

        [Fact]
        public void PlaceInstanceHost_places_the_symbol_on_the_picked_host()
        {
            // The first line picks id 1, the wall, as host, and the second gives the placement
            // point.
            Library.PlaceInstanceHost(Answer("1\n3 0 1.2\n"), doc, "Window 1200x1400");

            FamilyInstance placed = Placed();
            Assert.Same(window, placed.Symbol);
            Assert.Same(wall, placed.Host);
            Assert.Equal(new[] { 3, 0, 1.2 }, new[] { placed.Point.X, placed.Point.Y, placed.Point.Z });
        }

        [Fact]
        public void UI_ReplaceType_gives_every_listed_element_the_new_type()
        {
            var first = new Element("Window A");
            var second = new Element("Window B");
            var other = new Element("Window C");
            doc.AddElement(first);
            doc.AddElement(second);
            doc.AddElement(other);

            // The new elements get ids 4, 5 and 6, and type id 2 is the window symbol; the call
            // must return 2, the number of listed ids.
            Assert.Equal(2, Library.UI_ReplaceType(new List<int> { first.Id.IntegerValue, second.Id.IntegerValue }, 2, doc));
            Assert.Equal(2, first.GetTypeId().IntegerValue);
            Assert.Equal(2, second.GetTypeId().IntegerValue);
            // An unlisted element keeps its null type id.
            Assert.Null(other.GetTypeId());
        }
    }
}
