/*
 * Resolves what each defined name points at. A name with an external source links to the
 * connection whose Name equals that source, if one exists. Otherwise its formula is analyzed, and
 * each object found becomes a reference, except the worksheet the name itself belongs to.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.Logging;
using BellaTro.Explore.Engine.DTO;
using BellaTro.Explore.Engine.Utility;
using BellaTro.Explore.Model.Objects;
using BellaTro.Explore.Model.References;

namespace BellaTro.Explore.Engine.References;

public class DefinedNameReferenceGenerator : ReferenceGenerator
{
    private readonly List<DefinedName> _definedNames;

    public DefinedNameReferenceGenerator(List<DefinedName> definedNames, ReferenceObjects excelObjects, ILogger logger) : base(excelObjects, logger)
    {
        _definedNames = definedNames;
    }

    public IEnumerable<DefinedNameReference> GetReferences()
    {
        foreach (DefinedName definedName in _definedNames)
        {
            if (definedName.ExternalSource != null)
            {
                // The first connection with a matching name wins; with no match the defined name
                // yields nothing.
                Connection connection = _excelObjects.Connections.FirstOrDefault(x => x.Name == definedName.ExternalSource);
                if (connection != null)
                {
                    yield return new DefinedNameReference
                    {
                        From = definedName,
                        To = connection
                    };
                }
            }
            else
            {
                string formula = definedName.Formula;
                // Matches a bare comma list of two or more parts, each not starting with '[' and
                // free of commas and parentheses. It wraps that list in parentheses, the form of
                // an Excel range union, so "=Sheet1!A1,Sheet1!B2" becomes
                // "=(Sheet1!A1,Sheet1!B2)".
                if (formula != null && RegexHelper.IsMatch(formula, @"^=((?:[^\[][^,\(\)]+,)+[^\[][^,\(\)]+)$", out var match))
                {
                    formula = $"=({match.Groups[1].Value})";
                }

                if (formula != null)
                {
                    foreach (IExcelObject obj in AnalyzeFormula(formula, $"defined name '{definedName.Name}'"))
                    {
                        // Skips a worksheet object whose name equals the defined name's own
                        // Worksheet value.
                        if (obj is Worksheet worksheet && worksheet.Name == definedName.Worksheet) continue;

                        yield return new DefinedNameReference
                        {
                            From = definedName,
                            To = obj
                        };
                    }
                }
            }
        }
    }
}
