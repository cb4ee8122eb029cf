/*
 * Adds to ISigProvider a settable next flag, a readable OkToGoToNextStep, ClickNext and
 * FlashFavorite.
 */
using TunerCommBase.Signature;

namespace LP_Tuner.TestingHelpers
{
    public interface IFavoritesOwner : ISigProvider
    {
        void SetNextOk(bool value);
        void ClickNext();
        void FlashFavorite();
        bool OkToGoToNextStep { get; }
    }
}
