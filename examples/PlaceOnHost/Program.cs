// The library's short example: it does the host's part, on the Revit stand-in, and no more.
// It prints the materials database, then places a window on a wall where the user picks.
using System;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

class Program
{
    static void Main()
    {
        Console.WriteLine(ReadOnlineDatabase.ReadOnlineDatabase.ReadDatabase());

        var doc = new Document();
        var wall = new Element("Basic Wall");
        var window = new FamilySymbol("Window 1200x1400");
        doc.AddElement(wall);
        doc.AddElement(window);
        Console.WriteLine("Host: " + wall.Name + ", id " + wall.Id.IntegerValue);

        ReadOnlineDatabase.ReadOnlineDatabase.PlaceInstanceHost(new UIDocument(), doc, window.Name);

        var placed = new FilteredElementCollector(doc).OfClass(typeof(FamilyInstance)).Cast<FamilyInstance>().Single();
        Console.WriteLine("Placed " + placed.Symbol.Name + " on " + placed.Host.Name + " (id " + placed.Host.Id.IntegerValue
            + ") at (" + placed.Point.X + ", " + placed.Point.Y + ", " + placed.Point.Z + ")");
    }
}
