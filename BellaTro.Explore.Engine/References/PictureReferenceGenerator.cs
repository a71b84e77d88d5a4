/*
 * Turns each picture whose source is a formula into references to the Excel objects that formula
 * names, yielding one PictureReference per object found. Results are produced lazily, so nothing
 * is analyzed until the caller enumerates them.
 */
using Microsoft.Extensions.Logging;
using BellaTro.Explore.Engine.DTO;
using BellaTro.Explore.Model.Objects;
using BellaTro.Explore.Model.References;

namespace BellaTro.Explore.Engine.References
{
    public class PictureReferenceGenerator : ReferenceGenerator
    {
        private readonly List<Picture> _pictures;

        public PictureReferenceGenerator(List<Picture> pictures, ReferenceObjects referenceObjects, ILogger logger)
            : base(referenceObjects, logger)
        {
            _pictures = pictures;
        }

        public IEnumerable<PictureReference> GetReferences()
        {
            foreach (Picture picture in _pictures)
            {
                // Only sources starting with '=' are treated as formulas; null or plain sources
                // produce no references.
                if (picture.Source != null && picture.Source.StartsWith('='))
                {
                    // _currentWorksheet is base-class state shared by every item, so it is
                    // overwritten with this picture's sheet right before its formula is analyzed.
                    _currentWorksheet = picture.Worksheet;
                    IEnumerable<IExcelObject> excelObjects = AnalyzeFormula(picture.Source, "picture " + picture.Worksheet + "!" + picture.Name);
                    foreach (IExcelObject excelObject in excelObjects)
                    {
                        yield return new PictureReference
                        {
                            From = picture,
                            To = excelObject,
                        };
                    }
                }
            }
        }
    }
}
