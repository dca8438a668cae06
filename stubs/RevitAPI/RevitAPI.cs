// Stand-in for Revit's API (Autodesk.Revit.DB), a CAD host that is not rebuilt here.
// It holds only what src/ calls, plus the plainest means to fill a document and read it back:
// a document keeps its elements by id and places family instances in memory.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public class ElementId
    {
        public ElementId(int id)
        {
            IntegerValue = id;
        }

        public int IntegerValue { get; }
    }

    public class Reference
    {
        public Reference(ElementId id)
        {
            ElementId = id;
        }

        public ElementId ElementId { get; }
    }

    public class XYZ
    {
        public XYZ(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public double X { get; }
        public double Y { get; }
        public double Z { get; }
    }

    public class Element
    {
        private ElementId typeId;

        public Element(string name)
        {
            Name = name;
        }

        public string Name { get; set; }
        public ElementId Id { get; internal set; }

        public ElementId GetTypeId()
        {
            return typeId;
        }

        public void ChangeTypeId(ElementId id)
        {
            // Sets the type with no transaction or compatibility check and returns nothing, unlike
            // Revit, whose ChangeTypeId needs an open transaction and returns an ElementId.
            typeId = id;
        }
    }

    public class FamilySymbol : Element
    {
        public FamilySymbol(string name) : base(name) { }
    }

    public class FamilyInstance : Element
    {
        internal FamilyInstance(FamilySymbol symbol, XYZ point, Element host) : base(symbol.Name)
        {
            Symbol = symbol;
            Point = point;
            Host = host;
            ChangeTypeId(symbol.Id);
        }

        public FamilySymbol Symbol { get; }
        public XYZ Point { get; }
        public Element Host { get; }
    }

    public class Document
    {
        internal readonly Dictionary<int, Element> elements = new Dictionary<int, Element>();

        public Document()
        {
            Create = new Creation.Document(this);
        }

        public Creation.Document Create { get; }

        /// <summary>Puts the element into the document under the next free id.</summary>
        public ElementId AddElement(Element element)
        {
            element.Id = new ElementId(elements.Count + 1);
            elements.Add(element.Id.IntegerValue, element);
            return element.Id;
        }

        public Element GetElement(ElementId id)
        {
            Element element;
            return elements.TryGetValue(id.IntegerValue, out element) ? element : null;
        }

        public Element GetElement(Reference reference)
        {
            return GetElement(reference.ElementId);
        }
    }

    public class FilteredElementCollector : IEnumerable<Element>
    {
        private readonly IEnumerable<Element> elements;

        public FilteredElementCollector(Document document)
        {
            elements = document.elements.Values;
        }

        private FilteredElementCollector(IEnumerable<Element> elements)
        {
            this.elements = elements;
        }

        public FilteredElementCollector OfClass(Type type)
        {
            return new FilteredElementCollector(elements.Where(type.IsInstanceOfType).ToList());
        }

        public IEnumerator<Element> GetEnumerator()
        {
            return elements.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}

namespace Autodesk.Revit.DB.Structure
{
    public enum StructuralType
    {
        NonStructural
    }
}

namespace Autodesk.Revit.Creation
{
    using Autodesk.Revit.DB;
    using Autodesk.Revit.DB.Structure;

    public class Document
    {
        private readonly DB.Document document;

        internal Document(DB.Document document)
        {
            this.document = document;
        }

        public FamilyInstance NewFamilyInstance(XYZ location, FamilySymbol symbol, StructuralType structuralType)
        {
            return NewFamilyInstance(location, symbol, null, structuralType);
        }

        public FamilyInstance NewFamilyInstance(XYZ location, FamilySymbol symbol, Element host, StructuralType structuralType)
        {
            // Creates the instance with no open transaction and no check that the symbol is
            // active, both of which Revit requires and throws without.
            var instance = new FamilyInstance(symbol, location, host);
            document.AddElement(instance);
            return instance;
        }
    }
}
