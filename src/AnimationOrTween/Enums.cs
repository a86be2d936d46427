/*
 * Enumerations for tween or animation trigger events, play direction, and the enable and disable
 * conditions around playing.
 */
namespace AnimationOrTween
{
    public enum Trigger
    {
        OnClick,
        OnHover,
        OnPress,
        OnHoverTrue,
        OnHoverFalse,
        OnPressTrue,
        OnPressFalse,
        OnActivate,
        OnActivateTrue,
        OnActivateFalse,
        OnDoubleClick,
        OnSelect,
        OnSelectTrue,
        OnSelectFalse,
    }

    public enum Direction
    {
        Reverse  = -1,
        Toggle = 0,
        Forward = 1,
    }

    public enum EnableCondition
    {
        DoNothing,
        EnableThenPlay
    }

    public enum DisableCondition
    {
        DoNotDisable = 0,
        /// <summary>
        /// DisableAfterForward and DisableAfterReverse carry the same signs, 1 and -1, as
        /// Direction.Forward and Direction.Reverse.
        /// </summary>
        DisableAfterForward = 1,
        DisableAfterReverse = -1
    }
}
