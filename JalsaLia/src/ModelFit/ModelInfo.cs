/*
 * Returns parameter images for a model type, time unit and size by passing the request on to
 * FitTools.
 */
using System.Drawing;
using JalsaLia.Enums.Modeling;

namespace JalsaLia.ModelFit
{
    public static class ModelInfo
    {
        public static Bitmap[] ParamImages(ModelTypes ModelType, TimeUnits Units, int Size)
        {
            return FitTools.ParamImages(ModelType, Units, Size);
        }
    }
}
