/*
 * Declares conversions from interface sheets and spreads into the rendering values the renderer
 * consumes.
 */
using Ixvera.IFace.Sheelai;
using Ixvera.Ctlrsvc.Sheela.RenderValues;

namespace Ixvera.Ctlrsvc.SheelaI
{
    public interface ISheelaIConverter
    {
        SheetRendering FromSheelaI(Sheet sheet);
        SpreadRendering FromSheelaI(Spread spread);
    }
}
