// Plain stand-in for the host's API (Autodesk Revit): ids, points, curves and locations, only as far
// as the suite calls them. Lengths are in feet, as in the host.
namespace Autodesk.Revit.DB
{
    public partial class ElementId : IEquatable<ElementId>, IComparable<ElementId>
    {
        public static readonly ElementId InvalidElementId = new ElementId(-1L);

        public ElementId(long id) { Value = id; }

        public ElementId(BuiltInCategory category) : this((long)category) { }

        public long Value { get; }

        public bool Equals(ElementId other) => other is not null && other.Value == Value;

        public override bool Equals(object obj) => Equals(obj as ElementId);

        public override int GetHashCode() => Value.GetHashCode();

        public int CompareTo(ElementId other) => Value.CompareTo(other?.Value ?? long.MinValue);

        public static bool operator ==(ElementId a, ElementId b) => a is null ? b is null : a.Equals(b);

        public static bool operator !=(ElementId a, ElementId b) => !(a == b);

        public override string ToString() => Value.ToString();
    }

    public partial class XYZ
    {
        public static readonly XYZ Zero = new XYZ(0, 0, 0);
        public static readonly XYZ BasisX = new XYZ(1, 0, 0);
        public static readonly XYZ BasisY = new XYZ(0, 1, 0);
        public static readonly XYZ BasisZ = new XYZ(0, 0, 1);

        public XYZ(double x, double y, double z) { X = x; Y = y; Z = z; }

        public double X { get; }
        public double Y { get; }
        public double Z { get; }

        public double this[int index] => index == 0 ? X : index == 1 ? Y : Z;

        public XYZ Negate() => this * -1;
        public double DotProduct(XYZ o) => X * o.X + Y * o.Y + Z * o.Z;
        public XYZ CrossProduct(XYZ o) => new XYZ(Y * o.Z - Z * o.Y, Z * o.X - X * o.Z, X * o.Y - Y * o.X);
        public double GetLength() => Math.Sqrt(DotProduct(this));
        public XYZ Normalize() { double l = GetLength(); return l == 0 ? Zero : this / l; }
        public double DistanceTo(XYZ o) => (this - o).GetLength();
        public bool IsAlmostEqualTo(XYZ o) => IsAlmostEqualTo(o, 1e-9);
        public bool IsAlmostEqualTo(XYZ o, double tolerance) => DistanceTo(o) <= tolerance;

