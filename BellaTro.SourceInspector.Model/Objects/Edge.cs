/*
 * A directed link from one integer id to another, carrying a list of highlight ids; Equals and
 * GetHashCode ignore Highlights.
 */
namespace BellaTro.SourceInspector.Model.Objects;

public class Edge
{
    public int From { get; }

    public int To { get; }

    public List<int> Highlights { get; set; }

    public Edge(int from, int to, List<int> highlights)
    {
        From = from;
        To = to;
        Highlights = highlights;
    }

    public override bool Equals(object obj) =>
        obj is Edge that &&
        GetType() == that.GetType() &&
        From == that.From &&
        To == that.To;

    public override int GetHashCode() =>
        HashCode.Combine(From, To);
}
