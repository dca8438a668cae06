// Stand-in for Revit's UI API (Autodesk.Revit.UI), a CAD host that is not rebuilt here.
// A pick stands in for the user's click: it prints its prompt and reads the answer from
// standard input; an empty answer or the end of input cancels the pick.
using System;
using System.Globalization;
using System.Linq;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.UI
{
    public class UIDocument
    {
        public Selection.Selection Selection { get; } = new Selection.Selection();
    }
}

namespace Autodesk.Revit.UI.Selection
{
    public enum ObjectType
    {
        Element
    }

    public class Selection
    {
        /// <summary>The answer is the picked element's id.</summary>
        public Reference PickObject(ObjectType objectType, string statusPrompt)
        {
            return new Reference(new ElementId(int.Parse(Ask(statusPrompt), CultureInfo.InvariantCulture)));
        }

        /// <summary>The answer is three numbers: x y z.</summary>
        public XYZ PickPoint(string statusPrompt)
        {
            double[] xyz = Ask(statusPrompt)
                .Split(new[] { ' ', ',', '\t' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(n => double.Parse(n, CultureInfo.InvariantCulture))
                .ToArray();
            return new XYZ(xyz[0], xyz[1], xyz[2]);
        }

        private static string Ask(string statusPrompt)
        {
            Console.WriteLine(statusPrompt);
            string answer = Console.In.ReadLine();
            if (string.IsNullOrWhiteSpace(answer))
                throw new OperationCanceledException("The pick was cancelled.");
            return answer.Trim();
        }
    }
}