        public static XYZ operator +(XYZ a, XYZ b) => new XYZ(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
        public static XYZ operator -(XYZ a, XYZ b) => new XYZ(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
        public static XYZ operator -(XYZ a) => a.Negate();
        public static XYZ operator *(XYZ a, double f) => new XYZ(a.X * f, a.Y * f, a.Z * f);
        public static XYZ operator /(XYZ a, double f) => new XYZ(a.X / f, a.Y / f, a.Z / f);

        public override string ToString() => FormattableString.Invariant($"({X:0.######}, {Y:0.######}, {Z:0.######})");
    }

    public abstract partial class Curve
    {
        public abstract XYZ GetEndPoint(int index);

        public abstract double Length { get; }

        /// <summary>The point at the parameter; a normalized parameter runs from 0 at the start to 1 at the end.</summary>
        public abstract XYZ Evaluate(double parameter, bool normalized);
    }

    public partial class Line : Curve
    {
        private readonly XYZ _start;
        private readonly XYZ _end;

        private Line(XYZ start, XYZ end) { _start = start; _end = end; }

        /// <summary>
        /// The 1e-6 foot limit here is far smaller than Revit's short-curve tolerance, so lines
        /// that Revit rejects as too short are accepted here.
        /// </summary>
        public static Line CreateBound(XYZ start, XYZ end)
        {
            if (start.IsAlmostEqualTo(end, 1e-6))
            {
                throw new Exceptions.ArgumentsInconsistentException("Curve length is too small for Revit's tolerance.");
            }

            return new Line(start, end);
        }

        public XYZ Origin => _start;

        public XYZ Direction => (_end - _start).Normalize();

        public override XYZ GetEndPoint(int index) => index == 0 ? _start : _end;

        public override double Length => _start.DistanceTo(_end);

        public override XYZ Evaluate(double parameter, bool normalized)
            => _start + Direction * (normalized ? parameter * Length : parameter);

        /// <summary>The distance from the point to the nearest point of the line (clamped to its ends).</summary>
        public IntersectionResult Project(XYZ point)
        {
            // Only Distance is filled in here, unlike Revit, whose IntersectionResult from Project
            // also gives the nearest point and its parameter on the curve.
            double t = Math.Max(0, Math.Min(Length, (point - _start).DotProduct(Direction)));
            return new IntersectionResult((_start + Direction * t).DistanceTo(point));
        }

        public override string ToString() => $"{_start} - {_end}";
    }

    public partial class IntersectionResult
    {
        internal IntersectionResult(double distance)
        {
            Distance = distance;
        }

        public double Distance { get; }
    }

    public partial class BoundingBoxXYZ
    {
        /// <summary>
        /// Only Min and Max here, unlike Revit's BoundingBoxXYZ, which also carries a Transform
        /// that section boxes use to set their direction.
        /// </summary>
        public XYZ Min { get; set; } = XYZ.Zero;
        public XYZ Max { get; set; } = XYZ.Zero;
    }

    public abstract partial class Location
    {
        internal Element Owner { get; set; }

        public abstract bool Move(XYZ translation);
    }

    public partial class LocationCurve : Location
    {
        private Curve _curve;

        public LocationCurve(Curve curve) { _curve = curve; }

        public Curve Curve
        {
            get => _curve;
            set
            {
                Curve old = _curve;
                Owner?.Document?.Change(Owner, $"location {old} -> {value}", () => _curve = old);
                _curve = value;
            }
        }

        /// <summary>
        /// Always rebuilds the curve as a Line between the moved end points, so an arc would become
        /// a straight line here, unlike Revit, which moves any curve unchanged in shape.
        /// </summary>
        public override bool Move(XYZ translation)
        {
            Curve = Line.CreateBound(_curve.GetEndPoint(0) + translation, _curve.GetEndPoint(1) + translation);
            return true;
        }
    }

    public partial class LocationPoint : Location
    {
        private XYZ _point;

        public LocationPoint(XYZ point) { _point = point; }

        public XYZ Point
        {
            get => _point;
            set
            {
                XYZ old = _point;
                Owner?.Document?.Change(Owner, $"location {old} -> {value}", () => _point = old);
                _point = value;
            }
        }

        public override bool Move(XYZ translation)
        {
            Point = _point + translation;
            return true;
        }
    }

    public partial class Reference
    {
        public Reference(Element element) { ElementId = element.Id; }

        public ElementId ElementId { get; }
    }

    public partial class ReferenceArray : IEnumerable<Reference>
    {
        private readonly List<Reference> _items = new List<Reference>();

        public int Size => _items.Count;

        public void Append(Reference reference) => _items.Add(reference);

        public IEnumerator<Reference> GetEnumerator() => _items.GetEnumerator();

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }
}

namespace Autodesk.Revit.Exceptions
{
    public partial class ApplicationException : System.Exception
    {
        public ApplicationException(string message) : base(message) { }
    }

    public partial class ArgumentsInconsistentException : ApplicationException
    {
        public ArgumentsInconsistentException(string message) : base(message) { }
    }

    public partial class InvalidOperationException : ApplicationException
    {
        public InvalidOperationException(string message) : base(message) { }
    }

    public partial class ModificationOutsideTransactionException : InvalidOperationException
    {
        public ModificationOutsideTransactionException() : base("Attempt to modify the model outside of transaction.") { }
    }

    /// <summary>Thrown when the user cancels a pick prompt; the stand-in throws it when no picked point is left.</summary>
    public partial class OperationCanceledException : ApplicationException
    {
        public OperationCanceledException(string message) : base(message) { }
    }
}
