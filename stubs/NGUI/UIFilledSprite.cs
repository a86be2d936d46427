// Stand-in for NGUI: UIFilledSprite, a sprite drawn partly filled (progress bars).
public class UIFilledSprite : UISprite
{
    public float fillAmount = 1f;
}
