namespace NXControlLibrary.UserControls
{
    /// <summary>
    /// Način pojavljivanja poruke koja se sama zatvara (NXMsgBox.ShowAutoHide).
    /// </summary>
    public enum MessageBoxAnimationEnum
    {
        None,
        FadeIn
    }
}
