/*
 * A reference to a defined name, with an optional scope sheet and external file, exposed through
 * the same IReference shape as cell references. It has no range of its own and never reports
 * absolute markers. Equality covers file, name and scope only, so ReferenceIndex plays no part in
 * it.
 */
namespace BellaTro.SourceInspector.Analysis.Model;

public class DefinedNameReference : IReference
{
    public string? ExternalFile { get; }
    
    public string Name { get; }
    
    public string? Scope { get; }

    /// <summary>
    /// Always null here, so code that reads CellRange through IReference must handle null.
    /// </summary>
    public CellRange? CellRange => null;

    public bool IsAbsoluteStartRow => false;

    public bool IsAbsoluteStartColumn => false;

    public bool IsAbsoluteEndRow => false;

    public bool IsAbsoluteEndColumn => false;

    public int ReferenceIndex { get; set; }

    public DefinedNameReference(string? externalFile, string name, string? scope)
        : this(name, scope)
    {
        ExternalFile = externalFile;
    }

    public DefinedNameReference(string name, string? scope)
    {
        Name = name;
        Scope = scope;
    }

    public string GetFullName()
    {
        // A null scope gives the bare name; scope Sheet1 with name Rate gives Sheet1!Rate.
        return $"{(Scope != null ? $"{Scope}!" : "")}{Name}";
    }

    protected bool Equals(DefinedNameReference other)
    {
        return ExternalFile == other.ExternalFile && Name == other.Name && Scope == other.Scope;
    }

    public override bool Equals(object? obj)
    {
        if (obj is null)
        {
            return false;
        }

        if (ReferenceEquals(this, obj))
        {
            return true;
        }

        if (obj.GetType() != GetType())
        {
            return false;
        }

        return Equals((DefinedNameReference)obj);
    }

    public override int GetHashCode()
    {
        return HashCode.Combine(ExternalFile, Name, Scope);
    }

    public override string ToString()
    {
        // Unlike CellReference, the file name is followed by `!` instead of being bracketed: file
        // Book.xlsx, scope Sheet1 and name Rate give Book.xlsx!Sheet1!Rate.
        return $"{(ExternalFile != null ? $"{Path.GetFileName(ExternalFile)}!" : "")}{GetFullName()}";
    }
}
