/*
 * Item that can refresh its target value and report liveness.
 */
namespace WinAppFoundation
{
    public interface ILocalizableItem
    {
        void UpdateTargetValue();

        bool IsAlive { get; }
    }
}
