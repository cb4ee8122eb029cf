/*
 * Four font-size states; Normal is zero, so it is the default value of a FontSize.
 */
namespace LP_Tuner
{
    public enum FontSize
    {
        Normal = 0,
        LargeFont = 1,
        SmallFont = 2,
        Error = 3
    }
}
