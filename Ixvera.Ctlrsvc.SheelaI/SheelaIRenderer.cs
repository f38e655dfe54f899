/*
 * Adapts a renderer that works on rendering values and typed lengths into one that takes interface
 * sheets, spreads and plain doubles. Each call converts its inputs through delegates set up in the
 * constructor and forwards them to the wrapped renderer. Size results are converted back to
 * interface sizes in points, while rendered streams are returned unchanged.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Ixvera.Ctlrsvc.Sheela.RenderValues;

namespace Ixvera.Ctlrsvc.SheelaI
{
    public class SheelaIRenderer
        : IRenderer<IFace.Sheelai.Sheet, IFace.Sheelai.Spread, IFace.Sheelai.Size, double>
    {
        #region constructor

        /// <summary>Creates a new instance of SheelaIRenderer.</summary>
        /// <param name="renderer"> The renderer to use.</param>
        /// <param name="converter">The converter to use.</param>
        public SheelaIRenderer(
            IRenderer<Sheela.RenderValues.SheetRendering, Sheela.RenderValues.SpreadRendering, Sheela.Lib.Values.Size, Sheela.Lib.Values.Length> renderer,
            ISheelaIConverter converter)
        {
            _renderer = renderer;

            // Both fields bind the same overloaded method group, and each field's delegate type
            // picks the Sheet or the Spread overload.
            _sheetFromSheelaI = converter.FromSheelaI;
            _spreadFromSheelaI = converter.FromSheelaI;

            // Plain doubles are read as points, so 12.0 becomes a 12 pt Length, and sizes are read
            // back with AsPT, so values go in and out in points.
            _lengthFromSheelaI = l => new Sheela.Lib.Values.Length(l, Sheela.Lib.Values.LengthUnit.PT);
            _sizeToSheelaI = sz => new IFace.Sheelai.Size() { Width = sz.Width.AsPT, Height = sz.Height.AsPT };
        }

        #endregion // constructor

        #region IRenderer<Sheet,Spread,Size,double>

        /// <summary>
        /// ConvertAll builds a new list of converted sheets, leaving the caller's list as it is,
        /// and the resulting size is converted back to points.
        /// </summary>
        public IFace.Sheelai.Size CalculateMaxSvgWidthAndHeight(List<IFace.Sheelai.Sheet> sheets, double separationOverX, double separationOverY)
            => _sizeToSheelaI(_renderer.CalculateMaxSvgWidthAndHeight(
                sheets.ConvertAll (_sheetFromSheelaI),
                _lengthFromSheelaI(separationOverX), _lengthFromSheelaI(separationOverY)
            ));

        public IFace.Sheelai.Size CalculateMaxSvgWidthAndHeight(List<IFace.Sheelai.Spread> spreads, double separation)
            => _sizeToSheelaI(_renderer.CalculateMaxSvgWidthAndHeight(
                spreads.ConvertAll (_spreadFromSheelaI),
                _lengthFromSheelaI(separation)
            ));

        /// <summary>
        /// The mapping is passed on without conversion, and the stream comes straight from the
        /// wrapped renderer.
        /// </summary>
        public Stream Render(IFace.Sheelai.Spread spread, ContentMapping mapping, double spreadSeparation)
            => _renderer.Render(_spreadFromSheelaI (spread), mapping, _lengthFromSheelaI(spreadSeparation));

        public Stream Render(IFace.Sheelai.Sheet sheet, ContentMapping mapping, double separationOverX, double separationOverY)
            => _renderer.Render(_sheetFromSheelaI(sheet), mapping, _lengthFromSheelaI(separationOverX), _lengthFromSheelaI(separationOverY));

        #endregion // IRenderer<Sheet,Spread,Size,double>
        #region members

        /// <summary>
        /// Assigned only in the constructor; these hold the converter's bound methods, so the
        /// converter stays referenced through them.
        /// </summary>
        Converter<IFace.Sheelai.Sheet, SheetRendering> _sheetFromSheelaI;
        Converter<IFace.Sheelai.Spread, SpreadRendering> _spreadFromSheelaI;

        Converter<double, Sheela.Lib.Values.Length> _lengthFromSheelaI;
        Converter<Sheela.Lib.Values.Size, IFace.Sheelai.Size> _sizeToSheelaI;

        IRenderer<SheetRendering, SpreadRendering, Sheela.Lib.Values.Size, Sheela.Lib.Values.Length> _renderer;

        #endregion // members
    }
}
